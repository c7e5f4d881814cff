/*
 * Shows and hides the simulation panel, playing a touch sound on each action. It saves
 * hDataManager's data every time the panel is closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimulationBt : MonoBehaviour
{

    public Sprite     SimulBtBasicImg;
    public Sprite     SimulBtSavedImg;

    public GameObject SimulationObj;
    public GameObject[] SimulBt;

    // Use this for initialization
    void Start()
    {

    }

    #region SimulBt_Click
    public void SimulationbtClick()
    {
		AudioClip _touch = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(_touch, 1f);

        SimulationObj.SetActive(true);
    }

    public void SimulationClose()
    {
		AudioClip _touch = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(_touch, 1f);
        
        // The save runs on every close, whether or not anything was changed while the panel was
        // open, and it runs before the panel is hidden.
        hDataManager.getInstance.SaveData();
        SimulationObj.SetActive(false);
    }
    #endregion
}
