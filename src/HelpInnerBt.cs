/*
 * Passes the clicked button's size value to the scene's HelpManager, which opens the matching help
 * popup.
 */
using UnityEngine;

public class HelpInnerBt : MonoBehaviour {

	public HelpInnerBt()
	{

	}
	
	public void ButtonClick(int icubeSize)
	{
		FindObjectOfType<HelpManager>().AddPopup (icubeSize);
	}
}
