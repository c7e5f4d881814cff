/*
 * On start, fills the Text component on the same GameObject with a not-enough-gold prompt,
 * choosing the string by the language code held in the hDataManager singleton. Codes 0 to 15 each
 * select one fixed message; any other value leaves whatever text the component already had.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinueGoldLackText : MonoBehaviour
{
	/// <summary>
	/// Cached in Start and stays null until then.
	/// </summary>
	Text text;
	
	void Start ()
	{
		// Requires a Text on the same GameObject; without one, text is null and the first matching
		// branch below throws on assignment.
		text = GetComponent<Text>();

		// The code is read only here, in Start, so a later language change does not update this
		// label until the object starts again.
		if( hDataManager.getInstance.iLanguageCode == 0 )
		{
			text.text = "Not enough gold.\nWould you like to go and purchase gold?";
		}
		else if( hDataManager.getInstance.iLanguageCode == 1 )
		{
			text.text = "골드가 부족합니다.\n골드를 구매하러 이동하시겠습니까?";
		}
		else if( hDataManager.getInstance.iLanguageCode == 2 )
		{
			text.text = "ゴールドが足りません。\nゴールド購入画面に移動しますか ? ";
		}
		else if( hDataManager.getInstance.iLanguageCode == 3 )
		{
			// This message and the one for code 9 have no line break, so they stay on one line
			// unless the Text wraps them.
			text.text = "金幣不足。要前往購買金幣嗎？";
		}
		else if( hDataManager.getInstance.iLanguageCode == 4 )
		{
			text.text = "No tiene suficiente oro.\n¿Le gustaría ir y comprar más oro ?";
		}
		else if( hDataManager.getInstance.iLanguageCode == 5 )
		{					
			text.text = "Недостаточно золота.\nХотите купить больше золота?";
		}
		else if( hDataManager.getInstance.iLanguageCode == 6 )
		{					
			text.text = "Ouro não é suficiente.\nDeseja ir para comprar o ouro?";						
		}
		else if( hDataManager.getInstance.iLanguageCode == 7 )
		{					
			text.text = "Nicht genügend Gold.\nMöchtest du etwas Gold kaufen gehen?";
		}
		else if( hDataManager.getInstance.iLanguageCode == 8 )
		{					
			text.text = "Pas assez d'or.\nVoulez - vous acheter de l'or ?";
		}
		else if( hDataManager.getInstance.iLanguageCode == 9 )
		{					
			text.text = "金币不足。需要购买金币吗？";
		}
		else if( hDataManager.getInstance.iLanguageCode == 10 )
		{					
			text.text = "Non hai abbastanza oro.\nVuoi acquistarlo?";
		}
		else if( hDataManager.getInstance.iLanguageCode == 11 )
		{					
			text.text = "ไม่พอทอง\nคุณต้องการที่จะไปซื้อทอง?";
		}
		else if( hDataManager.getInstance.iLanguageCode == 12 )
		{					
			text.text = "Tidak cukup emas.\nApa kamu mau pindah membeli emas?";
		}
		else if( hDataManager.getInstance.iLanguageCode == 13 )
		{					
			text.text = "Không đủ vàng.\nBạn có muốn đi mua thêm vàng không?";
		}
		else if( hDataManager.getInstance.iLanguageCode == 14 )
		{					
			text.text = "पर्याप्त सोना नहीं.\nतुम जाओ और सोने की खरीद करना चाहते हैं ? ";
		}
		else if( hDataManager.getInstance.iLanguageCode == 15 )
		{					
			text.text = "yeterli altın.\nGidip altın satın almak istiyorum ?";
		}
	}
}
