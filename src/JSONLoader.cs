/*
 * Downloads a fixed JSON document when the component starts and, on a non-empty, error-free
 * response, writes it to temporaryCachePath as topic_push.json, overwriting any earlier copy.
 */
using System.Collections;
using UnityEngine;

public class JSONLoader : MonoBehaviour
{
    public string strJSONUrl;

    void Start()
    {
        Push_Start();
    }

    void Push_Start()
    {
        StartCoroutine(JSON_Download());
    }

    IEnumerator JSON_Download()
    {
        WWW www = new WWW("http://cdn.example/Firebase_Topic_Push/firebase_topic_push.json");
        yield return www;

        // An empty or failed response leaves any existing cached file untouched.
        if (www.bytesDownloaded == 0 || www.error != null)
        {
            // json 캔슬
            StopCoroutine("JSON_Download");
        }
        else
        {
            System.IO.File.WriteAllBytes(Application.temporaryCachePath + "/topic_push.json", www.bytes);
        }
        www.Dispose();
    }
}
