/*
 * Scrolls a vertical list of stage rows by recycling a fixed set of ButtonIndexManager rows.
 * Dragging moves the content directly, and releasing keeps the last drag delta as a decaying
 * flick. At the edges the content either springs back or is clamped. Each frame, Update folds the
 * position back by one row height whenever it crosses a row boundary, shifting _index instead, and
 * renumbers all rows through setIndex when _index changes. _isReverse mirrors every sign so the
 * list can run the other way.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ScrollController : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    /// <summary>
    /// When true, overscroll starts a bounce back toward the edge; when false, the position is
    /// clamped at once.
    /// </summary>
    [SerializeField]
    bool _isSpring = true;

    [SerializeField]
    float _springValue = 50.0f;

    [SerializeField]
    bool _isReverse = false;

    /// <summary>
    /// Extra distance allowed beyond the far end of the content.
    /// </summary>
    [SerializeField]
    float _extraArea = 0.0f;

    [SerializeField]
    RectTransform _viewPort;

    RectTransform _rectTransform;

    /// <summary>
    /// Per-frame scroll step in pixels, taken from the last drag delta or set to ±_springValue
    /// during a bounce.
    /// </summary>
    float _deltaValue = 0.0f;
    bool _isDrag = false;

    float _height;

    /// <summary>
    /// Row number given to the first row manager; kept between 0 and _maxIndex.
    /// </summary>
    [SerializeField]
    int _index = 0;
    /// <summary>
    /// Last _index pushed to the rows, so the rows are refreshed only when _index changes.
    /// </summary>
    int _applyIndex = 0;
    int _maxIndex = 0;
    int _maxStage = 0;

    /// <summary>
    /// Set while bouncing back to the start edge or the far edge. Each is cleared, and the position
    /// snapped, once that edge is reached.
    /// </summary>
    bool _isSpringBackZero = false;
    bool _isSpringBackMax = false;

    [SerializeField]
    ButtonIndexManager[] _indexManager = null;

    RectTransform rectTransform
    {
        get
        {
            if (_rectTransform == null)
            {
                _rectTransform = GetComponent<RectTransform>();
            }
            return _rectTransform;
        }
    }

    public void Awake()
    {                        
        setScroll(500, 5);

        // Row height is read from the first row. The content is sized to hold exactly the recycled
        // rows, placed at whole multiples of that height.
        _height = _indexManager[0].GetComponent<RectTransform>().rect.height;

        Vector2 sizeDelta = rectTransform.sizeDelta;
        sizeDelta.y = _height * _indexManager.Length;
        rectTransform.sizeDelta = sizeDelta;

        for (int a = 0; a < _indexManager.Length; a++)
        {
            _indexManager[a].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, _height * a);
        }
    }

    void OnDisable()
    {
        // Clearing the velocity stops a flick from resuming when the object is enabled again.
        _deltaValue = 0; // Flick 비활성
    }

    public void OnPointerClick(PointerEventData eventData)
    {

    }
    public void OnPointerDown(PointerEventData eventData)
    {
        _isDrag = true;
        _deltaValue = 0.0f;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        _isDrag = false;
    }
    public void OnDrag(PointerEventData eventData)
    {
        rectTransform.anchoredPosition += new Vector2(0, eventData.delta.y); //드래그
        _deltaValue = eventData.delta.y; //플릭
    }

    void Update()
    {
        // Mouse button state is tracked here as well as by the pointer handlers, so a press
        // anywhere enters drag mode and stops the flick.
        if (Input.GetMouseButtonDown(0))
        {
            _isDrag = true;
            _deltaValue = 0.0f;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            _isDrag = false;
        }

        if (_isDrag == false)
        {
            // The flick decays by 2% per frame: a delta of 10 moves 10, then 9.8, then about 9.6
            // pixels.
            rectTransform.anchoredPosition += new Vector2(0, _deltaValue);
            _deltaValue *= 0.98f;
        }
        
        // During a bounce the velocity carries the position back. Once it crosses zero it snaps
        // exactly to zero and the bounce ends.
        if(_isSpringBackZero)
        {
            if(_isReverse)
            {
                if( rectTransform.anchoredPosition.y <= 0 )
                {
                    _isSpringBackZero = false;
                    _deltaValue = 0;
                    rectTransform.anchoredPosition = Vector2.zero;
                }
            }
            else
            {
                if (rectTransform.anchoredPosition.y >= 0)
                {
                    _isSpringBackZero = false;
                    _deltaValue = 0;
                    rectTransform.anchoredPosition = Vector2.zero;
                }
            }
        }

        if (_isSpringBackMax)
        {
            if (_isReverse)
            {
                if (rectTransform.anchoredPosition.y >= (_viewPort.rect.height - rectTransform.rect.height) - _extraArea)
                {
                    _isSpringBackMax = false;
                    _deltaValue = 0;
                    rectTransform.anchoredPosition = new Vector2(0, (_viewPort.rect.height - rectTransform.rect.height) - _extraArea);
                }
            }
            else
            {
                if (rectTransform.anchoredPosition.y <= (rectTransform.rect.height - _viewPort.rect.height) + _extraArea)
                {
                    _isSpringBackMax = false;
                    _deltaValue = 0;
                    rectTransform.anchoredPosition = new Vector2(0, (rectTransform.rect.height - _viewPort.rect.height) + _extraArea);
                }
            }
        }

        float scrollPosY = rectTransform.anchoredPosition.y;

        // The position is folded by whole row heights while _index shifts. With rows 200 high, a
        // position of 230 becomes 30 and _index rises by one, so the same rows stay in view while
        // their numbers advance. At _index 0 or _maxIndex no folding happens, which leaves the
        // overshoot for the edge checks below.
        if (_isReverse)
        {
            while (_index > 0 && scrollPosY > 0)
            {
                scrollPosY -= _height;
                _index--;
            }
            while (_index < _maxIndex && scrollPosY < -_height)
            {
                scrollPosY += _height;
                _index++;
            }
        }
        else
        {
            while (_index > 0 && scrollPosY < 0)
            {
                scrollPosY += _height;
                _index--;
            }
            while (_index < _maxIndex && scrollPosY > _height)
            {
                scrollPosY -= _height;
                _index++;
            }
        }

        if (_index <= 0)
        {
            _index = 0;
        }

        if (_index >= _maxIndex)
        {
            _index = _maxIndex;
        }

        // Past the start edge, this starts a bounce toward zero, or clamps to zero when springs
        // are off.
        if(_isReverse)
        {
            if(scrollPosY > 0)
            {
                if (_isSpring == true)
                {
                    _isSpringBackZero = true;
                    _deltaValue = -_springValue;
                }
                else
                {
                    scrollPosY = 0;
                }
            }
        }
        else
        {
            if (scrollPosY < 0)
            {
                if (_isSpring == true)
                {
                    _isSpringBackZero = true;
                    _deltaValue = _springValue;
                }
                else
                {
                    scrollPosY = 0;
                }
            }
        }
                

        // The far edge applies only when the content is taller than the viewport; otherwise the
        // content is held at zero in the scrolling direction.
        if (_viewPort.rect.height < rectTransform.rect.height)
        {
            if (_isReverse)
            {
                if (scrollPosY < _viewPort.rect.height - rectTransform.rect.height - _extraArea)
                {
                    if (_isSpring == true)
                    {
                        _isSpringBackMax = true;
                        _deltaValue = _springValue;
                    }
                    else
                    {
                        scrollPosY = _viewPort.rect.height - rectTransform.rect.height - _extraArea;
                    }
                }
            }
            else
            {
                // With content 1600 high, a viewport 1000 high and no extra area, positions above
                // 600 start a bounce or are clamped to 600.
                if (scrollPosY > rectTransform.rect.height - _viewPort.rect.height + _extraArea)
                {
                    if (_isSpring == true)
                    {
                        _isSpringBackMax = true;
                        _deltaValue = -_springValue;
                    }
                    else
                    {
                        scrollPosY = rectTransform.rect.height - _viewPort.rect.height + _extraArea;
                    }
                }
            }
        }
        else
        {
            if (_isReverse)
            {
                if (scrollPosY < 0)
                {
                    scrollPosY = 0;
                }
            }
            else
            {
                if (scrollPosY > 0)
                {
                    scrollPosY = 0;
                }
            }
        }

        rectTransform.anchoredPosition = new Vector2(0, scrollPosY);

        // Each row gets _index plus its position in the array.
        if (_index != _applyIndex)
        {
            for (int a = 0; a < _indexManager.Length; a++)
            {
                _indexManager[a].setIndex(_index + a, _maxStage);
            }

            _applyIndex = _index;
        }
    }    

    /// <summary>
    /// Must run before the rows are used: it sets _maxIndex and _maxStage and pushes the first
    /// indices through init. Awake calls it with 500 stages and 5 per row.
    /// </summary>
    public void setScroll(int maxStage, int rowCount) //maxStage, rowCount
    {
        // Rounds up: 500 / 5 gives 100 rows, and 501 / 5 gives 100.2, which becomes 101.
        int total_row = (int)(((float)maxStage / rowCount) + 0.999f);

        // The highest first-row number at which the recycled rows still fit; with 100 rows and 8
        // row managers it is 92.
        _maxIndex = total_row - _indexManager.Length;
        _maxStage = maxStage;

        // Integer division: with five buttons, 1 / 5 is 0, so _index becomes -1 and is clamped to
        // 0 below.
        _index = (1 / _indexManager[0].getButtonCount()) - 1;

        if (_index < 0)
        {
            _index = 0;
        }

        // When the start row lies past _maxIndex, the extra rows are turned into a pixel offset
        // capped at the scroll range, and _index is pinned to _maxIndex.
        if (_index > _maxIndex)
        {
            float temp = _index - _maxIndex;

            if (_isReverse)
            {
                temp = -(temp * _indexManager[0].GetComponent<RectTransform>().rect.height);

                if (temp < _viewPort.rect.height - rectTransform.rect.height)
                {
                    temp = _viewPort.rect.height - rectTransform.rect.height;
                }
            }
            else
            {
                temp = temp * _indexManager[0].GetComponent<RectTransform>().rect.height;

                if (temp > rectTransform.rect.height - _viewPort.rect.height)
                {
                    temp = rectTransform.rect.height - _viewPort.rect.height;
                }
            }

            rectTransform.anchoredPosition = new Vector2(0, temp);

            _index = _maxIndex;
        }
        else
        {
            rectTransform.anchoredPosition = new Vector2(0, 0);
        }

        init();
    }

    /// <summary>
    /// Gives every row manager a consecutive row number starting at _index, then records that index
    /// as applied.
    /// </summary>
    private void init()
    {
        for (int a = 0; a < _indexManager.Length; a++)
        {
            _indexManager[a].setIndex(_index + a, _maxStage);
        }
        _applyIndex = _index;
    }
}
