using System.Collections;
using UnityEngine;

public class ImageLoader : MonoBehaviour
{
    public void Start_ImageLoad(string strUrl)
    {
        StartCoroutine(LoadImage(strUrl));
    }

    IEnumerator LoadImage(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        // A zero-byte or error response is treated as a failed or cancelled download and nothing
        // is written.
        if (www.bytesDownloaded == 0 || www.error != null)
        {
            // 캔슬
            StopCoroutine("LoadImage");
        }
        else
        {
            // Only the text after the last slash becomes the file name, so two URLs ending in the
            // same name overwrite one file in persistentDataPath.
            string strFilename = System.IO.Path.GetFileName(url.Substring(url.LastIndexOf('/') + 1));
            System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + strFilename, www.bytes);
        }

        // 소멸
        www.Dispose();
        www = null;
        yield return null;
    }
}
