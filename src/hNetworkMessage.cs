/*
 * Serves as a persistent bridge between the game and native code. Outgoing calls build
 * pipe-delimited strings and pass them to the Android activity's GetCSMessage. The public handlers
 * that take a string parse pipe-delimited or numeric text and write the results into hDataManager.
 * They then notify whichever matching UI component is found in the current scene, usually
 * preferring one type over another. It also makes up random opponent names and nations for AI
 * matches.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System.IO.Compression;

public class hNetworkMessage : MonoBehaviour {

	public bool isOppLeft;
	string[] AIName = new string[] {
		"Sophia","Aiden","Emma","Aiden","Olivia",
		"Liam","Ava","Mia","Noah","Zoe",
		"Mason","Lily","Ethan","Emily","Caden",
		"Chloe","Caden","Logan","Avery","Jack",
		"Layla","Luke","Harper","James","Ella",
		"Jayce","Amelia","Caleb","Riley","Aria",
		"Carter","Hailey","Ryan","Hannah","Oliver",
		"Evelyn","Daniel","Adalyn","Henry","Ellie",
		"Owen","Nora","Dylan","Grace","Isaac",
		"Anna","Wyatt","Sarah","Andrew","Leah",
		"Josha","Kylie","Eli","Mila","Claire",
		"David","Samuel","Evan","Lucas","Gavin"
	};
	private static hNetworkMessage _instance = null;
	/// <summary>
	/// Looks up an existing instance first and creates a new GameObject with this component only if
	/// none is found.
	/// </summary>
	public static hNetworkMessage getInstance {
		get {
			if (_instance == null)  {
				_instance = FindObjectOfType<hNetworkMessage>();
			}
			if (_instance == null) {
				GameObject container = new GameObject("hNetworkMessage");
				_instance = container.AddComponent<hNetworkMessage>();
			}
			return _instance;
		}
	}
	void Awake() {
		// The object survives scene loads, and the most recently awakened one becomes the
		// instance.
		_instance = this;
		DontDestroyOnLoad(this.gameObject);
		InappPriceCall ();
	}

	// Use this for initialization
	void Start () {
	}
	public void JniMessage (int msgKind, int num1 = 0) {
		JniMessage (msgKind, num1, 0);
	}
	public void JniMessage (int msgKind, int num1, int num2) {
		// For example, JniMessage(3, 5) sends "3|5|0".
		string strData = "" + msgKind + "|" + num1 + "|" + num2;
		
		using (AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			currentActivity.Call("GetCSMessage", new object[] { strData });
		}
	}

	public void FullAdSoundOff(string notuse){
	}

	public void SavedGameSave_IOS(string data) {
	}

    public void RewardCheck() {
    }

    public void JniMessageStr(int msgKind, string str1) {
		int num = 99;
		// The third field is always 99, so (2, "abc") sends "2|abc|99".
		string strData = "" + msgKind + "|" + str1 + "|" + num;
		
		using (AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			currentActivity.Call("GetCSMessage", new object[] { strData });
		}
    }

	/// <summary>
	/// Splits text of the form nation|language. For example, "kr|3" gives nation "kr" and language
	/// code 3. Characters after a second '|' are dropped, and an empty language part makes
	/// int.Parse throw.
	/// </summary>
	public void NativeNationAndLanguage (string data) {
		string nation = string.Empty;
		string language = string.Empty;
		int deli = 0;
		for (int i = 0; i < data.Length; i++) {
			if(data[i] == '|') {
				deli++;
			}
			else if(deli == 0){
				nation += data[i];
			}
			else if(deli == 1){
				language += data[i];
			}
		}
		hDataManager.getInstance.sNation = nation;
		hDataManager.getInstance.iLanguageCode = int.Parse(language);
	}
	public void GetNationFromIOS (string strData) {
		hDataManager.getInstance.sNation = strData;
	}

	public void GetLanguageFromIOS (string StrNum) {
		int numMy = int.Parse(StrNum);
		hDataManager.getInstance.iLanguageCode = numMy;
	}
	public void InappPriceCall () {

	}
	public void GetUUID () {
		using (AndroidJavaClass unityClass = new AndroidJavaClass("com.velrovo.cubepuzzle.Cubepuzzle"))
		{
			hDataManager.getInstance.uuid = unityClass.CallStatic<string>("getDeviceUuid");
		}
		// Keeps the fifth hyphen-separated group; for the usual 8-4-4-4-12 UUID form, that is the
		// last 12 characters. A value with fewer than five groups throws.
		string[] strS = hDataManager.getInstance.uuid.Split ('-');
		hDataManager.getInstance.shortUUID = strS [4];
	}
	public void RecvUUIDfromIOS (string uuid) {
		hDataManager.getInstance.uuid = uuid;
		string[] strS = hDataManager.getInstance.uuid.Split ('-');
		hDataManager.getInstance.shortUUID = strS [4];
	}
	public void RecvMultiRematch (string data) {
		int num = int.Parse(data);
		MultiResultObject mRO = FindObjectOfType<MultiResultObject> ();
		mRO.RecvOppRetry (num);
	}
	public void NativeOppExit (string data) {
		isOppLeft = true;
		// The result screen is preferred; the in-game object is told only when no result screen
		// exists.
		if (FindObjectOfType<MultiResultObject> () != null) {
			FindObjectOfType<MultiResultObject> ().OppLeft ();
		}
		else if(FindObjectOfType<MultiObjectSet> () != null){
			FindObjectOfType<MultiObjectSet> ().OppExit ();
		}
	}
	public void NativeMeExit (string data) {
		// This handler does anything only in multiplayer mode. Unlike NativeOppExit, it notifies
		// both objects if both are present.
		if(hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi) {
			return;
		}
		isOppLeft = true;
		if (FindObjectOfType<MultiObjectSet> () != null) {
			FindObjectOfType<MultiObjectSet> ().MyExit ();
		}
		if (FindObjectOfType<MultiResultObject> () != null) {
			FindObjectOfType<MultiResultObject> ().RetryButtonInter ();
		}
	}
	public void NativeRewardResult (string data) {
		int num = int.Parse(data);
		// -1 means failure. Any other value is a gold amount, which is added and saved before the
		// UI is told.
		if(num == -1) {
			//fail
			if (FindObjectOfType<MainButtons>() != null) {
				FindObjectOfType<MainButtons> ().SetRewardObject (false, 0);
			} else if(FindObjectOfType<StageSelectBts>() != null) {
				FindObjectOfType<StageSelectBts>().SetRewardObject(false, 0);
			}
		}
		else {
			//success
			hDataManager.getInstance.iGold += num;
			hDataManager.getInstance.SaveData ();
			if (FindObjectOfType<MainButtons>() != null) {
				FindObjectOfType<MainButtons> ().SetRewardObject (true, num);
			} else if(FindObjectOfType<StageSelectBts>() != null) {
				FindObjectOfType<StageSelectBts>().SetRewardObject(true, num);
			}
		}
	}
	public void GoogleSignResult (string data) {
		int result = int.Parse (data);
		// Values other than -1 and 1 leave the sign-in flag unchanged.
		if (result == -1) {
			hDataManager.getInstance.bIsGoogleSign = false;
			GoogleSlideBt gSB = FindObjectOfType<GoogleSlideBt> ();
			if (gSB != null) {
				gSB.SignBtCheck ();
			}
		} else if(result == 1) {
			hDataManager.getInstance.bIsGoogleSign = true;
			GoogleSlideBt gSB = FindObjectOfType<GoogleSlideBt> ();
			if (gSB != null) {
				gSB.SignBtCheck ();
			}
		}
	}
	public void RecvInappPurchase (string data) {
		// Product codes 0 to 5 each play the same sound and add a fixed amount of gold, from 300
		// up to 15000, before saving. Any other code does nothing.
		switch(int.Parse(data)) {
		case 0:
			AudioClip clip1 = Resources.Load<AudioClip>("sound/04");
			SoundManager.PlaySound(clip1, 1.0f);
			hDataManager.getInstance.iGold += 300;
			hDataManager.getInstance.SaveData();
			break;
		case 1:
			AudioClip clip2 = Resources.Load<AudioClip>("sound/04");
			SoundManager.PlaySound(clip2, 1.0f);
			hDataManager.getInstance.iGold += 500;
			hDataManager.getInstance.SaveData();
			break;
		case 2:
			AudioClip clip3 = Resources.Load<AudioClip>("sound/04");
			SoundManager.PlaySound(clip3, 1.0f);
			hDataManager.getInstance.iGold += 1100;
			hDataManager.getInstance.SaveData();
			break;
		case 3:
			AudioClip clip4 = Resources.Load<AudioClip>("sound/04");
			SoundManager.PlaySound(clip4, 1.0f);
			hDataManager.getInstance.iGold += 3600;
			hDataManager.getInstance.SaveData();
			break;
		case 4:
			AudioClip clip5 = Resources.Load<AudioClip>("sound/04");
			SoundManager.PlaySound(clip5, 1.0f);
			hDataManager.getInstance.iGold += 6500;
			hDataManager.getInstance.SaveData();
			break;
		case 5:
			AudioClip clip6 = Resources.Load<AudioClip>("sound/04");
			SoundManager.PlaySound(clip6, 1.0f);
			hDataManager.getInstance.iGold += 15000;
			hDataManager.getInstance.SaveData();
			break;
		}
	}
	public void PlayerName (string data) {
		hDataManager.getInstance.sMyName = data;
	}
	public void OppName (string data) {
		hDataManager.getInstance.sOppName = data;
	}
	public void OppNation (string data) {
		// The first character sets who plays first ('0' means first). Characters from index 2
		// onward are the nation, so "1|jp" gives false and "jp". Data of two characters or fewer
		// leaves the nation null.
		if (data [0] == '0') {
			hDataManager.getInstance.bMultiIsFirst = true;
		} else if (data [0] == '1') {
			hDataManager.getInstance.bMultiIsFirst = false;
		}
		string nation = null;
		for (int i = 2; i < data.Length; i++) {
			nation += data [i];
		}
		hDataManager.getInstance.sOppNation = nation;
		hDataManager.getInstance.bIsOppNationRecv = true;
	}
	public void OppIcon (string data) {

	}
	public void MyIcon (string data) {

	}
	public void NativeMultiMsg(string data) {
		int divIndex = 0;
		string strKind = null;
		string strData = null;
		// Finds the first '|' and splits around it. With no '|', divIndex stays 0, strKind stays
		// null and int.Parse throws.
		for (int j = 0; j < data.Length; j++) {
			if (data [j] == '|') {
				divIndex = j;
				break;
			}
		}
		for (int i = 0; i < divIndex; i++) {
			strKind += data [i];
		}
		for (int i = divIndex + 1; i < data.Length; i++) {
			strData += data [i];
		}
		switch ((MSG_KIND)int.Parse (strKind)) {
		case MSG_KIND.MSG_MATCHING:
			break;
		case MSG_KIND.MSG_MULTISTART:
			break;
		}
	}

	public void MultiPlayStart () {
		// Expects a MultiWaitingObject in the scene. The same holds for the other waiting-popup
		// handlers below.
		MultiWaitingObject mWObj = FindObjectOfType<MultiWaitingObject> ();
		mWObj.MatchingSuccess ();
	}

	public void RewardAdLoaded () {
		hDataManager.getInstance.bIsRewardADLoad = true;
	}

	public void RewardAdOnRewarded () {
		hDataManager.getInstance.iGold += 10;
		hDataManager.getInstance.SaveData ();
	}

	public void RecvInappList (string data) {
		string[] strS;
		// Null data gives an array of six null entries instead of a split.
		if (data == null) {
			strS = new string[6];
		} else {
			strS = data.Split ('|');
		}
		hDataManager.getInstance.sInappList = strS;
	}
	public string GetAIName () {
		// Random.Range with integer bounds excludes the upper value. The index therefore covers
		// all 60 names, and the suffix runs from 0 to 9999, giving results such as "Emma42".
		return AIName [Random.Range (0, 60)] + Random.Range (0, 10000).ToString ();
	}
	public string GetAINation () {
		string nation = null;
		// Each of the ten codes is equally likely.
		switch(Random.Range(0, 10)) {
		case 0:
			nation = "kr";
			break;
		case 1:
			nation = "jp";
			break;
		case 2:
			nation = "br";
			break;
		case 3:
			nation = "pa";
			break;
		case 4:
			nation = "pe";
			break;
		case 5:
			nation = "pf";
			break;
		case 6:
			nation = "zm";
			break;
		case 7:
			nation = "zw";
			break;
		case 8:
			nation = "as";
			break;
		case 9:
			nation = "gr";
			break;
		}
		return nation;
	}
	public void MultiWatingShow () {
		MultiWaitingObject mWObject = FindObjectOfType<MultiWaitingObject> ();
		mWObject.PopupOn ();
	}
	public void NativeMatchingFail () {
		MultiWaitingObject mWObject = FindObjectOfType<MultiWaitingObject> ();
		mWObject.MatchingFail ();
	}
	public void MatchingFailAIStart () {
		// Picks a value from 0 to 99 before the AI match starts.
		hDataManager.getInstance.iMultiDataKind = Random.Range(0, 100);
		MultiWaitingObject mWObject = FindObjectOfType<MultiWaitingObject> ();
		mWObject.AIMatching ();
	}
}
