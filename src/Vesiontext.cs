/*
 * Shows hDataManager's version code, prefixed with "v ", on this object's Text once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vesiontext : MonoBehaviour
{
    Text text;

    void Start()
    {
        text = GetComponent<Text>(); 
        text.text = "v " + hDataManager.getInstance.versionCode;
    }
}
