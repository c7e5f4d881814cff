/*
 * Makes a vertical text scroller that reuses three labels to show a window of three consecutive
 * entries from _texts. A coroutine runs every frame and applies drag inertia and spring-back at
 * both ends. As the scroll position passes label boundaries, it moves the window by one entry and
 * re-lays out the labels so the content does not visibly jump.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
public class SBTextAlign : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler {

	#region TEXT_TEMPLATE

	bool _isSpringBackZero = false;
	bool _isSpringBackMax = false;

	RectTransform _content = null;
	[SerializeField] RectTransform _viewPort = null;
	RectTransform _rectTransform = null;

	[SerializeField] bool _isSpring = true;
	[SerializeField] float _springValue = 50.0f;

	[SerializeField] RectTransform[] _txtLabels = new RectTransform[3];
	[SerializeField, TextArea] string[] _texts = null;

	RectTransform rectTransform {
		get {
			if (_rectTransform == null) {
				_rectTransform = GetComponent<RectTransform> ();
			}
			return _rectTransform;
		}
	}

	void OnEnable () {
		_content = GetComponent<RectTransform>();
		// The window starts at _realIndex and always covers three entries, so with 5 texts the
		// window can start at indices 0 to 2.
		_maxIndex = _texts.Length - 3;
		StartCoroutine (refreshScroll ());
	}

	/// <summary>
	/// Stacks the labels downward from y=0 and sizes each one to its text's preferred height. The
	/// content height is set to the total, so labels of 40, 60 and 30 give a content height of 130.
	/// </summary>
	void resetTextBox () {
		Vector2 pos = Vector2.zero;
		for (int i = 0; i < _txtLabels.Length; i++) {
			_txtLabels [i].anchoredPosition = pos;
			_txtLabels [i].GetComponent<Text> ().text = _texts [_realIndex + i];
			_txtLabels [i].sizeDelta = new Vector2 (0, _txtLabels [i].GetComponent<Text> ().preferredHeight);
			pos.y -= _txtLabels [i].GetComponent<Text> ().preferredHeight;

		}
		_content.sizeDelta = new Vector2 (pos.x, -pos.y);
	}

	bool _isDrag = false;
	int _applyIndex = 0;
	int _realIndex = 0;
	int _maxIndex = 0;
	float _deltaValue = 0.0f;
	const float SCROLL_SHIFT_OFFSET = 50.0f;
	public void OnPointerDown (PointerEventData eventData) {
		_isDrag = true;
		_deltaValue = 0;
	}

	public void OnPointerUp (PointerEventData eventData) {
		_isDrag = false;
	}

	public void OnDrag (PointerEventData eventData) {
		rectTransform.anchoredPosition = rectTransform.anchoredPosition + new Vector2 (0, eventData.delta.y);
		// Keeping the last frame's delta lets the content keep moving with inertia after release.
		_deltaValue = eventData.delta.y;
	}

	IEnumerator refreshScroll () {
		yield return new WaitForSeconds (0.1f);
		resetTextBox ();

		yield return null;

		float scrollPosY = rectTransform.anchoredPosition.y;
		while (true) {
			scrollPosY = rectTransform.anchoredPosition.y;
			// Mouse polling also sets the drag state, so a click anywhere starts or ends a drag.
			if (Input.GetMouseButtonDown (0 )) {
				_isDrag = true;
				_deltaValue = 0;
			} else if (Input.GetMouseButtonUp (0)) {
				_isDrag = false;
			}

			if (_isDrag == false) {
				scrollPosY += _deltaValue;
				// Inertia decays by 2% per frame, so a delta of 10 becomes 9.8 and then 9.604.
				_deltaValue *= 0.98f;
			}

			// A spring-back toward zero ends once the position reaches zero, and the position
			// snaps there.
			if (_isSpringBackZero == true && scrollPosY >= 0) {
				_isSpringBackZero = false;
				_deltaValue = 0;
				scrollPosY= 0;
			}
			if (_isSpringBackMax == true) {
				if (scrollPosY <= (rectTransform.rect.height - _viewPort.rect.height)) {
					_isSpringBackMax = false;
					_deltaValue = 0;
					scrollPosY = rectTransform.rect.height - _viewPort.rect.height;
				}
			}

			float posTop = _txtLabels [0].sizeDelta.y - SCROLL_SHIFT_OFFSET;
			float posBottom = _txtLabels [0].sizeDelta.y + _txtLabels [1].sizeDelta.y + SCROLL_SHIFT_OFFSET;
			// Passing 50 units below the end of the middle label moves the window forward by one
			// entry. Subtracting that label's height keeps the position near the same text.
			if (_realIndex < _maxIndex && scrollPosY > posBottom) {
				_realIndex++;
				scrollPosY -= _txtLabels [1].sizeDelta.y;
			} else if (_realIndex > 0 && scrollPosY < posTop) {
				_realIndex--;
				scrollPosY += _txtLabels [1].sizeDelta.y;
			}

			if (_realIndex < 0) {
				_realIndex = 0;
			} else if(_realIndex > _maxIndex){
				_realIndex = _maxIndex;
			}

			// When the window has moved, the position is turned into an offset from the old
			// boundary. After re-layout, the matching new boundary is added back, because the
			// label heights change when new texts are filled in.
			if (_applyIndex != _realIndex) {
				if (_applyIndex > _realIndex) {
					scrollPosY -= posBottom;
				} else {
					scrollPosY -= posTop;
				}
				resetTextBox ();
				float newTop = _txtLabels [0].sizeDelta.y;
				float newBottom = _txtLabels [0].sizeDelta.y + _txtLabels [1].sizeDelta.y;
				if (_applyIndex > _realIndex) {
					scrollPosY += newBottom;
				} else {
					scrollPosY += newTop;
				}
				_applyIndex = _realIndex;
				yield return new WaitForEndOfFrame ();
			}

			// Overscroll above the top either starts a spring (a positive delta that pulls back
			// toward zero) or clamps at once.
			if (scrollPosY < 0) {
				if (_isSpring == true) {
					_isSpringBackZero = true;
					_deltaValue = _springValue;
				} else {
					scrollPosY = 0;
				}
			}
			// Content that is shorter than the viewport cannot scroll past zero.
			if (_viewPort.rect.height < rectTransform.rect.height) {
				if (scrollPosY > (rectTransform.rect.height - _viewPort.rect.height)) {
					if (_isSpring == true) {
						_isSpringBackMax = true;
						_deltaValue = -_springValue;
					} else {
						scrollPosY = rectTransform.rect.height - _viewPort.rect.height;
					}
				}
			} else if (scrollPosY > 0) {
				scrollPosY = 0;
			}
			rectTransform.anchoredPosition = new Vector2 (0, scrollPosY);
			yield return null;
		}
	}
	#endregion
}
