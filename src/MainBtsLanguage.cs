/*
 * At Awake, sets the title and five main-menu buttons to sprites for the current language and
 * resizes each image to its sprite's native size. Only language codes 1 and 2 change anything; any
 * other code keeps the sprites set in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainBtsLanguage : MonoBehaviour {

	public GameObject _title;
	public GameObject _classicBt;
	public GameObject _stageBt;
	public GameObject _multiBt;
	public GameObject _shopBt;
	public GameObject _threeSizeBt;
	public Sprite[] _titleImg;
	public Sprite[] _classicImg;
	public Sprite[] _stageImg;
	public Sprite[] _multiImg;
	public Sprite[] _shopImg;
	public Sprite[] _threeImg;

	void Awake () {
		// Each sprite array is indexed directly by the language code, so it needs entries at
		// indices 1 and 2; element 0 is not read here.
		if (hDataManager.getInstance.iLanguageCode == 1 || hDataManager.getInstance.iLanguageCode == 2) {
			_title.GetComponent<Image> ().sprite = _titleImg [hDataManager.getInstance.iLanguageCode];
			_title.GetComponent<Image> ().SetNativeSize ();
			_classicBt.GetComponent<Image> ().sprite = _classicImg [hDataManager.getInstance.iLanguageCode];
			_classicBt.GetComponent<Image> ().SetNativeSize ();
			_stageBt.GetComponent<Image> ().sprite = _stageImg [hDataManager.getInstance.iLanguageCode];
			_stageBt.GetComponent<Image> ().SetNativeSize ();
			_multiBt.GetComponent<Image> ().sprite = _multiImg [hDataManager.getInstance.iLanguageCode];
			_multiBt.GetComponent<Image> ().SetNativeSize ();
			_shopBt.GetComponent<Image> ().sprite = _shopImg [hDataManager.getInstance.iLanguageCode];
			_shopBt.GetComponent<Image> ().SetNativeSize ();
			_threeSizeBt.GetComponent<Image> ().sprite = _threeImg [hDataManager.getInstance.iLanguageCode];
			_threeSizeBt.GetComponent<Image> ().SetNativeSize ();
		}
	}
}
