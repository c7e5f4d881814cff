/*
 * Lays out one row of stage buttons for a given row index. ScrollController calls setIndex
 * whenever it recycles the row. setIndex numbers each ButtonManager in the row and, on odd rows
 * when reversal is enabled, mirrors the row horizontally. It then places the row's guide line and
 * each button's guide line from the serialized position arrays.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonIndexManager : MonoBehaviour {
	private int _index = 0;
	[SerializeField]
    bool _isRequireReverse = false;

    [SerializeField]
    ButtonManager[] _buttons = null;

    [SerializeField]
    Vector2[] _buttonPositions = null;
    [SerializeField]
    Vector2[] _guideLinePositions = null;

    [SerializeField]
    RectTransform _guideLine = null;

    [SerializeField]
    int _cubeSize = 0;

    /// <summary>
    /// The row index is zero-based, so row 0 hides its guide line. maxStage is passed through to
    /// each button so that buttons numbered past it hide theirs.
    /// </summary>
    public void setIndex(int index, int maxStage)
    {        
        _index = index;       

         int temp = 0;
        if (_isRequireReverse)
        {
            // Odd rows (1, 3, 5...) are reversed only when _isRequireReverse is set; otherwise
            // every row keeps the default layout.
            temp = (_index % 2 == 0) ? 0 : 1;
        }
        else
        {
            temp = 0;
        }

        bool isReverse = (temp != 0);
        
        if (_guideLine != null)
        {

            if (isReverse)
            {
                _guideLine.anchoredPosition = new Vector2(Mathf.Abs(_guideLine.anchoredPosition.x), _guideLine.anchoredPosition.y);
            }
            else
            {                
                _guideLine.anchoredPosition = new Vector2(-Mathf.Abs(_guideLine.anchoredPosition.x), _guideLine.anchoredPosition.y);
            }    
            
            if(_index == 0)
            {
                _guideLine.gameObject.SetActive(false);
            }
            else
            {
                _guideLine.gameObject.SetActive(true);
            }
        }
            

        for (int a = 0; a < _buttons.Length; a++)
        {
            if (_buttons[a] == null)
                continue;

            // Buttons are numbered one-based across rows: with five buttons, row 2 yields stages
            // 11 to 15.
            _buttons[a].setButton(_index * _buttons.Length + a + 1, maxStage, isReverse, _cubeSize);

            if (isReverse)
            {
                // Reversed rows negate the stored x, so _buttonPositions needs an entry per
                // button. _guideLinePositions also needs an entry per button unless it is empty,
                // in which case guide line placement is skipped.
                _buttons[a].GetComponent<RectTransform>().anchoredPosition = new Vector2(-_buttonPositions[a].x, _buttonPositions[a].y);
                
                if( _guideLinePositions.Length > 0)
                {
                    _buttons[a].setGuideLine(new Vector2(-_guideLinePositions[a].x, _guideLinePositions[a].y));
                }
                
            }
            else
            {
                _buttons[a].GetComponent<RectTransform>().anchoredPosition = new Vector2(_buttonPositions[a].x, _buttonPositions[a].y);
                
                if( _guideLinePositions.Length > 0)
                {
                    _buttons[a].setGuideLine(new Vector2(_guideLinePositions[a].x, _guideLinePositions[a].y));
                }
            }
        }
    }

    public int getButtonCount()
    {
        return _buttons.Length;
    }
}
