/*
 * Runs a cube-size selection popup for the simulation play mode. On start it fills eight groups of
 * mission labels with text in the language given by hDataManager.getInstance.iLanguageCode, and
 * each time it is enabled it reselects the size tab stored in mainOtherCubeKind. SetCubeSizeTap
 * shows one of six tab objects, swaps the size-name sprite, moves a check marker and writes the
 * index back to the singleton. The start handlers, one for each of the sizes 2, 4, 5, 6, 7 and 8,
 * play a click sound, pick a simulation game style from the button's kind, restore any saved time,
 * move count and shuffle data for that size and kind, fill the singleton's stage fields, and then
 * load the in-game scene. The popup and that scene share state only through the hDataManager
 * singleton.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// The GameObject and Sprite fields below are assigned in the Inspector and are used without null
/// checks, so each one must be set before Start or OnEnable runs.
/// </summary>
public class ClasicPopup : MonoBehaviour
{
    /// <summary>
    /// Holds one tab object per size index. SetCubeSizeTap walks indexes 0 to 5, so this array
    /// needs at least six entries.
    /// </summary>
    public GameObject[] cubeTapObj;
    /// <summary>
    /// Must carry an Image component, whose sprite is replaced with the selected size's name
    /// graphic.
    /// </summary>
    public GameObject cubeSizeName;
    /// <summary>
    /// Uses the same index as cubeTapObj, so entry n must be the name graphic for tab n.
    /// </summary>
    public Sprite[] SizeNameSprite;

    /// <summary>
    /// CubeSkinClick activates this shop object, which must carry an InappListText component.
    /// </summary>
    public GameObject _cubeSkinShopObj;
    /// <summary>
    /// Start writes entries 0 to 5 of every _mission_N_Text array, so each array needs at least six
    /// objects that carry a Text component.
    /// </summary>
    public GameObject[] _mission_1_Text;
    /// <summary>
    /// Receives the one-side sentence in every language branch.
    /// </summary>
    public GameObject[] _mission_2_Text;
    /// <summary>
    /// Missions 3 and 4 get the same two-side sentence in every branch.
    /// </summary>
    public GameObject[] _mission_3_Text;
    public GameObject[] _mission_4_Text;
    /// <summary>
    /// Missions 5 and 6 both receive the three-side sentence.
    /// </summary>
    public GameObject[] _mission_5_Text;
    public GameObject[] _mission_6_Text;
    /// <summary>
    /// Missions 7 and 8 both receive the four-side sentence.
    /// </summary>
    public GameObject[] _mission_7_Text;
    public GameObject[] _mission_8_Text;
    /// <summary>
    /// Marker that SetCubeSizeTap slides horizontally under the selected tab. It needs a
    /// RectTransform.
    /// </summary>
    public GameObject _checkRect;

    private int currentTapKind = 0;

    /// <summary>
    /// Start runs only once per object. If the language code changes while this object is alive,
    /// the labels keep their first text until the object is recreated.
    /// </summary>
    void Start()
    {
        // Every branch writes the same eight arrays. Mission 1 asks for all six sides, and
        // missions 2 to 8 ask for 1, 2, 2, 3, 3, 4 and 4 sides.
        if(hDataManager.getInstance.iLanguageCode == 0)
        {
            // The index i is shared by all eight arrays, so the same slot in each array is filled
            // on one pass.
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "Match all 6 sides.";
                _mission_2_Text[i].GetComponent<Text>().text = "Match only 1 sides.";
                _mission_3_Text[i].GetComponent<Text>().text = "Match only 2 sides.";
                _mission_4_Text[i].GetComponent<Text>().text = "Match only 2 sides.";
                _mission_5_Text[i].GetComponent<Text>().text = "Match only 3 sides.";
                _mission_6_Text[i].GetComponent<Text>().text = "Match only 3 sides.";
                _mission_7_Text[i].GetComponent<Text>().text = "Match only 4 sides.";
                _mission_8_Text[i].GetComponent<Text>().text = "Match only 4 sides.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 1) // korea
        {
            // Code 1 gets Korean text. Only the codes 0 through 15 have their own branch.
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "6면 모두를 맞추세요.";
                _mission_2_Text[i].GetComponent<Text>().text = "1면만 맞추세요.";
                _mission_3_Text[i].GetComponent<Text>().text = "2면만 맞추세요.";
                _mission_4_Text[i].GetComponent<Text>().text = "2면만 맞추세요.";
                _mission_5_Text[i].GetComponent<Text>().text = "3면만 맞추세요.";
                _mission_6_Text[i].GetComponent<Text>().text = "3면만 맞추세요.";
                _mission_7_Text[i].GetComponent<Text>().text = "4면만 맞추세요.";
                _mission_8_Text[i].GetComponent<Text>().text = "4면만 맞추세요.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 2) // japan
        {
            // Code 2 gets Japanese text in the same eight-sentence pattern.
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "6面全て合わせてください。";
                _mission_2_Text[i].GetComponent<Text>().text = "1面を合わせてください。";
                _mission_3_Text[i].GetComponent<Text>().text = "2面を合わせてください。";
                _mission_4_Text[i].GetComponent<Text>().text = "2面を合わせてください。";
                _mission_5_Text[i].GetComponent<Text>().text = "3面を合わせてください。";
                _mission_6_Text[i].GetComponent<Text>().text = "3面を合わせてください。";
                _mission_7_Text[i].GetComponent<Text>().text = "4面を合わせてください。";
                _mission_8_Text[i].GetComponent<Text>().text = "4面を合わせてください。";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 3) // Taiwan
        {
            // Code 3 uses traditional Chinese characters, while code 9 further down uses
            // simplified ones.
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "6面全部配對。";
                _mission_2_Text[i].GetComponent<Text>().text = "只配對1面。";
                _mission_3_Text[i].GetComponent<Text>().text = "只配對2面。";
                _mission_4_Text[i].GetComponent<Text>().text = "只配對2面。";
                _mission_5_Text[i].GetComponent<Text>().text = "只配對3面。";
                _mission_6_Text[i].GetComponent<Text>().text = "只配對3面。";
                _mission_7_Text[i].GetComponent<Text>().text = "只配對4面。";
                _mission_8_Text[i].GetComponent<Text>().text = "只配對4面。";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 4) // Spain
        {
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "Haz coincidir los 6 lados.";
                _mission_2_Text[i].GetComponent<Text>().text = "Haz coincidir solo 1 lados.";
                _mission_3_Text[i].GetComponent<Text>().text = "Haz coincidir solo 2 lados.";
                _mission_4_Text[i].GetComponent<Text>().text = "Haz coincidir solo 2 lados.";
                _mission_5_Text[i].GetComponent<Text>().text = "Haz coincidir solo 3 lados.";
                _mission_6_Text[i].GetComponent<Text>().text = "Haz coincidir solo 3 lados.";
                _mission_7_Text[i].GetComponent<Text>().text = "Haz coincidir solo 4 lados.";
                _mission_8_Text[i].GetComponent<Text>().text = "Haz coincidir solo 4 lados.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 5) // Russia
        {
            for (int i = 0; i < 6; i++)
            {
                // The Russian text gives the side count after a colon rather than inside the
                // sentence.
                _mission_1_Text[i].GetComponent<Text>().text = "Соберите все 6 сторон.";
                _mission_2_Text[i].GetComponent<Text>().text = "Соберите стороны: 1.";
                _mission_3_Text[i].GetComponent<Text>().text = "Соберите стороны: 2.";
                _mission_4_Text[i].GetComponent<Text>().text = "Соберите стороны: 2.";
                _mission_5_Text[i].GetComponent<Text>().text = "Соберите стороны: 3.";
                _mission_6_Text[i].GetComponent<Text>().text = "Соберите стороны: 3.";
                _mission_7_Text[i].GetComponent<Text>().text = "Соберите стороны: 4.";
                _mission_8_Text[i].GetComponent<Text>().text = "Соберите стороны: 4.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 6) // Protugal
        {
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "Combine todos os 6 lados.";
                _mission_2_Text[i].GetComponent<Text>().text = "Combine só 1 lados.";
                _mission_3_Text[i].GetComponent<Text>().text = "Combine só 2 lados.";
                _mission_4_Text[i].GetComponent<Text>().text = "Combine só 2 lados.";
                _mission_5_Text[i].GetComponent<Text>().text = "Combine só 3 lados.";
                _mission_6_Text[i].GetComponent<Text>().text = "Combine só 3 lados.";
                _mission_7_Text[i].GetComponent<Text>().text = "Combine só 4 lados.";
                _mission_8_Text[i].GetComponent<Text>().text = "Combine só 4 lados.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 7) // Germany
        {
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "Löse alle 6 Seiten.";
                _mission_2_Text[i].GetComponent<Text>().text = "Löse nur 1 Seiten.";
                _mission_3_Text[i].GetComponent<Text>().text = "Löse nur 2 Seiten.";
                _mission_4_Text[i].GetComponent<Text>().text = "Löse nur 2 Seiten.";
                _mission_5_Text[i].GetComponent<Text>().text = "Löse nur 3 Seiten.";
                _mission_6_Text[i].GetComponent<Text>().text = "Löse nur 3 Seiten.";
                _mission_7_Text[i].GetComponent<Text>().text = "Löse nur 4 Seiten.";
                _mission_8_Text[i].GetComponent<Text>().text = "Löse nur 4 Seiten.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 8) // France
        {
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "Faites correspondre les 6 côtés.";
                _mission_2_Text[i].GetComponent<Text>().text = "Faites correspondre 1 côtés uniquement.";
                _mission_3_Text[i].GetComponent<Text>().text = "Faites correspondre 2 côtés uniquement.";
                _mission_4_Text[i].GetComponent<Text>().text = "Faites correspondre 2 côtés uniquement.";
                _mission_5_Text[i].GetComponent<Text>().text = "Faites correspondre 3 côtés uniquement.";
                _mission_6_Text[i].GetComponent<Text>().text = "Faites correspondre 3 côtés uniquement.";
                _mission_7_Text[i].GetComponent<Text>().text = "Faites correspondre 4 côtés uniquement.";
                _mission_8_Text[i].GetComponent<Text>().text = "Faites correspondre 4 côtés uniquement.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 9) // 간체
        {
            // Simplified-character text for code 9, with the same structure as the code 3 branch.
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "6面全部配对。";
                _mission_2_Text[i].GetComponent<Text>().text = "只配对1面。";
                _mission_3_Text[i].GetComponent<Text>().text = "只配对2面。";
                _mission_4_Text[i].GetComponent<Text>().text = "只配对2面。";
                _mission_5_Text[i].GetComponent<Text>().text = "只配对3面。";
                _mission_6_Text[i].GetComponent<Text>().text = "只配对3面。";
                _mission_7_Text[i].GetComponent<Text>().text = "只配对4面。";
                _mission_8_Text[i].GetComponent<Text>().text = "只配对4面。";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 10) // Italian
        {
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "Abbina tutte e 6 le facce.";
                _mission_2_Text[i].GetComponent<Text>().text = "Abbina solo 1 facce.";
                _mission_3_Text[i].GetComponent<Text>().text = "Abbina solo 2 facce.";
                _mission_4_Text[i].GetComponent<Text>().text = "Abbina solo 2 facce.";
                _mission_5_Text[i].GetComponent<Text>().text = "Abbina solo 3 facce.";
                _mission_6_Text[i].GetComponent<Text>().text = "Abbina solo 3 facce.";
                _mission_7_Text[i].GetComponent<Text>().text = "Abbina solo 4 facce.";
                _mission_8_Text[i].GetComponent<Text>().text = "Abbina solo 4 facce.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 11) // Thailand
        {
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "จับคู่ทั้ง 6 ด้าน";
                _mission_2_Text[i].GetComponent<Text>().text = "จับคู่ 1 ด้านเท่านั้น";
                _mission_3_Text[i].GetComponent<Text>().text = "จับคู่ 2 ด้านเท่านั้น";
                _mission_4_Text[i].GetComponent<Text>().text = "จับคู่ 2 ด้านเท่านั้น";
                _mission_5_Text[i].GetComponent<Text>().text = "จับคู่ 3 ด้านเท่านั้น";
                _mission_6_Text[i].GetComponent<Text>().text = "จับคู่ 3 ด้านเท่านั้น";
                _mission_7_Text[i].GetComponent<Text>().text = "จับคู่ 4 ด้านเท่านั้น";
                _mission_8_Text[i].GetComponent<Text>().text = "จับคู่ 4 ด้านเท่านั้น";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 12) // Indonesia
        {
            for (int i = 0; i < 6; i++)
            {
                // The Indonesian text places the side number after the word for side.
                _mission_1_Text[i].GetComponent<Text>().text = "Cocokkan semua 6 sisi.";
                _mission_2_Text[i].GetComponent<Text>().text = "Cocokkan hanya sisi 1.";
                _mission_3_Text[i].GetComponent<Text>().text = "Cocokkan hanya sisi 2.";
                _mission_4_Text[i].GetComponent<Text>().text = "Cocokkan hanya sisi 2.";
                _mission_5_Text[i].GetComponent<Text>().text = "Cocokkan hanya sisi 3.";
                _mission_6_Text[i].GetComponent<Text>().text = "Cocokkan hanya sisi 3.";
                _mission_7_Text[i].GetComponent<Text>().text = "Cocokkan hanya sisi 4.";
                _mission_8_Text[i].GetComponent<Text>().text = "Cocokkan hanya sisi 4.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 13) // Vietnam
        {
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "Khớp tất cả 6 mặt.";
                _mission_2_Text[i].GetComponent<Text>().text = "Chỉ khớp 1 mặt.";
                _mission_3_Text[i].GetComponent<Text>().text = "Chỉ khớp 2 mặt.";
                _mission_4_Text[i].GetComponent<Text>().text = "Chỉ khớp 2 mặt.";
                _mission_5_Text[i].GetComponent<Text>().text = "Chỉ khớp 3 mặt.";
                _mission_6_Text[i].GetComponent<Text>().text = "Chỉ khớp 3 mặt.";
                _mission_7_Text[i].GetComponent<Text>().text = "Chỉ khớp 4 mặt.";
                _mission_8_Text[i].GetComponent<Text>().text = "Chỉ khớp 4 mặt.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 14) // Hindi
        {
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "सभी 6 साइड का मिलान करें।";
                _mission_2_Text[i].GetComponent<Text>().text = "केवल 1 साइड का मिलान करें।";
                _mission_3_Text[i].GetComponent<Text>().text = "केवल 2 साइड का मिलान करें।";
                _mission_4_Text[i].GetComponent<Text>().text = "केवल 2 साइड का मिलान करें।";
                _mission_5_Text[i].GetComponent<Text>().text = "केवल 3 साइड का मिलान करें।";
                _mission_6_Text[i].GetComponent<Text>().text = "केवल 3 साइड का मिलान करें।";
                _mission_7_Text[i].GetComponent<Text>().text = "केवल 4 साइड का मिलान करें।";
                _mission_8_Text[i].GetComponent<Text>().text = "केवल 4 साइड का मिलान करें।";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 15) // Turkish
        {
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "6 kenarın hepsini eşleştir.";
                _mission_2_Text[i].GetComponent<Text>().text = "Sadece 1 kenarı eşleştir.";
                _mission_3_Text[i].GetComponent<Text>().text = "Sadece 2 kenarı eşleştir.";
                _mission_4_Text[i].GetComponent<Text>().text = "Sadece 2 kenarı eşleştir.";
                _mission_5_Text[i].GetComponent<Text>().text = "Sadece 3 kenarı eşleştir.";
                _mission_6_Text[i].GetComponent<Text>().text = "Sadece 3 kenarı eşleştir.";
                _mission_7_Text[i].GetComponent<Text>().text = "Sadece 4 kenarı eşleştir.";
                _mission_8_Text[i].GetComponent<Text>().text = "Sadece 4 kenarı eşleştir.";
            }
        }
        else
        {
            // Any code not matched above, including negative values or values above 15, falls back
            // to the same English text as code 0.
            for (int i = 0; i < 6; i++)
            {
                _mission_1_Text[i].GetComponent<Text>().text = "Match all 6 sides.";
                _mission_2_Text[i].GetComponent<Text>().text = "Match only 1 sides.";
                _mission_3_Text[i].GetComponent<Text>().text = "Match only 2 sides.";
                _mission_4_Text[i].GetComponent<Text>().text = "Match only 2 sides.";
                _mission_5_Text[i].GetComponent<Text>().text = "Match only 3 sides.";
                _mission_6_Text[i].GetComponent<Text>().text = "Match only 3 sides.";
                _mission_7_Text[i].GetComponent<Text>().text = "Match only 4 sides.";
                _mission_8_Text[i].GetComponent<Text>().text = "Match only 4 sides.";
            }
        }
    }

    /// <summary>
    /// OnEnable runs on every activation, not just the first. Reopening the popup restores the tab
    /// stored in the singleton, which other code may have changed in the meantime.
    /// </summary>
    void OnEnable()
    {
        // mainOtherCubeKind must be between 0 and 5 here, or SetCubeSizeTap throws while the popup
        // is being enabled.
        SetCubeSizeTap(hDataManager.getInstance.mainOtherCubeKind);
    }

    /// <summary>
    /// Called from OnEnable and from tab buttons. The size argument is a tab index from 0 to 5, not
    /// the cube's edge length, and it indexes cubeTapObj and SizeNameSprite directly.
    /// </summary>
    public void SetCubeSizeTap(int size)
    {
        // Every tab is hidden first so that only the requested one is active after the next
        // statement.
        for (int i = 0; i < 6; i++)
        {
            // The loop is fixed at six, so extra entries beyond index 5 in cubeTapObj are never
            // hidden here.
            cubeTapObj[i].SetActive(false);
        }
        // An index outside the array throws at this point. All tabs have already been hidden by
        // then, and the singleton value is left unchanged.
        cubeTapObj[size].SetActive(true);
        // Storing the index lets OnEnable reopen the popup on this same tab.
        hDataManager.getInstance.mainOtherCubeKind = size;
        // SizeNameSprite needs an entry at this index. A shorter array throws after the tab and
        // singleton have already changed.
        cubeSizeName.GetComponent<Image>().sprite = SizeNameSprite[size];

        // The x position is -240 + 96 * size, on a 96-unit grid. Size 0 gives -240, size 2 gives
        // -48 and size 5 gives 240, and y stays at -1. The marker lines up only while the tabs
        // keep that spacing and start position.
        _checkRect.GetComponent<RectTransform>().localPosition = new Vector3((-240 + (96 * size)), -1, 0);
    }

    /// <summary>
    /// Opens the skin shop over this popup without closing the popup.
    /// </summary>
    public void CubeSkinClick()
    {
        // The shop is activated before ShopCubeTapSet is called, so it is already active when it
        // is configured.
        _cubeSkinShopObj.SetActive(true);
        _cubeSkinShopObj.GetComponent<InappListText>().ShopCubeTapSet();
    }

    /// <summary>
    /// Start button for size 2. A kind of 0 to 7 selects eGameStyle_Simul_1 to eGameStyle_Simul_8,
    /// and any other kind leaves gameStyle at its previous value. Here gameStyle is set before the
    /// saved data is checked, while the other size handlers set it afterwards.
    /// </summary>
    public void SizeTwoModeStartBt(int kind)
    {
        // The click clip is loaded from Resources on every press. If nothing exists at that path,
        // the cast yields null and that null is passed to PlaySound.
        AudioClip WavFile = (AudioClip)Resources.Load("sound/02");
        // Plays at volume 1, the same as every other start handler here.
        SoundManager.PlaySound(WavFile, 1f);

        // These defaults stay in place when no saved run exists. A kind with no save hands the
        // game scene zero hours, minutes, seconds and ticks and zero moves.
        int _Hour = 0;
        int _Min = 0;
        int _Sec = 0;
        int _Tick = 0;
        // Becomes stage_CurrentMoveCount below. It is loaded from the save when one exists.
        int _move = 0;

        // Stays null unless a saved run supplies a string, and it is copied to stage_ShuffleData
        // in either case.
        string _ShuffleData = null;

        // simulation 모드 활성화 하기 ...

        if (kind == 0)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_1;
        else if(kind == 1)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_2;
        else if (kind == 2)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_3;
        else if (kind == 3)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_4;
        else if (kind == 4)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_5;
        else if (kind == 5)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_6;
        else if (kind == 6)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_7;
        else if (kind == 7)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_8;
        // simulation stage 에 저장되어 있는 데이터 불러오기 ...
        if (hDataManager.getInstance.IsSimulDataExist(2,kind))
        {
            // The size 2 and the kind together choose which saved slot is read. Because these are
            // out parameters, every default above is overwritten once this call returns.
            hDataManager.getInstance.LoadSimulationTime(2, kind, out _Hour, out _Min, out _Sec, out _Tick, out _ShuffleData, out _move);
        }
        // The time fields are copied into the singleton whether they were loaded or left at their
        // defaults, so a previous run's time does not carry over into a kind with no save.
        hDataManager.getInstance.Simul_Hour = _Hour;
        hDataManager.getInstance.Simul_Min = _Min;
        hDataManager.getInstance.Simul_Sec = _Sec;
        hDataManager.getInstance.Simul_Tick = _Tick;

        // 선택한 cube size의 타입을 저장한다 ..
        hDataManager.getInstance.stage_cubeSize = 2;
        // cube size에 따른 stage num 를 가져온다.
        // level종류에 따른 숫자 0,1,2,3,4,5,6 씩 스테이지 데이터 증가 7종류
        // simulation 이 넘어감에 따라 저장해준다
        hDataManager.getInstance.stage_stageNum[0] = 0;
        // The shuffle count is reset to zero on every start. Size 2 resets stage_stageNum slot 0
        // just above.
        hDataManager.getInstance.stage_shuffleCount = 0;
        // The move count comes from the saved slot, or is 0 when there was none.
        hDataManager.getInstance.stage_CurrentMoveCount = _move;
        // All stage fields are written before the scene load below, which follows immediately.
        // Anything assigned after LoadScene would not be part of this setup.
        hDataManager.getInstance.stage_ShuffleData = _ShuffleData;
        // enter play scene !
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
    }
    /// <summary>
    /// Start button for size 4, with the same flow as SizeTwoModeStartBt. The difference is that
    /// the saved data is read before gameStyle is set from the kind.
    /// </summary>
    public void SizeFourModeStartBt(int kind)
    {
        // Same click sound and volume as the other handlers.
        AudioClip WavFile = (AudioClip)Resources.Load("sound/02");
        SoundManager.PlaySound(WavFile, 1f);

        int _Hour = 0;
        int _Min = 0;
        int _Sec = 0;
        int _Tick = 0;
        // With no save, the size-4 run begins with zero moves and null shuffle data.
        int _move = 0;

        string _ShuffleData = null;
        // simulation stage 에 저장되어 있는 데이터 불러오기 ...
        if (hDataManager.getInstance.IsSimulDataExist(4, kind))
        {
            // Reads the size-4 slot for this kind. The out values replace all the defaults above.
            hDataManager.getInstance.LoadSimulationTime(4, kind, out _Hour, out _Min, out _Sec, out _Tick, out _ShuffleData, out _move);
        }

        // simulation 모드 활성화 하기 ...
        if (kind == 0)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_1;
        else if (kind == 1)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_2;
        else if (kind == 2)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_3;
        else if (kind == 3)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_4;
        else if (kind == 4)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_5;
        else if (kind == 5)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_6;
        else if (kind == 6)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_7;
        else if (kind == 7)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_8;

        // The time is written from the locals whether or not the save existed.
        hDataManager.getInstance.Simul_Hour = _Hour;
        hDataManager.getInstance.Simul_Min = _Min;
        hDataManager.getInstance.Simul_Sec = _Sec;
        hDataManager.getInstance.Simul_Tick = _Tick;

        // cube size에 따른 stage num 를 가져온다.
        // level종류에 따른 숫자 0,1,2,3,4,5,6 씩 스테이지 데이터 증가 7종류
        // 선택한 cube size의 타입을 저장한다 ..
        hDataManager.getInstance.stage_cubeSize = 4;
        // Size 4 resets stage_stageNum slot 2. Sizes 4 to 8 use slot size minus 2 (4 uses 2 and 8
        // uses 6), while size 2 uses slot 0.
        hDataManager.getInstance.stage_stageNum[2] = 0;
        // The shuffle count starts at zero, whatever the saved move count is.
        hDataManager.getInstance.stage_shuffleCount = 0;
        hDataManager.getInstance.stage_CurrentMoveCount = _move;
        // Null shuffle data reaches the game scene when this kind has no size-4 save.
        hDataManager.getInstance.stage_ShuffleData = _ShuffleData;
        // enter play scene !
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
    }
    /// <summary>
    /// Start button for size 5. It checks the save first, then sets gameStyle, with kind handled
    /// the same way as the other sizes.
    /// </summary>
    public void SizeFiveModeStartBt(int kind)
    {
        AudioClip WavFile = (AudioClip)Resources.Load("sound/02");
        SoundManager.PlaySound(WavFile, 1f);

        int _Hour = 0;
        int _Min = 0;
        int _Sec = 0;
        int _Tick = 0;
        // These defaults are kept when the size-5 slot for this kind has no save.
        int _move = 0;

        string _ShuffleData = null;
        // simulation stage 에 저장되어 있는 데이터 불러오기 ...
        if (hDataManager.getInstance.IsSimulDataExist(5, kind)) 
        {
            // Loads time, shuffle data and move count from the size-5 slot for this kind.
            hDataManager.getInstance.LoadSimulationTime(5, kind, out _Hour, out _Min, out _Sec, out _Tick, out _ShuffleData, out _move);
        }

        // simulation 모드 활성화 하기 ...
        if (kind == 0)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_1;
        else if (kind == 1)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_2;
        else if (kind == 2)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_3;
        else if (kind == 3)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_4;
        else if (kind == 4)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_5;
        else if (kind == 5)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_6;
        else if (kind == 6)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_7;
        else if (kind == 7)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_8;

        // Copied unconditionally, so stale time from another size or kind is cleared.
        hDataManager.getInstance.Simul_Hour = _Hour;
        hDataManager.getInstance.Simul_Min = _Min;
        hDataManager.getInstance.Simul_Sec = _Sec;
        hDataManager.getInstance.Simul_Tick = _Tick;

        // 선택한 cube size의 타입을 저장한다 ..
        hDataManager.getInstance.stage_cubeSize = 5;
        // cube size에 따른 stage num 를 가져온다.
        // level종류에 따른 숫자 0,1,2,3,4,5,6 씩 스테이지 데이터 증가 7종류
        hDataManager.getInstance.stage_stageNum[3] = 0;
        // Runs after stage_stageNum slot 3 is reset for size 5. Slot 3 follows the size-minus-2
        // mapping.
        hDataManager.getInstance.stage_shuffleCount = 0;
        hDataManager.getInstance.stage_CurrentMoveCount = _move;
        // The last stage field written before the scene switch.
        hDataManager.getInstance.stage_ShuffleData = _ShuffleData;
        // enter play scene !
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
    }
    /// <summary>
    /// Start button for size 6, using the same check-then-style order as sizes 4, 5, 7 and 8.
    /// </summary>
    public void SizeSixModeStartBt(int kind)
    {
        AudioClip WavFile = (AudioClip)Resources.Load("sound/02");
        SoundManager.PlaySound(WavFile, 1f);

        int _Hour = 0;
        int _Min = 0;
        int _Sec = 0;
        int _Tick = 0;
        // Zero moves is kept when no size-6 save exists for this kind.
        int _move = 0;

        string _ShuffleData = null;
        // simulation stage 에 저장되어 있는 데이터 불러오기 ...
        if (hDataManager.getInstance.IsSimulDataExist(6, kind))
        {
            // Reads the size-6 slot selected by kind, overwriting every default above.
            hDataManager.getInstance.LoadSimulationTime(6, kind,out _Hour, out _Min, out _Sec, out _Tick, out _ShuffleData,out _move);
        }

        // simulation 모드 활성화 하기 ...
        if (kind == 0)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_1;
        else if (kind == 1)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_2;
        else if (kind == 2)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_3;
        else if (kind == 3)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_4;
        else if (kind == 4)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_5;
        else if (kind == 5)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_6;
        else if (kind == 6)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_7;
        else if (kind == 7)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_8;

        // The singleton time fields receive either the loaded time or zeros.
        hDataManager.getInstance.Simul_Hour = _Hour;
        hDataManager.getInstance.Simul_Min = _Min;
        hDataManager.getInstance.Simul_Sec = _Sec;
        hDataManager.getInstance.Simul_Tick = _Tick;

        // 선택한 cube size의 타입을 저장한다 ..
        hDataManager.getInstance.stage_cubeSize = 6;
        // cube size에 따른 stage num 를 가져온다.
        // level종류에 따른 숫자 0,1,2,3,4,5,6 씩 스테이지 데이터 증가 7종류
        hDataManager.getInstance.stage_stageNum[4] = 0;
        // Size 6 maps to stage_stageNum slot 4, which is reset just above, and the shuffle count
        // also restarts at zero.
        hDataManager.getInstance.stage_shuffleCount = 0;
        hDataManager.getInstance.stage_CurrentMoveCount = _move;
        // Carries the saved shuffle data into the game scene. It is null if there was no save.
        hDataManager.getInstance.stage_ShuffleData = _ShuffleData;
        // enter play scene !
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
    }
    /// <summary>
    /// Start button for size 7. The kind-to-style mapping is the same as for the other sizes, and
    /// an out-of-range kind keeps the previous style.
    /// </summary>
    public void SizeSevenModeStartBt(int kind)
    {
        AudioClip WavFile = (AudioClip)Resources.Load("sound/02");
        SoundManager.PlaySound(WavFile, 1f);

        int _Hour = 0;
        int _Min = 0;
        int _Sec = 0;
        int _Tick = 0;
        // This move count is used only when nothing is saved for size 7 and this kind.
        int _move = 0;

        string _ShuffleData = null;
        // simulation stage 에 저장되어 있는 데이터 불러오기 ...
        if (hDataManager.getInstance.IsSimulDataExist(7, kind))
        {
            // Reads the size-7 slot. The out parameters guarantee that all seven locals are
            // reassigned.
            hDataManager.getInstance.LoadSimulationTime(7, kind, out _Hour, out _Min, out _Sec, out _Tick, out _ShuffleData, out _move);
        }

        // simulation 모드 활성화 하기 ...
        if (kind == 0)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_1;
        else if (kind == 1)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_2;
        else if (kind == 2)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_3;
        else if (kind == 3)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_4;
        else if (kind == 4)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_5;
        else if (kind == 5)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_6;
        else if (kind == 6)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_7;
        else if (kind == 7)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_8;

        // The time is copied regardless of whether a save was found.
        hDataManager.getInstance.Simul_Hour = _Hour;
        hDataManager.getInstance.Simul_Min = _Min;
        hDataManager.getInstance.Simul_Sec = _Sec;
        hDataManager.getInstance.Simul_Tick = _Tick;


        // 선택한 cube size의 타입을 저장한다 ..
        hDataManager.getInstance.stage_cubeSize = 7;
        // cube size에 따른 stage num 를 가져온다.
        // level종류에 따른 숫자 0,1,2,3,4,5,6 씩 스테이지 데이터 증가 7종류
        hDataManager.getInstance.stage_stageNum[5] = 0;
        // Follows the reset of stage_stageNum slot 5 for size 7, and the shuffle count again
        // starts at zero.
        hDataManager.getInstance.stage_shuffleCount = 0;
        hDataManager.getInstance.stage_CurrentMoveCount = _move;
        // The shuffle data is handed to the game scene, or null when the slot was empty.
        hDataManager.getInstance.stage_ShuffleData = _ShuffleData;
        // enter play scene !
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
    }
    /// <summary>
    /// Start button for the largest size, 8, with the same structure as the size 4 to 7 handlers.
    /// </summary>
    public void SizeEightModeStartBt(int kind)
    {
        AudioClip WavFile = (AudioClip)Resources.Load("sound/02");
        SoundManager.PlaySound(WavFile, 1f);

        int _Hour = 0;
        int _Min = 0;
        int _Sec = 0;
        int _Tick = 0;
        // Zero moves and null shuffle data are used unless a size-8 save exists for this kind.
        int _move = 0;

        string _ShuffleData = null;
        // simulation stage 에 저장되어 있는 데이터 불러오기 ...
        if (hDataManager.getInstance.IsSimulDataExist(8, kind))
        {
            // Reads the size-8 slot for this kind, replacing the defaults.
            hDataManager.getInstance.LoadSimulationTime(8, kind, out _Hour, out _Min, out _Sec, out _Tick, out _ShuffleData, out _move);
        }

        // simulation 모드 활성화 하기 ...
        if (kind == 0)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_1;
        else if (kind == 1)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_2;
        else if (kind == 2)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_3;
        else if (kind == 3)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_4;
        else if (kind == 4)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_5;
        else if (kind == 5)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_6;
        else if (kind == 6)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_7;
        else if (kind == 7)
            hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Simul_8;

        // Written unconditionally, so the previous run's time is cleared when there is no save.
        hDataManager.getInstance.Simul_Hour = _Hour;
        hDataManager.getInstance.Simul_Min = _Min;
        hDataManager.getInstance.Simul_Sec = _Sec;
        hDataManager.getInstance.Simul_Tick = _Tick;

        // 선택한 cube size의 타입을 저장한다 ..
        hDataManager.getInstance.stage_cubeSize = 8;
        // cube size에 따른 stage num 를 가져온다.
        // level종류에 따른 숫자 0,1,2,3,4,5,6 씩 스테이지 데이터 증가 7종류
        hDataManager.getInstance.stage_stageNum[6] = 0;
        // Size 8 uses stage_stageNum slot 6, the highest index written anywhere in this popup, so
        // that array needs at least seven entries.
        hDataManager.getInstance.stage_shuffleCount = 0;
        hDataManager.getInstance.stage_CurrentMoveCount = _move;
        // This is the final write before LoadScene moves to the in-game scene.
        hDataManager.getInstance.stage_ShuffleData = _ShuffleData;
        // enter play scene !
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
    }
}
