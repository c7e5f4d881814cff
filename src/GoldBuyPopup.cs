/*
 * Drives a purchase popup with two panels: enabling it shows the item panel, HintBuyBt trades 300
 * gold for one hint item or swaps to the gold panel when gold is short, and goldBuyCloseBt swaps
 * back. Buy300GoldBt only plays a sound and sends message 125 through hNetworkMessage.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldBuyPopup : MonoBehaviour
{
    public GameObject itemBuyPopup;
    public GameObject goldBuyPopup;
    public GameObject priceText;
    
    void Start()
    {
        if (hDataManager.getInstance.sInappList != null)
        {
            priceText.GetComponent<Text>().text = hDataManager.getInstance.sInappList[0];
        }
    }

    void OnEnable()
    {
        itemBuyPopup.SetActive(true);
        goldBuyPopup.SetActive(false);
    }

    public void Buy300GoldBt() {

        AudioClip sound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(sound, 1);

        hNetworkMessage.getInstance.JniMessage(125,0);
    }

    public void HintBuyBt() {

        AudioClip sound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(sound, 1);
        
        // Example: 450 gold becomes 150, iHintItem rises by one and SaveData stores both; with 299
        // gold nothing is spent and the gold panel opens.
        if (hDataManager.getInstance.iGold >= 300) {
            hDataManager.getInstance.iGold -= 300;
            hDataManager.getInstance.iHintItem++;
            hDataManager.getInstance.SaveData();

        }
        else {
            goldBuyPopup.SetActive(true);
            itemBuyPopup.SetActive(false);
        }

    }

    public void CloseBt() {
        gameObject.SetActive(false);
    }

    public void goldBuyCloseBt() {
        goldBuyPopup.SetActive(false);
        itemBuyPopup.SetActive(true);
    }
}
