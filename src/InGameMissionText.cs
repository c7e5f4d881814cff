/*
 * Fills a mission label and its icon once, in Start, from the shared hDataManager state. ImgSetup
 * picks an icon sprite by game style, skipping the Multi and Stage styles. TextSetup chooses a
 * sentence by language code and then by game style. Only the eight Simul styles get a sentence,
 * and each gives the number of cube sides to match. Neither method runs again, so later changes to
 * the style or the language leave the label as it was first set.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameMissionText : MonoBehaviour {

    /// <summary>
    /// Cached in Start and written by every branch of TextSetup, so it must be assigned before
    /// TextSetup runs.
    /// </summary>
    private Text text;
    public GameObject _missionImg;
    /// <summary>
    /// Indexed by gameStyle minus one, so the order in the inspector must follow the style values:
    /// the entry at index N belongs to the style whose value is N + 1.
    /// </summary>
    public Sprite[] _missionKind;
	// Use this for initialization
	void Start () {

        // Must come before TextSetup, which writes through this field; a missing Text component
        // would make that first write throw.
        text = GetComponent<Text>();
        // ImgSetup and TextSetup each read hDataManager only at this point, so the icon and text
        // reflect the style and language in effect when the object starts.
        ImgSetup();
        TextSetup();

	}

    void ImgSetup() {

        // Multi and Stage have no entry in _missionKind, so the image keeps whatever sprite it
        // already had.
        if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi || hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Stage) { 
            return;
        }

        // Example: a gameStyle of 3 reads _missionKind[2]; the array needs at least gameStyle
        // entries for every style that reaches this line.
        _missionImg.GetComponent<Image>().sprite = _missionKind[hDataManager.getInstance.gameStyle - 1];

    }

    /// <summary>
    /// The outer chain selects a language block by iLanguageCode, codes 0 to 15, with a final else
    /// for any other code. Inside each block an eight-way chain selects by gameStyle. No inner
    /// chain has an else, so Multi, Stage or any other non-Simul style leaves the text unchanged.
    /// </summary>
    void TextSetup() {

        // Code 0 gives the English sentences. The final else block repeats them word for word, so
        // a change to the English wording has to be made in both places.
        if (hDataManager.getInstance.iLanguageCode == 0)
        {
            // Simul_1 is the only style whose sentence asks for all six sides; the other seven
            // name a smaller count.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "Match all 6 sides.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                // Simul_2 asks for one side, and every language fills that count into the same
                // pattern it uses for two, three and four sides.
                text.text = "Match only 1 sides.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                // Simul_3 and Simul_4 give the same sentence in every language block, so the text
                // alone does not tell these two styles apart.
                text.text = "Match only 2 sides.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "Match only 2 sides.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                // Simul_5 and Simul_6 share the three-side sentence in every block, and further
                // down Simul_7 and Simul_8 share the four-side sentence, keeping the 6, 1, 2, 2,
                // 3, 3, 4, 4 count sequence.
                text.text = "Match only 3 sides.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "Match only 3 sides.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "Match only 4 sides.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "Match only 4 sides.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 1)
        {
            // Code 1 gives the Korean sentences, in the same eight-branch order as English, with
            // the count written as a digit before the word for side.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "6면 모두를 맞추세요.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "1면만 맞추세요.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "2면만 맞추세요.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "2면만 맞추세요.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "3면만 맞추세요.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "3면만 맞추세요.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "4면만 맞추세요.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "4면만 맞추세요.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 2)
        {
            // Code 2 gives the Japanese sentences, which end with a full-width period rather than
            // an ASCII one.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "6面全て合わせてください。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "1面を合わせてください。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "2面を合わせてください。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "2面を合わせてください。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "3面を合わせてください。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "3面を合わせてください。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "4面を合わせてください。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "4面を合わせてください。";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 3)
        {
            // Code 3 gives the sentences in traditional Chinese characters; code 9 below holds the
            // simplified form of the same sentences, so the two blocks must be edited together.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "6面全部配對。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "只配對1面。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "只配對2面。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "只配對2面。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "只配對3面。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "只配對3面。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "只配對4面。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "只配對4面。";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 4)
        {
            // Code 4 gives the Spanish sentences. Example: with iLanguageCode 4 and Simul_5, the
            // outer chain skips codes 0 to 3 and the inner chain passes four tests before it sets
            // the three-side sentence.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "Haz coincidir los 6 lados.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "Haz coincidir solo 1 lados.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "Haz coincidir solo 2 lados.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "Haz coincidir solo 2 lados.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "Haz coincidir solo 3 lados.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "Haz coincidir solo 3 lados.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "Haz coincidir solo 4 lados.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "Haz coincidir solo 4 lados.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 5)
        {
            // Code 5 gives the Russian sentences. Apart from Simul_1, these put the count after a
            // colon at the end of the sentence, not before the noun as most other languages do.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "Соберите все 6 сторон.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "Соберите стороны: 1.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "Соберите стороны: 2.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "Соберите стороны: 2.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "Соберите стороны: 3.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "Соберите стороны: 3.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "Соберите стороны: 4.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "Соберите стороны: 4.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 6)
        {
            // Code 6 gives the Portuguese sentences, with the count placed before the noun as in
            // English.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "Combine todos os 6 lados.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "Combine só 1 lados.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "Combine só 2 lados.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "Combine só 2 lados.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "Combine só 3 lados.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "Combine só 3 lados.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "Combine só 4 lados.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "Combine só 4 lados.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 7)
        {
            // Code 7 gives the German sentences, in the same count order as every other block.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "Löse alle 6 Seiten.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "Löse nur 1 Seiten.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "Löse nur 2 Seiten.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "Löse nur 2 Seiten.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "Löse nur 3 Seiten.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "Löse nur 3 Seiten.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "Löse nur 4 Seiten.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "Löse nur 4 Seiten.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 8)
        {
            // Code 8 gives the French sentences, where the count comes before the noun and the
            // restricting word comes last.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "Faites correspondre les 6 côtés.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "Faites correspondre 1 côtés uniquement.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "Faites correspondre 2 côtés uniquement.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "Faites correspondre 2 côtés uniquement.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "Faites correspondre 3 côtés uniquement.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "Faites correspondre 3 côtés uniquement.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "Faites correspondre 4 côtés uniquement.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "Faites correspondre 4 côtés uniquement.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 9)
        {
            // Code 9 gives the simplified Chinese counterpart of code 3, matching it branch for
            // branch.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "6面全部配对。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "只配对1面。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "只配对2面。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "只配对2面。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "只配对3面。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "只配对3面。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "只配对4面。";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "只配对4面。";
            }
        }
        else if(hDataManager.getInstance.iLanguageCode == 10)
			{
			// Code 10, Italian, uses single statements without braces. Each else-if still binds to
			// the if before it, but a second statement added under any condition would need
			// braces, or it would run whatever the style.
			if(hDataManager.getInstance.gameStyle ==(int)e_GameStyle.eGameStyle_Simul_1)
				text.text = "Abbina tutte e 6 le facce.";
			else if(hDataManager.getInstance.gameStyle ==(int)e_GameStyle.eGameStyle_Simul_2)
				text.text = "Abbina solo 1 facce.";
			else if(hDataManager.getInstance.gameStyle ==(int)e_GameStyle.eGameStyle_Simul_3)
				text.text = "Abbina solo 2 facce.";
			else if(hDataManager.getInstance.gameStyle ==(int)e_GameStyle.eGameStyle_Simul_4)
				text.text = "Abbina solo 2 facce.";
			else if(hDataManager.getInstance.gameStyle ==(int)e_GameStyle.eGameStyle_Simul_5)
				text.text = "Abbina solo 3 facce.";
			else if(hDataManager.getInstance.gameStyle ==(int)e_GameStyle.eGameStyle_Simul_6)
				text.text = "Abbina solo 3 facce.";
			else if(hDataManager.getInstance.gameStyle ==(int)e_GameStyle.eGameStyle_Simul_7)
				text.text = "Abbina solo 4 facce.";
			else if(hDataManager.getInstance.gameStyle ==(int)e_GameStyle.eGameStyle_Simul_8)
				text.text = "Abbina solo 4 facce.";
			}

        else if (hDataManager.getInstance.iLanguageCode == 11)
        {
            // Code 11 gives the Thai sentences, which end with no punctuation mark, unlike most
            // other blocks.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "จับคู่ทั้ง 6 ด้าน";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "จับคู่ 1 ด้านเท่านั้น";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "จับคู่ 2 ด้านเท่านั้น";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "จับคู่ 2 ด้านเท่านั้น";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "จับคู่ 3 ด้านเท่านั้น";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "จับคู่ 3 ด้านเท่านั้น";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "จับคู่ 4 ด้านเท่านั้น";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "จับคู่ 4 ด้านเท่านั้น";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 12)
        {
            // Code 12 gives the Indonesian sentences. Apart from Simul_1, these put the count
            // after the word for side, at the end of the sentence.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "Cocokkan semua 6 sisi.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "Cocokkan hanya sisi 1.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "Cocokkan hanya sisi 2.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "Cocokkan hanya sisi 2.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "Cocokkan hanya sisi 3.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "Cocokkan hanya sisi 3.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "Cocokkan hanya sisi 4.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "Cocokkan hanya sisi 4.";
            }
        }

        else if (hDataManager.getInstance.iLanguageCode == 13)
        {
            // Code 13 gives the Vietnamese sentences, following the same eight-branch order.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "Khớp tất cả 6 mặt.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "Chỉ khớp 1 mặt.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "Chỉ khớp 2 mặt.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "Chỉ khớp 2 mặt.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "Chỉ khớp 3 mặt.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "Chỉ khớp 3 mặt.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "Chỉ khớp 4 mặt.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "Chỉ khớp 4 mặt.";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 14)
        {
            // Code 14 gives the Hindi sentences, which end with the Devanagari full stop rather
            // than a period.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "सभी 6 साइड का मिलान करें।";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "केवल 1 साइड का मिलान करें।";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "केवल 2 साइड का मिलान करें।";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "केवल 2 साइड का मिलान करें।";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "केवल 3 साइड का मिलान करें।";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "केवल 3 साइड का मिलान करें।";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "केवल 4 साइड का मिलान करें।";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "केवल 4 साइड का मिलान करें।";
            }
        }
        else if (hDataManager.getInstance.iLanguageCode == 15)
        {
            // Code 15 gives the Turkish sentences, the last explicit language code; any higher or
            // negative code falls through to the else block below.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "6 kenarın hepsini eşleştir.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "Sadece 1 kenarı eşleştir.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "Sadece 2 kenarı eşleştir.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "Sadece 2 kenarı eşleştir.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "Sadece 3 kenarı eşleştir.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "Sadece 3 kenarı eşleştir.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "Sadece 4 kenarı eşleştir.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "Sadece 4 kenarı eşleştir.";
            }
        }

        else
        {
            // Reached for any iLanguageCode outside 0 to 15, for example 16 or -1, and shows the
            // same English sentences as code 0.
            if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
            {
                text.text = "Match all 6 sides.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
            {
                text.text = "Match only 1 sides.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
            {
                text.text = "Match only 2 sides.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
            {
                text.text = "Match only 2 sides.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
            {
                text.text = "Match only 3 sides.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
            {
                text.text = "Match only 3 sides.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
            {
                text.text = "Match only 4 sides.";
            }
            else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
            {
                text.text = "Match only 4 sides.";
            }
        }

    }
	
}
