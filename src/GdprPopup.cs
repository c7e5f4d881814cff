/*
 * Shows a two-page consent popup: on enable it sends two hide messages to
 * hNetworkMessage.JniMessage and resets to the first page. Agreeing records consent through
 * GdprManager and closes the popup; disagreeing records refusal and quits.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GdprPopup : MonoBehaviour
{
	[SerializeField] GameObject _firstPage = null;
	[SerializeField] GameObject _secondPage = null;

	void OnEnable()
	{
		hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEBANDAD, 0);
		hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEMIDAD, 0);
		
		_firstPage.SetActive(true);
		_secondPage.SetActive(false);
	}

	void Update()
	{
		if ( Input.GetKeyDown(KeyCode.Escape) )
		{
			closePopup();
		}
	}

	/////////////////////동의///////////////////////
	public void setAgree()
	{
		GdprManager.Instance.setAgree();
		closePopup();
	}
	
	
	/////////////////////비동의///////////////////////
	public void setDisagree()
	{
		GdprManager.Instance.setDisAgree();
		// Application.Quit has no effect in the Unity editor, so there the popup stays open.
		Application.Quit();		
	}
	
	
	/////////////////////자세히보기///////////////////////
	public void viewDetail()
	{
		GdprManager.Instance.goDetailView();
	}
	
	public void viewSeconePage()
	{
		_firstPage.SetActive(false);
		_secondPage.SetActive(true);
	}
	
	
	public void closePopup()
	{
		// Deactivating rather than destroying means that showing the popup again runs OnEnable and
		// returns to the first page.
		gameObject.SetActive(false);
	}

	IEnumerator SceneChange_GdprScene()
	{
		yield return new WaitForSeconds(0.3f);
		UnityEngine.SceneManagement.SceneManager.LoadScene( (int)e_SCENENUM.eSCENE_GDPR );
	}
}
