/*
 * Decides whether the player's country, taken lowercased from hDataManager's sNation, is one of a
 * fixed set of codes, and shows the consent popup only while the GDPR_AGREE preference is still
 * unset. setAgree and setDisAgree store 1 or 0 under that key and save at once, so later checks
 * leave the popup off. One instance is kept across scene loads: Awake destroys any second one, and
 * Instance finds or creates one on demand.
 */
using UnityEngine;

/// <summary>
/// Consent for players in the EU/EEA. checkGdprOn decides from the player's country whether consent
/// must be asked; the answer is kept in PlayerPrefs, so it is asked only once.
/// </summary>
public class GdprManager : MonoBehaviour
{
    static GdprManager _instance = null;
    public static GdprManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GdprManager>();
            }

            if (_instance == null)
            {
                GameObject go = new GameObject();
                go.name = "GdprManager";
                _instance = go.AddComponent<GdprManager>();
            }

            return _instance;
        }
    }

    static readonly string[] gdprNations = {
        "at", "be", "bg", "hr", "cy", "cz", "dk", "ee", "fi", "fr", "de", "gr", "hu", "ie", "it",
        "lv", "lt", "lu", "mt", "nl", "pl", "pt", "ro", "sk", "si", "es", "se", "is", "li", "no"
    };

    const string agreeKey = "GDPR_AGREE";

    public bool isGdprIpChecking = false;
    public bool isGdprPopOn = false;
    public bool isGDPROptionBtnOn = false;
    public string detailUrl = "http://cdn.example/privacy.html";

    void Awake()
    {
        if (_instance == null || _instance == this)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void checkGdprOn()
    {
        isGdprIpChecking = true;
        // A null country becomes empty, which matches no code, so the option button and popup stay
        // off.
        string nation = hDataManager.getInstance.sNation == null ? string.Empty : hDataManager.getInstance.sNation.ToLower();
        isGDPROptionBtnOn = System.Array.IndexOf(gdprNations, nation) >= 0;
        // -1: not answered yet, 1: agreed, 0: refused.
        isGdprPopOn = isGDPROptionBtnOn && PlayerPrefs.GetInt(agreeKey, -1) == -1;
        isGdprIpChecking = false;
    }

    public void setAgree()
    {
        PlayerPrefs.SetInt(agreeKey, 1);
        PlayerPrefs.Save();
        isGdprPopOn = false;
    }

    public void setDisAgree()
    {
        PlayerPrefs.SetInt(agreeKey, 0);
        PlayerPrefs.Save();
        isGdprPopOn = false;
    }

    public void goDetailView()
    {
        Application.OpenURL(detailUrl);
    }
}
