/*
 * Drives the mission menu for the size-3 cube. At start it writes a localized goal under each of
 * eight mission entries, with the language picked from hDataManager's code and unknown codes
 * falling back to the code 0 text. Choosing a mission sets up hDataManager's shared stage state,
 * restoring any saved time, move count and shuffle for that slot, and then loads the in-game
 * scene. The first mission asks for all six sides; the other seven ask for one, two, two, three,
 * three, four and four sides.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ThreeSizeCubeObject : MonoBehaviour
{
    /// <summary>
    /// Activated by CubeSkinShopBtClick, which also calls ShopCubeTapSet on it, so this object must
    /// carry an InappListText component.
    /// </summary>
    public GameObject _cubeSkinShopObj;

    /// <summary>
    /// Each label object must have a Text component; these are numbered from 1, while
    /// MissionStartBtClick numbers its kinds from 0.
    /// </summary>
    public GameObject _mission_1_Text;
    public GameObject _mission_2_Text;
    public GameObject _mission_3_Text;
    public GameObject _mission_4_Text;
    public GameObject _mission_5_Text;
    public GameObject _mission_6_Text;
    public GameObject _mission_7_Text;
    public GameObject _mission_8_Text;

    // Use this for initialization
    void Start()
    {
		// Every branch fills all eight labels, so no label keeps text from an earlier language; in
		// each branch, labels 3 and 4, 5 and 6, and 7 and 8 get identical strings.
		if (hDataManager.getInstance.iLanguageCode == 0)
		{
			// The final else repeats these code 0 strings, so any code outside 0 to 15 shows this
			// same text.
			_mission_1_Text.GetComponent<Text>().text = "Match all 6 sides.";
			_mission_2_Text.GetComponent<Text>().text = "Match only 1 sides.";
			_mission_3_Text.GetComponent<Text>().text = "Match only 2 sides.";
			_mission_4_Text.GetComponent<Text>().text = "Match only 2 sides.";
			_mission_5_Text.GetComponent<Text>().text = "Match only 3 sides.";
			_mission_6_Text.GetComponent<Text>().text = "Match only 3 sides.";
			_mission_7_Text.GetComponent<Text>().text = "Match only 4 sides.";
			_mission_8_Text.GetComponent<Text>().text = "Match only 4 sides.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 1)
		{
			_mission_1_Text.GetComponent<Text>().text = "6면 모두를 맞추세요.";
			_mission_2_Text.GetComponent<Text>().text = "1면만 맞추세요.";
			_mission_3_Text.GetComponent<Text>().text = "2면만 맞추세요.";
			_mission_4_Text.GetComponent<Text>().text = "2면만 맞추세요.";
			_mission_5_Text.GetComponent<Text>().text = "3면만 맞추세요.";
			_mission_6_Text.GetComponent<Text>().text = "3면만 맞추세요.";
			_mission_7_Text.GetComponent<Text>().text = "4면만 맞추세요.";
			_mission_8_Text.GetComponent<Text>().text = "4면만 맞추세요.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 2)
		{
			_mission_1_Text.GetComponent<Text>().text = "6面全て合わせてください。";
			_mission_2_Text.GetComponent<Text>().text = "1面を合わせてください。";
			_mission_3_Text.GetComponent<Text>().text = "2面を合わせてください。";
			_mission_4_Text.GetComponent<Text>().text = "2面を合わせてください。";
			_mission_5_Text.GetComponent<Text>().text = "3面を合わせてください。";
			_mission_6_Text.GetComponent<Text>().text = "3面を合わせてください。";
			_mission_7_Text.GetComponent<Text>().text = "4面を合わせてください。";
			_mission_8_Text.GetComponent<Text>().text = "4面を合わせてください。";
		}
		else if (hDataManager.getInstance.iLanguageCode == 3)
		{
			// Codes 3 and 9 carry the same sentences, written in traditional and in simplified
			// characters respectively.
			_mission_1_Text.GetComponent<Text>().text = "6面全部配對。";
			_mission_2_Text.GetComponent<Text>().text = "只配對1面。";
			_mission_3_Text.GetComponent<Text>().text = "只配對2面。";
			_mission_4_Text.GetComponent<Text>().text = "只配對2面。";
			_mission_5_Text.GetComponent<Text>().text = "只配對3面。";
			_mission_6_Text.GetComponent<Text>().text = "只配對3面。";
			_mission_7_Text.GetComponent<Text>().text = "只配對4面。";
			_mission_8_Text.GetComponent<Text>().text = "只配對4面。";
		}
		else if (hDataManager.getInstance.iLanguageCode == 4)
		{
			_mission_1_Text.GetComponent<Text>().text = "Haz coincidir los 6 lados.";
			_mission_2_Text.GetComponent<Text>().text = "Haz coincidir solo 1 lados.";
			_mission_3_Text.GetComponent<Text>().text = "Haz coincidir solo 2 lados.";
			_mission_4_Text.GetComponent<Text>().text = "Haz coincidir solo 2 lados.";
			_mission_5_Text.GetComponent<Text>().text = "Haz coincidir solo 3 lados.";
			_mission_6_Text.GetComponent<Text>().text = "Haz coincidir solo 3 lados.";
			_mission_7_Text.GetComponent<Text>().text = "Haz coincidir solo 4 lados.";
			_mission_8_Text.GetComponent<Text>().text = "Haz coincidir solo 4 lados.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 5)
		{
			_mission_1_Text.GetComponent<Text>().text = "Соберите все 6 сторон.";
			// Here the count follows a colon rather than sitting inside the sentence, so the
			// wording stays the same for every number of sides.
			_mission_2_Text.GetComponent<Text>().text = "Соберите стороны: 1.";
			_mission_3_Text.GetComponent<Text>().text = "Соберите стороны: 2.";
			_mission_4_Text.GetComponent<Text>().text = "Соберите стороны: 2.";
			_mission_5_Text.GetComponent<Text>().text = "Соберите стороны: 3.";
			_mission_6_Text.GetComponent<Text>().text = "Соберите стороны: 3.";
			_mission_7_Text.GetComponent<Text>().text = "Соберите стороны: 4.";
			_mission_8_Text.GetComponent<Text>().text = "Соберите стороны: 4.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 6)
		{
			_mission_1_Text.GetComponent<Text>().text = "Combine todos os 6 lados.";
			_mission_2_Text.GetComponent<Text>().text = "Combine só 1 lados.";
			_mission_3_Text.GetComponent<Text>().text = "Combine só 2 lados.";
			_mission_4_Text.GetComponent<Text>().text = "Combine só 2 lados.";
			_mission_5_Text.GetComponent<Text>().text = "Combine só 3 lados.";
			_mission_6_Text.GetComponent<Text>().text = "Combine só 3 lados.";
			_mission_7_Text.GetComponent<Text>().text = "Combine só 4 lados.";
			_mission_8_Text.GetComponent<Text>().text = "Combine só 4 lados.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 7)
		{
			_mission_1_Text.GetComponent<Text>().text = "Löse alle 6 Seiten.";
			_mission_2_Text.GetComponent<Text>().text = "Löse nur 1 Seiten.";
			_mission_3_Text.GetComponent<Text>().text = "Löse nur 2 Seiten.";
			_mission_4_Text.GetComponent<Text>().text = "Löse nur 2 Seiten.";
			_mission_5_Text.GetComponent<Text>().text = "Löse nur 3 Seiten.";
			_mission_6_Text.GetComponent<Text>().text = "Löse nur 3 Seiten.";
			_mission_7_Text.GetComponent<Text>().text = "Löse nur 4 Seiten.";
			_mission_8_Text.GetComponent<Text>().text = "Löse nur 4 Seiten.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 8)
		{
			_mission_1_Text.GetComponent<Text>().text = "Faites correspondre les 6 côtés.";
			_mission_2_Text.GetComponent<Text>().text = "Faites correspondre 1 côtés uniquement.";
			_mission_3_Text.GetComponent<Text>().text = "Faites correspondre 2 côtés uniquement.";
			_mission_4_Text.GetComponent<Text>().text = "Faites correspondre 2 côtés uniquement.";
			_mission_5_Text.GetComponent<Text>().text = "Faites correspondre 3 côtés uniquement.";
			_mission_6_Text.GetComponent<Text>().text = "Faites correspondre 3 côtés uniquement.";
			_mission_7_Text.GetComponent<Text>().text = "Faites correspondre 4 côtés uniquement.";
			_mission_8_Text.GetComponent<Text>().text = "Faites correspondre 4 côtés uniquement.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 9)
		{
			_mission_1_Text.GetComponent<Text>().text = "6面全部配对。";
			_mission_2_Text.GetComponent<Text>().text = "只配对1面。";
			_mission_3_Text.GetComponent<Text>().text = "只配对2面。";
			_mission_4_Text.GetComponent<Text>().text = "只配对2面。";
			_mission_5_Text.GetComponent<Text>().text = "只配对3面。";
			_mission_6_Text.GetComponent<Text>().text = "只配对3面。";
			_mission_7_Text.GetComponent<Text>().text = "只配对4面。";
			_mission_8_Text.GetComponent<Text>().text = "只配对4面。";
		}
		else if (hDataManager.getInstance.iLanguageCode == 10)
		{
			_mission_1_Text.GetComponent<Text>().text = "Abbina tutte e 6 le facce.";
			_mission_2_Text.GetComponent<Text>().text = "Abbina solo 1 facce.";
			_mission_3_Text.GetComponent<Text>().text = "Abbina solo 2 facce.";
			_mission_4_Text.GetComponent<Text>().text = "Abbina solo 2 facce.";
			_mission_5_Text.GetComponent<Text>().text = "Abbina solo 3 facce.";
			_mission_6_Text.GetComponent<Text>().text = "Abbina solo 3 facce.";
			_mission_7_Text.GetComponent<Text>().text = "Abbina solo 4 facce.";
			_mission_8_Text.GetComponent<Text>().text = "Abbina solo 4 facce.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 11)
		{
			_mission_1_Text.GetComponent<Text>().text = "จับคู่ทั้ง 6 ด้าน";
			_mission_2_Text.GetComponent<Text>().text = "จับคู่ 1 ด้านเท่านั้น";
			_mission_3_Text.GetComponent<Text>().text = "จับคู่ 2 ด้านเท่านั้น";
			_mission_4_Text.GetComponent<Text>().text = "จับคู่ 2 ด้านเท่านั้น";
			_mission_5_Text.GetComponent<Text>().text = "จับคู่ 3 ด้านเท่านั้น";
			_mission_6_Text.GetComponent<Text>().text = "จับคู่ 3 ด้านเท่านั้น";
			_mission_7_Text.GetComponent<Text>().text = "จับคู่ 4 ด้านเท่านั้น";
			_mission_8_Text.GetComponent<Text>().text = "จับคู่ 4 ด้านเท่านั้น";
		}
		else if (hDataManager.getInstance.iLanguageCode == 12)
		{
			_mission_1_Text.GetComponent<Text>().text = "Cocokkan semua 6 sisi.";
			_mission_2_Text.GetComponent<Text>().text = "Cocokkan hanya sisi 1.";
			_mission_3_Text.GetComponent<Text>().text = "Cocokkan hanya sisi 2.";
			_mission_4_Text.GetComponent<Text>().text = "Cocokkan hanya sisi 2.";
			_mission_5_Text.GetComponent<Text>().text = "Cocokkan hanya sisi 3.";
			_mission_6_Text.GetComponent<Text>().text = "Cocokkan hanya sisi 3.";
			_mission_7_Text.GetComponent<Text>().text = "Cocokkan hanya sisi 4.";
			_mission_8_Text.GetComponent<Text>().text = "Cocokkan hanya sisi 4.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 13)
		{
			_mission_1_Text.GetComponent<Text>().text = "Khớp tất cả 6 mặt.";
			_mission_2_Text.GetComponent<Text>().text = "Chỉ khớp 1 mặt.";
			_mission_3_Text.GetComponent<Text>().text = "Chỉ khớp 2 mặt.";
			_mission_4_Text.GetComponent<Text>().text = "Chỉ khớp 2 mặt.";
			_mission_5_Text.GetComponent<Text>().text = "Chỉ khớp 3 mặt.";
			_mission_6_Text.GetComponent<Text>().text = "Chỉ khớp 3 mặt.";
			_mission_7_Text.GetComponent<Text>().text = "Chỉ khớp 4 mặt.";
			_mission_8_Text.GetComponent<Text>().text = "Chỉ khớp 4 mặt.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 14)
		{
			_mission_1_Text.GetComponent<Text>().text = "सभी 6 साइड का मिलान करें।";
			_mission_2_Text.GetComponent<Text>().text = "केवल 1 साइड का मिलान करें।";
			_mission_3_Text.GetComponent<Text>().text = "केवल 2 साइड का मिलान करें।";
			_mission_4_Text.GetComponent<Text>().text = "केवल 2 साइड का मिलान करें।";
			_mission_5_Text.GetComponent<Text>().text = "केवल 3 साइड का मिलान करें।";
			_mission_6_Text.GetComponent<Text>().text = "केवल 3 साइड का मिलान करें।";
			_mission_7_Text.GetComponent<Text>().text = "केवल 4 साइड का मिलान करें।";
			_mission_8_Text.GetComponent<Text>().text = "केवल 4 साइड का मिलान करें।";
		}
		else if (hDataManager.getInstance.iLanguageCode == 15)
		{
			_mission_1_Text.GetComponent<Text>().text = "6 kenarın hepsini eşleştir.";
			_mission_2_Text.GetComponent<Text>().text = "Sadece 1 kenarı eşleştir.";
			_mission_3_Text.GetComponent<Text>().text = "Sadece 2 kenarı eşleştir.";
			_mission_4_Text.GetComponent<Text>().text = "Sadece 2 kenarı eşleştir.";
			_mission_5_Text.GetComponent<Text>().text = "Sadece 3 kenarı eşleştir.";
			_mission_6_Text.GetComponent<Text>().text = "Sadece 3 kenarı eşleştir.";
			_mission_7_Text.GetComponent<Text>().text = "Sadece 4 kenarı eşleştir.";
			_mission_8_Text.GetComponent<Text>().text = "Sadece 4 kenarı eşleştir.";
		}
		else 
		{
			_mission_1_Text.GetComponent<Text>().text = "Match all 6 sides.";
			_mission_2_Text.GetComponent<Text>().text = "Match only 1 sides.";
			_mission_3_Text.GetComponent<Text>().text = "Match only 2 sides.";
			_mission_4_Text.GetComponent<Text>().text = "Match only 2 sides.";
			_mission_5_Text.GetComponent<Text>().text = "Match only 3 sides.";
			_mission_6_Text.GetComponent<Text>().text = "Match only 3 sides.";
			_mission_7_Text.GetComponent<Text>().text = "Match only 4 sides.";
			_mission_8_Text.GetComponent<Text>().text = "Match only 4 sides.";
		}
    }

    /// <summary>
    /// Called with a mission index; kind 0 sets eGameStyle_Simul_1, and so on up to kind 7 setting
    /// eGameStyle_Simul_8. For example, kind 3 sets eGameStyle_Simul_4.
    /// </summary>
    public void MissionStartBtClick(int kind)
    {
        // These defaults stand for a fresh run: time zero, zero moves and a null shuffle string,
        // used whenever no save exists for the slot.
        int Hour = 0, Min = 0, Sec = 0, Tick = 0, Movecount = 0;
        string ShuffleData = null;
        // A kind outside 0 to 7 matches no branch and leaves gameStyle as it was, while the rest
        // of the method still runs with that kind.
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

        // Uses the fixed size 3 with the same slot index, so kind 2 resumes the slot whose button
        // is third in SaveFileCheck when that component's _cubeSize is 3.
        if (hDataManager.getInstance.IsSimulDataExist(3, kind))
            hDataManager.getInstance.LoadSimulationTime(3, kind, out Hour, out Min,
                out Sec, out Tick, out ShuffleData, out Movecount);

        // LoadScene takes only a scene index, so all setup for the next scene is written into this
        // shared instance before the switch.
        hDataManager.getInstance.Simul_Hour = Hour;
        hDataManager.getInstance.Simul_Min = Min;
        hDataManager.getInstance.Simul_Sec = Sec;
        hDataManager.getInstance.Simul_Tick = Tick;
        // Fixed at 3 to match the size used by the IsSimulDataExist and LoadSimulationTime calls
        // above.
        hDataManager.getInstance.stage_cubeSize = 3;
        // Only element 1 of stage_stageNum is reset here; its other elements keep their values.
        hDataManager.getInstance.stage_stageNum[1] = 0;
        // The shuffle count is zeroed, while the move count and shuffle data come from the save,
        // or are 0 and null on a fresh start.
        hDataManager.getInstance.stage_shuffleCount = 0;
        hDataManager.getInstance.stage_CurrentMoveCount = Movecount;
        hDataManager.getInstance.stage_ShuffleData = ShuffleData;

        // Must come last, because every shared field above has to be set before the scene switch.
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
    }

    /// <summary>
    /// Activates the skin shop first and then switches its InappListText to the cube tab, so the
    /// shop opens directly on cube skins.
    /// </summary>
    public void CubeSkinShopBtClick()
    {
        _cubeSkinShopObj.SetActive(true);
        _cubeSkinShopObj.GetComponent<InappListText>().ShopCubeTapSet();
    }
}
