/*
 * Runs a daily-reward popup. While enabled, a coroutine spins the shine image. Confirming adds 30
 * gold, records today's date, saves and hides the popup.
 */
using UnityEngine;
using System.Collections;

public class EveryDayPopup : MonoBehaviour {
	public GameObject shineImg;

	// Use this for initialization
	void Start () {
	}

	void OnEnable()
	{
		StartCoroutine(rotateShine());
	}

	public void OKBt()
	{
		hDataManager.getInstance.iGold += 30;

		hDataManager.getInstance.iRecentJoinDay = System.DateTime.Now.Day;
		hDataManager.getInstance.iRecentJoinMonth = System.DateTime.Now.Month;
		hDataManager.getInstance.iRecentJoinYear = System.DateTime.Now.Year;

		hDataManager.getInstance.SaveData ();
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Every 0.05 real-time seconds, which Time.timeScale does not affect, this turns the shine 10
	/// degrees clockwise and then starts itself again.
	/// </summary>
	IEnumerator rotateShine()
	{
		yield return new WaitForSecondsRealtime(0.05f);
		shineImg.GetComponent<RectTransform> ().Rotate (0, 0, -10);
		StartCoroutine(rotateShine());
	}
}
