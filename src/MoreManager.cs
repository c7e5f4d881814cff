/*
 * Persistent singleton that builds a shuffled set of cross-promotion icons from a remote JSON
 * config and caches their images on disk. NativeMoreSet parses a pipe-separated string and calls
 * connect_cdn, which resets state and starts getJson; setMoreJson then filters the config by deny
 * list, OS and country. setEtcProc and iconDownload/etcIconDownload fetch any image not already in
 * persistentDataPath. Each finished download bumps a counter and retries package_install_check,
 * which validates every cached file, marks installed packages and finally sets m_bDownloadDone.
 * isMoreViewOk and getIconlist return nothing useful until at least 12 icons and all six extra
 * images are ready.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MoreManager : MonoBehaviour
{
    /// <summary>
    /// Layout orientation; UIMoregames casts it to an index, _row to 0 and _col to 1.
    /// </summary>
    public enum ELRANEX_SCREEN
    {
        _row,
        _col
    };

    private enum ELRANEX_OS
    {
        _aos,
        _ios
    };

    private enum ELRANEX_IMGTYPE
    {
        _webp,
        _png
    };

    /// <summary>
    /// For icons this first means the image is cached on disk; package_install_check then resets it
    /// and reuses _exist to mean the package is installed.
    /// </summary>
    public enum ELRANEX_EXIST
    {
        _none_exist,
        _exist
    };

    /// <summary>
    /// strImgfile holds the remote URL with the image extension until the file is cached, then the
    /// local path.
    /// </summary>
    public struct IconInfo
    {
        public string strImgfile;
        public string strPackage;
        public ELRANEX_EXIST nExist;
    };

    public struct MoreEtcImgInfo
    {
        public string strBackgroundfile;
        public string strGotitfile;
        public string strBtnbackfile;
        public string strMorebtnfile;
        public string strStartbtnfile;
        public string strXbtnfile;
    };

    /// <summary>
    /// One of the six extra images kept in g_etcInfo, indexed 0 background, 1 got-it, 2 icon back,
    /// 3 more button, 4 start button, 5 close button, the order getIconlist copies them in.
    /// </summary>
    private struct etcInfo
    {
        public ELRANEX_EXIST nExist;
        public string strfile;
    }

    // 자기자신
    private static MoreManager _instance = null;

     // 변수 정의
    private ELRANEX_OS         m_cOs;
    public ELRANEX_SCREEN      m_cScreen;
    /// <summary>
    /// Percentage compared against a 1-to-100 roll on the first isMoreViewOk call; the config's
    /// RATE overwrites it.
    /// </summary>
    private int             m_nViewRate;
    private bool            m_bDownloadDone;            //아이콘 다운로드 여부
    /// <summary>
    /// Cleared by the first isMoreViewOk call so the random roll happens once per connect_cdn.
    /// </summary>
    private bool            m_bFirstIconCall;
    /// <summary>
    /// When set, the first isMoreViewOk call returns false whatever the download state.
    /// </summary>
    private bool            m_bPushStart;
    /// <summary>
    /// Icons whose images are on disk; compared with m_IconinfoVector.Count to know when all are
    /// cached.
    /// </summary>
    private int             m_nDownloadIconCnt;
    private int             m_nDownloadEtcCnt;
    private string          m_strImgFormat;
    private string          m_strAppId;
    private string          m_strCountry;
    private MoreEtcImgInfo  m_MoreEtcImgInfo;

    // vector
    private List<IconInfo>      m_IconinfoVector = new List<IconInfo>();
    /// <summary>
    /// Package ids reported as installed; connect_cdn does not clear it, so entries persist across
    /// config reloads.
    /// </summary>
    private List<string>        m_strInstallList = new List<string>();

    // 배열
    etcInfo[] g_etcInfo = new etcInfo[6];

    // 생성자
    private MoreManager()
    {
        m_cOs               = ELRANEX_OS._aos;
        m_cScreen           = ELRANEX_SCREEN._col;
        m_bDownloadDone     = false;
        m_bFirstIconCall    = true;
        m_bPushStart        = false;
        m_strAppId          = string.Empty;
        m_strCountry        = string.Empty;
        m_nViewRate         = 10;
        m_nDownloadIconCnt  = 0;
        m_nDownloadEtcCnt   = 0;
        m_strInstallList.Clear();
    }

    // 소멸자
    ~MoreManager()
    {
        if(m_IconinfoVector != null)
        {
            m_IconinfoVector.Clear();
        }
        if (m_strInstallList != null)
        {
            m_strInstallList.Clear();
        }
    }

    // Instance
    public static MoreManager Instance
    {
        get
        {
            // Creates the manager on first access on its own GameObject that survives scene loads,
            // so every scene reaches the same manager.
            if (_instance == null)
            {
                var obj = new GameObject();
                DontDestroyOnLoad(obj);
                obj.name = "MoreManager";
                _instance = obj.AddComponent<MoreManager>();
            }

            return _instance;
        }
    }

    void Awake()
    {
        // A manager placed in a scene becomes the singleton only if none exists yet; a later
        // duplicate is not registered.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }

    //-more popup 기존 팝업 닫기
    public void closeInstance()
    {
        // Destroys the old object and clears the reference; the next Instance access creates a
        // fresh one.
        if (_instance)
        {
            Destroy(_instance.gameObject);
            _instance = null;
        }
    }

    private void connect_cdn(ELRANEX_OS p_nOs, ELRANEX_IMGTYPE p_nImgType, ELRANEX_SCREEN p_nScreen, string p_strAppId, string p_strCountry, string p_strConnectUrl, bool p_bPushStart)
    {
        // The literal "none" means no country, which later drops every country-filtered package.
        if (p_strCountry.Equals("none"))
            p_strCountry = string.Empty;

        m_bDownloadDone             = false;
        m_bFirstIconCall            = true;
        m_bPushStart                = p_bPushStart;
        m_nViewRate                 = 10;
        m_nDownloadIconCnt          = 0;
        m_nDownloadEtcCnt           = 0;
        // Clearing icons and all six extra entries and zeroing both counters makes a new config
        // start from scratch.
        m_IconinfoVector.Clear();
        for(short i = 0; i < 6; i++)
        {
            g_etcInfo[i].nExist = ELRANEX_EXIST._none_exist;
            g_etcInfo[i].strfile = string.Empty;
        }
        m_cOs                       = p_nOs;
        m_cScreen                   = p_nScreen;

        if (p_nImgType == ELRANEX_IMGTYPE._webp)                
            m_strImgFormat = ".webp";           
        else        
            m_strImgFormat = ".png";        
        m_strAppId                  = p_strAppId;
        if (p_strCountry != null)        
            m_strCountry = p_strCountry;        
        else
            m_strCountry = string.Empty;

        StartCoroutine(getJson(p_strConnectUrl));
    }

    /* Json 불러오고 폰에 저장하기 */
    IEnumerator getJson(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        // A transport error ends the chain here, so nothing is parsed and the manager stays not
        // ready.
        if (www.error != null)
        {
            www.Dispose();
            yield break;
        }

        try
        {
            Instance.setMoreJson(www.text);
        }
        finally
        {
            www.Dispose();
        }
    }

    public bool isMoreViewOk()
    {
        // Example with rate 10: Random.Range(0, 100) yields 0 to 99, so the roll is 1 to 100 and
        // the first call is true for rolls 1 to 10, a 10% chance, and only once downloads are
        // done.
        if (m_bFirstIconCall)
        {
            m_bFirstIconCall = false;
            if (m_bPushStart == true)
                return false;
            if (m_bDownloadDone == true && m_nViewRate >= (Random.Range(0, 100) + 1))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return m_bDownloadDone;
        }
    }

    /// <summary>
    /// Does nothing until m_bDownloadDone, leaving both outputs unchanged; p_IconInfo must have at
    /// least 12 slots.
    /// </summary>
    public void getIconlist(ref IconInfo[] p_IconInfo, ref MoreEtcImgInfo p_moreEtcInfo)
    {
        if (m_bDownloadDone == true)
        {
            p_moreEtcInfo.strBackgroundfile = g_etcInfo[0].strfile;
            p_moreEtcInfo.strGotitfile      = g_etcInfo[1].strfile;
            p_moreEtcInfo.strBtnbackfile    = g_etcInfo[2].strfile;
            p_moreEtcInfo.strMorebtnfile    = g_etcInfo[3].strfile;
            p_moreEtcInfo.strStartbtnfile   = g_etcInfo[4].strfile;
            p_moreEtcInfo.strXbtnfile       = g_etcInfo[5].strfile;
            
            // 12개 vector 널뜀
            int nvecSize = m_IconinfoVector.Count;
            int[] nPool = new int[nvecSize];
            int[] nrand = new int[nvecSize];

            for (int i = 0; i < nvecSize; i++)
            {
                nPool[i] = i;
            }

            // Draws without replacement: each pick takes a random slot of the shrinking pool and
            // shifts later slots left. With 3 icons and picks 1, 1, 0: pool [0,1,2] gives 1 and
            // becomes [0,2]; then 2, leaving [0]; then 0, so nrand is [1,2,0].
            for (int i = 0; i < nvecSize; i++)
            {
                int target = Random.Range(0, nvecSize - i);
                nrand[i] = nPool[target];

                for (int j = target; j < nvecSize - 1; j++)
                    nPool[j] = nPool[j + 1];
            }

            // Only the first 12 shuffled indices are copied; readiness is only set with at least
            // 12 icons.
            for (int i = 0; i < 12; i++)
            {
                p_IconInfo[i].nExist = m_IconinfoVector[ nrand[i] ].nExist;
                p_IconInfo[i].strPackage = m_IconinfoVector[ nrand[i] ].strPackage;
                p_IconInfo[i].strImgfile = m_IconinfoVector[ nrand[i] ].strImgfile;
            }
        }
    }

    private void setPackagename(string p_strPackage)
    {
        m_strInstallList.Add(p_strPackage);
    }

    /* Json 파싱 */
    private void setMoreJson(string p_strJson)
    {
        JsonData jData = JSONParser.Read(p_strJson);
        
        if (jData.Count <= 0)
        {
            Debug.LogError("json parse failed");
            return;
        }

        // DENY_APPID is a '|'-separated list; if it contains this app's id, parsing stops and the
        // manager stays not ready.
        string strDenyAppid = jData["DENY_APPID"].ToString();
        if (string.IsNullOrEmpty(strDenyAppid))
            strDenyAppid = "empty";
        string[] strDenyList = strDenyAppid.Split('|');
        bool bDenyList = !(strDenyAppid.Equals("empty") || string.IsNullOrEmpty(strDenyAppid));
        if (bDenyList)
        {
            for (int i = 0; i < strDenyList.Length; i++)
            {
                if (m_strAppId.Equals(strDenyList[i]))
                    return;
            }
        }

        // RATE replaces the default view rate of 10.
        m_nViewRate = System.Convert.ToInt32(jData["RATE"].ToString(), 10);

        // setEtcInfo
        if (m_cScreen == ELRANEX_SCREEN._row)
            g_etcInfo[0].strfile = jData["BG_IMG_URL_ROW"].ToString();
        else
            g_etcInfo[0].strfile = jData["BG_IMG_URL_COL"].ToString();        
        // The six extra images are read in fixed order; an empty URL stops parsing, so later
        // extras and all icons are skipped and readiness cannot be reached.
        if (string.IsNullOrEmpty(g_etcInfo[0].strfile))
            return;
        // setEtcProc appends the image extension and either counts the cached copy or starts its
        // download.
        setEtcProc(0);

        g_etcInfo[1].strfile = jData["GOTIT_IMG_URL"].ToString();
        if (string.IsNullOrEmpty(g_etcInfo[1].strfile))
            return;
        setEtcProc(1);

        g_etcInfo[2].strfile = jData["ICONBACK_IMG_URL"].ToString();
        if (string.IsNullOrEmpty(g_etcInfo[2].strfile))
            return;
        setEtcProc(2);

        g_etcInfo[3].strfile = jData["MORE_IMG_URL"].ToString();
        if (string.IsNullOrEmpty(g_etcInfo[3].strfile))
            return;
        setEtcProc(3);

        g_etcInfo[4].strfile = jData["START_IMG_URL"].ToString();
        if (string.IsNullOrEmpty(g_etcInfo[4].strfile))
            return;
        setEtcProc(4);

        g_etcInfo[5].strfile = jData["X_IMG_URL"].ToString();
        if (string.IsNullOrEmpty(g_etcInfo[5].strfile))
            return;
        setEtcProc(5);


        JsonData jPackageInfo;
        string strAllow_CountryCode  = string.Empty;
        string strDeny_CountryCode   = string.Empty;
        string strGetId              = string.Empty;
        string strImgUrl             = string.Empty;
        bool bAllowCheck = false;
        bool bDenyCheck = false;
        bool bIconProc = false;

        // Each PACKAGE entry is filtered by OS-specific id and country lists before it becomes an
        // icon.
        int nPackageCount = jData["PACKAGE"].Count;
        for (int i = 0; i < nPackageCount; i++)
        {
            bIconProc = false;

            jPackageInfo = jData["PACKAGE"][i];            
            if (m_cOs == ELRANEX_OS._aos)
            {
                strAllow_CountryCode    = jPackageInfo["AOS_ALLOW_CONTRY_CODE"].ToString();
                strDeny_CountryCode     = jPackageInfo["AOS_DENY_CONTRY_CODE"].ToString();
                strGetId                = jPackageInfo["AOS_PACKAGE"].ToString();
            }
            else
            {
                strAllow_CountryCode    = jPackageInfo["IOS_ALLOW_CONTRY_CODE"].ToString();
                strDeny_CountryCode     = jPackageInfo["IOS_DENY_CONTRY_CODE"].ToString();
                strGetId                = jPackageInfo["iOS_APPID"].ToString();
            }
            strImgUrl = jPackageInfo["IMG_URL"].ToString();

            if (string.IsNullOrEmpty(strImgUrl))
                strImgUrl = "empty";
            if (string.IsNullOrEmpty(strGetId))
                strGetId = "empty";
            if (strGetId.Equals("empty") || strImgUrl.Equals("empty"))
                continue;

            // A list that is empty, "empty" or "all" means no filter in that direction.
            bAllowCheck = !(strAllow_CountryCode.Equals("empty") || string.IsNullOrEmpty(strAllow_CountryCode) || strAllow_CountryCode.Equals("all"));
            bDenyCheck  = !(strDeny_CountryCode.Equals("empty") || string.IsNullOrEmpty(strDeny_CountryCode) || strDeny_CountryCode.Equals("all"));
            // With no known country, any package that filters by country is dropped.
            if (m_strCountry.Length == 0 && (bAllowCheck || bDenyCheck))
                continue;

            if (m_strAppId.Equals(strGetId))
                continue;

            if (!bAllowCheck && !bDenyCheck)
            {
                bIconProc = true;
            }
            else if (bAllowCheck)
            {
                // The allow list takes precedence over the deny list. Only the first two
                // characters of each side are compared, so country "KR" matches the entry "KR" in
                // "US|KR".
                string[] strAllow = strAllow_CountryCode.Split('|');
                for (int j = 0; j < strAllow.Length; j++)
                {
                    if (string.Compare(m_strCountry, 0, strAllow[j], 0, 2) == 0)
                    {
                        bIconProc = true;
                        break;
                    }
                }
            }
            else
            {
                // The deny list is used only without an allow list: the package is kept unless one
                // entry's first two characters match the country.
                bIconProc = true;
                string[] strDeny = strDeny_CountryCode.Split('|');
                for (int j = 0; j < strDeny.Length; j++)
                {
                    if (string.Compare(m_strCountry, 0, strDeny[j], 0, 2) == 0)
                    {
                        bIconProc = false;
                        break;
                    }
                }
            }

            if (bIconProc == true)
            {
                IconInfo tempInfo;
                tempInfo.nExist = ELRANEX_EXIST._none_exist;
                tempInfo.strPackage = strGetId;
                // The extension from connect_cdn is added to the URL itself, so the remote request
                // and cached file name both end in .png or .webp.
                strImgUrl += m_strImgFormat;

                // A cached file from an earlier run is reused and counted at once; otherwise the
                // URL is stored for iconDownload to match later.
                string writePath = localImagePath(strImgUrl);
                if (System.IO.File.Exists(writePath))
                {
                    tempInfo.nExist = ELRANEX_EXIST._exist;
                    tempInfo.strImgfile = writePath;
                }
                else
                {
                    tempInfo.strImgfile = strImgUrl;
                }

                m_IconinfoVector.Add(tempInfo);
            }
        }

        for (int i = 0; i < m_IconinfoVector.Count; i++)
        {
            if (m_IconinfoVector[i].nExist == ELRANEX_EXIST._exist)
            {
                m_nDownloadIconCnt++;
            }
            else
            {                
                StartCoroutine(iconDownload(m_IconinfoVector[i].strImgfile));                
            }
        }

        // If every icon was already cached, no download will trigger the check, so it runs here.
        if (m_nDownloadIconCnt == m_IconinfoVector.Count && m_nDownloadIconCnt >= 12)
        {            
            package_install_check();
        }
    }

    IEnumerator iconDownload(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        // On failure this icon is never counted, so the icon count cannot match and readiness is
        // not reached for this config.
        if (www.bytesDownloaded == 0 || www.error != null)
        {            
            www.Dispose();
            yield break;
        }
        else
        {
            // Example: a URL ending in /games/icon7.png is written to
            // persistentDataPath/icon7.png, the path setMoreJson checks next time.
            string writePath = localImagePath(url);
            System.IO.File.WriteAllBytes(writePath, www.bytes);
            
            // Every entry stored with this URL is switched to the local path and counted, so
            // duplicate URLs are each counted.
            for (int i = 0; i < Instance.m_IconinfoVector.Count; i++)
            {
                if (Instance.m_IconinfoVector[i].strImgfile.Equals(url))
                {
                    IconInfo tempInfo = Instance.m_IconinfoVector[i];
                    tempInfo.strImgfile = writePath;
                    tempInfo.nExist = ELRANEX_EXIST._exist;
                    Instance.m_IconinfoVector[i] = tempInfo;
                    Instance.m_nDownloadIconCnt++;                    
                }
            }
        }

        // Each finished download retries the check, so whichever download finishes last completes
        // readiness.
        if (Instance.m_IconinfoVector.Count == Instance.m_nDownloadIconCnt && Instance.m_nDownloadIconCnt >= 12)
        {            
            Instance.package_install_check();
        }
            
        www.Dispose();
        www = null;
        yield return null;
    }

    private void setEtcProc(int p_nIdx)
    {
        // Example: a background URL ending in bg_col with .png becomes bg_col.png, which is both
        // the request URL and the cached file name.
        g_etcInfo[p_nIdx].strfile = string.Format("{0}{1}", g_etcInfo[p_nIdx].strfile, m_strImgFormat);        
        string writePath = localImagePath(g_etcInfo[p_nIdx].strfile);
        if (System.IO.File.Exists(writePath))
        {
            m_nDownloadEtcCnt++;
            g_etcInfo[p_nIdx].strfile = writePath;
            g_etcInfo[p_nIdx].nExist = ELRANEX_EXIST._exist;
        }
        else
        {
            StartCoroutine(etcIconDownload(g_etcInfo[p_nIdx].strfile));
        }
    }

    IEnumerator etcIconDownload(string url)
    {
        WWW www = new WWW(url);
        yield return www;        

        if (www.bytesDownloaded == 0 || www.error != null)
        {            
            www.Dispose();
            yield break;
        }
        else
        {
            string writePath = localImagePath(url);
            System.IO.File.WriteAllBytes(writePath, www.bytes);
            
            // Matches by the full URL across all six slots and switches each match to its local
            // path.
            for (int i = 0; i < 6; i++)
            {
                if (g_etcInfo[i].strfile.Equals(url))
                {                    
                    g_etcInfo[i].nExist = ELRANEX_EXIST._exist;
                    g_etcInfo[i].strfile = writePath;
                    Instance.m_nDownloadEtcCnt++;                    
                }
            }
        }

        // Only the sixth extra image triggers the check; package_install_check also requires every
        // icon.
        if (Instance.m_nDownloadEtcCnt == 6)
        {            
            Instance.package_install_check();
        }
            
        www.Dispose();
        www = null;
    }

    /// <summary>
    /// Keeps only the text after the last '/', so files from different folders with the same name
    /// share one cache file.
    /// </summary>
    private static string localImagePath(string url)
    {
        string strFilename = System.IO.Path.GetFileName(url.Substring(url.LastIndexOf('/') + 1));
        return string.Format("{0}/{1}", Application.persistentDataPath, strFilename);
    }

    private void package_install_check()
    {
        // Runs only when all six extras and all icons (at least 12) are counted as cached.
        if (m_nDownloadEtcCnt == 6 && m_nDownloadIconCnt == m_IconinfoVector.Count && m_nDownloadIconCnt >= 12)
        {
            for (int i = 0; i < 6; i++)
            {
                if (g_etcInfo[i].strfile.Length == 0)
                    return;
                Texture2D texture = null;
                byte[] imageBytes = System.IO.File.ReadAllBytes(g_etcInfo[i].strfile);
                if (imageBytes.Length > 0)
                {
                    texture = new Texture2D(2, 2);                    
                    // A cached extra that does not decode is deleted and cleared, and the check
                    // returns without setting readiness.
                    if ( !texture.LoadImage(imageBytes) )
                    {
                        Destroy(texture);
                        System.IO.File.Delete(g_etcInfo[i].strfile);
                        g_etcInfo[i].strfile = string.Empty;
                        g_etcInfo[i].nExist = ELRANEX_EXIST._none_exist;
                        return;
                    }                    
                    Destroy(texture);
                }
            }

            // Counts icons that were cached, then resets each flag to _none_exist so it can be
            // reused below to mark installed packages.
            short nExistCnt = 0;
            for (int i = 0; i < m_IconinfoVector.Count; i++)
            {
                if (m_IconinfoVector[i].nExist == ELRANEX_EXIST._exist)
                    nExistCnt++;
                IconInfo temp = m_IconinfoVector[i];
                temp.nExist = ELRANEX_EXIST._none_exist;
                m_IconinfoVector[i] = temp;
                if (temp.strImgfile.Length == 0)
                    return;
                Texture2D texture = null;
                byte[] imageBytes = System.IO.File.ReadAllBytes(temp.strImgfile);
                if (imageBytes.Length > 0)
                {
                    texture = new Texture2D(2, 2);
                    // A broken icon file is deleted and its path cleared, ending the check without
                    // readiness.
                    if ( !texture.LoadImage(imageBytes) )
                    {
                        Destroy(texture);
                        System.IO.File.Delete(temp.strImgfile);
                        temp.strImgfile = string.Empty;
                        m_IconinfoVector[i] = temp;
                        return;
                    }                    
                    Destroy(texture);
                }
            }
            if (nExistCnt != m_IconinfoVector.Count)
                return;

            nExistCnt = 0;
            
            for(short i = 0; i < 6; i++)
            {
                if (g_etcInfo[i].nExist == ELRANEX_EXIST._exist)
                    nExistCnt++;
            }
            if (nExistCnt != 6)
                return;

            

            // Icons whose package is in m_strInstallList are flagged _exist, which UIMoregames
            // shows as already installed.
            for (int i = 0; i < m_strInstallList.Count; i++)
            {
                for(int j = 0; j < m_IconinfoVector.Count; j++)
                {
                    if (m_strInstallList[i].Equals(m_IconinfoVector[j].strPackage))
                    {
                        IconInfo temp = m_IconinfoVector[j];
                        temp.nExist = ELRANEX_EXIST._exist;
                        m_IconinfoVector[j] = temp;
                    }
                }
            }
            m_bDownloadDone = true;
        }
    }

    /// <summary>
    /// Expects exactly seven '|'-separated fields: OS key, image type, country, app id, config URL,
    /// screen (0 row, else col) and push start (1 true). Example: "AOS_PACKAGE|png|KR|app|u|1|0"
    /// gives Android, png, country KR, app id app, URL u, col layout and no push start.
    /// </summary>
    private void NativeMoreSet(string data)
    {
        string[] strbuf = data.Split('|');
        if (strbuf.Length != 7)
            return;

        ELRANEX_OS cOs = ELRANEX_OS._aos;
        bool bProc = true;
        if (!string.IsNullOrEmpty(strbuf[0]))
        {
            if (strbuf[0].Equals("AOS_PACKAGE"))
                cOs = ELRANEX_OS._aos;
            else if (strbuf[0].Equals("iOS_APPID"))
                cOs = ELRANEX_OS._ios;
            else
                bProc = false;
        }
        else
        {
            bProc = false;
        }

        ELRANEX_SCREEN cScreen = (int.Parse(strbuf[5]) == 0) ? ELRANEX_SCREEN._row : ELRANEX_SCREEN._col;

        ELRANEX_IMGTYPE cImgType = ELRANEX_IMGTYPE._png;
        if (!string.IsNullOrEmpty(strbuf[1]) && bProc)
        {
            if (strbuf[1].Equals("webp"))
                cImgType = ELRANEX_IMGTYPE._webp;
            else if (strbuf[1].Equals("png"))
                cImgType = ELRANEX_IMGTYPE._png;
            else
                bProc = false;
        }
        else
        {
            bProc = false;
        }

        // The app id and config URL are required; the country may be empty or "none".
        if (string.IsNullOrEmpty(strbuf[3]))
            bProc = false;
        if (string.IsNullOrEmpty(strbuf[4]))
            bProc = false;

        if (bProc)
        {
            // Only the literal 1 enables push start, which makes the first isMoreViewOk call
            // return false.
            bool bPushStart = int.Parse(strbuf[6]) == 1;
            Instance.connect_cdn(cOs, cImgType, cScreen, strbuf[3], strbuf[2], strbuf[4], bPushStart);
        }        
    }

    private void NativeInstallPackage(string package)
    {
        // Empty package ids are ignored; the others accumulate and are matched in
        // package_install_check.
        if(!string.IsNullOrEmpty(package))
        {
            Instance.m_strInstallList.Add(package);
        }
    }
}
