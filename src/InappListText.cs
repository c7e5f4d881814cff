/*
 * Runs the shop screen, which has gold, item and cube tabs. Start fills six price labels from the
 * stored in-app list. OnEnable hides two ads and opens the gold tab; in multiplayer it switches to
 * the item tab and hides the gold tab button. Each tab method shows one panel, swaps the tab
 * button sprites and, for items and cubes, refreshes the buttons from shared data. BuyInappBt
 * sends purchases as a native message, BuyItem trades gold for hint items, and BuyCubesBt selects
 * or buys cube textures; BuyItem saves after a purchase and BuyCubesBt saves on every call.
 */
using UnityEngine;
using UnityEngine.UI;

public class InappListText : MonoBehaviour {

	public GameObject Buy30Text;
	public GameObject Buy50Text;
	public GameObject Buy110Text;
	public GameObject Buy360Text;
	public GameObject Buy650Text;
	public GameObject Buy1500Text;

	public GameObject ShopObject;
	public GameObject Goldtap;
	public GameObject Itemtap;
	public GameObject Cubetap;

	public GameObject GoldtapBt;
	public GameObject ItemtapBt;
	public GameObject CubetapBt;

	public Sprite goldTapBtOn;
	public Sprite goldTapBtOff;
	public Sprite itemTapBtOn;
	public Sprite itemTapBtOff;
	public Sprite cubeTapBtOn;
	public Sprite cubeTapBtOff;
	public Sprite CubeBuyBt1;
	public Sprite CubeBuyBt2;
	public Sprite CubeBuyBt3;

	public GameObject[] CubeButtons;
	public GameObject[] CubeButtonsText;
	public GameObject[] ItemBuyButtons;

	// Use this for initialization
	void Start () {
		// When the list exists it must hold at least six entries, read in the same order as the
		// six labels.
		if (hDataManager.getInstance.sInappList != null) {
			Buy30Text.GetComponent<Text> ().text = hDataManager.getInstance.sInappList [0];
			Buy50Text.GetComponent<Text> ().text = hDataManager.getInstance.sInappList [1];
			Buy110Text.GetComponent<Text> ().text = hDataManager.getInstance.sInappList [2];
			Buy360Text.GetComponent<Text> ().text = hDataManager.getInstance.sInappList [3];
			Buy650Text.GetComponent<Text> ().text = hDataManager.getInstance.sInappList [4];
			Buy1500Text.GetComponent<Text> ().text = hDataManager.getInstance.sInappList [5];
		}
	}

