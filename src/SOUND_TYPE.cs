using UnityEngine;

/// <summary>
/// BUTTON is implicitly 1; NONE stays 0 as the default value.
/// </summary>
public enum SOUND_TYPE
{
	NONE = 0,
	BUTTON				// 버튼 클리 사운드
}
