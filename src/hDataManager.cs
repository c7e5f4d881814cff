/*
 * Keeps the game's player progress and settings in one persistent component, and stores them as
 * XML files under Application.persistentDataPath. Start fills every field with defaults and loads
 * the bundled stage and multi text assets. It then overwrites the defaults from basicData.xml
 * through LoadData and reads stageSelect.xml. SaveData writes the same fields back, either editing
 * an existing file in place or building the whole document, and can forward the result to an
 * Android activity for cloud saving. Per-mission simulation results live in their own small XML
 * files, one for each cube size and mission number.
 */
using UnityEngine;
using System.Xml;
using System.IO;

public class hDataManager : MonoBehaviour
{
	// Unity Inspector에 변수 선언.
	[HideInInspector]
	public string versionCode;
	
	//유니티 인스펙터에 int형 변수 선언.
	[HideInInspector]
	public int iGold;
	[HideInInspector]
	public int iHintItem;

	//유니티 인스펙터에 int형 변수 및 배열 선언.
	[HideInInspector]
	public int iMultiPlayWinCount;
	[HideInInspector]
	public int iMultiPlayCount;
	[HideInInspector]
	public int iMultiPlayLoseCount;
	[HideInInspector]
	public int[] iNextStage;
	/// <summary>
	/// Allocated in Start as [7, 501]; LoadData writes into it, so it must be allocated before
	/// LoadData runs.
	/// </summary>
	[HideInInspector]
	public int[,] iStageStars;

	//유니티 인스펙터에 Time형 변수 선언.
	[HideInInspector]
	public int i2x2ClearTime = 9999999;
	[HideInInspector]
	public int i3x3ClearTime = 9999999;
	[HideInInspector]
	public int i4x4ClearTime;
	[HideInInspector]
	public int i5x5ClearTime;
	[HideInInspector]
	public int i6x6ClearTime;
	[HideInInspector]
	public int i7x7ClearTime;
	[HideInInspector]
	public int i8x8ClearTime;
	[HideInInspector]
	public int[] iCubeTexture = new int[17];
	[HideInInspector]
	public int iMaxGold;
	[HideInInspector]
	public int iCurrentCubeType;
	[HideInInspector]
	public int iRecentJoinYear; //가장 최근에 게임한 년 데이터 
	[HideInInspector]
	public int iRecentJoinMonth; //가장 최근에 게임한 월 데이터 
	[HideInInspector]
	public int iRecentJoinDay; // 가장 최근에 게임한 날 데이터
	//튜토리얼 실행 여부 판단하기 위한 bool 변수 
	[HideInInspector]
	public bool bIsTutorial;
	[HideInInspector]
	public int iTotalStar;
	[HideInInspector]
	public bool bIsSound;
	[HideInInspector]
	public int iReviewCount;
	[HideInInspector]
	public int stage_cubeSize;
	[HideInInspector]
	public int[] stage_stageNum = new int[8];
	[HideInInspector]
	public int stage_shuffleCount;
	[HideInInspector]
	public int stage_MoveCount;
	[HideInInspector]
	public int stage_CurrentMoveCount;
	[HideInInspector]
	public int stage_TwoStar;
	[HideInInspector]
	public int stage_ThreeStar;
	[HideInInspector]
	public int stage_fileName;
	[HideInInspector]
	public string stage_ShuffleData;
	[HideInInspector]
	public int stage_warningNum;
	[HideInInspector]
	public int gameStyle;
	[HideInInspector]
	public bool isFirstUse;

	public int Simul_Tick;
	public int Simul_Sec;
	public int Simul_Min;
	public int Simul_Hour;
	//유튜브에서 함께하기 click mission 데이터 생성하는 함수에서 중요한 변수 
	[HideInInspector]
	public int stageSelectKind;

	//유니티 인스펙터에 string형 변수 선언.
	[HideInInspector]
	public string uuid;
	[HideInInspector]
	public string shortUUID;
	[HideInInspector]
	public string sNation;
	[HideInInspector]
	public int iLanguageCode;

	[HideInInspector]
	public string sOppName;
	[HideInInspector]
	public string sOppNation;
	[HideInInspector]
	public string sMyName;
	[HideInInspector]
	public bool bIsAgree;
	[HideInInspector]
	public bool bIsFirst;

	[HideInInspector]
	public bool bIsCross;

	[HideInInspector]
	public bool bIsGoogleSign;

	[HideInInspector]
	public bool bIsRewardADLoad;
	[HideInInspector]
	public int nextSceneCount;
	[HideInInspector]
	public int mainOtherCubeKind;//우리풀이 세계풀이에 대한 판단하기 위한 변수 

	[HideInInspector]
	public int iMultiDataKind; //Multi 데이터 풀이할때 현재 멀티킹 몇 단계인지에 대한 판단 하기 위한 변수 

	[HideInInspector]
	public string[] sInappList;

	private static hDataManager _instance = null;

