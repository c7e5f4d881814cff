/*
 * Builds the scrollable, zoomable image inside one help popup. SetHelpImgKind loads the
 * size-specific image prefab into the scroll area and makes it the ScrollRect content. The plus
 * and minus buttons step its scale between 1 and 2, and the close button hands removal to the
 * parent HelpManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpObject : MonoBehaviour {

    private RectTransform imgTrans;

    public GameObject _totalImg;
    public GameObject _scrollRange;

	// Use this for initialization
	void Awake () {

	}


	void Start () {
	
	}

	/// <summary>
	/// Must run before either zoom button, because imgTrans is only assigned at its end;
	/// HelpManager calls it right after instantiating the popup.
	/// </summary>
	public void SetHelpImgKind(int cubeSize) {
		_totalImg = Instantiate(Resources.Load<GameObject>("Prefabs/totalImg" + cubeSize.ToString()));
        _totalImg.transform.parent = _scrollRange.transform;
        _totalImg.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        _totalImg.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1.0f);

        _scrollRange.GetComponent<ScrollRect>().content = _totalImg.GetComponent<RectTransform>();
        _totalImg.transform.SetAsFirstSibling();
        imgTrans = _totalImg.GetComponent<RectTransform>();
    }

	public void MinusBtClick() {


        // Example: scale 1.1 drops to 0.9, then the second check clamps it to 1; PlusBtClick caps
        // at 2 the same way.
        if (imgTrans.localScale.x > 1)
        {
            imgTrans.localScale = new Vector3(imgTrans.localScale.x - 0.2f, imgTrans.localScale.y - 0.2f, 1);
        }

        if (imgTrans.localScale.x < 1)
        {
            imgTrans.localScale = new Vector3(1, 1, 1);
        }
	}

	public void PlusBtClick() {
        if (imgTrans.localScale.x < 2)
        {
            imgTrans.localScale = new Vector3(imgTrans.localScale.x + 0.2f, imgTrans.localScale.y + 0.2f, 1);
        }

        if (imgTrans.localScale.x > 2)
        {
            imgTrans.localScale = new Vector3(2, 2, 1);
        }
	}

	public void CloseBtClick() {
		transform.parent.GetComponent<HelpManager>().ErasePopup ();
	}
	
	public void Shake() {}
}
