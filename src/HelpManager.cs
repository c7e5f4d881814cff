/*
 * Keeps a stack of help popups, each made from the HelpPopup prefab, parented to this object,
 * inset by fixed offsets and tagged with a cube size. AddPopup reactivates the first popup when
 * the size matches and otherwise pushes a new one. ErasePopup hides that first popup instead of
 * destroying it and destroys later ones from the top down. IsPopupOn and ListCount let other code
 * ask whether help is showing.
 */
using UnityEngine;
using System.Collections.Generic;

internal struct PopupData
{

	public GameObject popupObject;
	public int cubeSize;

	public PopupData(GameObject obj,int size)
	{
		popupObject = obj;
		cubeSize =size;
	}
}

public class HelpManager : MonoBehaviour {


	/// <summary>
	/// Index 0 is the base popup, which is hidden and reused but never destroyed here; entries
	/// after it are removed last-in-first-out.
	/// </summary>
	private List<PopupData> _popupList = new List<PopupData>();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyUp(KeyCode.A)) {
			AddPopup(2);
		}
		else if(Input.GetKeyUp(KeyCode.S)) {
			AddPopup(3);
		}
	}

	public void AddPopup(int icubeSize) {
	
		if(_popupList.Count < 1) {
			GameObject helpPopup = Instantiate(Resources.Load<GameObject>("Prefabs/HelpPopup"));
			helpPopup.transform.parent = this.transform;
			helpPopup.GetComponent<HelpObject>().SetHelpImgKind(icubeSize);
			// offsetMax (-310,-590) with offsetMin (310,590) insets the popup 310 units from the
			// left and right edges and 590 units from the top and bottom of its parent.
			helpPopup.GetComponent<RectTransform>().offsetMax = new Vector2(-310,-590);
			helpPopup.GetComponent<RectTransform>().offsetMin = new Vector2(310,590);
            helpPopup.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);

            PopupData popupData = new PopupData(helpPopup,icubeSize);
			_popupList.Add (popupData);
		}
		else if (_popupList.Count == 1) {
			// Example: with a hidden base popup of size 3, AddPopup(3) shows it again, while
			// AddPopup(2) adds a second popup and leaves the base hidden.
			if(_popupList[0].cubeSize == icubeSize) {
				_popupList[0].popupObject.SetActive(true);
			}
			else {
				GameObject helpPopup = Instantiate(Resources.Load<GameObject>("Prefabs/HelpPopup"));
				helpPopup.transform.parent = this.transform;
				helpPopup.GetComponent<HelpObject>().SetHelpImgKind(icubeSize);
				helpPopup.GetComponent<RectTransform>().offsetMax = new Vector2(-310,-590);
				helpPopup.GetComponent<RectTransform>().offsetMin = new Vector2(310,590);
                helpPopup.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                PopupData popupData = new PopupData(helpPopup,icubeSize);
				_popupList.Add (popupData);
			}
		}
		else if(_popupList.Count >1) {
			GameObject helpPopup = Instantiate(Resources.Load<GameObject>("Prefabs/HelpPopup"));
			helpPopup.transform.parent = this.transform;
			helpPopup.GetComponent<HelpObject>().SetHelpImgKind(icubeSize);
			helpPopup.GetComponent<RectTransform>().offsetMax = new Vector2(-310,-590);
			helpPopup.GetComponent<RectTransform>().offsetMin = new Vector2(310,590);
            helpPopup.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

            PopupData popupData = new PopupData(helpPopup,icubeSize);
			_popupList.Add (popupData);
		}
	}

	public void ErasePopup() {
		if(_popupList.Count < 1) {
			return;
		}
		if(_popupList.Count < 2) {
			_popupList[0].popupObject.GetComponent<HelpObject>().Shake();
			_popupList[0].popupObject.SetActive(false);
			return;
		}
		
		_popupList[_popupList.Count -1].popupObject.GetComponent<HelpObject>().Shake();
		Destroy(_popupList[_popupList.Count -1].popupObject);
		_popupList.RemoveAt(_popupList.Count -1);

	}

	public int ListCount() {
		return _popupList.Count;
	}

	public bool IsPopupOn() {
		if(_popupList.Count < 1) {
			return false;
		}

		// A hidden base popup still counts as on when any popup is stacked above it.
		if(_popupList[0].popupObject.activeSelf || _popupList.Count > 1) {
			return true;
		}
		else {
			return false;
		}
	}
}
