/*
 * Configures one stage button from saved progress and launches its stage. setButton picks the
 * button sprite, text colour and click state from hDataManager's unlocked-stage and star arrays
 * for the given cube size. It also shows a guide line to the previous stage and flags the next
 * playable stage. startGame copies that stage's comma-separated record into hDataManager and loads
 * the in-game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour {
	
    #region Serialize Fields        
    [SerializeField]
    private Image _buttonImage = null;

    [SerializeField]
    private Text _stageNumber = null;

   
    [SerializeField]
    private Sprite[] _sprGuideLine = null;
    [SerializeField]
    private Image _guideLine = null;

    [SerializeField]
    private Sprite _spriteLock = null;

    [SerializeField]
    private Sprite[] _spriteOpen = null;

    [SerializeField]
    private Image _hardMode = null;

    [SerializeField]
    private Image _select = null;

    [SerializeField]
    private GameObject _nextStage = null;

    [SerializeField]
    private AudioClip _soundButton = null;
    #endregion


    [SerializeField]
    private int _number = 0;
    bool _isBonus = false;

    /// <summary>
    /// Grey text marks locked stages; white text marks playable ones.
    /// </summary>
    Color greyColor = new Color(180f / 255, 180f / 255, 180f / 255, 255f / 255);
    Color whiteColor = new Color(1f, 1f, 1f, 1f);

    //숫자, 최대 스테이지, 반대여부
    public void setButton(int number, int maxStage, bool isReverse, int cubeSize)
    {        
        _number = number;
        
        _stageNumber.text = number.ToString();

        // The next-stage marker is always taken from the third child, replacing the serialized
        // reference, so the button's children must keep that order.
        _nextStage = this.transform.GetChild(2).gameObject;
        if (_guideLine != null)
        {

            // Stage 1 has no predecessor and stages beyond maxStage are past the list, so neither
            // shows a guide line.
            if (number <= 1)
            {
                _guideLine.gameObject.SetActive(false);
            }
            else if(number > maxStage)
            {
                _guideLine.gameObject.SetActive(false);
            }
            else
            {
                _guideLine.gameObject.SetActive(true);

                // Numbers one above a multiple of five (6, 11, 16...) use the third sprite. Other
                // lines use the reversed or normal sprite, following the row's direction.
                if((_number - 1) % 5 == 0)
                {
                    _guideLine.sprite = _sprGuideLine[2];
                }
                else if (isReverse)
                {
                    _guideLine.sprite = _sprGuideLine[1];
                }
                else
                {
                    _guideLine.sprite = _sprGuideLine[0];
                }
                _guideLine.SetNativeSize();
            }
        }

        // Progress arrays are indexed by cubeSize - 2, so cube size 2 reads slot 0. A stage is
        // playable up to one past the stored value: with 4 stored, stages 1 to 5 are open and
        // stage 6 is locked.
        if (hDataManager.getInstance.iNextStage[cubeSize - 2] + 1 < number)
        {
            // 잠긴 스테이지인 경우.

            // 스테이지 클릭 가능 설정
            this.GetComponent<Button>().enabled = false;

            if (!_isBonus)
            {
                _buttonImage.sprite = _spriteLock;

                _stageNumber.enabled = true;

                if (_stageNumber.color != this.greyColor)
                    _stageNumber.color = this.greyColor;
            }

            if (_nextStage != null)
            {
                _nextStage.SetActive(false);
            }
        }
        else
        {
            // 스테이지 클릭 가능.            
            this.GetComponent<Button>().enabled = true;

            if (!_isBonus)
            {

                // The stage's stored star count selects the open sprite, so _spriteOpen needs an
                // entry for every count that can be stored.
                _buttonImage.sprite = _spriteOpen[hDataManager.getInstance.iStageStars[cubeSize - 2, number]];

                _stageNumber.enabled = true;

                if (_stageNumber.color != this.whiteColor)
                    _stageNumber.color = this.whiteColor;
            }

            if (_nextStage != null)
            {
                // Only the stage directly after the stored value gets the marker; with 4 stored,
                // that is stage 5.
                if (hDataManager.getInstance.iNextStage[cubeSize - 2] == number - 1)
                {
                    _nextStage.SetActive(true);
                }
                else
                {
                    _nextStage.SetActive(false);
                }
            }
        }

        _buttonImage.SetNativeSize();
    }

    public void setGuideLine(Vector2 position)
    {
        if (_guideLine != null)
            _guideLine.rectTransform.anchoredPosition = position;
    }

    public void startGame(int cubeSize)
    {
        // 사운드 출력
        AudioClip audioClip = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(audioClip, 1f);

        // Records are zero-based, so stage 1 reads record 0.
        hDataManager.getInstance.stage_stageNum[cubeSize - 2] = _number;
                
        string stage_data = hDataManager.getInstance.GetStageData(cubeSize, _number - 1);

        // Field 0 is not read. Fields 1 to 8 must exist, and fields 1 to 6 and 8 must parse as
        // integers, or the array access or int.Parse throws before the scene loads.
        string[] stage_fields = stage_data.Split(',');
        
        hDataManager.getInstance.stage_cubeSize = int.Parse(stage_fields[1]);        
        hDataManager.getInstance.stage_shuffleCount = int.Parse(stage_fields[2]);
        hDataManager.getInstance.stage_MoveCount = int.Parse(stage_fields[3]);
        // The current move count starts equal to the stage's move limit.
        hDataManager.getInstance.stage_CurrentMoveCount = hDataManager.getInstance.stage_MoveCount;        
        
        hDataManager.getInstance.stage_TwoStar = int.Parse(stage_fields[4]);
        hDataManager.getInstance.stage_ThreeStar = int.Parse(stage_fields[5]);
        
        hDataManager.getInstance.stage_fileName = int.Parse(stage_fields[6]);
        hDataManager.getInstance.stage_ShuffleData = stage_fields[7];

        hDataManager.getInstance.stage_warningNum = int.Parse(stage_fields[8]);

        hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Stage;

        // Every stage value is written to hDataManager before the scene change, so it is already
        // in place when the in-game scene starts.
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
    }
}
