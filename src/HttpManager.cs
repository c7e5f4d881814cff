/*
 * Runs HTTP GET and form POST requests as coroutines on a lazily created GameObject that survives
 * scene loads. Each finished request, whether it succeeded or failed, is reported through one
 * event tagged with the caller's integer id. Every subscriber receives every response and must
 * filter by id itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class HttpManager : MonoBehaviour
{
    public delegate void HttpResponseDelegate(int nID, WWW www);
    public event HttpResponseDelegate OnHttpResponse;
    
    private int _nRequestID;
    private static GameObject ms_Container;
    private static HttpManager ms_Instance = null;

    public static HttpManager Instance
    {
        get
        {
            if (ms_Instance == null)
            {
                ms_Container = new GameObject();
                DontDestroyOnLoad(ms_Container);
                ms_Container.name = "HttpManager";
                ms_Instance = ms_Container.AddComponent(typeof(HttpManager)) as HttpManager;
            }

            return ms_Instance;
        }
    }
    
    public void Get(int nID, string strUrl)
    {
        WWW www = new WWW(strUrl);
        StartCoroutine(WaitForRequest(nID, www));
    }

    public void Post(int nID, string strUrl, IDictionary<string, string> data)
    {
        WWWForm dataForm = new WWWForm();

        foreach (KeyValuePair<string, string> field in data)
        {
            dataForm.AddField(field.Key, field.Value);
        }

        WWW www = new WWW(strUrl, dataForm);
        StartCoroutine(WaitForRequest(nID, www));
    }

    /// <summary>
    /// The WWW object is disposed right after the event handlers return, so they must read its data
    /// synchronously. With no subscriber the response is dropped, but it is still disposed.
    /// </summary>
    IEnumerator WaitForRequest(int nID, WWW www)
    {
        yield return www;

        bool bHasListener = OnHttpResponse != null;
        if (bHasListener)
        {
            OnHttpResponse(nID, www);
        }

        www.Dispose();
    }
}
