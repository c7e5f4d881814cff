/*
 * Shows one fixed status message on the Text component of this same GameObject. The language is
 * picked once at start from hDataManager's language code, and there are sixteen language branches.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardText : MonoBehaviour
{
    /// <summary>
    /// Cached in Start; if the Text component is not on this GameObject, GetComponent returns null
    /// and the first assignment below throws.
    /// </summary>
    Text text;

    // Use this for initialization
    void Start()
    {
        // Start runs once per component, so a later change of iLanguageCode is not reflected until
        // the object is started again.
        text = GetComponent<Text>(); 

		// Each branch tests for one code from 0 to 15; any other value matches no branch and
		// leaves whatever text the component already had, since this chain has no final else.
		if (hDataManager.getInstance.iLanguageCode == 0)
		{
			// The \n breaks each message over two lines in the UI text, and every translation
			// keeps that break.
			text.text = "Either it hasn't been inquired or \nhasn't been treated yet.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 1)
		{
			text.text = "문의하신 적이 없거나 \n문의사항이 아직 처리되지 않았습니다.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 2)
		{
			text.text = "お問い合わせいただいたことがないか\nご質問がまだ処理されていません";
		}
		else if (hDataManager.getInstance.iLanguageCode == 3)
		{
			text.text = "沒有諮詢事項\n或尚未處理完畢。";
		}
		else if (hDataManager.getInstance.iLanguageCode == 4)
		{
			text.text = "O todavía no ha sido investigado o \ntodavía no ha sido tratado.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 5)
		{
			text.text = "Или не было запроса, или \nзапрос еще не обработан.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 6)
		{
			text.text = "Não foi inquerido\n ou ainda não foi tratado.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 7)
		{
			text.text = "Anfrage wurde entweder nicht gestellt oder \nnoch nicht bearbeitet.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 8)
		{
			text.text = "Il n'y a pas eu de requêtes ou \ncela n'a pas encore été traité.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 9)
		{
			text.text = "没有咨询或是\n咨询事项还没有被处理。";
		}
		else if (hDataManager.getInstance.iLanguageCode == 10)
		{
			text.text = "O non è stato chiesto o \n non é stato ancora trattato.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 11)
		{
			text.text = "ไม่มีการสอบถาม \nหรือยังไม่ได้รับการจัดการ";
		}
		else if (hDataManager.getInstance.iLanguageCode == 12)
		{
			text.text = "Pesan mungkin belum dikirimkan \natau belum diproses.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 13)
		{
			text.text = "Bạn chưa từng hỏi hoặc \nnội dung câu hỏi chưa được xử lý.";
		}
		else if (hDataManager.getInstance.iLanguageCode == 14)
		{
			text.text = "या तो यह नहीं पूछा गया है या \nअभी तक इलाज नहीं किया गया है. ";
		}
		else if (hDataManager.getInstance.iLanguageCode == 15)
		{
			text.text = "Sorgulanma yapılmadı veya \nhenüz tedavi edilmedi.";
		}
	}
}
