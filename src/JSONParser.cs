/*
 * Thin static wrappers over LitJson: Write turns a JsonData into text, and Read parses JSON text
 * into JsonData.
 */
using UnityEngine;
using LitJson;
using UnityEngine.SceneManagement;

public class JSONParser
{
    /* Send to Server */
    public static string Write(JsonData data)
    {
        return data.ToString();
    }

    /* Get to Server */
    public static JsonData Read(string strJson)
    {
        return JsonMapper.ToObject(strJson);
    }
}
