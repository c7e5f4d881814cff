/*
 * Shows the shared gold count in a Text label and updates the text only when the value changes.
 * When gold goes above the stored maximum, it records the new maximum, sends it as a gold
 * leaderboard message and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldText : MonoBehaviour {

	private Text text;
	private int beforeGold;

	// Use this for initialization
	void Start () {
		text = GetComponent<Text> ();
		beforeGold = hDataManager.getInstance.iGold;
		text.text = beforeGold.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
		if (hDataManager.getInstance.iGold != beforeGold) {
			beforeGold = hDataManager.getInstance.iGold;
			text.text = beforeGold.ToString ();
		}

		if (hDataManager.getInstance.iMaxGold < beforeGold) {
			hDataManager.getInstance.iMaxGold = beforeGold;
			hNetworkMessage.getInstance.JniMessage ((int)MSG_KIND.MSG_LEADERBOARD_GOLD_RANK, hDataManager.getInstance.iMaxGold);
			hDataManager.getInstance.SaveData ();
		}
	}
}
