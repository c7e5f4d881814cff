/*
 * Runs the terms-agreement screen. Each checkbox toggles its flag and checkmark image, then
 * restarts a coroutine that checks once a second. When both boxes are ticked, it records and saves
 * the agreement and loads either the GDPR scene or the main scene. Escape quits while either box
 * is still unticked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;


public class AgreeScene : MonoBehaviour {
	bool _agreeUse=false;
	bool _agreeInfo=false;

	[SerializeField] private Image _imgAgreeUse;
	[SerializeField] private Image _imgAgreeInfo;

	public void agreeUse(){
		_agreeUse = !_agreeUse;
		_imgAgreeUse.enabled = _agreeUse;
		// Stopping by name before starting again keeps only one checker running. The one-second
		// wait then counts from the most recent tap.
		StopCoroutine ("checkAgree");
		StartCoroutine ("checkAgree");
	}
	public void agreeInfo(){
		_agreeInfo = !_agreeInfo;
		_imgAgreeInfo.enabled = _agreeInfo;
		StopCoroutine ("checkAgree");
		StartCoroutine ("checkAgree");
	}
	IEnumerator checkAgree(){
		while(true){
			yield return new WaitForSeconds (1f);

			if (_agreeUse == true && _agreeInfo == true) {
				hDataManager.getInstance.bIsAgree = true;
				hDataManager.getInstance.SaveData ();
                bool moreInit = MoreManager.Instance.isMoreViewOk();

                // Both GDPR states lead to the same scene. Only the main-scene path clears
                // bIsCross.
                if(GdprManager.Instance.isGdprIpChecking) {
                    SceneManager.LoadScene((int)e_SCENENUM.eSCENE_GDPR);
                } else if (GdprManager.Instance.isGdprPopOn) {
                    SceneManager.LoadScene((int)e_SCENENUM.eSCENE_GDPR);
                } else {
                    hDataManager.getInstance.bIsCross = false;
                    SceneManager.LoadScene((int)e_SCENENUM.eSCENE_MAIN);
                }
			}
		}
	}
	void Update(){
		if (_agreeUse == false || _agreeInfo == false) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				Application.Quit();

			}
		}
	}


}
