/*
 * Holds scene references to objects and a sprite; Awake does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class IOSBtCheck : MonoBehaviour {

	public GameObject[] _eraseObject;
	public GameObject[] _youtubeFacebookBt;
	public GameObject _googleSlideBt;
	public GameObject _googleSlideBt2;
	public Sprite _googleSlideImg;

	void Awake () {
	}
}
