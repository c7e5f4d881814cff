/*
 * Shows the fifth dash-separated part of hDataManager's stored uuid on this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UuidText : MonoBehaviour
{
    Text text;

    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();

        string uuid = hDataManager.getInstance.uuid;

        // A string of length 0 or 1 leaves the text unchanged; a longer string needs at least four
        // dashes, or the index 4 read throws.
        if (uuid.Length > 1)
        {
            string[] uuidParts = uuid.Split('-');
            text.text = uuidParts[4];
        }
    }
}
