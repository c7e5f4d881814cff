/*
 * Sets this Text, once in Start, to a question asking whether to forfeit the game, in the language
 * selected by iLanguageCode.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngameExitText : MonoBehaviour {

    Text text;

	// Use this for initialization
	void Start () {

        // The lookup runs only here, so changing iLanguageCode after this label has started does
        // not update it.
        text = GetComponent<Text>();

		// Codes 0 to 15 each set one string. Unlike InGameMissionText, there is no fallback
		// branch, so any other code leaves the component's existing text unchanged.
		if(hDataManager.getInstance.iLanguageCode == 0)
		{
			text.text = "Do you want to forfeit the game?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 1) 
		{
			text.text = "게임을 포기하시겠습니까?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 2)
		{
			text.text = "ゲームを終了しますか。";
		}
		else if(hDataManager.getInstance.iLanguageCode == 3)
		{
			// Code 3 uses traditional Chinese characters and code 9 the simplified form, the same
			// split as in InGameMissionText.
			text.text = "要放棄遊戲嗎？";
		}
		else if(hDataManager.getInstance.iLanguageCode == 4) 
		{
			text.text = "¿Quieres abandonar el juego?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 5)
		{
			text.text = "Хотите закончить игру?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 6) 
		{
			text.text = "Deseja perder o jogo?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 7) 
		{
			text.text = "Willst du das Spiel wirklich aufgeben?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 8)
		{
			text.text = "Voulez-vous abandonne la partie?";
		}
		else if(hDataManager.getInstance.iLanguageCode == 9) 
		{
			text.text = "要放弃游戏吗？";
		}
		else if(hDataManager.getInstance.iLanguageCode == 10) 
		{
			text.text = "Vuoi abbandonare il gioco?";	
		}
		else if(hDataManager.getInstance.iLanguageCode == 11)
			{
			text.text = "ต้องการ/ยกเลิกเกมนี้/หรือไม่?";	
			}
		else if(hDataManager.getInstance.iLanguageCode == 12)
		{
			text.text = "Apakah anda ingin kehilangan permainan?";	
		}
		else if(hDataManager.getInstance.iLanguageCode == 13)
		{
			text.text = "Bạn có muốn từ bỏ trò chơi không?";	
		}
		else if(hDataManager.getInstance.iLanguageCode == 14)
		{
			text.text = "क्या आप खेल के अधिकार खो देना चाहते है?";	
		}
		else if(hDataManager.getInstance.iLanguageCode == 15) 
		{
			text.text = "Hükmen kaybetmek istiyor musun?";
		}

    }

}
