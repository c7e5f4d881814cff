/*
 * Drives a sliding panel of sign-in, achievement, leaderboard and multiplayer buttons. Awake picks
 * button sprites for the current language. Enabling the object plays a sound, starts the slide-in
 * and sets the sign-in button image. Update moves the panel according to slideState: 1 slides it
 * left by its sprite's width, 2 slides it back right and then deactivates the object, and 0 leaves
 * it idle. Close starts the slide-out, and SignBtCheck picks the sign-in or sign-out image from
 * the stored sign-in flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoogleSlideBt : MonoBehaviour {
	public GameObject googleSlide;
	public GameObject googleSignBt;
	public GameObject _AchieveBt;
	public GameObject _LeaderBt;
	public GameObject _MultiPlayBt;
	public Sprite gooSignInImg;
	public Sprite gooSignOutImg;
	public Sprite[] _multiBtSprite;
	public Sprite[] _achieveBtSprite;
	public Sprite[] _leaderBtSprite;
	public Sprite[] _signInBtSprite;
	public Sprite[] _signOutBtSprite;


	/// <summary>
	/// 0 means idle, 1 sliding in and 2 sliding out; both Update and Close branch on this value.
	/// </summary>
	private int slideState;

	private float moveDistance;
	private Vector3 basicPos;
	private Vector3 finalPos;

	void Awake()
	{
		// Language codes 1 and 2 select their own element from each array, and any other code
		// falls back to element 0, so every array needs at least three entries.
		if (hDataManager.getInstance.iLanguageCode == 1 || hDataManager.getInstance.iLanguageCode == 2) {
			_MultiPlayBt.GetComponent<Image> ().sprite = _multiBtSprite [hDataManager.getInstance.iLanguageCode];
			_AchieveBt.GetComponent<Image> ().sprite = _achieveBtSprite [hDataManager.getInstance.iLanguageCode];
			_LeaderBt.GetComponent<Image> ().sprite = _leaderBtSprite [hDataManager.getInstance.iLanguageCode];
			googleSignBt.GetComponent<Image> ().sprite = _signInBtSprite [hDataManager.getInstance.iLanguageCode];
			gooSignInImg = _signInBtSprite [hDataManager.getInstance.iLanguageCode];
			gooSignOutImg = _signOutBtSprite [hDataManager.getInstance.iLanguageCode];
		} else {
			_MultiPlayBt.GetComponent<Image> ().sprite = _multiBtSprite [0];
			_AchieveBt.GetComponent<Image> ().sprite = _achieveBtSprite [0];
			_LeaderBt.GetComponent<Image> ().sprite = _leaderBtSprite [0];
			googleSignBt.GetComponent<Image> ().sprite = _signInBtSprite [0];
			gooSignInImg = _signInBtSprite [0];
			gooSignOutImg = _signOutBtSprite [0];
		}
	}

	// Use this for initialization
	void Start () {
		
	}

	void OnEnable() 
	{
		AudioClip clip = Resources.Load<AudioClip> ("sound/03");
		SoundManager.PlaySound (clip, 1f);
		slideState = 1;
		// This enable-time position is where the slide-out ends, and Update restores it exactly
		// when state 2 finishes.
		basicPos = googleSlide.GetComponent<RectTransform> ().localPosition;

		SignBtCheck ();
	}

	// Update is called once per frame
	void Update () {

		if (slideState == 1) {
			// The panel moves 1600 units per second, so a 400-wide sprite slides in about 0.25 s.
			// The last frame snaps to basicPos.x minus the width, which drops any overshoot.
			moveDistance += 1600 * Time.deltaTime;
			googleSlide.GetComponent<RectTransform> ().localPosition = new Vector3 (basicPos.x - moveDistance, googleSlide.GetComponent<RectTransform> ().localPosition.y, googleSlide.GetComponent<RectTransform> ().localPosition.z);
			if (moveDistance >= googleSlide.GetComponent<Image>().sprite.rect.width) {
				slideState = 0;
				googleSlide.GetComponent<RectTransform> ().localPosition = new Vector3 (basicPos.x - googleSlide.GetComponent<Image>().sprite.rect.width, googleSlide.GetComponent<RectTransform> ().localPosition.y, googleSlide.GetComponent<RectTransform> ().localPosition.z);
				finalPos = googleSlide.GetComponent<RectTransform> ().localPosition;
				moveDistance = 0f;
			}
		} else if (slideState == 2) {
			moveDistance += 1600 * Time.deltaTime;
			googleSlide.GetComponent<RectTransform> ().localPosition = new Vector3 (moveDistance + finalPos.x, googleSlide.GetComponent<RectTransform> ().localPosition.y, googleSlide.GetComponent<RectTransform> ().localPosition.z);
			// The slide-out covers the same sprite width, then puts the panel back at basicPos
			// before hiding it.
			if (moveDistance >= googleSlide.GetComponent<Image>().sprite.rect.width) {
				slideState = 0;
				googleSlide.GetComponent<RectTransform> ().localPosition = basicPos;
				moveDistance = 0;
				this.gameObject.SetActive (false);
			}
		}
	}

	public void Close()
	{
		// Ignoring repeat taps during the slide-out keeps finalPos and moveDistance from being
		// reset partway through.
		if (slideState == 2)
			return;
		
		AudioClip clip = Resources.Load<AudioClip> ("sound/03");
		SoundManager.PlaySound (clip, 1f);

		finalPos = googleSlide.GetComponent<RectTransform> ().localPosition;
		moveDistance = 0;
		slideState = 2;
	}

	public void SignBtCheck()
	{
		if (hDataManager.getInstance.bIsGoogleSign) {
			googleSignBt.GetComponent<Button> ().image.sprite = gooSignOutImg;
		} else {
			googleSignBt.GetComponent<Button> ().image.sprite = gooSignInImg;
		}
	}
}
