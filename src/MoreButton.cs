/*
 * Click handler for one button of the more-games screen: it plays a click sound, then acts by its
 * serialized type, sending a native message for a single game or for the more link, or loading the
 * main scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MoreButton : MonoBehaviour
{
    [SerializeField]
    private MOREBUTTON_TYPE _type;

    private enum MOREBUTTON_TYPE
    {
        GAME,
        MORE,
        START
    }

    /// <summary>
    /// UIMoregames sets this to the package id of the icon shown on this button, and it is sent
    /// with the GAME message.
    /// </summary>
    public string packageInfo { get; set; }

    public Image _imgShadow;
    public Image _imgIcon;
    public Image _imgGotIt;

    public void OnClick()
    {
        AudioClip click = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(click, 1f);

        switch (this._type)
        {
            //개별 게임
            case MOREBUTTON_TYPE.GAME:
                hNetworkMessage.getInstance.JniMessageStr((int)MSG_KIND.MSG_MOREGAME, packageInfo);
                break;

            //더 많은 게임
            case MOREBUTTON_TYPE.MORE:            
                hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_PELRITECLINK, 0);
                break;

            //게임 시작하기
            case MOREBUTTON_TYPE.START:                
                SceneManager.LoadScene((int)e_SCENENUM.eSCENE_MAIN);
                break;
        }
    }
}