	/// <summary>
	/// Lazy accessor: it first looks for an existing hDataManager in the loaded scenes. Only if
	/// none is found does it create a new GameObject with the component. The result is cached in
	/// _instance, so later calls return the same object.
	/// </summary>
	public static hDataManager getInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<hDataManager>();
			}
			
			if(_instance == null)
			{
				GameObject g = new GameObject("hDataManager");
				_instance = g.AddComponent<hDataManager>();
			}
			return _instance;
		}
	}

	private string _fullPath;
	
	//line으로 멀티킹 데이터 불러오기
	private string[] lines2 = new string[500];
	/// <summary>
	/// Each lines array holds 500 stage definitions for one cube size, read line by line from a
	/// cubeNstage text asset. The array index is the stage number handed to GetStageData.
	/// </summary>
	private string[] lines3 = new string[500];
	private string[] lines4 = new string[500];
	private string[] lines5 = new string[500];
	private string[] lines6 = new string[500];
	private string[] lines7 = new string[500];
	private string[] lines8 = new string[500];
	/// <summary>
	/// Holds 100 lines from the multi text asset. GetMultiData returns them by index.
	/// </summary>
	private string[] multiData = new string[100];

		
	//simulation 총액션 관련 변수 
	public int[,] SimulationBestHour = new int[7, 8];
	/// <summary>
	/// Indexed [cube size minus 2, k] with k from 0 to 7. Each cell is saved as its own XML element
	/// rather than a joined string.
	/// </summary>
	public int[,] SimulationBestMin = new int[7, 8];
	public int[,] SimulationBestSec = new int[7, 8];
	public int[,] SimulationBestTick = new int[7, 8];

	//Stage 최단 도전기록을 불러오기 위한 시계 배열 선언 
	public int[,] stageBestHour = new int[7, 501];
	/// <summary>
	/// Indexed [cube size minus 2, stage number] with 501 slots per size. Start overwrites these
	/// allocations, and SaveData writes each row as one "|"-joined string per time unit.
	/// </summary>
	public int[,] stageBestMin = new int[7, 501];
	public int[,] stageBestSec = new int[7, 501];
	public int[,] stageBestTick = new int[7, 501];

	//유튜브에서 함께하기 클릭 데이터를 불러올때 중요한 역할변수 
	private string _simulDataPath;

	//유튜브와 함께하기 두개야 돌아가면서 실행시키기 위한 함수
	public bool IsYoutube;
	public bool bMultiIsFirst;
	public bool bIsOppNationRecv;
	public bool bIsAI;
	/// <summary>
	/// Runs before Start. It sets _fullPath, which every SaveData, LoadData and NativeLoadData call
	/// depends on. It also keeps this object alive across scene loads, so the loaded data survives
	/// scene changes.
	/// </summary>
	void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// basicData.xml holds the main save; stage selection and simulation results use separate
		// files.
		_fullPath = Application.persistentDataPath + "/basicData.xml";

		DontDestroyOnLoad(gameObject);
		Application.targetFrameRate = 40;
	}

	//최초 1회 실행.
	void Start()
	{
		// The order here matters. Defaults are assigned first, then the stage and multi assets are
		// read, then LoadData replaces the defaults with saved values when basicData.xml exists.
		// When no file exists, the defaults remain and are what a later SaveData writes.
		bIsTutorial = false;
		mainOtherCubeKind = 0;
        // 스테이지 선택 메인에서 우리풀이에서 들어온건지 세계풀이에서 들어온건지 판단하기 위한 초기화 작업
        stageSelectKind = 3;
		versionCode = string.Empty;
		iStageStars = new int[7, 501];
		iRecentJoinDay = 0;
		iRecentJoinMonth = 0;
		iRecentJoinYear = 0;
		// Entry 0 is set to 0 afterwards, so a fresh player starts with skin 0 in use and every
		// other skin at 2.
		for(int i = 0; i < 17; i++)
		{
			iCubeTexture[i] = 2; // 배열을 2로 초기화.
		}
		iCubeTexture[0] = 0;
		iCurrentCubeType = 0;
		
		nextSceneCount = 0;

		// All seven clear times start at 99999999. These values are persisted unchanged until
		// other code assigns a time.
		i2x2ClearTime = 99999999;
		i3x3ClearTime = 99999999;
		i4x4ClearTime = 99999999;
		i5x5ClearTime = 99999999;
		i6x6ClearTime = 99999999;
		i7x7ClearTime = 99999999;
		i8x8ClearTime = 99999999;
		iMaxGold = 0;
		bIsAI = false;
		bMultiIsFirst = false;
		// Random.Range with int bounds excludes the upper bound, so the result is 1 or 2 and
		// IsYoutube is true about half the time.
		IsYoutube = Random.Range(1, 3) == 1;
		//UI Text.text = " "; 을 항상 int.tostring해줘야 함. 빈 문자열에 Convert가 안 됨.
		iGold = 0;
		iHintItem = 1;
		iMultiPlayWinCount = 0;
		iMultiPlayLoseCount = 0;
		iMultiPlayCount = 0;
		iNextStage = new int[7];
		for(int i = 0; i < 7; i++)
		{
			iNextStage[i] = 0;
		}

		stageBestHour = new int[7, 501];
		stageBestMin = new int[7, 501];
		stageBestSec = new int[7, 501];
		stageBestTick = new int[7, 501];

		// Each best time starts with the hour at 99999 and the other units at 0, in both the
		// per-stage and the simulation tables.
		for(int i = 0; i < 7; i++)
		{
			for(int j = 0; j < 501; j++)
			{
				stageBestHour[i,j] = 99999;
				stageBestMin[i,j] = 00;
				stageBestSec[i,j] = 00;
				stageBestTick[i,j] = 00;
			}

			for(int k = 0; k < 8; k++)
			{
				SimulationBestHour[i,k] = 99999;
				SimulationBestMin[i,k] = 00;
				SimulationBestSec[i,k] = 00;
				SimulationBestTick[i,k] = 00;
			}
		}

		iTotalStar = 0;
		iReviewCount = 0;
		bIsSound = true;
		gameStyle = (int)e_GameStyle.eGameStyle_Stage;
		sInappList = null;
		
		bIsRewardADLoad = false;
		bIsAgree = false;
		bIsFirst = true;
		bIsCross = false;
		bIsGoogleSign = false;
		isFirstUse = false;
		gameStyle = (int)e_GameStyle.eGameStyle_Stage;
		stage_cubeSize = 3;
		stage_stageNum = new int[8];
		stage_shuffleCount = 0;
		stage_MoveCount = 1;
		stage_TwoStar = 0;
		stage_ThreeStar = 0;
		stage_fileName = 1;
		stage_ShuffleData = string.Empty;
		sNation = "kr";
		uuid = string.Empty;
		shortUUID = string.Empty;
		iLanguageCode = 0;
		
		// Reads the seven cubeNstage assets into lines2 to lines8 before any stage lookup can
		// happen.
		StageDataLoadFromFile();
		
		// The first line of the asset is skipped; the next 100 lines fill multiData. If the asset
		// has fewer lines, ReadLine returns null for the rest.
		TextAsset textAsset = (TextAsset)Resources.Load("multi");
		
		StringReader reader = new StringReader(textAsset.text);
		
		reader.ReadLine();
		for (int i = 0; i < 100; i++)
		{
			multiData[i] = reader.ReadLine();
		}
		// LoadData needs iStageStars and iNextStage already allocated above. It throws on a file
		// that lacks any expected tag or holds a value that does not parse.
		LoadData();
		StageSelectLoad();

		// An empty uuid after loading means no stored id. GetUUID is requested, and SaveData runs
		// right away, which creates basicData.xml on a first run.
		if(this.uuid == string.Empty)
		{
			hNetworkMessage.getInstance.GetUUID();
			SaveData();
		}

		// The last index whose value is 0 becomes the current skin. For [0,2,0,2,...] the result
		// is 2, not 0.
		for(int i=0; i < iCubeTexture.Length; i++)
		{
			if(iCubeTexture[i] == 0)
			{
				//사용중인 큐브의 종류는 0으로 표시된다.
				iCurrentCubeType = i;
			}
		}
	}

	/// <summary>
	/// Persists only stageSelectKind, in stageSelect.xml with the layout DataInfo/Data/stageSelect.
	/// An existing file is edited in place; otherwise a new document is built and saved.
	/// </summary>
	public void StageSelectSave()
	{
		string stageSelectFile = Application.persistentDataPath + "/stageSelect.xml";
		
		var tempFile = new FileInfo(stageSelectFile);
		//파일이 있으면
		if (tempFile.Exists)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(stageSelectFile);
			
			
			// Assumes the file has at least one Data node holding a stageSelect element. Otherwise
			// indexing or setting InnerText throws.
			XmlNodeList nodes = doc.SelectNodes("DataInfo/Data");
			XmlNode node = nodes[0];
			node.SelectSingleNode("stageSelect").InnerText = stageSelectKind.ToString();
			
			doc.Save(stageSelectFile);
		}
		else
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", "yes"));
			XmlNode m_Root = doc.CreateNode(XmlNodeType.Element, "DataInfo", string.Empty);
			doc.AppendChild(m_Root);
			XmlNode tempRow = doc.CreateNode(XmlNodeType.Element, "Data", string.Empty);
			m_Root.AppendChild(tempRow);
			
			XmlElement Element = doc.CreateElement("stageSelect");
			Element.InnerText = stageSelectKind.ToString();
			tempRow.AppendChild(Element);

			doc.Save(stageSelectFile);
		}
	}

	/// <summary>
	/// Restores stageSelectKind from stageSelect.xml. It falls back to 3, the same value Start
	/// assigns, when the file does not exist.
	/// </summary>
	public void StageSelectLoad()
	{
		string stageSelectFile = Application.persistentDataPath + "/stageSelect.xml";
		var tempFile = new FileInfo(stageSelectFile);
		
		if(tempFile != null && tempFile.Exists)
		{
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(stageSelectFile);

            XmlNodeList nodes = doc.SelectNodes("DataInfo/Data");
            XmlNode node = nodes[0];

            // int.Parse throws FormatException if the stored text is not a whole number.
            stageSelectKind = int.Parse(node.SelectSingleNode("stageSelect").InnerText);
        }
		else
		{
			stageSelectKind = 3;
		}
	}

	/// <summary>
	/// Each of the seven assets, cube2stage through cube8stage, is read the same way: skip one
	/// line, then store the next 500 lines. A missing asset makes Resources.Load return null, and
	/// reading .text then throws NullReferenceException.
	/// </summary>
	private void StageDataLoadFromFile()
	{
		//2
		TextAsset textAsset = (TextAsset)Resources.Load("cube2stage");
		
		StringReader reader = new StringReader(textAsset.text);
		
		// The first line is skipped, so lines2[0] holds the asset's second line. Stage number n
		// therefore maps to line n+2 of the file.
		reader.ReadLine();
		for (int i = 0; i < 500; i++)
		{
			lines2[i] = reader.ReadLine();
		}
		
		//Multi 3
		TextAsset textAsset1 = (TextAsset)Resources.Load("cube3stage");
		
		StringReader reader1 = new StringReader(textAsset1.text);
		
		reader1.ReadLine();
		for (int i = 0; i < 500; i++)
		{
			lines3[i] = reader1.ReadLine();
		}
		
		//Multi 4
		TextAsset textAsset2 = (TextAsset)Resources.Load("cube4stage");
		
		StringReader reader2 = new StringReader(textAsset2.text);
		
		reader2.ReadLine();
		for (int i = 0; i < 500; i++)
		{
			lines4[i] = reader2.ReadLine();
		}
		
		//Multi 5
		TextAsset textAsset3 = (TextAsset)Resources.Load("cube5stage");
		
		StringReader reader3 = new StringReader(textAsset3.text);
		
		reader3.ReadLine();
		for (int i = 0; i < 500; i++)
		{
			lines5[i] = reader3.ReadLine();
		}
		
		//Multi 6
		TextAsset textAsset4 = (TextAsset)Resources.Load("cube6stage");
		
		StringReader reader4 = new StringReader(textAsset4.text);
		
		reader4.ReadLine();
		for (int i = 0; i < 500; i++)
		{
			lines6[i] = reader4.ReadLine();
		}
		//Multi 7
		TextAsset textAsset5 = (TextAsset)Resources.Load("cube7stage");
		
		StringReader reader5 = new StringReader(textAsset5.text);
		
		reader5.ReadLine();
		for (int i = 0; i < 500; i++)
		{
			lines7[i] = reader5.ReadLine();
		}
		
		//Multi 8
		TextAsset textAsset6 = (TextAsset)Resources.Load("cube8stage");
		
		StringReader reader6 = new StringReader(textAsset6.text);
		
		reader6.ReadLine();
		for (int i = 0; i < 500; i++)
		{
			lines8[i] = reader6.ReadLine();
		}
	}
	public void SetVersionCode(string data)
	{
		versionCode = data;
	}
	//cube_size 별로 스테이지 넘버를 가져옴.
	public string GetStageData(int cubeSize, int stageNum)
	{
		// Picks the line array for the cube size and returns the stage line at stageNum. A
		// stageNum outside 0 to 499 throws IndexOutOfRangeException, and a short asset can yield
		// null.
		switch (cubeSize)
		{
		case 2:
			return lines2[stageNum];
		case 3:
			return lines3[stageNum];
		case 4:
			return lines4[stageNum];
		case 5:
			return lines5[stageNum];
		case 6:
			return lines6[stageNum];
		case 7:
			return lines7[stageNum];
		case 8:
			return lines8[stageNum];
			
		// Any size other than 2 to 8 falls back to the 2x2 stage list.
		default:
			return lines2[stageNum];
		}
	}
	//멀티킹 데이터 안에 Kind 값 STAGESECLECTTYPE 에서 *100 더한 값을 받아준다.
	public void GetStageDataKind(string kind)
	{
		// Parses the kind string straight into iMultiDataKind; non-numeric text throws
		// FormatException.
		iMultiDataKind = int.Parse(kind);
	}
	/// <summary>
	/// multiNum must be 0 to 99, matching the 100 lines read in Start.
	/// </summary>
	public string GetMultiData(int multiNum)
	{
		return multiData[multiNum];
	}
	//XML에 실제 데이터가 저장되는 함수다. 포지션에 대한 데이터를 저장시킨다. 
	/// <summary>
	/// SaveData
	/// </summary>
	public void SaveData()
	{
		// Two paths write the same tags. The first updates an existing basicData.xml by finding
		// each tag under the first DataInfo/Data node. The second builds the full document when
		// the file is missing. Either way the result is pushed to the cloud only when
		// bIsGoogleSign is set.
		var tempFile = new FileInfo(_fullPath);
		//파일이 있으면
		if (tempFile.Exists)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(_fullPath);

			XmlNodeList nodes = doc.SelectNodes("DataInfo/Data");
			XmlNode node = nodes[0];
			// Each SelectSingleNode must find its tag, or setting InnerText throws. A file built
			// by the create branch below contains every tag this branch touches.
			node.SelectSingleNode("Gold").InnerText = iGold.ToString();
			node.SelectSingleNode("MaxGold").InnerText = iMaxGold.ToString();
			node.SelectSingleNode("Item").InnerText = iHintItem.ToString();
			node.SelectSingleNode("MultiPlayWinCount").InnerText = iMultiPlayWinCount.ToString();
			node.SelectSingleNode("MultiPlayLoseCount").InnerText = iMultiPlayLoseCount.ToString();
			node.SelectSingleNode("MultiPlayCount").InnerText = iMultiPlayCount.ToString();
			node.SelectSingleNode("NextStage2").InnerText = iNextStage[0].ToString();
			node.SelectSingleNode("NextStage3").InnerText = iNextStage[1].ToString();
			node.SelectSingleNode("NextStage4").InnerText = iNextStage[2].ToString();
			node.SelectSingleNode("NextStage5").InnerText = iNextStage[3].ToString();
			node.SelectSingleNode("NextStage6").InnerText = iNextStage[4].ToString();
			node.SelectSingleNode("NextStage7").InnerText = iNextStage[5].ToString();
			node.SelectSingleNode("NextStage8").InnerText = iNextStage[6].ToString();
			node.SelectSingleNode("uuid").InnerText = uuid.ToString();
			
			node.SelectSingleNode("isAgree").InnerText = bIsAgree.ToString();
			
			node.SelectSingleNode("ReviewCount").InnerText = iReviewCount.ToString();
			node.SelectSingleNode("isSound").InnerText = bIsSound.ToString();

			node.SelectSingleNode("itwoClearTime").InnerText = i2x2ClearTime.ToString();
			node.SelectSingleNode("ithreeClearTime").InnerText = i3x3ClearTime.ToString();
			node.SelectSingleNode("ifourClearTime").InnerText = i4x4ClearTime.ToString();
			node.SelectSingleNode("ifiveClearTime").InnerText = i5x5ClearTime.ToString();
			node.SelectSingleNode("isixClearTime").InnerText = i6x6ClearTime.ToString();
			node.SelectSingleNode("isevenClearTime").InnerText = i7x7ClearTime.ToString();
			node.SelectSingleNode("ieightClearTime").InnerText = i8x8ClearTime.ToString();
			node.SelectSingleNode("RecentJoinYear").InnerText = iRecentJoinYear.ToString();
			node.SelectSingleNode("RecentJoinMonth").InnerText = iRecentJoinMonth.ToString();
			node.SelectSingleNode("RecentJoinDay").InnerText = iRecentJoinDay.ToString();
			// mainOtherCubeKind 는 큐브메인과 own&world 판단하기 위한 변수
			node.SelectSingleNode("mainOtherCubeKind").InnerText = mainOtherCubeKind.ToString();
			// 튜토리얼 실행여부 Data 
			node.SelectSingleNode("bIsTutorial").InnerText = bIsTutorial.ToString();
			
			// Appending to a null string starts from empty, so the default skins become
			// "0|2|2|...|2|" with a trailing separator. LoadData reads only the first 17 parts.
			string cubeBuyData = null;
			for(int i = 0; i < 17; i++)
			{
				cubeBuyData += iCubeTexture[i] + "|";
			}
			node.SelectSingleNode("cubeBuyData").InnerText = cubeBuyData;

			// Each row becomes one string per time unit with "|" after every value, for example
			// "99999|99999|...|" for an untouched row. Splitting it gives 502 parts, the last
			// empty, so LoadData reads indices 0 to 500.
			for(int i = 0; i < 7; i++)
			{
				string stageBestHour = null;
				string stageBestMin = null;
				string stageBestSec = null;
				string stageBestTick = null;

				for(int k = 0; k < 501; k++)
				{
					stageBestHour += this.stageBestHour[i, k] + "|";
					stageBestMin += this.stageBestMin[i, k] + "|";
					stageBestSec += this.stageBestSec[i, k] + "|";
					stageBestTick += this.stageBestTick[i, k] + "|";
				}
				node.SelectSingleNode("bestTimeHour" + (i+2).ToString()).InnerText = stageBestHour;
				node.SelectSingleNode("bestTimeMin" + (i+2).ToString()).InnerText = stageBestMin;
				node.SelectSingleNode("bestTimeSec" + (i+2).ToString()).InnerText = stageBestSec;
				node.SelectSingleNode("bestTimeTick" + (i+2).ToString()).InnerText = stageBestTick;
			}

			for(int i = 0; i < 7; i++)
			{
				for(int k = 0; k < 8; k++)
				{
					// The tag name joins the cube size and k without a separator. Index [0,3]
					// becomes "SimulBestTimeHour23", and size 8 with k=7 becomes
					// "SimulBestTimeHour87".
					node.SelectSingleNode("SimulBestTimeHour" + (i+2).ToString() + k.ToString()).InnerText = SimulationBestHour[i, k].ToString();
					node.SelectSingleNode("SimulBestTimeMin" + (i+2).ToString() + k.ToString()).InnerText = SimulationBestMin[i, k].ToString();
					node.SelectSingleNode("SimulBestTimeSec" + (i+2).ToString() + k.ToString()).InnerText = SimulationBestSec[i, k].ToString();
					node.SelectSingleNode("SimulBestTimeTick" + (i+2).ToString() + k.ToString()).InnerText = SimulationBestTick[i, k].ToString();
				}
			}

			for(int i = 0; i < 7; i++)
			{
				// Stars are written with "|" before each value, giving "|0|0|...|0". This is the
				// reverse of the best-time format, which is why LoadData reads star parts from
				// index 1 onward.
				string starString = null;
				for(int j = 0; j < 501; j++)
				{
					starString += "|";
					starString += iStageStars[i,j].ToString();
				}
				node.SelectSingleNode("stageStar" + (i+2).ToString()).InnerText = starString;
			}
			
			doc.Save(_fullPath);
		}
		else
		{
			
			// Builds the complete document from scratch. The elements appear in a different order
			// than the update branch visits them, which is harmless because tags are looked up by
			// name.
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", "yes"));
			XmlNode m_Root = doc.CreateNode(XmlNodeType.Element, "DataInfo", string.Empty);
			doc.AppendChild(m_Root);
			XmlNode tempRow = doc.CreateNode(XmlNodeType.Element, "Data", string.Empty);
			m_Root.AppendChild(tempRow);
			
			XmlElement Element = doc.CreateElement("Gold");//노드 생성
			Element.InnerText = iGold.ToString();//노드의 innerText
			tempRow.AppendChild(Element);//부모 노드에 자식추가
			
			XmlElement Element7 = doc.CreateElement("MaxGold");//노드 생성
			Element7.InnerText = iMaxGold.ToString();//노드의 innerText
			tempRow.AppendChild(Element7);//부모 노드에 자식추가
			
			XmlElement Element1 = doc.CreateElement("Item");//노드 생성
			Element1.InnerText = iHintItem.ToString();//노드의 innerText
			tempRow.AppendChild(Element1);//부모 노드에 자식추가
			
			XmlElement Element2 = doc.CreateElement("MultiPlayWinCount");//노드 생성
			Element2.InnerText = iMultiPlayWinCount.ToString();//노드의 innerText
			tempRow.AppendChild(Element2);//부모 노드에 자식추가
			
			XmlElement Element3 = doc.CreateElement("MultiPlayLoseCount");//노드 생성
			Element3.InnerText = iMultiPlayLoseCount.ToString();//노드의 innerText
			tempRow.AppendChild(Element3);//부모 노드에 자식추가
			
			XmlElement Element11 = doc.CreateElement("MultiPlayCount");//노드 생성
			Element11.InnerText = iMultiPlayCount.ToString();//노드의 innerText
			tempRow.AppendChild(Element11);//부모 노드에 자식추가

			XmlElement mainOtherCubeKind = doc.CreateElement("mainOtherCubeKind");//노드 생성
			mainOtherCubeKind.InnerText = this.mainOtherCubeKind.ToString();//노드의 innerText
			tempRow.AppendChild(mainOtherCubeKind);//부모 노드에 자식추가
			
			XmlElement Element12 = doc.CreateElement("NextStage2");//노드 생성
			Element12.InnerText = iNextStage[0].ToString();//노드의 innerText
			tempRow.AppendChild(Element12);//부모 노드에 자식추가
			
			XmlElement Element13 = doc.CreateElement("NextStage3");//노드 생성
			Element13.InnerText = iNextStage[1].ToString();//노드의 innerText
			tempRow.AppendChild(Element13);//부모 노드에 자식추가
			
			XmlElement Element14 = doc.CreateElement("NextStage4");//노드 생성
			Element14.InnerText = iNextStage[2].ToString();//노드의 innerText
			tempRow.AppendChild(Element14);//부모 노드에 자식추가
			
			XmlElement Element15 = doc.CreateElement("NextStage5");//노드 생성
			Element15.InnerText = iNextStage[3].ToString();//노드의 innerText
			tempRow.AppendChild(Element15);//부모 노드에 자식추가
			
			XmlElement Element16 = doc.CreateElement("NextStage6");//노드 생성
			Element16.InnerText = iNextStage[4].ToString();//노드의 innerText
			tempRow.AppendChild(Element16);//부모 노드에 자식추가
			
			XmlElement Element17 = doc.CreateElement("NextStage7");//노드 생성
			Element17.InnerText = iNextStage[5].ToString();//노드의 innerText
			tempRow.AppendChild(Element17);//부모 노드에 자식추가
			
			XmlElement Element18 = doc.CreateElement("NextStage8");//노드 생성
			Element18.InnerText = iNextStage[6].ToString();//노드의 innerText
			tempRow.AppendChild(Element18);//부모 노드에 자식추가
			
			XmlElement Element19 = doc.CreateElement("uuid");//노드 생성
			Element19.InnerText = uuid.ToString();//노드의 innerText
			tempRow.AppendChild(Element19);//부모 노드에 자식추가
			
			XmlElement Elementa = doc.CreateElement("isAgree");//노드 생성
			Elementa.InnerText = bIsAgree.ToString();//노드의 innerText
			tempRow.AppendChild(Elementa);//부모 노드에 자식추가
			
			XmlElement Elementb = doc.CreateElement("ReviewCount");//노드 생성
			Elementb.InnerText = iReviewCount.ToString();//노드의 innerText
			tempRow.AppendChild(Elementb);//부모 노드에 자식추가
			
			XmlElement Elementc = doc.CreateElement("isSound");//노드 생성
			Elementc.InnerText = bIsSound.ToString();//노드의 innerText
			tempRow.AppendChild(Elementc);//부모 노드에 자식추가

			XmlElement ElementNew1 = doc.CreateElement("RecentJoinYear");//노드 생성
			ElementNew1.InnerText = iRecentJoinYear.ToString();//노드의 innerText
			tempRow.AppendChild(ElementNew1);//부모 노드에 자식추가

			XmlElement ElementNew2 = doc.CreateElement("RecentJoinMonth");//노드 생성
			ElementNew2.InnerText = iRecentJoinMonth.ToString();//노드의 innerText
			tempRow.AppendChild(ElementNew2);//부모 노드에 자식추가

			XmlElement ElementNew3 = doc.CreateElement("RecentJoinDay");//노드 생성
			ElementNew3.InnerText = iRecentJoinDay.ToString();//노드의 innerText
			tempRow.AppendChild(ElementNew3);//부모 노드에 자식추가

			// 튜토리얼 실행여부 Data push 
			XmlElement isTutorial = doc.CreateElement("bIsTutorial");
			isTutorial.InnerText = bIsTutorial.ToString();
			tempRow.AppendChild(isTutorial);

			for(int i = 0; i < 7; i++)
			{
				for(int k = 0; k < 8; k++)
				{
					XmlElement ElementSimulBestTimeHour = doc.CreateElement("SimulBestTimeHour" + (i+2).ToString() + k.ToString());//노드 생성
					ElementSimulBestTimeHour.InnerText = SimulationBestHour[i,k].ToString();//노드의 innerText
					tempRow.AppendChild(ElementSimulBestTimeHour);//부모 노드에 자식추가
					
					XmlElement ElementSimulBestTimeMin = doc.CreateElement("SimulBestTimeMin" + (i+2).ToString() + k.ToString());//노드 생성
					ElementSimulBestTimeMin.InnerText = SimulationBestMin[i,k].ToString();//노드의 innerText
					tempRow.AppendChild(ElementSimulBestTimeMin);//부모 노드에 자식추가
					
					XmlElement ElementSimulBestTimeSec = doc.CreateElement("SimulBestTimeSec" + (i+2).ToString() + k.ToString());//노드 생성
					ElementSimulBestTimeSec.InnerText = SimulationBestSec[i,k].ToString();//노드의 innerText
					tempRow.AppendChild(ElementSimulBestTimeSec);//부모 노드에 자식추가
					
					XmlElement ElementSimulBestTimeTick = doc.CreateElement("SimulBestTimeTick" + (i+2).ToString() + k.ToString());//노드 생성
					ElementSimulBestTimeTick.InnerText = SimulationBestTick[i,k].ToString();//노드의 innerText
					tempRow.AppendChild(ElementSimulBestTimeTick);//부모 노드에 자식추가
				}
			}
			
			for(int j = 0; j < 7; j++)
			{
				string starString = null;
				for(int k = 0; k < 501; k++)
				{
					starString += "|";
					starString += iStageStars[j,k].ToString();
				}
				
				XmlElement starElement = doc.CreateElement("stageStar" + (j+2).ToString());//노드 생성
				starElement.InnerText = starString;//노드의 innerText
				tempRow.AppendChild(starElement);//부모 노드에 자식추가
			}

			XmlElement ElementNew19 = doc.CreateElement("itwoClearTime");//노드 생성
			ElementNew19.InnerText = i2x2ClearTime.ToString();//노드의 innerText
			tempRow.AppendChild(ElementNew19);//부모 노드에 자식추가
			
			
			XmlElement ElementNew20 = doc.CreateElement("ithreeClearTime");//노드 생성
			ElementNew20.InnerText = i3x3ClearTime.ToString();//노드의 innerText
			tempRow.AppendChild(ElementNew20);//부모 노드에 자식추가
			
			XmlElement ElementNew21 = doc.CreateElement("ifourClearTime");//노드 생성
			ElementNew21.InnerText = i4x4ClearTime.ToString();//노드의 innerText
			tempRow.AppendChild(ElementNew21);//부모 노드에 자식추가
			
			XmlElement ElementNew22 = doc.CreateElement("ifiveClearTime");//노드 생성
			ElementNew22.InnerText = i5x5ClearTime.ToString();//노드의 innerText
			tempRow.AppendChild(ElementNew22);//부모 노드에 자식추가
			
			XmlElement ElementNew23 = doc.CreateElement("isixClearTime");//노드 생성
			ElementNew23.InnerText = i6x6ClearTime.ToString();//노드의 innerText
			tempRow.AppendChild(ElementNew23);//부모 노드에 자식추가
			
			XmlElement ElementNew24 = doc.CreateElement("isevenClearTime");//노드 생성
			ElementNew24.InnerText = i7x7ClearTime.ToString();//노드의 innerText
			tempRow.AppendChild(ElementNew24);//부모 노드에 자식추가
			
			XmlElement ElementNew25 = doc.CreateElement("ieightClearTime");//노드 생성
			ElementNew25.InnerText = i8x8ClearTime.ToString();//노드의 innerText
			tempRow.AppendChild(ElementNew25);//부모 노드에 자식추가
			
			string cubeBuyData = null;
			for(int i = 0; i < 17; i++)
			{
				cubeBuyData += iCubeTexture[i] + "|";
			}
			XmlElement ElementNew26 = doc.CreateElement("cubeBuyData");//노드 생성
			ElementNew26.InnerText = cubeBuyData;//노드의 innerText
			tempRow.AppendChild(ElementNew26);//부모 노드에 자식추가

			// Only this branch recomputes iCurrentCubeType during a save, using the same
			// last-zero-wins rule as Start.
			for(int i = 0; i < 17; i++)
			{
				if(iCubeTexture[i] == 0)
				{
					iCurrentCubeType = i;
				}
			}

			for(int i = 0; i < 7; i++)
			{
				string stageBestHour = null;
				string stageBestMin = null;
				string stageBestSec = null;
				string stageBestTick = null;

				for(int k = 0; k < 501; k++)
				{
					stageBestHour += this.stageBestHour[i, k] + "|";
					stageBestMin += this.stageBestMin[i, k] + "|";
					stageBestSec += this.stageBestSec[i, k] + "|";
					stageBestTick += this.stageBestTick[i, k] + "|";
				}

				XmlElement bestTimeHour = doc.CreateElement("bestTimeHour" + (i+2).ToString());//노드 생성
				bestTimeHour.InnerText = stageBestHour;//노드의 innerText
				tempRow.AppendChild(bestTimeHour);//부모 노드에 자식추가

				XmlElement bestTimeMin = doc.CreateElement("bestTimeMin" + (i+2).ToString());//노드 생성
				bestTimeMin.InnerText = stageBestMin;//노드의 innerText
				tempRow.AppendChild(bestTimeMin);//부모 노드에 자식추가

				XmlElement bestTimeSec = doc.CreateElement("bestTimeSec" + (i+2).ToString());//노드 생성
				bestTimeSec.InnerText = stageBestSec;//노드의 innerText
				tempRow.AppendChild(bestTimeSec);//부모 노드에 자식추가

				XmlElement bestTimeTick = doc.CreateElement("bestTimeTick" + (i+2).ToString());//노드 생성
				bestTimeTick.InnerText = stageBestTick;//노드의 innerText
				tempRow.AppendChild(bestTimeTick);//부모 노드에 자식추가
			}

			doc.Save(_fullPath);
		}
		// The cloud copy is taken from the file just saved, so it matches what LoadData would read
		// back.
		if(bIsGoogleSign == true)
		{
			GooSavedGame();
		}
	}
	/// <summary>
	/// Reads the whole saved XML as text and hands it to the Android activity's mySavedGameSave
	/// method as a single string argument.
	/// </summary>
	void GooSavedGame()
	{
		//저장할 경로에 있는 기존 파일을 읽어오고 싶을 시 필요합니다.
		string readData = System.IO.File.ReadAllText(_fullPath);
		
		// The current Android activity is fetched through UnityPlayer.currentActivity. The using
		// blocks dispose of both JNI wrappers after the call.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			//클라우드 저장에 필요합니다. 마지막 인자는 문자열입니다.
			jo.Call("mySavedGameSave", new object[] {readData});
		}
	}
	/// <summary>
	/// Replaces the local save with data received from the cloud, then reloads all fields from it.
	/// data must be a full basicData document, or LoadData will fail on parse. The document with an
	/// empty root saved first only ensures the file exists before it is overwritten.
	/// </summary>
	public void NativeLoadData(string data)
	{
		//저장할 경로에 있는 기존 파일을 읽어오고 싶을 시 필요합니다.
		var tempFile = new FileInfo(_fullPath);
		//파일이 없으면
		if (tempFile == null || tempFile.Exists == false)
		{
			// A document with only an empty DataInfo root is written when no save file exists.
			XmlDocument saveData = new XmlDocument();
			saveData.AppendChild(saveData.CreateElement("DataInfo"));
			saveData.Save(_fullPath);
		}
		
		string readData = System.IO.File.ReadAllText(_fullPath);
		// The received text replaces the whole file, so any previous local values are lost before
		// LoadData parses the new content.
		System.IO.File.WriteAllText(_fullPath, data);
		LoadData();
	}
	//Data loading
	/// <summary>
	/// LoadData
	/// </summary>
	public void LoadData()
	{
		// When basicData.xml is missing, isFirstUse becomes true and every field keeps the value
		// Start gave it. Nothing here sets isFirstUse back to false.
		var tempFile = new FileInfo(_fullPath);
		//파일이 없으면
		if (tempFile == null || tempFile.Exists == false)
		{
			isFirstUse = true;
		}
		// Every value is read from the first DataInfo/Data node. Any tag SaveData writes but this
		// file lacks makes SelectSingleNode return null and the InnerText access throw.
		if(tempFile != null && File.Exists(_fullPath))
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(_fullPath);
			
			XmlNodeList nodes = doc.SelectNodes("DataInfo/Data");
			XmlNode node = nodes[0];

			//단순 정수형 데이터.
			iMaxGold = int.Parse(node.SelectSingleNode("MaxGold").InnerText);
			iGold = int.Parse(node.SelectSingleNode("Gold").InnerText);
			iHintItem = int.Parse(node.SelectSingleNode("Item").InnerText);
			iMultiPlayWinCount = int.Parse(node.SelectSingleNode("MultiPlayWinCount").InnerText);
			iMultiPlayLoseCount = int.Parse(node.SelectSingleNode("MultiPlayLoseCount").InnerText);
			iMultiPlayCount = int.Parse(node.SelectSingleNode("MultiPlayCount").InnerText);
			iNextStage[0] = int.Parse(node.SelectSingleNode("NextStage2").InnerText);
			iNextStage[1] = int.Parse(node.SelectSingleNode("NextStage3").InnerText);
			iNextStage[2] = int.Parse(node.SelectSingleNode("NextStage4").InnerText);
			iNextStage[3] = int.Parse(node.SelectSingleNode("NextStage5").InnerText);
			iNextStage[4] = int.Parse(node.SelectSingleNode("NextStage6").InnerText);
			iNextStage[5] = int.Parse(node.SelectSingleNode("NextStage7").InnerText);
			iNextStage[6] = int.Parse(node.SelectSingleNode("NextStage8").InnerText);
			uuid = node.SelectSingleNode("uuid").InnerText;

			bIsAgree = bool.Parse(node.SelectSingleNode("isAgree").InnerText);

			iReviewCount = int.Parse(node.SelectSingleNode("ReviewCount").InnerText);
			bIsSound = bool.Parse(node.SelectSingleNode("isSound").InnerText);
			mainOtherCubeKind = int.Parse(node.SelectSingleNode("mainOtherCubeKind").InnerText);
			
			for(int i = 0; i < 7; i++)
			{
				string starString = node.SelectSingleNode("stageStar" + (i+2).ToString()).InnerText;
				string[] starTemp = starString.Split('|');
				for(int k = 0; k < 501; k++)
				{
					// Because each row is stored as "|v0|v1|...|v500", splitting puts an empty
					// string at index 0. Star k is therefore at index k+1.
					iStageStars[i,k] = int.Parse(starTemp[k+1]);
				}
			}
			
			i2x2ClearTime = int.Parse(node.SelectSingleNode("itwoClearTime").InnerText);
			i3x3ClearTime = int.Parse(node.SelectSingleNode("ithreeClearTime").InnerText);
			i4x4ClearTime = int.Parse(node.SelectSingleNode("ifourClearTime").InnerText);
			i5x5ClearTime = int.Parse(node.SelectSingleNode("ifiveClearTime").InnerText);
			i6x6ClearTime = int.Parse(node.SelectSingleNode("isixClearTime").InnerText);
			i7x7ClearTime = int.Parse(node.SelectSingleNode("isevenClearTime").InnerText);
			i8x8ClearTime = int.Parse(node.SelectSingleNode("ieightClearTime").InnerText);
			
			iRecentJoinYear = int.Parse(node.SelectSingleNode("RecentJoinYear").InnerText);
			iRecentJoinMonth = int.Parse(node.SelectSingleNode("RecentJoinMonth").InnerText);
			iRecentJoinDay = int.Parse(node.SelectSingleNode("RecentJoinDay").InnerText);

			// 튜토리얼 실행여부 load
			bIsTutorial = bool.Parse(node.SelectSingleNode("bIsTutorial").InnerText);

			string cubeBuyData = node.SelectSingleNode("cubeBuyData").InnerText;
			string[] cubeBuyValues = cubeBuyData.Split('|');
			// Only the first 17 parts are parsed, so the trailing empty part after the last "|" is
			// ignored.
			for (int j = 0; j < 17; j++)
			{
				iCubeTexture[j] = int.Parse(cubeBuyValues[j]);
			}
			
			for(int i = 0; i < 7; i++)
			{
				string stageBestHour = node.SelectSingleNode("bestTimeHour" + (i+2).ToString()).InnerText;
				string stageBestMin = node.SelectSingleNode("bestTimeMin" + (i+2).ToString()).InnerText;
				string stageBestSec = node.SelectSingleNode("bestTimeSec" + (i+2).ToString()).InnerText;
				string stageBestTick = node.SelectSingleNode("bestTimeTick" + (i+2).ToString()).InnerText;

				string[] hourValues = stageBestHour.Split('|');
				string[] minValues = stageBestMin.Split('|');
				string[] secValues = stageBestSec.Split('|');
				string[] tickValues = stageBestTick.Split('|');

				// Best-time strings end with "|", so value k sits at index k and the empty last
				// part is never parsed.
				for(int k = 0; k < 501; k++)
				{
					this.stageBestHour[i, k] = int.Parse(hourValues[k]);
					this.stageBestMin[i, k] = int.Parse(minValues[k]);
					this.stageBestSec[i, k] = int.Parse(secValues[k]);
					this.stageBestTick[i, k] = int.Parse(tickValues[k]);
				}
			}
			
			for(int i = 0; i < 7; i++)
			{
				for(int k = 0; k < 8; k++)
				{
					string SimulationBestHour = node.SelectSingleNode("SimulBestTimeHour" + (i+2).ToString() + k.ToString()).InnerText;
					this.SimulationBestHour[i, k] = int.Parse(SimulationBestHour);
					string SimulationBestMin = node.SelectSingleNode("SimulBestTimeMin" + (i+2).ToString() + k.ToString()).InnerText;
					this.SimulationBestMin[i, k] = int.Parse(SimulationBestMin);
					string SimulationBestSec = node.SelectSingleNode("SimulBestTimeSec" + (i+2).ToString() + k.ToString()).InnerText;
					this.SimulationBestSec[i, k] = int.Parse(SimulationBestSec);
					string SimulationBestTick = node.SelectSingleNode("SimulBestTimeTick" + (i+2).ToString() + k.ToString()).InnerText;
					this.SimulationBestTick[i, k] = int.Parse(SimulationBestTick);
				}
			}

			
			// shortUUID is taken as the fifth "-"-separated part of uuid. For a standard
			// hyphenated GUID, that is the last 12-character group.
			string[] uuidParts = uuid.Split('-');
			if(uuidParts[0] != string.Empty && uuidParts[4] != null)
			{
				shortUUID = uuidParts[4];
			}
		}
	}
	/// <summary>
	/// Stores the latest result for one cube size and mission in its own file, overwriting any
	/// earlier values. No comparison with the previous time is made here.
	/// </summary>
	public void SaveSimulationTime(int hour, int min, int sec, int tick, int CubeSize, string shuffleData, int moveCount, int missionNum)
	{
		// The path joins size and mission number, so size 3 mission 5 gives "3simuldata5.xml".
		// DestroySimulationFile, LoadSimulationTime and IsSimulDataExist build the same name, and
		// all four overwrite the shared _simulDataPath field.
		_simulDataPath = Application.persistentDataPath + "/" + CubeSize.ToString() + "simuldata" + missionNum.ToString() + ".xml";
		
		var tempFile = new FileInfo(_simulDataPath);
		//파일이 있으면
		if (tempFile.Exists)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(_simulDataPath);
			
			XmlNodeList nodes = doc.SelectNodes("DataInfo/Data");
			XmlNode node = nodes[0];
			node.SelectSingleNode("hour").InnerText = hour.ToString();
			node.SelectSingleNode("min").InnerText = min.ToString();
			node.SelectSingleNode("sec").InnerText = sec.ToString();
			node.SelectSingleNode("tick").InnerText = tick.ToString();
			node.SelectSingleNode("moveCount").InnerText = moveCount.ToString();
			node.SelectSingleNode("shuffle").InnerText = shuffleData;
			doc.Save(_simulDataPath);
		}
		else
		{
			
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", "yes"));
			XmlNode m_Root = doc.CreateNode(XmlNodeType.Element, "DataInfo", string.Empty);
			doc.AppendChild(m_Root);
			XmlNode tempRow = doc.CreateNode(XmlNodeType.Element, "Data", string.Empty);
			m_Root.AppendChild(tempRow);
			
			XmlElement Element = doc.CreateElement("hour");//노드 생성
			Element.InnerText = hour.ToString();//노드의 innerText
			tempRow.AppendChild(Element);//부모 노드에 자식추가
			
			XmlElement Element1 = doc.CreateElement("min");//노드 생성
			Element1.InnerText = min.ToString();//노드의 innerText
			tempRow.AppendChild(Element1);//부모 노드에 자식추가
			
			XmlElement Element2 = doc.CreateElement("sec");//노드 생성
			Element2.InnerText = sec.ToString();//노드의 innerText
			tempRow.AppendChild(Element2);//부모 노드에 자식추가
			
			XmlElement Element3 = doc.CreateElement("tick");//노드 생성
			Element3.InnerText = tick.ToString();//노드의 innerText
			tempRow.AppendChild(Element3);//부모 노드에 자식추가
			
			XmlElement Element4 = doc.CreateElement("moveCount");//노드 생성
			Element4.InnerText = moveCount.ToString();//노드의 innerText
			tempRow.AppendChild(Element4);//부모 노드에 자식추가
			
			XmlElement Element5 = doc.CreateElement("shuffle");//노드 생성
			Element5.InnerText = shuffleData.ToString();//노드의 innerText
			tempRow.AppendChild(Element5);//부모 노드에 자식추가
			doc.Save(_simulDataPath);

		}
	}
	/// <summary>
	/// DestroySimulationFile
	/// </summary>
	public void DestroySimulationFile(int CubeSize, int missionNum)
	{
		// Deletes the simulation file for this size and mission if it exists. A missing file is
		// simply ignored.
		_simulDataPath = Application.persistentDataPath + "/" + CubeSize.ToString() + "simuldata" + missionNum.ToString() + ".xml";
		var tempFile = new FileInfo(_simulDataPath);
		//파일이 있으면
		if (tempFile.Exists)
		{
			File.Delete(_simulDataPath);
		}
	}
	/// <summary>
	/// Every out parameter is assigned on both paths. When the file exists, its values are parsed
	/// and int.Parse throws on bad text. When it does not exist, the times and move count are 0 and
	/// shuffle is null.
	/// </summary>
	public void LoadSimulationTime(int CubeSize, int missionNum, out int hour, out int min, out int sec, out int tick, out string shuffle, out int moveCount)
	{
		_simulDataPath = Application.persistentDataPath + "/" + CubeSize.ToString() + "simuldata" + missionNum.ToString() + ".xml";
		
		var tempFile = new FileInfo(_simulDataPath);
		if(tempFile != null && tempFile.Exists)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(_simulDataPath);
			
			XmlNodeList nodes = doc.SelectNodes("DataInfo/Data");
			XmlNode node = nodes[0];
			
			moveCount = int.Parse(node.SelectSingleNode("moveCount").InnerText);
			hour = int.Parse(node.SelectSingleNode("hour").InnerText);
			min = int.Parse(node.SelectSingleNode("min").InnerText);
			sec = int.Parse(node.SelectSingleNode("sec").InnerText);
			tick = int.Parse(node.SelectSingleNode("tick").InnerText);
			shuffle = node.SelectSingleNode("shuffle").InnerText;
			
			
		}
		else
		{
			// A null shuffle is the only result that tells a missing file apart from a stored zero
			// time.
			moveCount = 0;
			hour = 0;
			min = 0;
			sec = 0;
			shuffle = null;
			tick = 0;
		}
	}
	/// <summary>
	/// IsSimulDataExist
	/// </summary>
	public bool IsSimulDataExist(int cubeSize, int missionNum)
	{
		// Checks only that the file exists; it does not parse or validate its contents.
		_simulDataPath = Application.persistentDataPath + "/" + cubeSize.ToString() + "simuldata" + missionNum.ToString() + ".xml";
		var tempFile = new FileInfo(_simulDataPath);
		if(tempFile != null && tempFile.Exists)
		{
			return true;
		}
		return false;
	}
	public void Create()
	{
		
	}
}
