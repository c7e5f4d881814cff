/*
 * Reward result popup with a success panel and a fail panel. Enabling it hides both,
 * SetRewardSuccessPopup or SetRewardFailPopup then shows one, and success writes the gold amount.
 * Close deactivates the whole popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardPopup : MonoBehaviour {
    public GameObject RewardSuccessPopup;
    public GameObject RewardFailPopup;
    public GameObject goldValueText;


    void Start() {

    }
    /// <summary>
    /// OnEnable runs only when the popup goes from inactive to active.
    /// </summary>
    private void OnEnable() {
        RewardFailPopup.SetActive(false);
        RewardSuccessPopup.SetActive(false);
    }

    public void SetRewardFailPopup() {
        RewardFailPopup.SetActive(true);
        RewardSuccessPopup.SetActive(false);
    }

    public void SetRewardSuccessPopup(int value) {
        RewardFailPopup.SetActive(false);
        RewardSuccessPopup.SetActive(true);
        goldValueText.GetComponent<Text>().text = value.ToString();
    }

    public void Close() {
        this.gameObject.SetActive(false);
    }
}
