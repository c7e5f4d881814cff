/*
 * Builds the more-games popup when it is enabled. It hides ads, turns off the cross-promotion CDN,
 * asks MoreManager for twelve shuffled icons plus the extra images, and loads each one from disk
 * into the serialized Image slots. Installed games are shown faded with a got-it badge. Escape
 * returns to the main scene, and loadTextureFromFile is the shared decoder for every image.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIMoregames : MonoBehaviour
{
    [SerializeField]
    private Image _imgBg;
    [SerializeField]
    private Image _imgClose;
    [SerializeField]
    private Image _imgMore;
    [SerializeField]
    private Image _imgStart;

    [SerializeField]
    private MoreButton[] _moreBtns;

    private void OnEnable()
    {
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEMIDAD, 0);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEBANDAD, 0);
        CrossManager.Instance.setCrossCDNEnable(false);


        // Exactly 12 entries, since getIconlist writes indices 0 to 11; _moreBtns must hold at
        // least 12 buttons too.
        MoreManager.IconInfo[] iconInfo = new MoreManager.IconInfo[12];
        MoreManager.MoreEtcImgInfo etcInfo = new MoreManager.MoreEtcImgInfo();       
        float nRealX = (float)Screen.width;
        float nRealY = (float)Screen.height;
        Vector2 vLogicScale = new Vector2((float)Screen.width, (float)Screen.height);
        float[] vTopSet = new float[] { 0.03f, 0.047f };
        float[] vLeftSet = new float[] { 0.03f, 0.047f };
        float[] vCenterY = new float[] { 0.25f, 0.164f };
        float[] vBottomY = new float[] { 0.027f, 0.02f };
        //iconSet X Center;
        float[] vCenterXSum = new float[2];
        float[] vIconCentY = new float[2];

        float[] vIconPoolX = new float[] { 0.159f, 0.328f };
        float[] vIconPoolY = new float[] { 0.285f, 0.179f };

        float[] vMoreGameSizeW = new float[] { 0.14f, 0.25f };
        float[] vMoreGameSizeH = new float[] { 0.25f, 0.14f };

        //row icon_line_Set
        int[] nIconLine = new int[] { 2, 4 };
        // Both layouts give 12 buttons: row is 2 lines of 6, col is 4 lines of 3.
        int[] nIconRow = new int[] { 6, 3 };

        // _row casts to 0 and _col to 1, selecting the first or second value in each layout array
        // above.
        int nMScreen = (int)MoreManager.Instance.m_cScreen;

        // If MoreManager has not finished downloading, getIconlist leaves both structs at their
        // defaults and the loads below find no files.
        MoreManager.Instance.getIconlist(ref iconInfo, ref etcInfo);
        loadTextureFromFile(ref _imgBg, etcInfo.strBackgroundfile);        
        // The smaller of the two axis ratios is the scale that fits the whole background inside
        // the screen.
        float ratio_X = vLogicScale.x / _imgBg.mainTexture.width;
        float ratio_Y = vLogicScale.y / _imgBg.mainTexture.height;
        float ratio = (ratio_X < ratio_Y)? ratio_X : ratio_Y;

        Vector2 vSetting = Vector2.zero;
        int nIconIdx = 0;
        for (int i = 0; i < nIconLine[nMScreen]; i++)
        {
            for(int j = 0; j < nIconRow[nMScreen]; j++)
            {
                float vSettingX = vLogicScale.x * vTopSet[nMScreen] + vLogicScale.x * vCenterXSum[nMScreen] + vLogicScale.x * vIconPoolX[nMScreen] * j + vLogicScale.x * vMoreGameSizeW[nMScreen] * 0.5f;
                float vSettingY = vLogicScale.y * vCenterY[nMScreen] + vLogicScale.y * vIconCentY[nMScreen] + vLogicScale.y * vIconPoolY[nMScreen] * i + vLogicScale.x * vMoreGameSizeH[nMScreen] * 0.5f;
                // The info index walks down lines first: in the col layout (4 lines), i=1, j=2
                // gives 1 + 2*4 = 9, while buttons are filled in row-major order through nIconIdx.
                int nInfoIdx = i + j * nIconLine[nMScreen];
                
                loadTextureFromFile(ref _moreBtns[nIconIdx]._imgShadow, etcInfo.strBtnbackfile);
                _moreBtns[nIconIdx]._imgShadow.SetNativeSize();

                _moreBtns[nIconIdx].packageInfo = iconInfo[nInfoIdx].strPackage;
                loadTextureFromFile(ref _moreBtns[nIconIdx]._imgIcon, iconInfo[nInfoIdx].strImgfile);
                _moreBtns[nIconIdx]._imgIcon.SetNativeSize();
                // After package_install_check, _exist on an icon means the game is installed, so
                // such icons are drawn at about 29% opacity and get the got-it badge.
                if (iconInfo[nInfoIdx].nExist == MoreManager.ELRANEX_EXIST._exist)
                    _moreBtns[nIconIdx]._imgIcon.color = new Color(1.0f, 1.0f, 1.0f, 0.2941f);
                else
                    _moreBtns[nIconIdx]._imgIcon.color = Color.white;
                if(iconInfo[nInfoIdx].nExist == MoreManager.ELRANEX_EXIST._exist)
                {
                    _moreBtns[nIconIdx]._imgGotIt.enabled = true;
                    loadTextureFromFile(ref _moreBtns[nIconIdx]._imgGotIt, etcInfo.strGotitfile);
                    _moreBtns[nIconIdx]._imgGotIt.SetNativeSize();
                }
                else
                {
                    _moreBtns[nIconIdx]._imgGotIt.enabled = false;
                }
                nIconIdx++;
            }
        }

        //close Button
        loadTextureFromFile(ref _imgClose, etcInfo.strXbtnfile);

        //more game
        loadTextureFromFile(ref _imgMore, etcInfo.strMorebtnfile);

        Vector2 opPos = new Vector2(vLogicScale.x * vTopSet[nMScreen], vLogicScale.y * vBottomY[nMScreen]);

        //start button
        loadTextureFromFile(ref _imgStart, etcInfo.strStartbtnfile);
        opPos = new Vector2( vLogicScale.x - vLogicScale.x * vLeftSet[nMScreen] - _imgStart.rectTransform.sizeDelta.x * 0.5f  , vLogicScale.y * vBottomY[nMScreen] + _imgStart.rectTransform.sizeDelta.y * 0.5f);
    }

    private void Update()
    {
        //시스템 키 이벤트 (back /gallery/volume--)
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // KeyCode.Escape is also raised by the Android back button.
            SceneManager.LoadScene((int)e_SCENENUM.eSCENE_MAIN);
        }
    }    

    /* 이미지 불러오기 */
    public bool loadTextureFromFile(ref Image image, string path)
    {
        // Returns false when the file is missing, empty or cannot be decoded, leaving the image's
        // existing sprite in place; a texture that fails to decode is destroyed.
        Texture2D texture = null;
        if (File.Exists(path))
        {
            byte[] imageBytes = File.ReadAllBytes(path);
            if (imageBytes.Length > 0)
            {
                // The 2x2 size is a placeholder; LoadImage resizes the texture to the decoded
                // image.
                texture = new Texture2D(2, 2);
                if ( !texture.LoadImage(imageBytes) )
                {
                    Destroy(texture);
                    return false;
                }
                texture.filterMode = FilterMode.Bilinear; // 다운받아진 아이콘 이미지들 리텍스쳐링 시 블러처리되어 나오도록 필터모드 적용
                // The sprite covers the whole texture with a centered pivot.
                image.sprite = Sprite.Create( texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f) );
                return true;
            }
        }

        return false;
    }
}
