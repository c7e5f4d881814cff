using UnityEngine;

/// <summary>
/// The practice cube-type popup in game. GameManager ignores turns while it is open.
/// </summary>
public class SimulCubeTypePopup : MonoBehaviour
{
    public void PopupClose()
    {
        AudioClip PopupSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(PopupSound, 1f);

        gameObject.SetActive(false);
    }
}