	void OnEnable()
	{
		// Both ad messages are sent as MSG_KIND values with an argument of 0.
		hNetworkMessage.getInstance.JniMessage ((int)MSG_KIND.MSG_HIDEBANDAD, 0);
		hNetworkMessage.getInstance.JniMessage ((int)MSG_KIND.MSG_HIDEMIDAD, 0);
		ShopGoldTapSet ();

		if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi) {
			ShopItemTapSet ();
			GoldtapBt.SetActive (false);
		}
	}

	public void BuyInappBt(int kind)
	{
		AudioClip clip = Resources.Load<AudioClip> ("sound/02");
		SoundManager.PlaySound (clip, 1f);
		// This sends message kind 125 with the pack index passed in; the method changes no local
		// state.
		hNetworkMessage.getInstance.JniMessage (125, kind);
	}

	public void ShopGoldTapSet()
	{
		AudioClip clip = Resources.Load<AudioClip> ("sound/02");
		SoundManager.PlaySound (clip, 1f);

		Goldtap.SetActive (true);
		// The item and cube tabs and their buttons are null-checked, so this tab works in a scene
		// that lacks them.
		if (Itemtap != null) {
			Itemtap.SetActive (false);
		}
		if (Cubetap != null) {
			Cubetap.SetActive (false);
		}

		GoldtapBt.GetComponent<Image> ().sprite = goldTapBtOn;
		if (ItemtapBt != null) {
			ItemtapBt.GetComponent<Image> ().sprite = itemTapBtOff;
		}
		if (CubetapBt != null) {
			CubetapBt.GetComponent<Image> ().sprite = cubeTapBtOff;
		}
	}

	public void ShopItemTapSet()
	{
		AudioClip clip = Resources.Load<AudioClip> ("sound/02");
		SoundManager.PlaySound (clip, 1f);

		Goldtap.SetActive (false);
		Itemtap.SetActive (true);
		if (Cubetap != null) {
			Cubetap.SetActive (false);
		}

		GoldtapBt.GetComponent<Image> ().sprite = goldTapBtOff;
		if (ItemtapBt != null) {
			ItemtapBt.GetComponent<Image> ().sprite = itemTapBtOn;
		}
		if (CubetapBt != null) {
			CubetapBt.GetComponent<Image> ().sprite = cubeTapBtOff;
		}

		// In multiplayer, each item button whose price is above the current gold is made
		// non-interactable. The thresholds run from 200 to 6000, the same prices BuyItem maps.
		if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi) {
			if (hDataManager.getInstance.iGold < 200) {
				ItemBuyButtons [0].GetComponent<Button> ().interactable = false;
			}
			if (hDataManager.getInstance.iGold < 600) {
				ItemBuyButtons [1].GetComponent<Button> ().interactable = false;
			}
			if (hDataManager.getInstance.iGold < 1000) {
				ItemBuyButtons [2].GetComponent<Button> ().interactable = false;
			}
			if (hDataManager.getInstance.iGold < 2000) {
				ItemBuyButtons [3].GetComponent<Button> ().interactable = false;
			}
			if (hDataManager.getInstance.iGold < 3000) {
				ItemBuyButtons [4].GetComponent<Button> ().interactable = false;
			}
			if (hDataManager.getInstance.iGold < 6000) {
				ItemBuyButtons [5].GetComponent<Button> ().interactable = false;
			}
		}
	}

	public void ShopCubeTapSet()
	{
		AudioClip clip = Resources.Load<AudioClip> ("sound/02");
		SoundManager.PlaySound (clip, 1f);

		Goldtap.SetActive (false);
		Itemtap.SetActive (false);
		Cubetap.SetActive (true);

		GoldtapBt.GetComponent<Image> ().sprite = goldTapBtOff;
		if (ItemtapBt != null) {
			ItemtapBt.GetComponent<Image> ().sprite = itemTapBtOff;
		}
		if (CubetapBt != null) {
			CubetapBt.GetComponent<Image> ().sprite = cubeTapBtOn;
		}

		// Each iCubeTexture entry drives one button: 0 is the selected cube (first sprite), 1 is
		// owned (second sprite), and 2 is not owned (third sprite, with its price text shown). The
		// array needs at least CubeButtons.Length entries.
		for (int i = 0; i < CubeButtons.Length; i++) {
			if (hDataManager.getInstance.iCubeTexture [i] == 0) {
				CubeButtons [i].GetComponent<Image> ().sprite = CubeBuyBt1;
				CubeButtonsText [i].SetActive (false);
			} else if (hDataManager.getInstance.iCubeTexture [i] == 1) {
				CubeButtons [i].GetComponent<Image> ().sprite = CubeBuyBt2;
				CubeButtonsText [i].SetActive (false);
			} else if (hDataManager.getInstance.iCubeTexture [i] == 2) {
				CubeButtons [i].GetComponent<Image> ().sprite = CubeBuyBt3;
				CubeButtonsText [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Outside multiplayer, the banner ad hidden in OnEnable is shown again before the shop closes.
	/// </summary>
	public void ShopClose()
	{
		AudioClip clip = Resources.Load<AudioClip> ("sound/02");
		SoundManager.PlaySound (clip, 1f);

		if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi) {
			hNetworkMessage.getInstance.JniMessage ((int)MSG_KIND.MSG_SHOWBANDAD, 0);
		}
		this.gameObject.SetActive (false);
	}

	public void BuyItem(int price)
	{
		// Prices map to hint items as 200→1, 600→3, 1000→5, 2000→11, 3000→17 and 6000→35. For
		// example, BuyItem(2000) with 2500 gold leaves 500 gold and adds 11 hints.
		int itemAmount = 1;
		if (price == 200)
			itemAmount = 1;
		else if (price == 600)
			itemAmount = 3;
		else if (price == 1000)
			itemAmount = 5;
		else if (price == 2000)
			itemAmount = 11;
		else if (price == 3000)
			itemAmount = 17;
		else if (price == 6000)
			itemAmount = 35;

		// With too little gold, the method plays the tap sound and switches to the gold tab
		// instead of buying.
		if (hDataManager.getInstance.iGold < price) {
			AudioClip clip = Resources.Load<AudioClip> ("sound/02");
			SoundManager.PlaySound (clip, 1f);
			ShopGoldTapSet ();
		} else {
			AudioClip clip = Resources.Load<AudioClip> ("sound/04");
			SoundManager.PlaySound (clip, 1f);
			hDataManager.getInstance.iGold -= price;
			hDataManager.getInstance.iHintItem += itemAmount;
			hDataManager.getInstance.SaveData ();
		}
	}

	public void BuyCubesBt(int kind)
	{
		// Every branch that makes a change first demotes each cube at 0 to 1 and then sets kind to
		// 0, so exactly one cube ends up selected.
		if (hDataManager.getInstance.iCubeTexture [kind] == 0) {
			for (int i = 0; i < CubeButtons.Length; i++) {
				if (hDataManager.getInstance.iCubeTexture [i] == 0) {
					hDataManager.getInstance.iCubeTexture [i] = 1;
				}
			}
			hDataManager.getInstance.iCubeTexture [kind] = 0;
		} else if (hDataManager.getInstance.iCubeTexture [kind] == 1) {
			for (int i = 0; i < CubeButtons.Length; i++) {
				if (hDataManager.getInstance.iCubeTexture [i] == 0) {
					hDataManager.getInstance.iCubeTexture [i] = 1;
				}
			}
			hDataManager.getInstance.iCubeTexture [kind] = 0;
			hDataManager.getInstance.iCurrentCubeType = kind;
		} else if (hDataManager.getInstance.iCubeTexture [kind] == 2) {
			// A locked cube costs 1000 gold. With 1200 gold it becomes selected and 200 gold
			// remains; with 900 gold the gold tab opens and no state changes.
			if (hDataManager.getInstance.iGold >= 1000) {
				for (int i = 0; i < CubeButtons.Length; i++) {
					if (hDataManager.getInstance.iCubeTexture [i] == 0) {
						hDataManager.getInstance.iCubeTexture [i] = 1;
					}
				}
				hDataManager.getInstance.iGold -= 1000;
				hDataManager.getInstance.iCubeTexture [kind] = 0;
				hDataManager.getInstance.iCurrentCubeType = kind;
			} else {
				ShopGoldTapSet ();
			}
		}
		// This repeats the sprite refresh from ShopCubeTapSet, so the buttons show the new states
		// at once.
		for (int i = 0; i < CubeButtons.Length; i++) {
			if (hDataManager.getInstance.iCubeTexture [i] == 0) {
				CubeButtons [i].GetComponent<Image> ().sprite = CubeBuyBt1;
				CubeButtonsText [i].SetActive (false);
			} else if (hDataManager.getInstance.iCubeTexture [i] == 1) {
				CubeButtons [i].GetComponent<Image> ().sprite = CubeBuyBt2;
				CubeButtonsText [i].SetActive (false);
			} else if (hDataManager.getInstance.iCubeTexture [i] == 2) {
				CubeButtons [i].GetComponent<Image> ().sprite = CubeBuyBt3;
				CubeButtonsText [i].SetActive (true);
			}
		}
		// The save runs on every path, including when there was too little gold to buy.
		hDataManager.getInstance.SaveData ();
	}
}
