/*
 * Opens and closes a shop panel and switches it among three tabs, for gold, items and cubes. Each
 * tab setter shows one tab's content, gives that tab's button its on sprite, and gives the other
 * two buttons their off sprites. Opening the shop plays a touch sound and always starts on the
 * gold tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopBt : MonoBehaviour
{
    public GameObject ShopObject;
    public GameObject Goldtap;
    public GameObject Itemtap;
    public GameObject Cubetap;
    public GameObject GoldtapBt;
    public GameObject ItemtapBt;
    public GameObject CubetapBt;
    public Sprite     goldTapBtOn;
    public Sprite     goldTapBtOff;
    public Sprite     itemTapBtOn;
    public Sprite     itemTapBtOff;
    public Sprite     cubeTapBtOn;
    public Sprite     cubeTapBtOff;

    // Use this for initialization
    void Start()
    {
    }

    public void ShopBtClick()
    {
		// The clip is loaded from Resources on each click rather than kept in a field.
		AudioClip _touch = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(_touch, 1f);

		// The tab is set before the panel is activated, so the panel appears already on the gold
		// tab rather than on whichever tab was last left open.
		ShopGoldTapSet();
        ShopObject.SetActive(true);
    }

    /// <summary>
    /// Each of the three tab setters writes all six objects, so any one of them leaves a consistent
    /// state no matter which tab was shown before.
    /// </summary>
    public void ShopGoldTapSet()
    {
		Goldtap.SetActive(true);
		Itemtap.SetActive(false);
		Cubetap.SetActive(false);

		GoldtapBt.GetComponent<Image>().sprite = goldTapBtOn;
		ItemtapBt.GetComponent<Image>().sprite = itemTapBtOff;
		CubetapBt.GetComponent<Image>().sprite = cubeTapBtOff;
    }

	public void ShopItemTapSet()
	{
		Goldtap.SetActive(false);
		Itemtap.SetActive(true);
		Cubetap.SetActive(false);

		GoldtapBt.GetComponent<Image>().sprite = goldTapBtOff;
		ItemtapBt.GetComponent<Image>().sprite = itemTapBtOn;
		CubetapBt.GetComponent<Image>().sprite = cubeTapBtOff;
	}

	public void ShopCubeTapSet()
	{
		Goldtap.SetActive(false);
		Itemtap.SetActive(false);
		Cubetap.SetActive(true);

		GoldtapBt.GetComponent<Image>().sprite = goldTapBtOff;
		ItemtapBt.GetComponent<Image>().sprite = itemTapBtOff;
		CubetapBt.GetComponent<Image>().sprite = cubeTapBtOn;
	}

    public void ShopClose()
    {
        // Closing only hides the panel and plays no sound; the last tab stays selected until
        // ShopBtClick resets it to gold.
        ShopObject.SetActive(false);
    }
}
