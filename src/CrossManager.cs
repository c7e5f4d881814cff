/*
 * Fetches a cross-promotion banner list over HTTP, filters its entries by the stored country, app
 * id, OS and size settings, and records the surviving image URLs and package ids as numbered
 * PlayerPrefs slots, downloading each image into persistentDataPath unless it is already cached.
 * Awake makes the first instance a persistent singleton and runs init, which counts the launch and
 * stores the device country and language read from an Android Java class. setCrossKind stores the
 * request settings and sends request 0 (a given URL) or request 1 (a built notify URL).
 * OnHttpResponse, subscribed in Start, routes the reply by that id to setCrossJson or
 * setCrossCDNJson. Almost all state lives in PlayerPrefs, so it outlives the process and is shared
 * with CrossPopup.
 */
using System;
using System.Collections;
using System.IO;
using LitJson;
using UnityEngine;

public class CrossManager : MonoBehaviour
{
     static CrossManager _instance = null;
     /// <summary>
     /// An instance already in the scene is found first; a new GameObject is created only when none
     /// exists, so a scene-placed CrossManager takes precedence.
     /// </summary>
     public static CrossManager Instance
     {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<CrossManager>();
            }
            
            if (_instance == null)
            {
                GameObject go = new GameObject();
                go.name = "CrossManager";
                // AddComponent runs Awake, which calls init.
                _instance = go.AddComponent<CrossManager>();
            }           

