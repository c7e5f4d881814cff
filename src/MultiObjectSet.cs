/*
 * Fills the top bar of a two-player match with both players' flags and names every time the object
 * is enabled. It also turns either side's exit into the shared result popup. OppExit passes 0 and
 * MyExit passes 1 to MultiResultObject.SetResultPopup, which reads them as a win and a loss for
 * this player.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiObjectSet : MonoBehaviour {

    public GameObject OppFlag;
    public GameObject MyFlag;

    public GameObject OppName;
    public GameObject MyName;

    public GameObject ResultObject;

	// Use this for initialization
	void Start () {

	}

    private void OnEnable()
    {

        TopFlagNameSet();
    }


    public void OppExit()
    {
        ResultObject.SetActive(true);
        // Activate before calling in, because SetResultPopup returns early if its multi popup is
        // already showing.
        ResultObject.GetComponent<MultiResultObject>().SetResultPopup(0);
    }

    public void MyExit()
    {
        ResultObject.SetActive(true);
        ResultObject.GetComponent<MultiResultObject>().SetResultPopup(1);
    }



    private void TopFlagNameSet()
    {

        // Flags are looked up by nation code under Resources. A code with no matching sprite falls
        // back to the "none" flag below.
        Sprite sp_Me = Resources.Load<Sprite>("Sprites/Flag/middle/" + hDataManager.getInstance.sNation);
        Sprite sp_Opp = Resources.Load<Sprite>("Sprites/Flag/middle/" + hDataManager.getInstance.sOppNation);

        if (sp_Me != null)
        {
            MyFlag.GetComponent<Image>().sprite = sp_Me;
        }
        else
        {
            MyFlag.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Flag/middle/none");
        }
        if (sp_Opp != null)
        {
            OppFlag.GetComponent<Image>().sprite = sp_Opp;
        }
        else
        {
            OppFlag.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Flag/middle/none");
        }
        // Own name is the fixed label "ME"; only the opponent's name comes from hDataManager.
        MyName.GetComponent<Text>().text = "ME";
        OppName.GetComponent<Text>().text = hDataManager.getInstance.sOppName;
    }
}