            return _instance;
        }
    }

    /*
     * 0 horizontal
     * 1 vertical
     */
    private enum Oriental_ { oriental_horizontal, oriental_vertical }

    /// <summary>
    /// Gate for every list update: while false, setCrossJson and setCrossCDNJson store no slots. It
    /// is kept only in memory, and init turns it back on at each launch.
    /// </summary>
    private bool bDownLoadOn = false;
    private bool noticeOn = false;
    private bool noticeRcved = false;

    /// <summary>
    /// Set by init when the stored country's first two characters equal "kr". The comparison is
    /// case-sensitive, so "KR" does not match; isKorLan does the same with a language prefix of
    /// "ko".
    /// </summary>
    public bool isKor = false;
    public bool isKorLan = false;
    /// <summary>
    /// True after a request 0, false after a request 1. In setCrossJson it bypasses the play-count
    /// gating, and CrossPopup loads a banner image only when it is false.
    /// </summary>
    public bool isCrossPush = false;

    /// <summary>
    /// Java class whose static methods supply the device country and language.
    /// </summary>
    const string className = "com.velrovo.util.CrossManager";

    /// <summary>
    /// Text placed in the Korean toast built by checkPushTopic and setPushTopic; pushonmsg is used
    /// when notifications are turned on, pushoffmsg when they are turned off.
    /// </summary>
    private string pushonmsg = "푸시 수신동의가 처리되었습니다.";
    private string pushoffmsg = "푸시 수신거부가 처리되었습니다.";

    /// <summary>
    /// A second instance destroys its own GameObject, so only the first survives scene loads, and
    /// init runs only for that one.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            _instance.init();
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Clears only the static reference, without destroying the object, so the next Instance access
    /// searches the scene or creates a new one.
    /// </summary>
    void purgeCrossManager()
    {
        _instance = null;
    }

    /// <summary>
    /// Order matters: country and language must be stored before isKor and isKorLan read them back.
    /// Each run also re-enables list updates and adds one to the play count; for example, a stored
    /// count of 4 becomes 5.
    /// </summary>
    bool init()
    {        
        setCrossCDNEnable(true);
        setPlayCnt(getPlayCnt() + 1);
        setCountry(cross_getDeviceCountry());
        setLanguage(cross_getDeviceLanguage());
        isKor = string.Compare(getCountry(), 0, "kr", 0, 2) == 0;
        isKorLan = string.Compare(getLanguage(), 0, "ko", 0, 2) == 0;
        isCrossPush = false;

        return true;
    }    

    /// <summary>
    /// Responses from HttpManager reach OnHttpResponse only after this subscription runs. The first
    /// Instance access creates the HttpManager object.
    /// </summary>
    void Start()
    {
        HttpManager.Instance.OnHttpResponse += OnHttpResponse;
    }

    /// <summary>
    /// Each setter in this class calls PlayerPrefs.Save immediately, so every value is written to
    /// disk as soon as it is set.
    /// </summary>
    void setCountry(string value)
    {
        PlayerPrefs.SetString("CDN_CROSS_COUNTRY", value);
        PlayerPrefs.Save();
    }

    string getCountry()
    {
        return PlayerPrefs.GetString("CDN_CROSS_COUNTRY", string.Empty);
    }

    void setLanguage(string value)
    {
        PlayerPrefs.SetString("CDN_CROSS_LANG", value);
        PlayerPrefs.Save();
    }

    string getLanguage()
    {
        return PlayerPrefs.GetString("CDN_CROSS_LANG", string.Empty);
    }

    void setAID(string value)
    {
        PlayerPrefs.SetString("CDN_CROSS_APPID", value);
        PlayerPrefs.Save();
    }

    string getAID()
    {
        return PlayerPrefs.GetString("CDN_CROSS_APPID", string.Empty);
    }

    public int getPlayCnt()
    {
        return PlayerPrefs.GetInt("CDN_CROSS_PLCNT", 0);
    }

    void setPlayCnt(int val)
    {
        PlayerPrefs.SetInt("CDN_CROSS_PLCNT", val);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The slot key is the prefix followed by the decimal index, so index 3 reads "CDN_CROSS_URL3".
    /// An unset slot yields "empty".
    /// </summary>
    public string getCrossUrl(int index)
    {
        string key = string.Format("CDN_CROSS_URL{0}", index);
        return PlayerPrefs.GetString(key, "empty");
    }

    void setCrossUrl(int index,string url)
    {
        string key = string.Format("CDN_CROSS_URL{0}",index);
        PlayerPrefs.SetString(key, url);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Package id for the same slot number as getCrossUrl; returns "empty" when the slot is unset.
    /// </summary>
    public string getCrossPackage(int index)
    {
        string key = string.Format("CDN_CROSS_PACKAGE{0}", index);
        return PlayerPrefs.GetString(key, "empty");
    }

    void setCrossPackage(int index, string packageName)
    {
        string key = string.Format("CDN_CROSS_PACKAGE{0}", index);
        PlayerPrefs.SetString(key, packageName);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Stored as 1 or 0; any other stored integer reads as false.
    /// </summary>
    public bool getCrossOn()
    {
        int val = PlayerPrefs.GetInt("CDN_CROSS_ON", 0);
        return val == 1;
    }

    public void setCrossOn(bool val)
    {
        PlayerPrefs.SetInt("CDN_CROSS_ON", val ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Number of consecutive slots filled by the last list update; CrossPopup stops showing banners
    /// when its index reaches this count.
    /// </summary>
    public int getCrossCnt()
    {
        return PlayerPrefs.GetInt("CDN_CROSS_CNT", 0);
    }

    void setCrossCnt(int val)
    {
        PlayerPrefs.SetInt("CDN_CROSS_CNT", val);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Next slot for CrossPopup to show. Each list update resets it to 0.
    /// </summary>
    public int getCrossIndex()
    {
        return PlayerPrefs.GetInt("CDN_CROSS_IDX", 0);
    }

    public void setCrossIndex(int val)
    {
        PlayerPrefs.SetInt("CDN_CROSS_IDX", val);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Defaults to 1, so notifications read as on before anything is stored.
    /// </summary>
    bool getNotiOn()
    {
        int val = PlayerPrefs.GetInt("CDN_CROSS_NOTION", 1);
        return val == 1;
    }

    void setNotiOn(bool val)
    {
        PlayerPrefs.SetInt("CDN_CROSS_NOTION", val ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Stored by setCrossKind. In setCrossJson it is the JSON field name that selects each
    /// package's link id.
    /// </summary>
    string getCrossOs()
    {
        return PlayerPrefs.GetString("CDN_CROSS_OS", string.Empty);
    }

    void setCrossOs(string val)
    {
        PlayerPrefs.SetString("CDN_CROSS_OS", val);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// JSON field name that selects each package's image URL in setCrossJson.
    /// </summary>
    string getCrossSize()
    {
        return PlayerPrefs.GetString("CDN_CROSS_SIZE", string.Empty);
    }

    void setCrossSize(string val)
    {
        PlayerPrefs.SetString("CDN_CROSS_SIZE", val);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Extension appended after a dot to every stored image URL.
    /// </summary>
    string getCrossImgExt()
    {
        return PlayerPrefs.GetString("CDN_CROSS_IMGEXT", string.Empty);
    }

    void setCrossImgExt(string val)
    {
        PlayerPrefs.SetString("CDN_CROSS_IMGEXT", val);
        PlayerPrefs.Save();
    }

    string getNotiOnLang()
    {
        return PlayerPrefs.GetString("CDN_CROSS_NOTION_LANG", string.Empty);
    }

    void setNotiOnLang(string val)
    {
        PlayerPrefs.SetString("CDN_CROSS_NOTION_LANG", val);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// First-run flag for checkPushTopic: registration work runs only while it reads false.
    /// </summary>
    bool getNotiRegEnd()
    {
        int val = PlayerPrefs.GetInt("CDN_CROSS_NOTIREGEND", 0);
        return val == 1;
    }

    void setNotiRegEnd(bool val)
    {
        PlayerPrefs.SetInt("CDN_CROSS_NOTIREGEND", val ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Play count a launch must reach before setCrossJson accepts a list when not in push mode.
    /// </summary>
    int getCDNCrossStartPlayCnt()
    {
        return PlayerPrefs.GetInt("CDN_CROSS_START_CNT", 0);
    }

    void setCDNCrossStartPlayCnt(int val)
    {
        PlayerPrefs.SetInt("CDN_CROSS_START_CNT", val);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Set once the start threshold has been passed; the first time, it seeds the skip counter with
    /// the delay.
    /// </summary>
    bool getCDNCrossStartOn()
    {
        int val = PlayerPrefs.GetInt("CDN_CROSS_START_ON", 0);
        return val == 1;
    }

    void setCDNCrossStartOn(bool val)
    {
        PlayerPrefs.SetInt("CDN_CROSS_START_ON", val ? 1 : 0);
        PlayerPrefs.Save();
    }

    int getCDNCrossDelayPlayCnt()
    {
        return PlayerPrefs.GetInt("CDN_CROSS_DELAY_CNT", 0);
    }

    void setCDNCrossDelayPlayCnt(int val)
    {
        PlayerPrefs.SetInt("CDN_CROSS_DELAY_CNT", val);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Counts calls since banners were last shown; setCrossJson stores slots only once it reaches
    /// the delay count.
    /// </summary>
    int getCDNCrossSkipPlayCnt()
    {
        return PlayerPrefs.GetInt("CDN_CROSS_SKIP_CNT", 0);
    }

    void setCDNCrossSkipPlayCnt(int val)
    {
        PlayerPrefs.SetInt("CDN_CROSS_SKIP_CNT", val);
        PlayerPrefs.Save();
    }

    string getNotiOnKoreanAppname()
    {
        return PlayerPrefs.GetString("CDN_CROSS_NOTION_KOAPPNAME", string.Empty);
    }

    void setNotiOnKoreanAppname(string val)
    {
        PlayerPrefs.SetString("CDN_CROSS_NOTION_KOAPPNAME", val);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// OS, extension, size and app id are stored before the request goes out because the response
    /// handlers read them back from PlayerPrefs. Kind 0 fetches str_url as given, or sends nothing
    /// when it is null or empty. Kind 1 builds a notify URL with os fixed to "aos", the app id, the
    /// country ("empty" when it is blank or the text "null") and the screen value "col" or "row".
    /// Any other kind stores the settings but sends nothing and leaves isCrossPush unchanged.
    /// </summary>
    public void setCrossKind(string str_osname,string str_imgextname,string str_sizename,int kind,string str_aid,string str_url,int orient)
    {
        setCrossOs(str_osname);
        setCrossImgExt(str_imgextname);
        setCrossSize(str_sizename);
        setAID(str_aid);
        setCrossCDNOrientation((Oriental_)orient);
        
        if (kind == 0)
        {
            isCrossPush = true;
            if (!string.IsNullOrEmpty(str_url))
            {
                HttpManager.Instance.Get(0, str_url);
            }
        }
        else if (kind == 1)
        {
            isCrossPush = false;            
            
            string url = string.Format("http://cross.velrovo.net/ElranexExtNotify/ExtNotify.aspx?os={0}&id={1}&country={2}&screen={3}", "aos",
                str_aid, (string.IsNullOrEmpty(getCountry()) || getCountry().Equals("null")) ? "empty" : getCountry(),
                getCrossCDNOrientation());
            
            HttpManager.Instance.Get(1, url);
        }
    }

    /// <summary>
    /// The id given to HttpManager.Get selects the handler: 0 goes to setCrossJson and any other id
    /// goes to setCrossCDNJson. On a transport error the reply is only logged and all stored slots
    /// stay as they were. HttpManager disposes www right after this returns, so its text is read
    /// here.
    /// </summary>
    void OnHttpResponse(int kind, WWW www)
    {
        if (www.error != null)
        {
            Debug.LogError("[Error] " + www.error);
            return;
        }

        if (kind == 0)
        {
            setCrossJson(www.text);
        }
        else
        {
            setCrossCDNJson(www.text);
        }
    }

    /// <summary>
    /// Handles the reply to request 0 and rebuilds the slots starting from 0. Outside push mode,
    /// the play-count gate runs first. Each package must then pass the country allow and deny lists
    /// and must not link to this app's own id; packages that pass fill consecutive slots.
    /// </summary>
    void setCrossJson(string str_json)
    {
        JsonData jsonData;
        int i;

        jsonData = JSONParser.Read(str_json);

        if (jsonData.Count <= 0)
        {
            Debug.LogError("json parse failed");
            return;
        }

        string denyAppId = jsonData["DENY_APPID"].ToString();
        string[] denyAppIdArray = denyAppId.Split('|');

        bool denyAppIdExists = !denyAppId.Equals("empty") || !string.IsNullOrEmpty(denyAppId);
        if (denyAppIdExists)
        {
            // Each '|'-separated item must equal the stored app id exactly. A match aborts the
            // whole update, leaving the earlier slots, count and index untouched.
            for (int ii = 0; ii < denyAppIdArray.Length; ++ii)
            {
                string denyAppIdItem = denyAppIdArray[ii];
                if (denyAppIdItem.Equals(getAID()))
                {
                    return;
                }
            }
        }

        if (!isCrossPush)
        {            
            // Convert.ToInt32 throws on a non-numeric value. Both thresholds are stored even when
            // the gate then returns early.
            int iStartPlayCnt = System.Convert.ToInt32(jsonData["START_PLAY_COUNT"].ToString());
            int iDelayCnt = System.Convert.ToInt32(jsonData["EXEC_PLAY_COUNT"].ToString());

            setCDNCrossStartPlayCnt(iStartPlayCnt);
            setCDNCrossDelayPlayCnt(iDelayCnt);

            // Example with START_PLAY_COUNT 3 and EXEC_PLAY_COUNT 2: play counts 1 and 2 return
            // here. At count 3 the start flag is set and the skip counter is seeded to 2, then
            // raised to 3, so the list is accepted. Once banners are on, the counter is reset to 0
            // at the end. The next call raises it to 1 and returns, and the call after that
            // reaches 2 and accepts the list again.
            if (getPlayCnt() < iStartPlayCnt) return;
            if (!getCDNCrossStartOn())
            {
                setCDNCrossStartOn(true);
                setCDNCrossSkipPlayCnt(iDelayCnt);
            }

            setCDNCrossSkipPlayCnt(getCDNCrossSkipPlayCnt() + 1);
            if (getCDNCrossSkipPlayCnt() < iDelayCnt)    return; 
        }

        // crossCnt counts only stored packages, so the slots stay contiguous even when packages
        // are skipped.
        int crossCnt = 0;
        int j = 0;
        for (i = 0, j = jsonData["PACKAGE"].Count; i < j; i++)
	    {
            JsonData data = jsonData["PACKAGE"][i];

            // The country lists and the two setting-named fields are read with ToString, and an
            // empty value becomes "empty", which later excludes the package from storage.
            string allowCountry = data["ALLOW_CONTRY_CODE"].ToString();
            string[] allowCountryArray = allowCountry.Split('|');

            string denyCountry = data["DENY_CONTRY_CODE"].ToString();
            string[] denyCountryArray = denyCountry.Split('|');

            string crossUrl = data[getCrossSize()].ToString();
            if (string.IsNullOrEmpty(crossUrl))
                crossUrl = "empty";

            string linkPath = data[getCrossOs()].ToString();
            if (string.IsNullOrEmpty(linkPath))
                linkPath = "empty";

            // A country list is active only when it is not empty, "empty" or "all". An active
            // allow list takes precedence; the deny list is consulted only when there is no active
            // allow list.
            bool bAllow = !allowCountry.Equals("empty") && !string.IsNullOrEmpty(allowCountry) && !allowCountry.Equals("all");
            bool bDeny = !denyCountry.Equals("empty") && !string.IsNullOrEmpty(denyCountry) && !denyCountry.Equals("all");
            
            // Without a known country, neither list can be matched, so any package with an active
            // list is skipped.
            if ((getCountry().Equals("null") || string.IsNullOrEmpty(getCountry())) && (bAllow||bDeny))             
                    continue;

            //자기패키지일경우 궈너한다.
            if (getAID().Equals(linkPath))
            {
                continue;
            }

            bool bSkip = false;

            // Only the first two characters are compared, case-sensitively. For example, country
            // "kr" with allow list "us|kr" keeps the package, while "kr" with deny list "jp|kr"
            // skips it.
            if (bAllow)
            {
                bSkip = true;
                for (int allow = 0; allow < allowCountryArray.Length; ++allow)
                {
                    string allowItem = allowCountryArray[allow];
                    if (string.Compare(getCountry(), 0, allowItem, 0, 2) == 0)
                    {
                        bSkip = false;
                    }
                    else
                    {
                    }
                }
            }
            else if (bDeny)
            {
                bSkip = false;
                for (int deny = 0; deny < denyCountryArray.Length; ++deny)
                {
                    string denyItem = denyCountryArray[deny];
                    if (string.Compare(getCountry(), 0, denyItem, 0, 2) == 0)
                    {
                        bSkip = true;
                    }
                    else
                    {
                    }
                }
            }

            if (bSkip) continue;

            // A kept entry gets the extension appended; for example, a URL ending in "/ad1" with
            // extension "png" becomes ".../ad1.png" and is written to the next slot.
            // setCrossOn(true) records that at least one slot exists.
            if (getCrossCDNEnable() && !crossUrl.Equals("empty") && !linkPath.Equals("empty"))
            {
                crossUrl+=".";
                crossUrl+=getCrossImgExt();

                setCrossOn(true);
                setCrossUrl(crossCnt, crossUrl);
                setCrossPackage(crossCnt, linkPath);

                bool  bFind = false;
                // The slot is stored whether or not the image is cached. A null path counts as
                // found, so no download starts, and CrossPopup later skips that slot because it
                // finds no file. Otherwise the image is fetched in the background only when its
                // cache file is absent.
                string filePath = getCacheFilePath(crossUrl);

                if (filePath == null || File.Exists(filePath))
                {
                    bFind = true;
                 }                
                 if (bFind)
                {
                }
                else
                {                   
                    StartCoroutine(LoadImage(crossUrl));
                }               
                crossCnt++;
            }
        }

        // Writing the count and resetting the index restarts the popup rotation at slot 0. Slots
        // numbered at or above the new count keep their old values in PlayerPrefs.
        setCrossCnt(crossCnt);
        setCrossIndex(0);

        // The skip counter restarts only while banners are on, so the next accepted list again
        // needs the full delay.
        if (getCrossOn() && !isCrossPush)
        {
            setCDNCrossSkipPlayCnt(0);
        }
    }

    /// <summary>
    /// Downloads one image and writes its raw bytes to the cache path derived from the same URL,
    /// which is where CrossPopup later looks. An unusable name, a transport error or zero
    /// downloaded bytes leaves no file. The bytes are not checked here; CrossPopup decodes them
    /// when it shows the slot.
    /// </summary>
    IEnumerator LoadImage(string url)
    {
        string filePath = getCacheFilePath(url);
        if (filePath == null)
            yield break;

        WWW www = new WWW(url);
        yield return www;

        if (www.bytesDownloaded == 0 || www.error != null)
        {
            www.Dispose();
            yield break;
        }

        // Save texture to Documents folder
        File.WriteAllBytes(filePath, www.bytes);

        // dispose
        www.Dispose();
        www = null;

        yield return null;        
    }

    /// <summary>
    /// Uses the text after the last '/' as the file name; for example, a URL ending in
    /// "/img/ad1.png" maps to persistentDataPath + "/ad1.png". Returns null for an empty name, ".",
    /// ".." or a name with characters the platform forbids in file names. URLs that share a last
    /// segment share one cache file.
    /// </summary>
    private static string getCacheFilePath(string url)
    {
        string name = url.Substring(url.LastIndexOf('/') + 1);
        if (name.Length == 0 || name == "." || name == ".." || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            return null;
        return string.Format("{0}/{1}", Application.persistentDataPath, name);
    }

    /// <summary>
    /// Defaults to vertical when unset. Only the stored value 1 gives "col"; every other value
    /// gives "row", including casts of out-of-range orient values.
    /// </summary>
    string getCrossCDNOrientation()
    {
        int val = PlayerPrefs.GetInt("CDN_CROSS_SCREEN_ORIENTAL", (int)Oriental_.oriental_vertical);
        if (val == (int)Oriental_.oriental_vertical)
            return "col";
        else
            return "row";
    }

    void setCrossCDNOrientation(Oriental_ dir)
    {
        PlayerPrefs.SetInt("CDN_CROSS_SCREEN_ORIENTAL", (int)dir);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Handles the reply to request 1. It expects a numeric notilistcnt and a notilist array whose
    /// entries have url and id fields; int.Parse throws on a non-numeric count. A count of zero or
    /// less returns before touching any slot, so the previous list stays. Otherwise the slots are
    /// rebuilt from 0 as in setCrossJson, but without app, country or play-count filters. The loop
    /// follows notilist's actual length, not notilistcnt.
    /// </summary>
    void setCrossCDNJson(string str_json)
    {
        JsonData jsonData;

        jsonData = JSONParser.Read(str_json);

        if (jsonData.Count <= 0)
        {
            Debug.LogError("json parse error");
            return;
        }

        if (int.Parse(jsonData["notilistcnt"].ToString()) <= 0)
        {
            return;
        }

        JsonData data = jsonData["notilist"];

        int crossCnt = 0;
        int i = 0;
        int j = 0;

        for (i = 0, j = data.Count; i < j; i++)
        {
            JsonData crossdata = data[i];

            string crossUrl = crossdata["url"].ToString();
            if (string.IsNullOrEmpty(crossUrl))
                crossUrl = "empty";

            string linkPath = crossdata["id"].ToString();
            if (string.IsNullOrEmpty(linkPath))
                linkPath = "empty";
            
            if (getCrossCDNEnable() && !crossUrl.Equals("empty") && !linkPath.Equals("empty"))
            {
                crossUrl = string.Format("{0}.{1}", crossUrl, getCrossImgExt());

                setCrossOn(true);
                setCrossUrl(crossCnt, crossUrl);
                setCrossPackage(crossCnt, linkPath);
                string filePath = getCacheFilePath(crossUrl);

                if (filePath == null || File.Exists(filePath))
                {
                }
                else
                {
                    StartCoroutine(LoadImage(crossUrl));
                }

                crossCnt++;
            }
        }

        setCrossCnt(crossCnt);
        setCrossIndex(0);
    }

    bool getCrossCDNEnable()
    {
        return bDownLoadOn;
    }

    /// <summary>
    /// Turning it off also clears the on flag, count and index in PlayerPrefs, so the popup shows
    /// nothing until a later list is stored with updates on. Turning it on clears nothing.
    /// </summary>
    public void setCrossCDNEnable(bool val)
    {
        bDownLoadOn = val;

        if (!val)
        {
            setCrossOn(false);
            setCrossCnt(0);
            setCrossIndex(0);
        }
    }

    /// <summary>
    /// On the first call it records the registration, turns notifications on and stores the topic
    /// name; for Korean it also builds a toast from the app name, the on message and today's date.
    /// Later calls only store the topic again when the language now maps to a different one.
    /// </summary>
    void checkPushTopic()
    {
        string regstr;
        bool kordata = false;

        // Checks run in order and are case-sensitive prefix comparisons, so a "zh" value that
        // matches no listed variant maps to zh_cn. Examples: "zh_TW" gives notion_zh_tw, "id"
        // gives notion_in and "nl" gives notion_en.
        if (string.Compare(getLanguage(), 0, "ko", 0, 2) == 0) {
			regstr = string.Format("notion_{0}", "ko");
			kordata = true;
		} else if (string.Compare(getLanguage(), 0, "ja", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "ja");
		} else if (string.Compare(getLanguage(), 0, "zh", 0, 2) == 0 ) {
			if(string.Compare(getLanguage(), 0, "zh_CN", 0, 5) == 0) {
				regstr = string.Format("notion_{0}", "zh_cn");
			} else if(string.Compare(getLanguage(), 0, "zh_TW", 0, 5) == 0) {
				regstr = string.Format("notion_{0}", "zh_tw");
			} else if(string.Compare(getLanguage(), 0, "zh_HK", 0, 5) == 0) {
				regstr = string.Format("notion_{0}", "zh_tw");
			} else if(string.Compare(getLanguage(), 0, "zh-hant", 0, 7) == 0) {
				regstr = string.Format("notion_{0}", "zh_tw");
			} else if(string.Compare(getLanguage(), 0, "zh-hk", 0, 5) == 0) {
				regstr = string.Format("notion_{0}", "zh_tw");
			} else if(string.Compare(getLanguage(), 0, "zh-hans", 0, 7) == 0) {
				regstr = string.Format("notion_{0}", "zh_cn");
			} else {
				regstr = string.Format("notion_{0}", "zh_cn");
			}
		} else if (string.Compare(getLanguage(), 0, "es", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "es");
		} else if (string.Compare(getLanguage(), 0, "ru", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "ru");
		} else if (string.Compare(getLanguage(), 0, "pt", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "pt");
		} else if (string.Compare(getLanguage(), 0, "de", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "de");
		} else if (string.Compare(getLanguage(), 0, "fr", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "fr");
		} else if (string.Compare(getLanguage(), 0, "it", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "it");
		} else if (string.Compare(getLanguage(), 0, "th", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "th");
		} else if (string.Compare(getLanguage(), 0, "in", 0, 2) == 0 || string.Compare(getLanguage(), 0, "id", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "in");
		} else if (string.Compare(getLanguage(), 0, "vi", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "vi");
		} else if (string.Compare(getLanguage(), 0, "hi", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "hi");
		} else if (string.Compare(getLanguage(), 0, "tr", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "tr");
		} else {
			regstr = string.Format("notion_{0}", "en");
		}


        if (!getNotiRegEnd())
        {
            setNotiRegEnd(true);
            setNotiOn(true);

            setNotiOnLang(regstr);

            if (kordata)
            {
                DateTime now = DateTime.Now;
                // Month and day are written without zero padding, so month 3 and day 5 appear as
                // "3-5".
                string str = string.Format("[{0}] {1} ({2}-{3}-{4})", this.getNotiOnKoreanAppname(), this.pushonmsg, now.Year, now.Month, now.Day);
                cross_toast(str);
            }
        }
        else
        {
            if (getNotiRegEnd() && !regstr.Equals(getNotiOnLang()))
            {
                string lang = getNotiOnLang();
                if (!string.IsNullOrEmpty(lang))
				{
				}
                setNotiOnLang(regstr);

                if (getNotiOn() && kordata)
                {
				}
            }
        }
    }

    /// <summary>
    /// Uses the same language-to-topic mapping as checkPushTopic, but the topic it computes is not
    /// stored. It saves the on/off choice and, for Korean, builds a toast with the matching on or
    /// off message and the date.
    /// </summary>
    void setPushTopic(bool bPushOn)
    {
        string regstr = string.Empty;
        bool kordata = false;

        if (string.Compare(getLanguage(), 0, "ko", 0, 2) == 0) {
			regstr = string.Format("notion_{0}", "ko");
			kordata = true;
		} else if (string.Compare(getLanguage(), 0, "ja", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "ja");
		} else if (string.Compare(getLanguage(), 0, "zh", 0, 2) == 0 ) {
			if(string.Compare(getLanguage(), 0, "zh_CN", 0, 5) == 0) {
				regstr = string.Format("notion_{0}", "zh_cn");
			} else if(string.Compare(getLanguage(), 0, "zh_TW", 0, 5) == 0) {
				regstr = string.Format("notion_{0}", "zh_tw");
			} else if(string.Compare(getLanguage(), 0, "zh_HK", 0, 5) == 0) {
				regstr = string.Format("notion_{0}", "zh_tw");
			} else if(string.Compare(getLanguage(), 0, "zh-hant", 0, 7) == 0) {
				regstr = string.Format("notion_{0}", "zh_tw");
			} else if(string.Compare(getLanguage(), 0, "zh-hk", 0, 5) == 0) {
				regstr = string.Format("notion_{0}", "zh_tw");
			} else if(string.Compare(getLanguage(), 0, "zh-hans", 0, 7) == 0) {
				regstr = string.Format("notion_{0}", "zh_cn");
			} else {
				regstr = string.Format("notion_{0}", "zh_cn");
			}
		} else if (string.Compare(getLanguage(), 0, "es", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "es");
		} else if (string.Compare(getLanguage(), 0, "ru", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "ru");
		} else if (string.Compare(getLanguage(), 0, "pt", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "pt");
		} else if (string.Compare(getLanguage(), 0, "de", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "de");
		} else if (string.Compare(getLanguage(), 0, "fr", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "fr");
		} else if (string.Compare(getLanguage(), 0, "it", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "it");
		} else if (string.Compare(getLanguage(), 0, "th", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "th");
		} else if (string.Compare(getLanguage(), 0, "in", 0, 2) == 0 || string.Compare(getLanguage(), 0, "id", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "in");
		} else if (string.Compare(getLanguage(), 0, "vi", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "vi");
		} else if (string.Compare(getLanguage(), 0, "hi", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "hi");
		} else if (string.Compare(getLanguage(), 0, "tr", 0, 2) == 0 ) {
			regstr = string.Format("notion_{0}", "tr");
		} else {
			regstr = string.Format("notion_{0}", "en");
		}

        setNotiOn(bPushOn);

        if (kordata)
        {
            string str;
            DateTime now = DateTime.Now;

            if (bPushOn)
            {
                str = string.Format("[{0}] {1} ({2}-{3}-{4})", this.getNotiOnKoreanAppname(), pushonmsg, now.Year, now.Month, now.Day);
            }
            else
            {
                str = string.Format("[{0}] {1} ({2}-{3}-{4})", this.getNotiOnKoreanAppname(), pushoffmsg, now.Year, now.Month, now.Day);
            }
            cross_toast(str);
        }
    }
    
    private void cross_toast(string message)
    {
    }

    /// <summary>
    /// AndroidJavaClass calls the static Java method through JNI, so this works only in an Android
    /// player where that class exists; the using block releases the Java class reference.
    /// </summary>
    private string cross_getDeviceCountry()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(className))
        {
            return jc.CallStatic<string>("cross_getCountry");
        }
    }

    private string cross_getDeviceLanguage()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(className))
        {
            return jc.CallStatic<string>("cross_getLanguage");
        }
    }

    /// <summary>
    /// Expects exactly seven '|'-separated fields in setCrossKind's parameter order; any other
    /// count is ignored. For example, "a|png|s|1|app||1" sends request 1 with an empty URL and
    /// vertical orientation. int.Parse throws when the kind or orientation field is not numeric,
    /// and a '|' inside the URL changes the field count.
    /// </summary>
    void NativeCrossSet(string value)
    {
        string[] values = value.Split('|');

        if (values.Length == 7)
        {
            setCrossKind(values[0], values[1], values[2], int.Parse(values[3]), values[4], values[5], int.Parse(values[6]));
        }
    }
}
