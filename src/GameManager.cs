/*
 * Runs an N×N×N twisty-cube puzzle scene in Unity. It builds the small cubes and the touch-check
 * colliders, scrambles them from a list of integer move codes, turns slices from finger or mouse
 * drags, and decides when the puzzle counts as solved for the current game style. Every slice turn
 * does two things: it rotates the GameObjects around the world origin, and it rewrites the
 * lineX/lineY/lineZ indices of each moved entry in cubes. Later picks and turns depend on those
 * indices staying in step with the transforms. A scramble runs as a chain of coroutines:
 * MakeshuffleCube starts one turn, the turn's last step calls ShuffleLater, and ShuffleLater calls
 * MakeshuffleCube for the next index until the list is used up. The flags isTurning and
 * isShuffling gate Update, UndoBt and ItemBt, so a new turn cannot begin while one is still
 * animating.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using System.Text;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// Solved line indices (x, y, z, each 1-based) of every small cube, in the same order as cubes;
	/// resets copy them back with the SetCubeLine helpers.
	/// </summary>
	[SerializeField]private List<Vector3> basicCubes = new List<Vector3>();
	/// <summary>
	/// One entry per small cube in creation order, which is also the child order under CubeBlock,
	/// so index i here, in basicCubes, basicPos and basicRot all describe the same cube.
	/// </summary>
	[SerializeField]private List<CubeData> cubes = new List<CubeData>();
	/// <summary>
	/// One entry per touch-check collider, holding the line indices read from its touchCheckData;
	/// Update finds the pressed entry by comparing the raycast hit with child 0 of each entry's
	/// object.
	/// </summary>
	[SerializeField]private List<CubeData> touchObj = new List<CubeData>();
	/// <summary>
	/// Filled only by CreateOppCube; no turn method in this class reads it.
	/// </summary>
	[SerializeField]private List<CubeData> oppCubes = new List<CubeData>();
	List<int> shuffleList = new List<int>();
	/// <summary>
	/// Put on the highlight renderer (child 7) of every cube in the slices a press could turn.
	/// </summary>
	public Material testMat;
	/// <summary>
	/// Reassigned by CreateCube from each cube's child 7, so it ends as the last created cube's
	/// material; Update puts it back on every cube to clear highlighting.
	/// </summary>
	public Material originMat;

	/// <summary>
	/// Player turns only, in the same code encoding as shuffleList, so UndoBt can invert the last
	/// entry by moving it 9 codes into the opposite band.
	/// </summary>
	List<int> moveList = new List<int>(); //이동기록

	/// <summary>
	/// Layout strings (positions plus scaled rotations) that SaveCubeData has already written; a
	/// match makes it discard the scramble and try again.
	/// </summary>
	List<string> maptoolCheck = new List<string>();

	
	public int CubeType = 0;
	[Header("=== 큐브프리팹 ===")]
	public GameObject TouchCheckPrefabParent;
	public GameObject TouchCheckParent;
	public GameObject CubeBlock;
	public GameObject OppCubeBlock;
	public GameObject MultiObject;
	public GameObject SingleObject;
	[Header("=== 타이머 ===")]
	public GameObject timerObject;
	/// <summary>
	/// Cached in Awake; turns start it and a solve or a failed stage stops it through isStart.
	/// </summary>
	TimerText timer;
	[Header("=== 갯수/스테이지 ===")]
	// 맵툴용
	public int makeCaseCount = 1;
	// 난이도별 스테이지 번호
	public int stageNum = 1;
	[Header("=== 데이터 ===")]
	public int cubeMaxSize = 2;
	/// <summary>
	/// Number of moves in a map-tool scramble and the count written into the stage header; the
	/// simulation path sets it to 1 but still generates 30 moves.
	/// </summary>
	public int shuffleTimes;

	[Header("=== 성공 쉐이더 ===")]
	public GameObject SuccessShine;
	public GameObject ItemShineImg;
	/// <summary>
	/// Holds a header of the form "stageNum,size,roundMove,shuffleNum,star1,star2,star3," followed
	/// by the '|'-separated move codes; the map-tool save methods write it as the first line of a
	/// file.
	/// </summary>
	string stageData = string.Empty;
	/// <summary>
	/// Grows by "|code" for each move inside MakeshuffleCount, which never clears it, so each
	/// caller resets it (to empty or null) before generating.
	/// </summary>
	string shuffleData = string.Empty;
	/// <summary>
	/// Set on the first step of an animated turn and cleared after the indices are updated; Update,
	/// UndoBt and ItemBt refuse to act while it is set.
	/// </summary>
	bool isTurning = false;
	/// <summary>
	/// Row number written to the per-size index file by SaveCubeData, increased after every write.
	/// </summary>
	int saveNumber = 1;
	public string saveFileName;
	/// <summary>
	/// True while a scramble chain runs; it also makes SuccessCheck return false, so scramble turns
	/// can never count as a solve.
	/// </summary>
	bool isShuffling = false;
	/// <summary>
	/// Number of scramble turns played so far; ShuffleLater shortens the pause between turns as it
	/// grows.
	/// </summary>
	int shuffleMoveCount = 0;
	/// <summary>
	/// Recomputed by ShuffleLater before every scramble turn, so the inspector value only matters
	/// until the first one.
	/// </summary>
	public float DelayTime = 2;
	/// <summary>
	/// Written into the stage header by MakeshuffleCount and SaveBt; the star values are replaced
	/// by stage data in Start when stage data exists.
	/// </summary>
	public int roundMove = 100;
	public int star1Move = 10;
	public int star2Move = 30;
	public int star3Move = 50;

	/// <summary>
	/// Solved world position and rotation of each CubeBlock child, captured at the end of
	/// CreateCube and used by SkipBt and the hint reset.
	/// </summary>
	Vector3[] basicPos;
	Quaternion[] basicRot;

	public GameObject _returnBt;
	public GameObject PauseObject;
	public GameObject ResultObject;
	public GameObject ContinuePopup;
	public GameObject ResultPopup;


	public GameObject StageImg;
	public GameObject SimulImg;
	RaycastHit hit;
	/// <summary>
	/// _lastPick is the collider under the initial press and _currentPick the one the drag reaches;
	/// the pair of faces and their line indices choose the slice and the turn direction.
	/// </summary>
	CubeData _lastPick, _currentPick; // 터치된 면정보
	/// <summary>
	/// Previous pointer position during a whole-cube drag; it is replaced every frame, so each
	/// frame rotates by that frame's movement only.
	/// </summary>
	Vector2 _lastTouchPos;
	public GameObject cubeCamera;
	/// <summary>
	/// isOutTouch, isScaleTouch and isRotateTouch record which gestures happened, and are read on
	/// release to advance the tutorial.
	/// </summary>
	bool isOutTouch = false; //전체회전
	bool isScaleTouch = false; //줌인아웃
	bool isRotateTouch = false;
	/// <summary>
	/// Cleared as soon as two fingers are down, so a one-finger drag left over after a pinch does
	/// nothing until the next press.
	/// </summary>
	bool isSingleTouch;
	/// <summary>
	/// True while a hint scramble plays; at the end of the chain it triggers the reset to one turn
	/// from solved, and ItemShineAppear keeps the glow up until it clears.
	/// </summary>
	bool isItem = false;

	public GameObject goldBuyObject;
	public GameObject shopObject;


	/// <summary>
	/// Finger positions and distance from the previous two-finger frame; the gesture code compares
	/// the current frame with them and then overwrites them.
	/// </summary>
	Vector2[] OldTouchPos = new Vector2[2];
	float OldTouchDistance = 0f;
	float NowTouchDistance = 0f;
	public GameObject _ExitPopup;
	public GameObject _RetryPopup;
	public GameObject _pauseBt;
	public GameObject _goldBuyPopup;
	public GameObject _itemBuyPopup;
	public GameObject _SimulCubeTypeObject;
	public GameObject _ReviewObject;

	public GameObject _helpManager;
	
	public GameObject _TutorialStepOneSpine, _TutorialStepTwoObj, _TutorialStepThreeObj, _TutorialStepFourObj;
	/// <summary>
	/// 0 means no tutorial. Steps 1 to 4 block different gestures, and the tutorialStep coroutines
	/// poll this value to swap the guide objects.
	/// </summary>
	int tutorialStep = 0;


	public GameObject _SkipObject;
	public GameObject _hintItembt,_helpBt;

	/// <summary>
	/// Writes the changed element back into the list, so the update holds whether CubeData is a
	/// class or a struct.
	/// </summary>
	void SetCubeLineX(int listIdx, int value) { CubeData data = cubes[listIdx]; data.lineX = value; cubes[listIdx] = data; }
	void SetCubeLineY(int listIdx, int value) { CubeData data = cubes[listIdx]; data.lineY = value; cubes[listIdx] = data; }
	void SetCubeLineZ(int listIdx, int value) { CubeData data = cubes[listIdx]; data.lineZ = value; cubes[listIdx] = data; }
	/// <summary>
	/// Sends the native ad messages for this scene (the banner only outside multiplayer), caches
	/// the timer and starts the background music.
	/// </summary>
	void Awake () {
		hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_HIDEMIDAD, 0);

		if(hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi)
		{
			hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWBANDAD, 0);
		}

		timer = timerObject.GetComponent<TimerText> ();
		AudioClip clip = Resources.Load<AudioClip> ("sound/01");
		SoundManager.PlayBGM (clip);
	}

	/// <summary>
	/// Chooses the setup by gameStyle. Stage and Multi have their own branches, and every other
	/// style is handled as a simulation. Each branch builds the cube before any scramble starts,
	/// because turns look up cubes and TouchCheckParent.
	/// </summary>
	void Start () {
		// The return button stays disabled until the player has rotated the whole cube.
		_returnBt.GetComponent<Button>().interactable = false;
		isSingleTouch = true;
		shuffleMoveCount = 0;
		OldTouchDistance = 0f;
		NowTouchDistance = 0f;
		cubeMaxSize = hDataManager.getInstance.stage_cubeSize;
		if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Stage)
		{
			
			OppCubeBlock.transform.parent.gameObject.SetActive(false);
			SingleObject.SetActive(true);
			MultiObject.SetActive(false);

			StageImg.SetActive(true);
			SimulImg.SetActive(false);
			// A stage cube size of 0 means no stage data was loaded; the cube then falls back to
			// size 4 and the stage values keep their inspector defaults.
			if (hDataManager.getInstance.stage_cubeSize != 0)
			{
				// stage_stageNum holds one stage number per cube size starting at size 2, so a
				// size 3 cube reads index 1.
				stageNum = hDataManager.getInstance.stage_stageNum[hDataManager.getInstance.stage_cubeSize - 2];
				shuffleTimes = hDataManager.getInstance.stage_shuffleCount;
				roundMove = hDataManager.getInstance.stage_MoveCount;
				star1Move = 10;
				star2Move = hDataManager.getInstance.stage_TwoStar;
				star3Move = hDataManager.getInstance.stage_ThreeStar;

			}
			else
			{
				cubeMaxSize = 4;
			}
			CreateCube(cubeMaxSize);
			
			// StageSetting waits 0.2 s and then plays the stored scramble; it sets isShuffling
			// first so input is blocked during the wait.
			StartCoroutine(StageSetting());
			

			// Stage 1 also starts the guided tutorial, and its poller runs alongside the scramble.
			if (stageNum == 1)
			{
				_TutorialStepOneSpine.SetActive(true);
				tutorialStep = 1;
				StartCoroutine(tutorialStepOne());
			}
		}
		else if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi)
		{
			OppCubeBlock.transform.parent.gameObject.SetActive(false);
			_hintItembt.SetActive(false);
			SingleObject.SetActive(true);
			MultiObject.SetActive(false);

			StageImg.SetActive(false);
			SimulImg.SetActive(true);

			
			// Only the Simul_1 style keeps the help button.
			if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Simul_1)
			{
				_helpBt.SetActive(false);
			}
			CreateCube(cubeMaxSize);

			// Simulation progress is stored per size under gameStyle - 1. When saved moves exist,
			// they are replayed instantly so the cube resumes the saved arrangement instead of
			// animating a new scramble.
			if (hDataManager.getInstance.IsSimulDataExist(cubeMaxSize, (hDataManager.getInstance.gameStyle - 1)))
			{
				// The saved string starts with '|', so empty pieces are skipped rather than
				// parsed.
				string[] moveCodes = hDataManager.getInstance.stage_ShuffleData.Split('|');

				if (moveCodes.Length != 0)
				{
					for (int i = 0; i < moveCodes.Length; i++)
					{
						if (moveCodes[i] != string.Empty)
						{
							shuffleList.Add(int.Parse(moveCodes[i]));
						}
					}
				}
				SimulLoadCube();

			}
			else
			{
				// A new 30-move scramble is generated into shuffleData, which is still empty here,
				// so its first '|' leaves piece 0 empty.
				shuffleTimes = 1;
				MakeshuffleCount(cubeMaxSize, 30);
				string[] moveCodes = shuffleData.Split('|');
				if (moveCodes.Length != 0)
				{
					// Index 0 is skipped because the generated string always begins with '|',
					// which makes moveCodes[0] empty.
					for (int i = 1; i < moveCodes.Length; i++)
					{
						shuffleList.Add(int.Parse(moveCodes[i]));
					}
				}

				if (shuffleList.Count > 0)
				{
					// Speed 30 makes each scramble turn take three 30-degree steps.
					StartCoroutine(MakeshuffleCube(0, 30));
				}
				// The skip button is shown only while an animated scramble is running; SkipBt and
				// the end of the chain hide it.
				_SkipObject.SetActive(true);
			}
		}
		else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
		{
			SingleObject.SetActive(false);
			MultiObject.SetActive(true);

			StageImg.SetActive(false);
			SimulImg.SetActive(false);
			_hintItembt.SetActive(false);

			CreateCube(cubeMaxSize);
			// MultiSetting loads the shared scramble after a short delay instead of generating
			// one, so every player starts from the same arrangement.
			StartCoroutine(MultiSetting());
		}
	}

	/// <summary>
	/// Generates a random scramble of shuffleNum moves for a cube of edge size. The codes are
	/// appended to the shuffleData field, and the method returns the stage header followed by those
	/// codes. For example, stageNum 1, size 3 and defaults with two moves could return
	/// "1,3,100,2,10,30,50,|5|22".
	/// </summary>
	string MakeshuffleCount(int size, int shuffleNum)
	{

		// This local stageData shadows the field, so only the returned string carries the header;
		// the field shuffleData receives just the codes.
		string stageData = stageNum.ToString() + ",";
		stageData += size.ToString() + ",";
		stageData += roundMove.ToString() + ",";
		stageData += shuffleNum.ToString() + ",";
		stageData += star1Move.ToString() + ",";
		stageData += star2Move.ToString() + ",";
		stageData += star3Move.ToString() + ",";


		// lastCode 0 and lastFamily 0 stand for no previous move, so the first family is drawn
		// from all six.
		int lastCode = 0;
		int lastFamily = 0;
		bool yAfterX = false;
		for (int i = 0; i < shuffleNum; i++)
		{
			shuffleData += "|";
			// Random.Range with integers excludes the upper bound, so this draws a family from 1
			// to 6: families 1 and 2 are X turns, 3 and 4 are Y turns, 5 and 6 are Z turns.
			int num = UnityEngine.Random.Range(1, 7);
			// The axis alternates as X, Y, Z, Y, X, ... yAfterX records whether the last Y turn
			// came after an X turn. A Y turn after X goes on to Z, and a Y turn after Z goes back
			// to X.
			if (lastFamily == 1 || lastFamily == 2)
			{
				yAfterX = true;
				num = UnityEngine.Random.Range(3, 5);
			}else if (lastFamily == 3 || lastFamily == 4)
			{
				if (yAfterX)
				{
					num = UnityEngine.Random.Range(5, 7);
				}
				else
				{
					num = UnityEngine.Random.Range(1, 3);
				}
			}
			else if (lastFamily == 5 || lastFamily == 6)
			{
				yAfterX = false;
				num = UnityEngine.Random.Range(3, 5);
			}

			int num2 = 1;

			if (num == 1)
			{
				num2 = UnityEngine.Random.Range(1, size + 1);
				// Redraws while the code would equal the previous code or sit exactly one band (9)
				// from it. At most one of the two excluded values can fall in the drawn range, so
				// with a size of 2 or more the loop always ends.
				while (lastCode - 9 == num2 || lastCode == num2)
				{
					num2 = UnityEngine.Random.Range(1, size + 1);
				}
			}
			else if (num == 2)
			{
				num2 = UnityEngine.Random.Range(1, size + 1) + 9;
				while (lastCode + 9 == num2 || lastCode == num2)
				{
					num2 = UnityEngine.Random.Range(1, size + 1) + 9;
				}
			}
			else if (num == 3)
			{
				num2 = UnityEngine.Random.Range(1, size + 1) + 18;
				while (lastCode - 9 == num2 || lastCode == num2)
				{
					num2 = UnityEngine.Random.Range(1, size + 1) + 18;
				}
			}
			else if (num == 4)
			{
				num2 = UnityEngine.Random.Range(1, size + 1) + 27;
				while (lastCode + 9 == num2 || lastCode == num2)
				{
					num2 = UnityEngine.Random.Range(1, size + 1) + 27;
				}
			}
			else if (num == 5)
			{
				num2 = UnityEngine.Random.Range(1, size + 1) + 36;
				while (lastCode - 9 == num2 || lastCode == num2)
				{
					num2 = UnityEngine.Random.Range(1, size + 1) + 36;
				}
			}
			else if (num == 6)
			{
				num2 = UnityEngine.Random.Range(1, size + 1) + 45;
				while (lastCode + 9 == num2 || lastCode == num2)
				{
					num2 = UnityEngine.Random.Range(1, size + 1) + 45;
				}
			}
			// Both values feed the next iteration, which chooses the family and the excluded codes
			// from them.
			lastCode = num2;
			lastFamily = num;
			shuffleData += num2.ToString();
		}

		// The header keeps the trailing comma, so splitting the result on '|' leaves the header as
		// piece 0 and callers start parsing at piece 1.
		stageData += shuffleData;
		return stageData;

	}







	
	/// <summary>
	/// Finishes a running scramble at once: the cube is reset to solved and the whole scramble is
	/// replayed without animation. It does nothing unless a scramble is running.
	/// </summary>
	public void SkipBt()
	{
		if (!isShuffling)
		{
			return;
		}
		// StopAllCoroutines also stops any half-finished turn and the tutorial pollers. That is
		// why the poller for the current step is restarted and the cube is rebuilt from the solved
		// snapshot before the replay.
		StopAllCoroutines();

		if (tutorialStep == 1)
		{
			StartCoroutine(tutorialStepOne());
		}
		else if (tutorialStep == 2)
		{
			StartCoroutine(tutorialStepTwo());
		}
		else if (tutorialStep == 3)
		{
			StartCoroutine(tutorialStepThree());
		}
		else if (tutorialStep == 4)
		{
			StartCoroutine(tutorialStepFour());
		}
		

		// Resets the orientation of both parents together, so the touch colliders stay lined up
		// with the cubes.
		TouchCheckParent.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);


		CubeBlock.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);

		// Children of CubeBlock are in the same order as cubes, so each child gets its own solved
		// transform and solved line indices.
		for (int i = 0; i < CubeBlock.transform.childCount; i++)
		{
			CubeBlock.transform.GetChild(i).position = basicPos[i];
			CubeBlock.transform.GetChild(i).rotation = basicRot[i];

			SetCubeLineX(i, (int)basicCubes[i].x);
			SetCubeLineY(i, (int)basicCubes[i].y);
			SetCubeLineZ(i, (int)basicCubes[i].z);
		}

		for (int i = 0; i < shuffleList.Count; i++)
		{
			if (shuffleList[i] < 9)
			{
				RotateXCube_MapTool(shuffleList[i], true);
			}
			else if (shuffleList[i] < 18)
			{
				RotateXCube_MapTool(shuffleList[i] - 9, false);
			}
			else if (shuffleList[i] < 27)
			{
				RotateYCube_MapTool(shuffleList[i] - 18, true);
			}
			else if (shuffleList[i] < 36)
			{
				RotateYCube_MapTool(shuffleList[i] - 27, false);
			}
			else if (shuffleList[i] < 45)
			{
				RotateZCube_MapTool(shuffleList[i] - 36, true);
			}
			else if (shuffleList[i] < 54)
			{
				RotateZCube_MapTool(shuffleList[i] - 45, false);
			}

		}

		// In simulation styles the saved shuffle string is replaced by the generated moves, so a
		// later resume replays exactly this scramble.
		if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi && hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Stage)
		{
			hDataManager.getInstance.stage_ShuffleData = string.Empty;
			hDataManager.getInstance.stage_ShuffleData = this.shuffleData;

			// The first simulation run also starts the tutorial and saves the flag, so the
			// tutorial is shown once.
			if (!hDataManager.getInstance.bIsTutorial)
			{
				hDataManager.getInstance.bIsTutorial = true;


				_TutorialStepOneSpine.SetActive(true);
				tutorialStep = 1;
				StartCoroutine(tutorialStepOne());
				hDataManager.getInstance.SaveData();
			}
		}

		_SkipObject.SetActive(false);
		// Clearing both flags lets Update accept input again.
		isShuffling = false;
		
		isTurning = false;
	}
	/// <summary>
	/// Stops the scramble chain, resets the whole-cube orientation and stores shuffleData for
	/// simulation styles. Unlike SkipBt, it does not replay the moves or clear isShuffling.
	/// </summary>
	public void Simul_RetryCall()
	{
		if (!isShuffling)
		{
			return;
		}
		StopAllCoroutines();

	

		TouchCheckParent.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);


		CubeBlock.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);

		if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi && hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Stage)
		{
			hDataManager.getInstance.stage_ShuffleData = string.Empty;
			hDataManager.getInstance.stage_ShuffleData = this.shuffleData;

		}
	}


	/// <summary>
	/// Waits between scramble turns and then starts the next one. The pause shrinks as
	/// shuffleMoveCount grows: 0.4 for the first turn, 0.3 for turns 2 to 4, 0.2 for 5 to 9, 0.1
	/// for 10 to 19, then none.
	/// </summary>
	IEnumerator ShuffleLater(int listIdx, int speed){
		shuffleMoveCount++;
		
		if (shuffleMoveCount < 2)
		{
			DelayTime = 0.4f;
		}
		else if(shuffleMoveCount < 5)
		{
			DelayTime = 0.3f;
		}
		else if(shuffleMoveCount < 10)
		{
			DelayTime = 0.2f;
		}
		else if(shuffleMoveCount < 20)
		{
			DelayTime = 0.1f;
		}
	else
		{
			DelayTime = 0;
		}
		// deltaTime × 60 is about 1 at 60 fps, so a DelayTime of 0.3 waits about 0.3 s; at 30 fps
		// the same turn waits about 0.6 s.
		yield return new WaitForSecondsRealtime(DelayTime * Time.deltaTime * 60);
		StartCoroutine(MakeshuffleCube(listIdx, speed));
	}


	/// <summary>
	/// Applies every code in shuffleList instantly; CreateCube must have run, because the turns
	/// search cubes and use TouchCheckParent's axes.
	/// </summary>
	void SimulLoadCube()
	{
		for (int i = 0; i < shuffleList.Count; i++)
		{
			if (shuffleList[i] < 9)
			{
				RotateXCube_MapTool(shuffleList[i], true);
			}
			else if (shuffleList[i] < 18)
			{
				RotateXCube_MapTool(shuffleList[i] - 9, false);
			}
			else if (shuffleList[i] < 27)
			{
				RotateYCube_MapTool(shuffleList[i] - 18, true);
			}
			else if (shuffleList[i] < 36)
			{
				RotateYCube_MapTool(shuffleList[i] - 27, false);
			}
			else if (shuffleList[i] < 45)
			{
				RotateZCube_MapTool(shuffleList[i] - 36, true);
			}
			else if (shuffleList[i] < 54)
			{
				RotateZCube_MapTool(shuffleList[i] - 45, false);
			}

		}
	}

	
/// <summary>
/// Plays shuffleList[listIdx] as an animated quarter turn. The turn passes isUndo true, so it is
/// not recorded as a player move or counted, and it passes listIdx so its last step can call
/// ShuffleLater(listIdx + 1) while isShuffling is set.
/// </summary>
IEnumerator MakeshuffleCube(int listIdx, int speed){
		// Even a zero-second wait resumes no earlier than the next frame.
		yield return new WaitForSecondsRealtime(0f);

		// While the time scale is near zero, it starts nothing and reschedules itself each frame,
		// so the scramble waits for the game to resume.
		if(Time.timeScale < 0.005f){
			StartCoroutine(MakeshuffleCube(listIdx, speed));
		}else{




		
			if(shuffleList.Count > listIdx){
					AudioClip clip = Resources.Load<AudioClip> ("sound/05");
					SoundManager.PlaySound(clip, 1.0f);
				// isShuffling must already be true when the turn ends, or the turn will not
				// continue the chain.
				isShuffling = true;

				


					if (shuffleList[listIdx] < 9)
					{
						StartCoroutine(RotateXCube(shuffleList[listIdx], 90, true, speed, listIdx,true));
					}
					else if (shuffleList[listIdx] < 18)
					{
						StartCoroutine(RotateXCube(shuffleList[listIdx] - 9, 90, false, speed, listIdx,true));
					}
					else if (shuffleList[listIdx] < 27)
					{
						StartCoroutine(RotateYCube(shuffleList[listIdx] - 18, 90, true, speed, listIdx,true));
					}
					else if (shuffleList[listIdx] < 36)
					{
						StartCoroutine(RotateYCube(shuffleList[listIdx] - 27, 90, false, speed, listIdx,true));
					}
					else if (shuffleList[listIdx] < 45)
					{
						StartCoroutine(RotateZCube(shuffleList[listIdx] - 36, 90, true, speed, listIdx, true));
					}
					else if (shuffleList[listIdx] < 54)
					{
						StartCoroutine(RotateZCube(shuffleList[listIdx] - 45, 90, false, speed, listIdx, true));
					}

			}
			// Reached once the index passes the last code, which ends the chain.
			if(listIdx >= shuffleList.Count)
			{
				if (isItem)
				{
					TouchCheckParent.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);


					CubeBlock.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);

					for (int i = 0; i < CubeBlock.transform.childCount; i++)
					{
						CubeBlock.transform.GetChild(i).position = basicPos[i];
						CubeBlock.transform.GetChild(i).rotation = basicRot[i];

						SetCubeLineX(i, (int)basicCubes[i].x);
						SetCubeLineY(i, (int)basicCubes[i].y);
						SetCubeLineZ(i, (int)basicCubes[i].z);
					}
					// Random.Range(1, 4) picks 1, 2 or 3, which selects the X, Y or Z turn.
					int num = UnityEngine.Random.Range(1, 4);
					if(hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
					{
						num = 1;
					}
					if (num == 1)
					{
						RotateXCube_MapTool(1, true);
					}
					else if (num == 2)
					{
						RotateYCube_MapTool(1, true);
					}
					else if (num == 3)
					{
						RotateZCube_MapTool(1, true);
					}
					isItem = false;
				}
				

				isShuffling = false;
				if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi && hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Stage)
				{
					// Starts as null; appending to a null string in C# gives "|c1|c2…", the same
					// form the simulation loader expects.
					string tempShuffleData = null;
					for (int i = 0; i < shuffleList.Count; i++)
					{
						tempShuffleData += "|";
						tempShuffleData += shuffleList[i].ToString();
					}
					// Stores the new scramble for this cube size and simulation style (gameStyle -
					// 1, as in Start) with zeroed values.
					hDataManager.getInstance.SaveSimulationTime(0, 0, 0, 0, cubeMaxSize, tempShuffleData, 0, (hDataManager.getInstance.gameStyle - 1));

					if (!hDataManager.getInstance.bIsTutorial)
					{
						hDataManager.getInstance.bIsTutorial = true;


						_TutorialStepOneSpine.SetActive(true);
						tutorialStep = 1;
						StartCoroutine(tutorialStepOne());
						hDataManager.getInstance.SaveData();
					}
				}
				_SkipObject.SetActive(false);
			}

	}
}


	/// <summary>
	/// Shows the hint glow 1.8 s after the hint starts, then hands off to ItemShineAppear.
	/// </summary>
	IEnumerator ItemDelay(){
		yield return new WaitForSecondsRealtime(1.8f);
		ItemShineImg.SetActive(true);
		StartCoroutine(ItemShineAppear());
	}
	/// <summary>
	/// Checks isItem every 0.05 s. Once the hint chain clears it, shuffleMoveCount is reset so the
	/// next scramble starts slow again, and the glow is hidden.
	/// </summary>
	IEnumerator ItemShineAppear(){
		yield return new WaitForSecondsRealtime(0.05f);
		if(isItem){
			StartCoroutine(ItemShineAppear());
		}else{
			shuffleMoveCount = 0;
			StartCoroutine(ItemShineDisAppear());
			StopCoroutine(ItemShineAppear());

		}
	}
	IEnumerator ItemShineDisAppear(){
		yield return new WaitForSecondsRealtime(0.5f);
		// Re-initializes the Spine skeleton before hiding it, so the next hint starts the glow
		// animation from its beginning.
		ItemShineImg.GetComponent<Spine.Unity.SkeletonGraphic>().Initialize(true);
		ItemShineImg.SetActive(false);
	}
	/// <summary>
	/// Runs the Escape handling first, then the input gates, then pointer and touch handling.
	/// </summary>
	void Update () {
		// Escape closes the topmost open popup in the order checked here; with nothing open, it
		// opens the pause screen except in multiplayer.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (PauseObject.activeSelf)
			{
				if (_ExitPopup.activeSelf)
				{
					_pauseBt.GetComponent<PauseBt>().ExitPopupNo();
				}
                else if (_RetryPopup.activeSelf)
                {
					_pauseBt.GetComponent<PauseBt>().RetryPopupNo();
				}
				else
				{
					_pauseBt.GetComponent<PauseBt>().ContinueBt();
				}
			}
			else if (shopObject.activeSelf)
			{
				shopObject.GetComponent<InappListText>().ShopClose();
			}
			else if (goldBuyObject.activeSelf && _goldBuyPopup.activeSelf)
			{
				goldBuyObject.GetComponent<GoldBuyPopup>().goldBuyCloseBt();
			}
			else if (goldBuyObject.activeSelf && _itemBuyPopup.activeSelf)
			{
				goldBuyObject.GetComponent<GoldBuyPopup>().CloseBt();
			}
			else if (ResultObject.activeSelf)
			{
				if (_ReviewObject.activeSelf)
				{
					_ReviewObject.GetComponent<ReviewPopup>().ReviewNoBt();
				}
                else if (ContinuePopup.activeSelf)
                {
					ResultObject.GetComponent<ResultObject>().ContinuePopupClose();
				}
				else
				{
					ResultObject.GetComponent<ResultObject>().GoMainBt();
				}
			}
			else if (_helpManager.GetComponent<HelpManager>().IsPopupOn())
			{
				_helpManager.GetComponent<HelpManager>().ErasePopup();
			}
			else if (_SimulCubeTypeObject.activeSelf)
			{
				_SimulCubeTypeObject.GetComponent<SimulCubeTypePopup>().PopupClose();
			}
			else if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi)
			{
				_pauseBt.GetComponent<PauseBt>().PauseBtClick();
			}

			

		}


		// The Escape handling above still runs during turns and scrambles; only cube input is
		// blocked from here on.
		if((isTurning || isShuffling)){
			return;
		}

		if (_SimulCubeTypeObject.activeSelf)
		{
			return;
		}

		if (_helpManager.GetComponent<HelpManager>().IsPopupOn())
        {
			return;
        }


		if (shopObject.activeSelf)
		{
			return;
		}
		if (PauseObject.activeSelf)
		{
			return;
		}



		// While a result, pause or success screen is up, highlights are cleared every frame and no
		// input reaches the cube.
		if(ResultObject.activeSelf || PauseObject.activeSelf || SuccessShine.activeSelf){
			for(int i = 0; i < cubes.Count; i++){
				cubes[i].cubeObject.transform.GetChild(7).GetComponent<MeshRenderer>().material = originMat;
			}
			
			return;
		}

		Vector2 touchPos = Input.mousePosition;
		Vector3 mosPos = new Vector3(touchPos.x, touchPos.y, 0);
		Ray ray = Camera.main.ScreenPointToRay(mosPos);
		Debug.DrawRay(ray.origin, ray.direction * 10, Color.yellow);

		
		// Pointer input uses Input.mousePosition and the left mouse button; touchCount selects the
		// one-pointer or two-finger path.
		if (Input.touchCount < 2) //터치가 1개거나 마우스클릭일때
		{

			if (Input.GetMouseButtonDown(0))
			{
				isSingleTouch = true;
				if (Physics.Raycast(ray, out hit, Mathf.Infinity)){ //충돌했다면
				
					// Finds the touch-check entry whose child 0 is the collider that was hit.
					for(int i = 0; i < touchObj.Count; i++){
						if(touchObj[i].cubeObject.transform.GetChild(0).gameObject ==  hit.collider.gameObject){
							_lastPick = touchObj[i];
							break;
						}
					}
				// Highlights both slices through the pressed sticker: cubes sharing either of the
				// two line indices that lie along that face. Front and Back use lineZ or lineY,
				// Left and Right use lineY or lineX, and Top and Bottom use lineZ or lineX.
				// Tutorial steps 1 to 3 skip the highlight.
				if(_lastPick.cubeObject.transform.name == "BackTouch(Clone)"){
					for(int i = 0; i < cubes.Count; i++){
							if (tutorialStep == 1 || tutorialStep == 2 || tutorialStep == 3)
							{
								break;
							}
						 	if(cubes[i].lineZ != _lastPick.lineZ && cubes[i].lineY != _lastPick.lineY)continue;
							 cubes[i].cubeObject.transform.GetChild(7).GetComponent<MeshRenderer>().material = testMat;

					}
				}else if(_lastPick.cubeObject.transform.name == "FrontTouch(Clone)"){
						
						
						for (int i = 0; i < cubes.Count; i++){
							if (tutorialStep == 1 || tutorialStep == 2 || tutorialStep == 3)
							{
								break;
							}
							if (cubes[i].lineZ != _lastPick.lineZ && cubes[i].lineY != _lastPick.lineY) continue;
							 cubes[i].cubeObject.transform.GetChild(7).GetComponent<MeshRenderer>().material = testMat;


						}
					}else if(_lastPick.cubeObject.transform.name == "LeftTouch(Clone)"){
						for (int i = 0; i < cubes.Count; i++){
							if (tutorialStep == 1 || tutorialStep == 2 || tutorialStep == 3)
							{
								break;
							}
							if (cubes[i].lineY != _lastPick.lineY && cubes[i].lineX != _lastPick.lineX) continue;
							 cubes[i].cubeObject.transform.GetChild(7).GetComponent<MeshRenderer>().material = testMat;


						}
					}else if(_lastPick.cubeObject.transform.name == "RightTouch(Clone)"){
						for (int i = 0; i < cubes.Count; i++){
							if (tutorialStep == 1 || tutorialStep == 2 || tutorialStep == 3)
							{
								break;
							}
							if (cubes[i].lineY != _lastPick.lineY && cubes[i].lineX != _lastPick.lineX) continue;

							 cubes[i].cubeObject.transform.GetChild(7).GetComponent<MeshRenderer>().material = testMat;


						}
					}else if(_lastPick.cubeObject.transform.name == "BottomTouch(Clone)"){
						for (int i = 0; i < cubes.Count; i++){
							if (tutorialStep == 1 || tutorialStep == 2 || tutorialStep == 3)
							{
								break;
							}
							if (cubes[i].lineZ != _lastPick.lineZ && cubes[i].lineX != _lastPick.lineX) continue;

							 cubes[i].cubeObject.transform.GetChild(7).GetComponent<MeshRenderer>().material = testMat;


						}
					}else if(_lastPick.cubeObject.transform.name == "TopTouch(Clone)"){
						for (int i = 0; i < cubes.Count; i++){
							if (tutorialStep == 1 || tutorialStep == 2 || tutorialStep == 3)
							{
								break;
							}
							if (cubes[i].lineZ != _lastPick.lineZ && cubes[i].lineX != _lastPick.lineX) continue;
							 cubes[i].cubeObject.transform.GetChild(7).GetComponent<MeshRenderer>().material = testMat;


						}
					}
				}else{
					// A press that hits no collider starts a whole-cube rotation instead of a
					// slice turn.
					isOutTouch = true;
					// A null cubeObject marks that no sticker is held; the drag branch checks this
					// to choose between whole-cube rotation and a slice turn.
					_lastPick.cubeObject = null;
					_lastTouchPos = new Vector2(touchPos.x, touchPos.y);

				}
				
			}else if(Input.GetMouseButton(0)){ //터치 지속중

				if (!isSingleTouch)
				{
					return;
				}

				if (_lastPick.cubeObject == null){  //전체회전
					if(!isOutTouch)return; //외부에서 누른게 아니라면
					if (tutorialStep == 1)
					{
						return;
					}
					Vector2 currentTouchPos = Input.mousePosition;
					// Only drags that began between 9% and 78% of the screen height rotate the
					// cube, so presses in the top and bottom bands do not.
					if (_lastTouchPos.y < Screen.height * 0.78f && _lastTouchPos.y > Screen.height * 0.09f)
					{

						if (isOutTouch)
						{ //전체회전
				
							// Horizontal movement rotates around the camera's down axis. Vertical
							// movement rotates around the camera's forward direction flattened
							// onto the ground plane and turned 90 degrees about Y ((x, z) becomes
							// (z, -x)). Both parents turn by the same amounts, so colliders and
							// cubes stay aligned. For example, a 10-pixel move at 60 fps turns
							// about 0.83 degrees.
							Transform cam = Camera.main.transform; Vector3 vector = cam.forward; vector.y = 0f; vector.Normalize(); Vector3 forward1 = new Vector3(vector.z, 0f, -vector.x); Vector3 up1 = -cam.up; TouchCheckParent.transform.RotateAround(Vector3.zero, up1, (currentTouchPos.x - _lastTouchPos.x) * Time.deltaTime * 5f); TouchCheckParent.transform.RotateAround(Vector3.zero, forward1, (currentTouchPos.y - _lastTouchPos.y) * Time.deltaTime * 5f); CubeBlock.transform.RotateAround(Vector3.zero, up1, (currentTouchPos.x - _lastTouchPos.x) * Time.deltaTime * 5f); CubeBlock.transform.RotateAround(Vector3.zero, forward1, (currentTouchPos.y - _lastTouchPos.y) * Time.deltaTime * 5f); _lastTouchPos = new Vector2(currentTouchPos.x, currentTouchPos.y);

							// Once any Euler component of the touch-check parent passes the ±5
							// test, the return button becomes usable; PositionReset disables it
							// again.
							if (TouchCheckParent.transform.localRotation.eulerAngles.x <= -5 || TouchCheckParent.transform.localRotation.eulerAngles.x >= 5 ||
							TouchCheckParent.transform.localRotation.eulerAngles.y <= -5 || TouchCheckParent.transform.localRotation.eulerAngles.y >= 5 ||
							TouchCheckParent.transform.localRotation.eulerAngles.z <= -5 || TouchCheckParent.transform.localRotation.eulerAngles.z >= 5)
							{
								_returnBt.GetComponent<Button>().interactable = true;
							}
							

							

						}
					}
					
					return;
				}
				// A drag onto a different collider than the pressed one triggers exactly one turn;
				// the picks are cleared afterwards.
				if(Physics.Raycast(ray, out hit, Mathf.Infinity)){ //충돌했다면
					if(hit.collider.gameObject != _lastPick.cubeObject.transform.GetChild(0).gameObject){ //터치위치가 기존터치위치와 다를경우
						for(int i = 0; i < touchObj.Count; i++){
							if(touchObj[i].cubeObject.transform.GetChild(0).gameObject ==  hit.collider.gameObject){
								_currentPick = touchObj[i];
								break;
							}
						}
						// Stops if the hit is not one of the touch-check colliders.
						if(_currentPick.cubeObject == null)return;
						Vector2 currentTouchPos = Input.mousePosition;
						// Drags that reach the top or bottom screen band do not turn anything.
						if (currentTouchPos.y >= Screen.height * 0.78f || currentTouchPos.y <= Screen.height * 0.09f)
						{
							return;
						}
						// In tutorial steps 1 and 2 slice turns are blocked, and the first turn in
						// step 3 moves the tutorial to step 4.
						if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Stage)
						{
							if (tutorialStep == 1 || tutorialStep == 2)
							{
								return;
							}
							else if (tutorialStep == 3)
							{
								tutorialStep = 4;
							}
						}
						else if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi)
						{
							if (tutorialStep == 1 || tutorialStep == 2)
							{
								return;
							}else if (tutorialStep == 3)
                            {
								tutorialStep = 4;
							}

							// Simulation styles count the move here, when the drag starts it;
							// stage mode counts in StageMoveCountCheck after the turn finishes.
							hDataManager.getInstance.stage_CurrentMoveCount++;
						}

						// The face reached and the face pressed together choose the axis and
						// direction. If both are the same face, a CheckTurnDirection method
						// compares their lines; otherwise the slice comes from the pressed
						// sticker's line. For example, pressing Right and reaching Front turns Y
						// line _lastPick.lineY with direction false.
						if (_currentPick.cubeObject.transform.name == "FrontTouch(Clone)"){
							
							AudioClip clip = Resources.Load<AudioClip> ("sound/05");
							SoundManager.PlaySound(clip, 1);


							timer.TimerStart();
							if (_lastPick.cubeObject.transform.name == "FrontTouch(Clone)")
							{
								CheckTurnDirectionFront();
							}else if(_lastPick.cubeObject.transform.name == "RightTouch(Clone)"){
								StartCoroutine (RotateYCube (_lastPick.lineY, 90, false));
							}else if(_lastPick.cubeObject.transform.name == "LeftTouch(Clone)"){
								StartCoroutine (RotateYCube (_lastPick.lineY, 90, true));
							}else if(_lastPick.cubeObject.transform.name == "TopTouch(Clone)"){
								StartCoroutine (RotateZCube (_lastPick.lineZ, 90, false));
							}else if(_lastPick.cubeObject.transform.name == "BottomTouch(Clone)"){
								StartCoroutine (RotateZCube (_lastPick.lineZ, 90, true));
							}
						}else if(_currentPick.cubeObject.transform.name == "BackTouch(Clone)"){
							
							AudioClip clip = Resources.Load<AudioClip> ("sound/05");
							SoundManager.PlaySound(clip, 1);


							timer.TimerStart();
							if (_lastPick.cubeObject.transform.name == "BackTouch(Clone)")
							{
								CheckTurnDirectionBack();
							}
							else if (_lastPick.cubeObject.transform.name == "RightTouch(Clone)"){
								StartCoroutine (RotateYCube (_lastPick.lineY, 90, true));
							}else if(_lastPick.cubeObject.transform.name == "LeftTouch(Clone)"){
								StartCoroutine (RotateYCube (_lastPick.lineY, 90, false));
							}else if(_lastPick.cubeObject.transform.name == "TopTouch(Clone)"){
								StartCoroutine (RotateZCube (_lastPick.lineZ, 90, true));
							}else if(_lastPick.cubeObject.transform.name == "BottomTouch(Clone)"){
								StartCoroutine (RotateZCube (_lastPick.lineZ, 90, false));
							}
						}else if(_currentPick.cubeObject.transform.name == "LeftTouch(Clone)"){
							
							AudioClip clip = Resources.Load<AudioClip> ("sound/05");
							SoundManager.PlaySound(clip, 1);


							timer.TimerStart();
							if (_lastPick.cubeObject.transform.name == "LeftTouch(Clone)")
							{
								CheckTurnDirectionLeft();
							}
							else if (_lastPick.cubeObject.transform.name == "FrontTouch(Clone)"){
								StartCoroutine (RotateYCube (_lastPick.lineY, 90, false));
							}else if(_lastPick.cubeObject.transform.name == "BackTouch(Clone)"){
								StartCoroutine (RotateYCube (_lastPick.lineY, 90, true));
							}else if(_lastPick.cubeObject.transform.name == "TopTouch(Clone)"){
								StartCoroutine (RotateXCube (_lastPick.lineX, 90, false));
							}else if(_lastPick.cubeObject.transform.name == "BottomTouch(Clone)"){
								StartCoroutine (RotateXCube (_lastPick.lineX, 90, true));
							}
						}else if(_currentPick.cubeObject.transform.name == "RightTouch(Clone)"){
							
							
							AudioClip clip = Resources.Load<AudioClip> ("sound/05");
							SoundManager.PlaySound(clip, 1);


							timer.TimerStart();
							if (_lastPick.cubeObject.transform.name == "RightTouch(Clone)")
							{
								CheckTurnDirectionRight();
							}
							else if (_lastPick.cubeObject.transform.name == "FrontTouch(Clone)"){
								StartCoroutine (RotateYCube (_lastPick.lineY, 90, true));
							}else if(_lastPick.cubeObject.transform.name == "BackTouch(Clone)"){
								StartCoroutine (RotateYCube (_lastPick.lineY, 90, false));
							}else if(_lastPick.cubeObject.transform.name == "TopTouch(Clone)"){
								StartCoroutine (RotateXCube (_lastPick.lineX, 90, true));
							}else if(_lastPick.cubeObject.transform.name == "BottomTouch(Clone)"){
								StartCoroutine (RotateXCube (_lastPick.lineX, 90, false));
							}
						}else if(_currentPick.cubeObject.transform.name == "TopTouch(Clone)"){
							
							AudioClip clip = Resources.Load<AudioClip> ("sound/05");
							SoundManager.PlaySound(clip, 1);


							timer.TimerStart();
							if (_lastPick.cubeObject.transform.name == "TopTouch(Clone)")
							{
								CheckTurnDirectionTop();
							}
							else if (_lastPick.cubeObject.transform.name == "FrontTouch(Clone)")
							{
								StartCoroutine (RotateZCube (_lastPick.lineZ, 90, true));
							}
                        else if (_lastPick.cubeObject.transform.name == "BackTouch(Clone)")
                        {
								StartCoroutine (RotateZCube (_lastPick.lineZ, 90, false));
							}else if(_lastPick.cubeObject.transform.name == "LeftTouch(Clone)"){
								StartCoroutine (RotateXCube (_lastPick.lineX, 90, true));
							}else if(_lastPick.cubeObject.transform.name == "RightTouch(Clone)"){
								StartCoroutine (RotateXCube (_lastPick.lineX, 90, false));
							}
						}else if(_currentPick.cubeObject.transform.name == "BottomTouch(Clone)"){
							

							AudioClip clip = Resources.Load<AudioClip> ("sound/05");
							SoundManager.PlaySound(clip, 1);

							timer.TimerStart();
							if (_lastPick.cubeObject.transform.name == "BottomTouch(Clone)")
							{
								CheckTurnDirectionBottom();
							}
							else if (_lastPick.cubeObject.transform.name == "FrontTouch(Clone)")
							{
								StartCoroutine(RotateZCube(_lastPick.lineZ, 90, false));
							}
							else if (_lastPick.cubeObject.transform.name == "BackTouch(Clone)" )
							{
								StartCoroutine(RotateZCube(_lastPick.lineZ, 90, true));
							}
							else if (_lastPick.cubeObject.transform.name == "LeftTouch(Clone)")
							{
								StartCoroutine(RotateXCube(_lastPick.lineX, 90, false));
							}
							else if (_lastPick.cubeObject.transform.name == "RightTouch(Clone)")
							{
								StartCoroutine(RotateXCube(_lastPick.lineX, 90, true));
							}
						}

						

						// Clearing both picks ends this drag. Further movement lands in the
						// whole-cube branch, which returns because isOutTouch is false.
						_lastPick.cubeObject = null;
						_currentPick.cubeObject = null;
					}
				}
			}else{
				if (Input.touchCount == 1)
				{
					// When the single touch ends, highlights are cleared; a completed outside drag
					// in tutorial step 2 advances the tutorial to step 3.
					if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
					{
						for (int i = 0; i < cubes.Count; i++)
						{
							cubes[i].cubeObject.transform.GetChild(7).GetComponent<MeshRenderer>().material = originMat;
						}
						if (tutorialStep == 2 && isOutTouch)
						{
							tutorialStep = 3;
						}
						isOutTouch = false;

						isSingleTouch = true;
						
						
					}
					else
					{
						for (int i = 0; i < cubes.Count; i++)
						{
							cubes[i].cubeObject.transform.GetChild(7).GetComponent<MeshRenderer>().material = originMat;
						}

						isSingleTouch = true;
					}
				}
				else
				{
					for (int i = 0; i < cubes.Count; i++)
					{
						cubes[i].cubeObject.transform.GetChild(7).GetComponent<MeshRenderer>().material = originMat;
					}

					isSingleTouch = true;
				}
				
			}
		}else if(Input.touchCount == 2){

			// A second finger disables one-finger turning until a new press sets isSingleTouch
			// again.
			isSingleTouch = false;
			//손가락 터치시
			if(Input.GetTouch(1).phase == TouchPhase.Began){
				// Records the baseline when the second finger lands, so the first Moved frame
				// measures change from that point.
				OldTouchDistance = Vector2.Distance (Input.touches[0].position, Input.touches[1].position);
				OldTouchPos[0] = Input.touches[0].position;
				OldTouchPos[1] = Input.touches[1].position;
			}
			else if(Input.GetTouch(1).phase == TouchPhase.Moved){
				NowTouchDistance = Vector2.Distance (Input.touches[0].position, Input.touches[1].position);
				// A growing finger distance calls ZoomOut, which lowers the field of view; a
				// shrinking one calls ZoomIn, which raises it.
				if( NowTouchDistance > OldTouchDistance){                   //Zoom out

					ZoomOut(Mathf.Abs(NowTouchDistance - OldTouchDistance));
				}
				else if (NowTouchDistance < OldTouchDistance){  //Zoom in
					ZoomIn(Mathf.Abs(NowTouchDistance - OldTouchDistance));
				}

				// The twist direction comes from which finger is further left and whether the
				// fingers moved up or down since the last frame. deltaMove is the larger of the
				// two fingers' combined deltas: y − x when touch 0 is on the left, y + x
				// otherwise. For example, deltas of (2, 8) on touch 1 and (1, −3) on touch 0 give
				// |8 − 2| = 6 against |1 + 3| = 4, so deltaMove is 6; in the first branch, equal
				// values leave it at 0.
				if(Input.touches[0].position.x < Input.touches[1].position.x){
					if(Input.touches[1].position.y >= OldTouchPos[1].y || Input.touches[0].position.y < OldTouchPos[0].y){
						float deltaMove = 0;
						if(Mathf.Abs(Input.touches[1].deltaPosition.y - Input.touches[1].deltaPosition.x) > Mathf.Abs(Input.touches[0].deltaPosition.x - Input.touches[0].deltaPosition.y)){
							deltaMove = Mathf.Abs(Input.touches[1].deltaPosition.y - Input.touches[1].deltaPosition.x);
						}else if(Mathf.Abs(Input.touches[1].deltaPosition.y - Input.touches[1].deltaPosition.x) < Mathf.Abs(Input.touches[0].deltaPosition.x - Input.touches[0].deltaPosition.y)){
							deltaMove = Mathf.Abs(Input.touches[0].deltaPosition.x - Input.touches[0].deltaPosition.y);
						}
						TwoTouchRotateLeft(deltaMove,Mathf.Abs(NowTouchDistance - OldTouchDistance));

					}else if(Input.touches[1].position.y < OldTouchPos[1].y || Input.touches[0].position.y >= OldTouchPos[0].y){
						float deltaMove = 0;
						if(Mathf.Abs(Input.touches[1].deltaPosition.y - Input.touches[1].deltaPosition.x) > Mathf.Abs(Input.touches[0].deltaPosition.x - Input.touches[0].deltaPosition.y)){
							deltaMove = Mathf.Abs(Input.touches[1].deltaPosition.y - Input.touches[1].deltaPosition.x);
						}else if(Mathf.Abs(Input.touches[1].deltaPosition.y - Input.touches[1].deltaPosition.x) < Mathf.Abs(Input.touches[0].deltaPosition.x - Input.touches[0].deltaPosition.y)){
							deltaMove = Mathf.Abs(Input.touches[0].deltaPosition.x - Input.touches[0].deltaPosition.y);
						}
						TwoTouchRotateRight(deltaMove,Mathf.Abs(NowTouchDistance - OldTouchDistance));
					}
				}else if(Input.touches[0].position.x > Input.touches[1].position.x){
					if(Input.touches[1].position.y >= OldTouchPos[1].y || Input.touches[0].position.y < OldTouchPos[0].y){
						float deltaMove = 0;
							if(Mathf.Abs(Input.touches[1].deltaPosition.y + Input.touches[1].deltaPosition.x) > Mathf.Abs(Input.touches[0].deltaPosition.y + Input.touches[0].deltaPosition.x)){
							deltaMove = Mathf.Abs(Input.touches[1].deltaPosition.y + Input.touches[1].deltaPosition.x);
						}else{
							deltaMove = Mathf.Abs(Input.touches[0].deltaPosition.y + Input.touches[0].deltaPosition.x);
						}
							
						TwoTouchRotateRight(deltaMove,Mathf.Abs(NowTouchDistance - OldTouchDistance));
						
						
					}else if(Input.touches[1].position.y < OldTouchPos[1].y || Input.touches[0].position.y >= OldTouchPos[0].y){
						float deltaMove = 0;
							if(Mathf.Abs(Input.touches[1].deltaPosition.y + Input.touches[1].deltaPosition.x) > Mathf.Abs(Input.touches[0].deltaPosition.y + Input.touches[0].deltaPosition.x)){
							deltaMove = Mathf.Abs(Input.touches[1].deltaPosition.y + Input.touches[1].deltaPosition.x);
						}else{
							deltaMove = Mathf.Abs(Input.touches[0].deltaPosition.y + Input.touches[0].deltaPosition.x);
						}
						TwoTouchRotateLeft(deltaMove,Mathf.Abs(NowTouchDistance - OldTouchDistance));
					}
				}
				// Stores this frame as the baseline for the next one, so both zoom and twist work
				// on per-frame changes.
				OldTouchDistance = NowTouchDistance;
				OldTouchPos[0] = Input.touches[0].position;
				OldTouchPos[1] = Input.touches[1].position;
			}else if (Input.GetTouch(1).phase == TouchPhase.Ended || Input.GetTouch(1).phase == TouchPhase.Canceled){
				for (int i = 0; i < cubes.Count; i++)
				{
					cubes[i].cubeObject.transform.GetChild(7).GetComponent<MeshRenderer>().material = originMat;
				}
				if (tutorialStep == 2 && isOutTouch)
				{
					tutorialStep = 3;
				}

				isOutTouch = false;
				if (tutorialStep == 1 && isScaleTouch)
				{
					tutorialStep = 2;
				}else if (tutorialStep == 3 && isRotateTouch)
                {
					tutorialStep = 4;
				}
				isScaleTouch = false;
				isRotateTouch = false;
				
				
			}
			else
			{
				for (int i = 0; i < cubes.Count; i++)
				{
					cubes[i].cubeObject.transform.GetChild(7).GetComponent<MeshRenderer>().material = originMat;
				}
			}
			
		}
	}

	/// <summary>
	/// Twists the whole cube around the camera's view axis, in the opposite sense to
	/// TwoTouchRotateLeft. It is skipped during the tutorial and when the pinch distance changed by
	/// more than 20 pixels this frame, so a pinch does not also twist. For example, a deltaMove of
	/// 6 at 60 fps turns 0.3 degrees.
	/// </summary>
	public void TwoTouchRotateRight(float deltaMove, float deltaDistance)
	{
		if (tutorialStep != 0)
        {
			return;
        }
		if (deltaDistance > 20)
		{
			return;
		}
		isRotateTouch = true;
		Transform cam = Camera.main.transform;


		Vector3 viewAxis = cam.forward;

		TouchCheckParent.transform.RotateAround(Vector3.zero, viewAxis, deltaMove * Time.deltaTime * 3 * -1);
		CubeBlock.transform.RotateAround(Vector3.zero, viewAxis, deltaMove * Time.deltaTime * 3 * -1);
	}

	/// <summary>
	/// Mirror of TwoTouchRotateRight, with a positive angle.
	/// </summary>
	public void TwoTouchRotateLeft(float deltaMove, float deltaDistance)
	{
		if (tutorialStep != 0)
		{
			return;
		}
		if (deltaDistance > 20)
		{
			return;
		}
		isRotateTouch = true;

		Transform cam = Camera.main.transform;

		Vector3 viewAxis = cam.forward;

		TouchCheckParent.transform.RotateAround(Vector3.zero, viewAxis, deltaMove * Time.deltaTime * 3);
		CubeBlock.transform.RotateAround(Vector3.zero, viewAxis, deltaMove * Time.deltaTime * 3);

	}

	


	/// <summary>
	/// Returns the whole cube to its starting orientation and disables the return button. The click
	/// sound plays even when the tutorial blocks the reset.
	/// </summary>
	public void PositionReset(){
		AudioClip clip = Resources.Load<AudioClip> ("sound/02");
		SoundManager.PlaySound(clip, 1);
		if (tutorialStep != 0)
		{
			return;
		}
		_returnBt.GetComponent<Button>().interactable = false;
		TouchCheckParent.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
		CubeBlock.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
	}

	/// <summary>
	/// Hint: uses one hint item to play a fast 20-move scramble that ends one turn from solved. It
	/// refuses to run while anything is turning, glowing or in the tutorial, and opens the shop
	/// when no item is left.
	/// </summary>
	public void ItemBt(){

			if(isTurning || isShuffling || ItemShineImg.activeSelf || SuccessShine.activeSelf || isItem || tutorialStep != 0)return;
		


		if (hDataManager.getInstance.iHintItem >= 1)
		{

			AudioClip clip2 = Resources.Load<AudioClip>("sound/07");
			SoundManager.PlaySound(clip2, 1);

			if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
			{
				hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ITEM, 0);
			}

			hDataManager.getInstance.iHintItem -= 1;
			hDataManager.getInstance.SaveData();
			// Starting the count at 20 makes ShuffleLater choose a zero delay for every hint turn.
			shuffleMoveCount = 20;
			isItem = true;
			// Cleared to null so MakeshuffleCount appends onto an empty value; the first "|" makes
			// piece 0 empty, which the parse loop skips.
			shuffleData = null;
			shuffleList.Clear();
			// The hint resets the cube, so the turns recorded before it can no longer be undone.
			moveList.Clear();
			MakeshuffleCount(cubeMaxSize, 20);
			StartCoroutine(ItemDelay());
			string[] moveCodes = shuffleData.Split('|');
			if (moveCodes.Length != 0)
			{
				for (int i = 1; i < moveCodes.Length; i++)
				{
					shuffleList.Add(int.Parse(moveCodes[i]));
				}
			}
			hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_ACHIEVEMENT_RECORD, (int)ACHIEVE_KIND.achievement_Use_hint_items);
			if (shuffleList.Count > 0)
			{
				StartCoroutine(MakeshuffleCube(0, 30));
			}
		}
		else
        {
			AudioClip clip = Resources.Load<AudioClip>("sound/02");
			SoundManager.PlaySound(clip, 1);

			// With no hint items left, the shop opens on its item tab instead.
			shopObject.SetActive(true);
			shopObject.GetComponent<InappListText>().ShopItemTapSet();
		}
	}

	
	/// <summary>
	/// Lowers the field of view by the frame's pinch change times deltaTime, with a floor of 30;
	/// for example, a 60-pixel change at 60 fps takes off 1 degree. It is blocked in tutorial steps
	/// 2 to 4 but allowed in step 1, where it sets isScaleTouch.
	/// </summary>
	void ZoomOut(float deltaDistance)
	{
		if (tutorialStep == 2 || tutorialStep == 3 || tutorialStep == 4)
		{
			return;
		}
		isScaleTouch = true;
		
		if (Camera.main.fieldOfView > 30)
		{
			Camera.main.fieldOfView -= deltaDistance * Time.deltaTime;
		}
		if (Camera.main.fieldOfView <= 30)
		{
			Camera.main.fieldOfView = 30;
		}
	}

	/// <summary>
	/// Raises the field of view the same way, up to a ceiling of 80.
	/// </summary>
	void ZoomIn(float deltaDistance)
	{
		if (tutorialStep == 2 || tutorialStep == 3 || tutorialStep == 4)
		{
			return;
		}
		isScaleTouch = true;
		
		if (Camera.main.fieldOfView < 80)
		{
			Camera.main.fieldOfView += deltaDistance * Time.deltaTime;
		}
		if (Camera.main.fieldOfView >= 80)
		{
			Camera.main.fieldOfView = 80;
		}
	}

	//Creating a num x num x num cube.
	void CreateCube(int num){
		// Each small cube has an edge of 1/num, so the whole puzzle spans one unit centred on the
		// origin, which is the pivot every turn uses.
		float cubeSize = 1.0f / num;
		for(int x = 0; x < num; x++){
			for(int y = 0; y < num; y++){
				for(int z = 0; z < num; z++){
					GameObject cu;
					// Loads the cube prefab for the chosen cube type; if the result is null, it
					// falls back to CubeObject0.
					string prefabName = "Prefabs/CubeObject" + hDataManager.getInstance.iCurrentCubeType;
					//Store a created cube in cu parameter.
					cu = Instantiate(Resources.Load<GameObject>(prefabName));
					if (cu == null)
					{
						cu = Instantiate(Resources.Load<GameObject>("Prefabs/CubeObject0"));
					}
					int temp = num;
					// Centres the grid on the origin. For an even num of 2: temp is 1 and the edge
					// is 0.5, giving positions −0.25 and 0.25. For an odd num of 3, (int)(−1.5)
					// truncates to −1, giving −1/3, 0 and 1/3.
					if (num %2 == 0)
					{
						temp -= 1;
						cu.transform.position = new Vector3(-temp*0.5f*cubeSize + z * cubeSize, -temp * 0.5f * cubeSize + y * cubeSize, -temp * 0.5f * cubeSize + x * cubeSize);
					}
					else
					{
						cu.transform.position = new Vector3((int)(-temp * 0.5f) * cubeSize + z * cubeSize, (int)(-temp * 0.5f) * cubeSize + y * cubeSize, (int)(-temp * 0.5f) * cubeSize + x * cubeSize);
					}
					cu.transform.localScale = new Vector3(cubeSize, cubeSize, cubeSize);
					//Set the parent of the cube to CubeBlock.
					cu.transform.parent = CubeBlock.transform;

					originMat = cu.transform.GetChild(7).GetComponent<MeshRenderer>().material;

					// Turns on only the outer stickers: children 3 and 4 at the two X ends, 5 and
					// 6 at the two Y ends, and 1 and 2 at the two Z ends (the x loop sets world Z
					// here).
					if(z == num - 1){
						cu.transform.GetChild(3).gameObject.SetActive(true);
					}else if(z == 0){
						cu.transform.GetChild(4).gameObject.SetActive(true);
					}

					if(y == num - 1){
						cu.transform.GetChild(5).gameObject.SetActive(true);
					}else if(y == 0){
						cu.transform.GetChild(6).gameObject.SetActive(true);
					}

					if(x == num - 1){
						cu.transform.GetChild(1).gameObject.SetActive(true);
					}else if(x == 0){
						cu.transform.GetChild(2).gameObject.SetActive(true);
					}

					// The loop variable z sets world X, so lineX is z + 1 and lineZ is x + 1; the
					// indices therefore follow world axes.
					CubeData cubeData = new CubeData(cu, z + 1, y+ 1, x + 1);
					
					basicCubes.Add(new Vector3(z + 1, y + 1, x + 1));
					cubes.Add(cubeData);


				}
			}
		}

		// The touch-check prefab is chosen by cubeMaxSize, and TouchCheckParent becomes that
		// instance. Its axes define the turn axes, so slices follow the whole-cube rotation.
		string touchChecksPrefab = "Prefabs/TouchChecks_" + cubeMaxSize.ToString();
		GameObject touchChecks = Instantiate(Resources.Load<GameObject>(touchChecksPrefab));
		touchChecks.transform.parent = TouchCheckPrefabParent.transform;
		TouchCheckParent = touchChecks;

		for (int i = 0; i < touchChecks.transform.childCount; i++)
		{
			touchCheckData touchCheck = touchChecks.transform.GetChild(i).GetComponent<touchCheckData>();
			CubeData touchData = new CubeData(touchChecks.transform.GetChild(i).gameObject, touchCheck.Xdata, touchCheck.Ydata, touchCheck.Zdata);
			touchObj.Add(touchData);
		}

		// The snapshot is taken after every cube is parented, so the array indices match the
		// CubeBlock children.
		basicPos = new Vector3[CubeBlock.transform.childCount];
		basicRot = new Quaternion[CubeBlock.transform.childCount];

		for (int i = 0; i < CubeBlock.transform.childCount; i++)
		{
			basicPos[i] = CubeBlock.transform.GetChild(i).position;
			basicRot[i] = CubeBlock.transform.GetChild(i).rotation;
		}

	}

	/// <summary>
	/// Builds a copy of the cube at 5% of the main cube's scale under OppCubeBlock, using the plain
	/// prefab. It is not added to basicCubes, basicPos or touchObj.
	/// </summary>
	void CreateOppCube(int num)
	{
		float cubeSize = 1.0f / num;
		cubeSize *= 0.05f;
		for (int x = 0; x < num; x++)
		{
			for (int y = 0; y < num; y++)
			{
				for (int z = 0; z < num; z++)
				{
					GameObject cu = Instantiate(Resources.Load<GameObject>("Prefabs/CubeObject0"));
					int temp = num;
					if (num % 2 == 0)
					{
						temp -= 1;
						cu.transform.position = new Vector3(-temp * 0.5f * cubeSize + z * cubeSize, -temp * 0.5f * cubeSize + y * cubeSize, -temp * 0.5f * cubeSize + x * cubeSize);
					}
					else
					{
						cu.transform.position = new Vector3((int)(-temp * 0.5f) * cubeSize + z * cubeSize, (int)(-temp * 0.5f) * cubeSize + y * cubeSize, (int)(-temp * 0.5f) * cubeSize + x * cubeSize);
					}
					cu.transform.localScale = new Vector3(cubeSize, cubeSize, cubeSize);
					//Set the parent of the cube to OppCubeBlock.
					cu.transform.parent = OppCubeBlock.transform;

					cu.layer = 17;
					if (z == num - 1)
					{
						cu.transform.GetChild(3).gameObject.SetActive(true);
					}
					else if (z == 0)
					{
						cu.transform.GetChild(4).gameObject.SetActive(true);
					}

					if (y == num - 1)
					{
						cu.transform.GetChild(5).gameObject.SetActive(true);
					}
					else if (y == 0)
					{
						cu.transform.GetChild(6).gameObject.SetActive(true);
					}

					if (x == num - 1)
					{
						cu.transform.GetChild(1).gameObject.SetActive(true);
					}
					else if (x == 0)
					{
						cu.transform.GetChild(2).gameObject.SetActive(true);
					}

					CubeData cubeData = new CubeData(cu, z + 1, y + 1, x + 1);


					oppCubes.Add(cubeData);


				}
			}
		}
		// Assigns the OppCubes layer to OppCubeBlock and to every transform under it, including
		// sticker children; this replaces the layer 17 set on each cube above.
		OppCubeBlock.gameObject.layer = LayerMask.NameToLayer("OppCubes");
		Transform[] trans = OppCubeBlock.GetComponentsInChildren<Transform>();
		foreach(Transform t in trans)
        {
			t.gameObject.layer = LayerMask.NameToLayer("OppCubes");
		}
	}
	//Check where to turn from touch locations.

	void CheckTurnDirectionLeft()
	{
		// Both picks are on the left face. A change in lineX means a horizontal drag and turns the
		// Y slice; otherwise a change in lineY turns the X slice. If neither changed, nothing
		// turns.
		if (_lastPick.lineX < _currentPick.lineX)
		{
			StartCoroutine(RotateYCube(_lastPick.lineY, 90, true));
		}
		else if (_lastPick.lineX > _currentPick.lineX)
		{
			StartCoroutine(RotateYCube(_lastPick.lineY, 90, false));
		}
		else if (_lastPick.lineY < _currentPick.lineY)
		{
			StartCoroutine(RotateXCube(_lastPick.lineX, 90, true));
		}
		else if (_lastPick.lineY > _currentPick.lineY)
		{
			StartCoroutine(RotateXCube(_lastPick.lineX, 90, false));
		}

	}
	void CheckTurnDirectionRight()
	{
		// Right face: the same tests as the left face with the comparisons reversed, so the same
		// screen drag turns the same way.
		if (_lastPick.lineX > _currentPick.lineX)
		{
			StartCoroutine(RotateYCube(_lastPick.lineY, 90, true));
		}
		else if (_lastPick.lineX < _currentPick.lineX)
		{
			StartCoroutine(RotateYCube(_lastPick.lineY, 90, false));
		}
		else if (_lastPick.lineY > _currentPick.lineY)
		{
			StartCoroutine(RotateXCube(_lastPick.lineX, 90, true));
		}
		else if (_lastPick.lineY < _currentPick.lineY)
		{
			StartCoroutine(RotateXCube(_lastPick.lineX, 90, false));
		}
	}

	void CheckTurnDirectionFront()
	{
		// Front face: a change in lineZ turns the Y slice, and a change in lineY turns the Z
		// slice.
		if (_lastPick.lineZ < _currentPick.lineZ)
		{
			StartCoroutine(RotateYCube(_lastPick.lineY, 90, true));
		}
		else if (_lastPick.lineZ > _currentPick.lineZ)
		{
			StartCoroutine(RotateYCube(_lastPick.lineY, 90, false));
		}
		else if (_lastPick.lineY < _currentPick.lineY)
		{
			StartCoroutine(RotateZCube(_lastPick.lineZ, 90, true));
		}
		else if (_lastPick.lineY > _currentPick.lineY)
		{
			StartCoroutine(RotateZCube(_lastPick.lineZ, 90, false));
		}
	}
	void CheckTurnDirectionBack()
	{
		// Back face: the same tests as the front face with both directions flipped.
		if (_lastPick.lineZ < _currentPick.lineZ)
		{
			StartCoroutine(RotateYCube(_lastPick.lineY, 90, false));
		}
		else if (_lastPick.lineZ > _currentPick.lineZ)
		{
			StartCoroutine(RotateYCube(_lastPick.lineY, 90, true));
		}
		else if (_lastPick.lineY < _currentPick.lineY)
		{
			StartCoroutine(RotateZCube(_lastPick.lineZ, 90, false));
		}
		else if (_lastPick.lineY > _currentPick.lineY)
		{
			StartCoroutine(RotateZCube(_lastPick.lineZ, 90, true));
		}
	}

	void CheckTurnDirectionTop()
	{
		// Top face: a change in lineZ turns the X slice, and a change in lineX turns the Z slice.
		if (_lastPick.lineZ > _currentPick.lineZ)
		{
			StartCoroutine(RotateXCube(_lastPick.lineX, 90, false));
		}
		else if (_lastPick.lineZ < _currentPick.lineZ)
		{
			StartCoroutine(RotateXCube(_lastPick.lineX, 90, true));
		}
		else if (_lastPick.lineX > _currentPick.lineX)
		{
			StartCoroutine(RotateZCube(_lastPick.lineZ, 90, true));
		}
		else if (_lastPick.lineX < _currentPick.lineX)
		{
			StartCoroutine(RotateZCube(_lastPick.lineZ, 90, false));
		}
	}

	void CheckTurnDirectionBottom()
	{
		// Bottom face: the same tests as the top face, but the slice index is taken from
		// _currentPick instead of _lastPick.
		if (_lastPick.lineZ < _currentPick.lineZ)
		{
			StartCoroutine(RotateXCube(_currentPick.lineX, 90, false));
		}
		else if (_lastPick.lineZ > _currentPick.lineZ)
		{
			StartCoroutine(RotateXCube(_currentPick.lineX, 90, true));
		}
		else if (_lastPick.lineX < _currentPick.lineX)
		{
			StartCoroutine(RotateZCube(_currentPick.lineZ, 90, true));
		}
		else if (_lastPick.lineX > _currentPick.lineX)
		{
			StartCoroutine(RotateZCube(_currentPick.lineZ, 90, false));
		}
	}

	//Rotate cube in X axis and check when the rotation is completed.
	IEnumerator RotateXCube(int lineNum, int count, bool direction, int rotateSpeed = 30, int listIdx = 0, bool isUndo = false){

		// Turns X slice lineNum by count degrees in steps of rotateSpeed, one step every 0.02 s,
		// by starting a new coroutine for each remaining step. Only the final step records the
		// move, checks the solve and updates the indices. The total turned is rotateSpeed times
		// the number of steps, so callers use 30 or 45, which divide 90.
		isTurning = true;
		//Rotate cube that X coordinate is lineNum.
		for(int i = 0; i < cubes.Count; i++){
			if(cubes[i].lineX == lineNum){
				if (direction)
				{
					// Rotates around the touch-check parent's right axis through the origin, so
					// the slice turns about the cube's current X axis even after the whole cube
					// has been rotated.
					cubes[i].cubeObject.transform.RotateAround(Vector3.zero, TouchCheckParent.transform.right, rotateSpeed);
				}
				else
				{
					cubes[i].cubeObject.transform.RotateAround(Vector3.zero, -TouchCheckParent.transform.right, rotateSpeed);
				}
			}
		}
		yield return new WaitForSecondsRealtime(0.02f);
		//Recur if rotation is not completed yet.
		if (count - rotateSpeed > 0){
			// With count 90 and speed 30, the steps leave 60 and then 30 remaining, and the third
			// step finishes: three steps in all.
			StartCoroutine(RotateXCube(lineNum, count - rotateSpeed, direction, rotateSpeed, listIdx,isUndo));
		}else{

			

			// Only player turns are recorded, counted and sent over the network; scramble and undo
			// turns pass isUndo true and skip this part.
			if (!isUndo)
			{

				if (direction)
				{
					moveList.Add(lineNum);
				}
				else
				{
					moveList.Add(lineNum + 9);
				}

				if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Stage)
				{
					//횟수 체크
					StageMoveCountCheck();
				}else if(hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
				{
					// In multiplayer, every turn checks for a solve, stops or restarts the AI
					// opponent when one is used, and then sends the move code.
					if (SuccessCheck())
					{
						if (hDataManager.getInstance.bIsAI)
						{
							FindObjectOfType<CubeAIMove>().StopAIMove();
						}
					}
					else
					{
						if (hDataManager.getInstance.bIsAI)
						{
							FindObjectOfType<CubeAIMove>().AIMovingStart();
						}
					}
					if (direction)
					{
						hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MOVECUBE, lineNum);
					}
					else
					{
						hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MOVECUBE, lineNum + 9);
					}
				}

			}

			// Simulation styles append every turn to the saved string, including scramble and undo
			// turns, and that string is what Start replays on resume.
			if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi && hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Stage)
			{
				SuccessCheck();
				hDataManager.getInstance.stage_ShuffleData += "|";

				//오른쪽 회전 시
				if (direction)
				{
					hDataManager.getInstance.stage_ShuffleData += (lineNum).ToString();
				}
				//왼쪽 회전 시
				else
				{
					hDataManager.getInstance.stage_ShuffleData += (lineNum + 9).ToString();
				}
			}
			
			// X turn index update, direction true: (y, z) becomes (n + 1 − z, y). On a 3-cube, a
			// cube at y = 1, z = 1 moves to y = 3, z = 1.
			for (int i = 0; i < cubes.Count; i++) {
				if(cubes[i].lineX == lineNum){
					//Set line of Y and Z by calculation.
					int repeat = direction ? 1 : 3;
					// Three clockwise index steps equal one quarter turn the other way, so
					// direction false repeats the same update three times.
					for(int j = 0; j < repeat; j++) {
						int temp = cubes[i].lineY;
						SetCubeLineY(i, cubeMaxSize + 1 - cubes[i].lineZ);
						SetCubeLineZ(i, temp);
					}
				}
			}

			// Cleared only after the indices are updated, so Update never sees indices from before
			// the turn while input is open.
			isTurning = false;
			// Continues the scramble chain with the next code.
			if(isShuffling){
				StartCoroutine(ShuffleLater(listIdx + 1, rotateSpeed));
			}		
		}
	}

	/// <summary>
	/// Instant version of RotateXCube: one 90-degree rotation and the same index update, with no
	/// recording, solve check, network message or scramble chaining.
	/// </summary>
	void RotateXCube_MapTool(int lineNum, bool direction)
	{
		//Rotate cube that X coordinate is lineNum.
		for (int i = 0; i < cubes.Count; i++)
		{
			if (cubes[i].lineX == lineNum)
			{
				if (direction)
				{
					cubes[i].cubeObject.transform.RotateAround(Vector3.zero, TouchCheckParent.transform.right, 90);
				}
				else
				{
					cubes[i].cubeObject.transform.RotateAround(Vector3.zero, -TouchCheckParent.transform.right, 90);
				}
			}
		}


		for (int i = 0; i < cubes.Count; i++)
		{
			if (cubes[i].lineX == lineNum)
			{
				int repeat = direction ? 1 : 3;
				for (int j = 0; j < repeat; j++)
				{
					int temp = cubes[i].lineY;
					SetCubeLineY(i, cubeMaxSize + 1 - cubes[i].lineZ);
					SetCubeLineZ(i, temp);
				}
			}
		}
	}


	/// <summary>
	/// Instant Y turn. Direction true turns around the negative up axis, matching RotateYCube.
	/// </summary>
	void RotateYCube_MapTool(int lineNum, bool direction)
	{
		for (int i = 0; i < cubes.Count; i++)
		{
			if (cubes[i].lineY == lineNum)
			{

				if (direction)
				{
					cubes[i].cubeObject.transform.RotateAround(Vector3.zero, -TouchCheckParent.transform.up, 90);
				}
				else
				{
					cubes[i].cubeObject.transform.RotateAround(Vector3.zero, TouchCheckParent.transform.up, 90);
				}
			}
		}
		for (int i = 0; i < cubes.Count; i++)
		{
			if (cubes[i].lineY == lineNum)
			{
				int repeat = direction ? 1 : 3;
				for (int j = 0; j < repeat; j++)
				{
					// Y turn index update: (x, z) becomes (n + 1 − z, x); direction false applies
					// it three times.
					int temp = cubes[i].lineX;
					SetCubeLineX(i, cubeMaxSize + 1 - cubes[i].lineZ);
					SetCubeLineZ(i, temp);
				}
			}
		}
	}

	/// <summary>
	/// Instant Z turn around the touch-check parent's forward axis.
	/// </summary>
	void RotateZCube_MapTool(int lineNum, bool direction)
	{
		for (int i = 0; i < cubes.Count; i++)
		{
			if (cubes[i].lineZ == lineNum)
			{
				if (direction)
				{
					cubes[i].cubeObject.transform.RotateAround(Vector3.zero, TouchCheckParent.transform.forward, 90);
				}
				else
				{
					cubes[i].cubeObject.transform.RotateAround(Vector3.zero, -TouchCheckParent.transform.forward, 90);
				}
			}
		}
		for (int i = 0; i < cubes.Count; i++)
		{
			if (cubes[i].lineZ == lineNum)
			{
				int repeat = direction ? 1 : 3;
				for (int j = 0; j < repeat; j++)
				{
					// Z turn index update: (x, y) becomes (n + 1 − y, x); for example, on a 3-cube
					// x = 1, y = 3 becomes x = 1, y = 1.
					int temp = cubes[i].lineX;
					SetCubeLineX(i, cubeMaxSize + 1 - cubes[i].lineY);
					SetCubeLineY(i, temp);
				}
			}
		}
	}

	//Rotate cube in Y axis and check when the rotation is completed.
	IEnumerator RotateYCube(int lineNum, int count, bool direction,int rotateSpeed = 30, int listIdx = 0,bool isUndo = false){

		// Y counterpart of RotateXCube, with move codes lineNum + 18 (true) and lineNum + 27
		// (false); direction true turns around the negative up axis.
		isTurning = true;
		//Rotate cube that Y coordinate is lineNum.
		for(int i = 0; i < cubes.Count; i++){
			if(cubes[i].lineY == lineNum){
				if (direction)
				{
					cubes[i].cubeObject.transform.RotateAround(Vector3.zero, -TouchCheckParent.transform.up, rotateSpeed);
				}
				else
				{
					cubes[i].cubeObject.transform.RotateAround(Vector3.zero, TouchCheckParent.transform.up, rotateSpeed);
				}
			}
		}
		yield return new WaitForSecondsRealtime(0.02f);
		//Recur if rotation is not completed yet.
		if (count > rotateSpeed){
			StartCoroutine(RotateYCube(lineNum, count - rotateSpeed, direction, rotateSpeed, listIdx,isUndo));
		}else{
			if (!isUndo)
			{
				if (direction)
				{
					moveList.Add(lineNum + 18);
				}
				else
				{
					moveList.Add(lineNum + 27);
				}


				
				if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Stage)
				{
					//횟수 체크
					StageMoveCountCheck();
				}
				else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
				{
					if (SuccessCheck())
					{
						if (hDataManager.getInstance.bIsAI)
						{
							FindObjectOfType<CubeAIMove>().StopAIMove();
						}
					}
					else
					{
						if (hDataManager.getInstance.bIsAI)
						{
							FindObjectOfType<CubeAIMove>().AIMovingStart();
						}
					}
					if (direction)
					{
						hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MOVECUBE, lineNum + 18);
					}
					else
					{
						hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MOVECUBE, lineNum + 27);
					}
				}
			}


			if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi && hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Stage)
			{
				SuccessCheck();
				hDataManager.getInstance.stage_ShuffleData += "|";


				//오른쪽 회전 시
				if (direction)
				{
					hDataManager.getInstance.stage_ShuffleData += (lineNum + 18).ToString();
				}
				//왼쪽 회전 시
				else
				{
					hDataManager.getInstance.stage_ShuffleData += (lineNum + 27).ToString();
				}
			}

			
			for (int i = 0; i < cubes.Count; i++) {
				if(cubes[i].lineY== lineNum){
					//Set line of X and Z by calculation.
					int repeat = direction ?  1 : 3;
					for (int j = 0; j < repeat; j++){
						int temp = cubes[i].lineX;
						SetCubeLineX(i, cubeMaxSize + 1 - cubes[i].lineZ);
						SetCubeLineZ(i, temp);
					}
				}
			}
			isTurning = false;
			if(isShuffling){
				StartCoroutine(ShuffleLater(listIdx + 1, rotateSpeed));
			}
		}
	}

	//Rotate cube in Z axis and check when the rotation is completed.
	IEnumerator RotateZCube(int lineNum, int count, bool direction, int rotateSpeed = 30, int listIdx = 0, bool isUndo = false){

		// Z counterpart of RotateXCube, with move codes lineNum + 36 (true) and lineNum + 45
		// (false), turning around the touch-check parent's forward axis.
		isTurning = true;

		//Rotate cube that Z coordinate is lineNum.
		for(int i = 0; i < cubes.Count; i++){
			if(cubes[i].lineZ == lineNum){
				if (direction)
				{
					cubes[i].cubeObject.transform.RotateAround(Vector3.zero, TouchCheckParent.transform.forward, rotateSpeed);
				}
				else
				{
					cubes[i].cubeObject.transform.RotateAround(Vector3.zero, -TouchCheckParent.transform.forward, rotateSpeed);
				}
			}
		}
		yield return new WaitForSecondsRealtime(0.02f);
		//Recur if rotation is not completed yet.
		if (count > rotateSpeed){
			StartCoroutine(RotateZCube(lineNum, count - rotateSpeed, direction, rotateSpeed, listIdx, isUndo));
		}else{
			if (!isUndo)
			{
				if (direction)
				{
					moveList.Add(lineNum + 36);
				}
				else
				{
					moveList.Add(lineNum + 45);
				}

				if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Stage)
				{
					//횟수 체크
					StageMoveCountCheck();
				}
				else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
				{
					if (SuccessCheck())
					{
						if (hDataManager.getInstance.bIsAI)
						{
							FindObjectOfType<CubeAIMove>().StopAIMove();
						}
					}
					else
					{
						if (hDataManager.getInstance.bIsAI)
						{
							FindObjectOfType<CubeAIMove>().AIMovingStart();
						}
					}
					if (direction)
					{
						hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MOVECUBE, lineNum + 36);
					}
					else
					{
						hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MOVECUBE, lineNum + 45);
					}
				}
			}


			if (hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Multi && hDataManager.getInstance.gameStyle != (int)e_GameStyle.eGameStyle_Stage)
			{
				SuccessCheck();
				hDataManager.getInstance.stage_ShuffleData += "|";
				//오른쪽 회전 시
				if (direction)
				{
					hDataManager.getInstance.stage_ShuffleData += (lineNum + 36).ToString();
				}
				//왼쪽 회전 시
				else
				{
					hDataManager.getInstance.stage_ShuffleData += (lineNum + 45).ToString();
				}
			}

			
			for (int i = 0; i < cubes.Count; i++) {
				if(cubes[i].lineZ== lineNum){
					//Set line of X and Y by calculation.
					int repeat = direction ?  1 : 3;
					for (int j = 0; j < repeat; j++){
						int temp = cubes[i].lineX;
						SetCubeLineX(i, cubeMaxSize + 1 - cubes[i].lineY);
						SetCubeLineY(i, temp);
					}

				}
			}
			isTurning = false;
			if(isShuffling){
				StartCoroutine(ShuffleLater(listIdx + 1, rotateSpeed));
			}
		}
	}



	/// <summary>
	/// Runs after each stage turn. It spends one move except on stage 1 for this size, refreshes
	/// the stars, and shows the continue popup when the puzzle is unsolved and no moves are left.
	/// </summary>
	void StageMoveCountCheck()
	{
		if (hDataManager.getInstance.stage_stageNum[hDataManager.getInstance.stage_cubeSize - 2] != 1)
		{
			hDataManager.getInstance.stage_CurrentMoveCount--;
		}
		// Counts at or below −50 skip the popup branch below and only refresh the stars.
		if (hDataManager.getInstance.stage_CurrentMoveCount > -50)
		{
			if (hDataManager.getInstance.stage_CurrentMoveCount > 0)
			{
				StageImg.SendMessage("StarCheck");
			}
		}

		if (!SuccessCheck())
		{
			if (hDataManager.getInstance.stage_CurrentMoveCount > -50)
			{
				if (hDataManager.getInstance.stage_CurrentMoveCount <= 0)
				{
					StageImg.SendMessage("StarCheck");
					timer.isStart = false;
					ContinuePopup.SetActive(true);
					ResultPopup.SetActive(false);
					ResultObject.SetActive(true);
				}
			}
			else
			{
				StageImg.SendMessage("StarCheck");
			}
		}
	}
	


	

	/// <summary>
	/// Loads the shared multiplayer scramble: after a 0.2 s wait with input blocked, it parses the
	/// shuffle string and animates it.
	/// </summary>
	IEnumerator MultiSetting()
	{
		isShuffling = true;
		yield return new WaitForSecondsRealtime(0.2f);

		stageData = null;
		shuffleData = null;
		shuffleList.Clear();

		// The multiplayer entry is comma-separated: field 2 is the shuffle count and field 4 is
		// the '|'-separated code string, whose piece 0 is skipped.
		string multiData = hDataManager.getInstance.GetMultiData(hDataManager.getInstance.iMultiDataKind);
		string[] datas = multiData.Split(',');

		// Multiplayer data is read as a 3-cube, whatever size Start built.
		hDataManager.getInstance.stage_cubeSize = 3;
		hDataManager.getInstance.stage_shuffleCount = int.Parse((datas[2]));
		hDataManager.getInstance.stage_CurrentMoveCount = hDataManager.getInstance.stage_MoveCount;
		hDataManager.getInstance.stage_ShuffleData = datas[4];

		shuffleTimes = hDataManager.getInstance.stage_shuffleCount;
		if (shuffleTimes > 0)
		{
			stageData = hDataManager.getInstance.stage_ShuffleData;
			string[] moveCodes = stageData.Split('|');
			if (moveCodes.Length != 0)
			{
				for (int i = 1; i < moveCodes.Length; i++)
				{
					shuffleList.Add(int.Parse(moveCodes[i]));
				}
			}
		}

		if (shuffleList.Count > 0)
		{
			StartCoroutine(MakeshuffleCube(0, 30));
		}


	}

	/// <summary>
	/// Stage counterpart of MultiSetting: it parses the stage's stored scramble after the wait,
	/// shows the skip button and starts the animation when there is at least one code.
	/// </summary>
	IEnumerator StageSetting()
	{
		isShuffling = true;
		yield return new WaitForSecondsRealtime(0.2f);

		stageData = string.Empty;
		shuffleData = string.Empty;
		shuffleList.Clear();


		if (shuffleTimes > 0)
		{
			stageData = hDataManager.getInstance.stage_ShuffleData;
			string[] moveCodes = stageData.Split('|');
			if (moveCodes.Length != 0)
			{
				for (int i = 1; i < moveCodes.Length; i++)
				{
					shuffleList.Add(int.Parse(moveCodes[i]));
				}
			}
		}
		_SkipObject.SetActive(true);
		if (shuffleList.Count > 0)
		{
			StartCoroutine(MakeshuffleCube(0, 30));
		}
	}
	
	public void LoadCubeData(){
		TouchCheckParent.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
		CubeBlock.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);


		string path = "C:\\Users\\velrovo\\Desktop\\CubeSaveFile\\" + saveFileName + ".csv";
		string[] lines = File.ReadAllLines(path);
		string[] line = lines[0].Split(',');
		stageNum = int.Parse(line[0]);
		cubeMaxSize = int.Parse(line[1]);
		shuffleTimes = int.Parse(line[2]);
		shuffleTimes = int.Parse(line[3]);
		star1Move = int.Parse(line[4]);
		star2Move = int.Parse(line[5]);
		star3Move = int.Parse(line[6]);
		stageData = lines[0];
		for (int i = 0; i < CubeBlock.transform.childCount; i++){
			string[] words = lines[i + 1].Split(',');
			Vector3 pos = new Vector3(float.Parse(words[0]), float.Parse(words[1]), float.Parse(words[2]));
			Quaternion rot = new Quaternion(float.Parse(words[3])*0.01f, float.Parse(words[4]) * 0.01f, float.Parse(words[5]) * 0.01f, float.Parse(words[6]) * 0.01f);
			CubeBlock.transform.GetChild(i).position = pos;
			CubeBlock.transform.GetChild(i).rotation = rot;
		}

		for (int i = 0; i < cubes.Count; i++) {
			string[] words = lines[i + CubeBlock.transform.childCount + 1].Split(',');
			SetCubeLineX(i, int.Parse(words[0]));
			SetCubeLineY(i, int.Parse(words[1]));
			SetCubeLineZ(i, int.Parse(words[2]));
		}


	}

	/// <summary>
	/// Map-tool batch step, reached through MakeBt. It writes the current scrambled layout to a CSV
	/// named size_shuffles_case, logs the scramble in a per-size index file, resets the cube to
	/// solved, and schedules the next case.
	/// </summary>
	IEnumerator SaveCubeData(){
		yield return new WaitForSecondsRealtime(0.1f);
		TouchCheckParent.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
		CubeBlock.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);

		string savePath = "C:\\Users\\velrovo\\Desktop\\CubeSaveFile\\" + cubeMaxSize.ToString() +"_"+ shuffleTimes.ToString() + "_" + makeCaseCount.ToString() + ".csv";
		string textValue = string.Empty;
		textValue += stageData + "\n";
		string layout = string.Empty;
		for (int i = 0; i < CubeBlock.transform.childCount; i++){
			Transform cube = CubeBlock.transform.GetChild(i);

			textValue += cube.position.x + ",";
			textValue += cube.position.y + ",";
			textValue += cube.position.z + ",";
			// Rotation components are stored × 100 and truncated to integers, so only two decimals
			// survive.
			textValue += (int)(cube.rotation.x * 100) + ",";
			textValue += (int)(cube.rotation.y * 100) + ",";
			textValue += (int)(cube.rotation.z * 100) + ",";
			textValue += (int)(cube.rotation.w * 100) + ",";
			textValue += "\n";

			layout += cube.position.x + ",";
			layout += cube.position.y + ",";
			layout += cube.position.z + ",";
			layout += (int)(cube.rotation.x * 100) + ",";
			layout += (int)(cube.rotation.y * 100) + ",";
			layout += (int)(cube.rotation.z * 100) + ",";
			layout += (int)(cube.rotation.w * 100) + ",";
		}
		



		// A layout already in maptoolCheck is not written and the same case is generated again;
		// size 2 cubes are always written, even when they repeat.
		bool isOverlap = false;
		for (int i = 0; i < maptoolCheck.Count; i++)
		{
			if (maptoolCheck[i].CompareTo(layout) == 0)
			{
				isOverlap = true;
			}
		}
		if (isOverlap && cubeMaxSize != 2)
		{
			StartCoroutine(MakeFunc());
		}
		else
		{
			maptoolCheck.Add(layout);

			for (int i = 0; i < cubes.Count; i++){
				textValue += cubes[i].lineX + ",";
				textValue += cubes[i].lineY + ",";
				textValue += cubes[i].lineZ + ",";
				textValue += "\n";
			}
			File.WriteAllText(savePath, textValue, Encoding.Default);


			string saveShuffleData = "C:\\Users\\velrovo\\Desktop\\CubeSaveFile\\" + cubeMaxSize.ToString() + "\\test.csv";
			string temp = File.ReadAllText(saveShuffleData);
				temp += "\n";
				temp += saveNumber.ToString() + ",";
				temp += cubeMaxSize.ToString() + ",";
				temp += shuffleTimes.ToString() + ",";
				temp += makeCaseCount.ToString() + ",";
				temp += this.shuffleData;
			File.WriteAllText(saveShuffleData, temp, Encoding.Default);
				saveNumber++;


			// Restores the solved layout from the per-size reference file before the next
			// scramble; these rotations are read without scaling.
			string mapfilePath = "C:\\Users\\velrovo\\Desktop\\CubeSaveFile\\" + cubeMaxSize.ToString() + "_.csv";
			string[] lines = File.ReadAllLines(mapfilePath);
			for (int i = 1; i < CubeBlock.transform.childCount + 1; i++)
			{
				string[] words = lines[i].Split(',');
				Vector3 pos = new Vector3(float.Parse(words[0]), float.Parse(words[1]), float.Parse(words[2]));
				Quaternion rot = new Quaternion(float.Parse(words[3]), float.Parse(words[4]), float.Parse(words[5]), float.Parse(words[6]));
				CubeBlock.transform.GetChild(i - 1).position = pos;
				CubeBlock.transform.GetChild(i - 1).rotation = rot;
			}
			for (int i = 0; i < cubes.Count; i++)
			{
				SetCubeLineX(i, (int)basicCubes[i].x);
				SetCubeLineY(i, (int)basicCubes[i].y);
				SetCubeLineZ(i, (int)basicCubes[i].z);
			}

			// Advances the batch: cases 1 to 10 for each shuffle count, shuffle counts up to 55,
			// then sizes up to 8. Each branch schedules MakeFunc, so the chain stops only after
			// size 8 with 55 shuffles and case 10 has been saved.
			if(makeCaseCount < 10){
				makeCaseCount++;

				StartCoroutine(MakeFunc());
			}else if(shuffleTimes < 55){
				makeCaseCount = 1;
				shuffleTimes++;

				StartCoroutine(MakeFunc());
			}else if(cubeMaxSize < 8){
				makeCaseCount = 1;
				shuffleTimes = 1;
				cubeMaxSize++;

				// A new size needs a fresh cube, so the old cube objects and touch checks are
				// destroyed, the lists are cleared and CreateCube builds the next size.
				for (int i = cubes.Count - 1; i >= 0; i--){
					Destroy(cubes[i].cubeObject);
				}
				for(int i = TouchCheckParent.transform.childCount - 1; i >=0; i-- ){
					Destroy(TouchCheckParent.transform.GetChild(i).gameObject);
				}
				for(int i = CubeBlock.transform.childCount - 1; i >=0; i-- ){
					Destroy(CubeBlock.transform.GetChild(i).gameObject);
				}
				cubes.Clear();
				basicCubes.Clear();
				touchObj.Clear();
				CreateCube(cubeMaxSize);
				StartCoroutine(MakeFunc());
			}

		}


	}


	/// <summary>
	/// Map-tool save of the current state: it builds a header when none exists, then writes
	/// positions with rotations scaled × 1000 and each cube's line indices.
	/// </summary>
	public void SaveBt(){ //완성 버튼
		TouchCheckParent.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
		CubeBlock.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
		string savePath = "C:\\Users\\velrovo\\Desktop\\CubeSaveFile\\" + cubeMaxSize.ToString() + "_" + shuffleTimes.ToString() + ".csv";
		string textValue = string.Empty;

		if (stageData == string.Empty)
		{
			stageData = stageNum.ToString() + ",";
			stageData += cubeMaxSize.ToString() + ",";
			stageData += roundMove.ToString() + ",";
			stageData += shuffleTimes.ToString() + ",";
			stageData += star1Move.ToString() + ",";
			stageData += star2Move.ToString() + ",";
			stageData += star3Move.ToString() + ",";
			stageData += shuffleData;
		}
		textValue += stageData + "\n";
		for (int i = 0; i < CubeBlock.transform.childCount; i++){
			Transform cube = CubeBlock.transform.GetChild(i);

			textValue += cube.position.x + ",";
			textValue += cube.position.y + ",";
			textValue += cube.position.z + ",";

			textValue += (int)(cube.rotation.x * 1000) + ",";
			textValue += (int)(cube.rotation.y * 1000) + ",";
			textValue += (int)(cube.rotation.z * 1000) + ",";
			textValue += (int)(cube.rotation.w * 1000) + ",";

			textValue += "\n";
		}

		//Save set direction of cube in order.

		for (int i = 0; i < cubes.Count; i++){
			textValue += cubes[i].lineX + ",";
			textValue += cubes[i].lineY + ",";
			textValue += cubes[i].lineZ + ",";
			textValue += "\n";
		}

		File.WriteAllText(savePath, textValue, Encoding.Default);
	}

	/// <summary>
	/// Map-tool scramble that plays animated at speed 45, which makes two 45-degree steps per turn.
	/// </summary>
	public void ShuffleBt(){
		
		stageData = string.Empty;
		shuffleData = string.Empty;
		shuffleList.Clear();

		if (shuffleTimes > 0)
		{
			stageData = MakeshuffleCount(cubeMaxSize, shuffleTimes);
			string[] moveCodes = stageData.Split('|');
			if (moveCodes.Length != 0)
			{
				for (int i = 1; i < moveCodes.Length; i++)
				{
					shuffleList.Add(int.Parse(moveCodes[i]));
				}

			}

		}

		if (shuffleList.Count > 0)
		{
			StartCoroutine(MakeshuffleCube(0, 45));
		}
		
	}

	/// <summary>
	/// Undoes the last player turn by playing its inverse with isUndo true, so the inverse is
	/// neither recorded nor counted. The click sound plays even when the undo is refused.
	/// </summary>
	public void UndoBt(){
		
			AudioClip clip = Resources.Load<AudioClip> ("sound/02");
			SoundManager.PlaySound(clip, 1);
		if (isTurning || isShuffling || moveList.Count <= 0)
		{
			return;
		}

		if (tutorialStep != 0)
		{
			return;
		}

		if (moveList[moveList.Count - 1] < 9)
		{
			if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
			{
				hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MOVECUBE, moveList[moveList.Count - 1] + 9);
			}
			StartCoroutine(RotateXCube(moveList[moveList.Count - 1], 90, false, 30,0, true));
		}
		else if (moveList[moveList.Count - 1] < 18)
		{
			if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
			{
				hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MOVECUBE, moveList[moveList.Count - 1] - 9);
			}
			StartCoroutine(RotateXCube(moveList[moveList.Count - 1] - 9, 90, true, 30, 0, true));
		}
		else if (moveList[moveList.Count - 1] < 27)
		{
			if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
			{
				hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MOVECUBE, moveList[moveList.Count - 1] + 9);
			}
			StartCoroutine(RotateYCube(moveList[moveList.Count - 1] - 18, 90, false, 30, 0, true));
		}
		else if (moveList[moveList.Count - 1] < 36)
		{
			if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
			{
				hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MOVECUBE, moveList[moveList.Count - 1] - 9);
			}
			StartCoroutine(RotateYCube(moveList[moveList.Count - 1] - 27, 90, true, 30, 0, true));
		}
		else if (moveList[moveList.Count - 1] < 45)
		{
			if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
			{
				hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MOVECUBE, moveList[moveList.Count - 1] + 9);
			}
			StartCoroutine(RotateZCube(moveList[moveList.Count - 1] - 36, 90, false, 30, 0, true));
		}
		else if (moveList[moveList.Count - 1] < 54)
		{
			if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
			{
				hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MOVECUBE, moveList[moveList.Count - 1] - 9);
			}
			StartCoroutine(RotateZCube(moveList[moveList.Count - 1] - 45, 90, true, 30, 0, true));
		}
		// The entry is removed at once while the turn is still animating; isTurning blocks another
		// undo until the turn finishes.
		moveList.RemoveAt(moveList.Count-1);



	}

	/// <summary>
	/// Map-tool step: generates a scramble, applies it instantly and saves the result 0.1 s later
	/// through SaveCubeData.
	/// </summary>
	public void MakeBt(){
		
		stageData = string.Empty;
		shuffleData = string.Empty;
		shuffleList.Clear();

		
		if (shuffleTimes > 0)
		{
			stageData = MakeshuffleCount(cubeMaxSize, shuffleTimes);
			string[] moveCodes = stageData.Split('|');
			if (moveCodes.Length != 0)
			{
				for (int i = 1; i < moveCodes.Length; i++)
				{
					shuffleList.Add(int.Parse(moveCodes[i]));
				}
			}
		}

		for (int i = 0; i < shuffleList.Count; i++)
		{
			if (shuffleList[i] < 9)
			{
				RotateXCube_MapTool(shuffleList[i], true);
			}
			else if (shuffleList[i] < 18)
			{
				RotateXCube_MapTool(shuffleList[i] - 9, false);
			}
			else if (shuffleList[i] < 27)
			{
				RotateYCube_MapTool(shuffleList[i] - 18, true);
			}
			else if (shuffleList[i] < 36)
			{
				RotateYCube_MapTool(shuffleList[i] - 27, false);
			}
			else if (shuffleList[i] < 45)
			{
				RotateZCube_MapTool(shuffleList[i] - 36, true);
			}
			else if (shuffleList[i] < 54)
			{
				RotateZCube_MapTool(shuffleList[i] - 45, false);
			}
		}

		StartCoroutine(SaveCubeData());
	}

	/// <summary>
	/// Delays MakeBt by 0.1 s, so each batch step starts from a new coroutine rather than calling
	/// itself directly.
	/// </summary>
	IEnumerator MakeFunc(){
		yield return new WaitForSecondsRealtime(0.1f);
		MakeBt();
	}


	/// <summary>
	/// Decides whether the cube counts as solved for the current style and, if so, ends the round.
	/// It always returns false during a scramble or a hint. Multi, Stage and Simul_1 need every
	/// face complete; the other styles use face-count rules.
	/// </summary>
	public bool SuccessCheck(bool isSound = true){
		if(isShuffling || isItem)return false;
		bool result = true;

		if(hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi  || hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Stage ||hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_1)
		{
			result = Mission_One_SuccessCheck();
		}
		else
		{
			result = OtherMissionSuccessCheck();
		}

		if(result){
			if(isSound){
				AudioClip clip = Resources.Load<AudioClip> ("sound/06");
				SoundManager.PlaySound(clip, 1);
			}
			// A solve clears the undo history, stops the timer, shows the success effect, stops
			// any AI opponent and marks a multiplayer match as ended.
			moveList.Clear();
			timer.isStart = false;
			SuccessShine.SetActive(true);

			if (hDataManager.getInstance.bIsAI)
			{
				FindObjectOfType<CubeAIMove>().StopAIMove();
			}

			if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
			{
				FindObjectOfType<MultiProgress>().isEnd = true;
			}
			
			return true;
		}else{
			return false;
		}
		
	}

	/// <summary>
	/// True only when all six faces are complete, meaning every active sticker from each original
	/// face points the same way.
	/// </summary>
	bool Mission_One_SuccessCheck()
	{
		bool isMatch = true;
		Vector3[] faceDir = new Vector3[6];
		bool[] bFindDir = new bool[6];
		for (int i = 0; i < 6; i++)
		{
			bFindDir[i] = false;
		}
		//앞면, 뒷면, 우, 좌, 위, 아래의 방향 값 찾기
		for (int i = 0; i < CubeBlock.transform.childCount; i++){
			// First pass: takes a reference direction for each of the six sticker slots (children
			// 1 to 6) from the first cube where that sticker is active.
			if(CubeBlock.transform.GetChild(i).GetChild(1).gameObject.activeSelf){
				if (!bFindDir[0])
				{
					faceDir[0] = CubeBlock.transform.GetChild(i).GetChild(1).forward;
					bFindDir[0] = true;
				}
				
			}
			if(CubeBlock.transform.GetChild(i).GetChild(2).gameObject.activeSelf){
				if (!bFindDir[1])
				{
					faceDir[1] = CubeBlock.transform.GetChild(i).GetChild(2).forward;
					bFindDir[1] = true;
				}
			}
			if(CubeBlock.transform.GetChild(i).GetChild(3).gameObject.activeSelf){
				if (!bFindDir[2])
				{
					faceDir[2] = CubeBlock.transform.GetChild(i).GetChild(3).forward;
					bFindDir[2] = true;
				}
			}
			if(CubeBlock.transform.GetChild(i).GetChild(4).gameObject.activeSelf){
				if (!bFindDir[3])
				{
					faceDir[3] = CubeBlock.transform.GetChild(i).GetChild(4).forward;
					bFindDir[3] = true;
				}
			}
			if(CubeBlock.transform.GetChild(i).GetChild(5).gameObject.activeSelf){
				if (!bFindDir[4])
				{
					faceDir[4] = CubeBlock.transform.GetChild(i).GetChild(5).forward;
					bFindDir[4] = true;
				}
			}
			if(CubeBlock.transform.GetChild(i).GetChild(6).gameObject.activeSelf){
				if (!bFindDir[5])
				{
					faceDir[5] = CubeBlock.transform.GetChild(i).GetChild(6).forward;
					bFindDir[5] = true;
				}
			}

			// Stops scanning once all six reference directions have been found.
			bool bAllFound = true;
			for(int j = 0; j < 6; j++)
            {
				if (!bFindDir[j])
				{
					bAllFound = false;
					break;
				}
			}
			if (bAllFound)
				break;
		}



		// Second pass: any active sticker whose forward vector differs from its slot's reference
		// by more than 0.01 in any component makes the result false.
		for (int i = 0; i < CubeBlock.transform.childCount; i++){
			if(CubeBlock.transform.GetChild(i).GetChild(1).gameObject.activeSelf){
				if(System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(1).forward.x - faceDir[0].x) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(1).forward.y - faceDir[0].y) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(1).forward.z - faceDir[0].z) > 0.01f){
					isMatch = false;
					break;
				}
			}
			if(CubeBlock.transform.GetChild(i).GetChild(2).gameObject.activeSelf){
				if(System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(2).forward.x - faceDir[1].x) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(2).forward.y - faceDir[1].y) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(2).forward.z - faceDir[1].z) > 0.01f){
					isMatch = false;
					break;
				}
			}
			if(CubeBlock.transform.GetChild(i).GetChild(3).gameObject.activeSelf){
				if(System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(3).forward.x - faceDir[2].x) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(3).forward.y - faceDir[2].y) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(3).forward.z - faceDir[2].z) > 0.01f){
					isMatch = false;
					break;
				}
			}
			if(CubeBlock.transform.GetChild(i).GetChild(4).gameObject.activeSelf){
				if(System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(4).forward.x - faceDir[3].x) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(4).forward.y - faceDir[3].y) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(4).forward.z - faceDir[3].z) > 0.01f){
					isMatch = false;
					break;
				}
			}
			if(CubeBlock.transform.GetChild(i).GetChild(5).gameObject.activeSelf){
				if(System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(5).forward.x - faceDir[4].x) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(5).forward.y - faceDir[4].y) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(5).forward.z - faceDir[4].z) > 0.01f){
					isMatch = false;
					break;
				}
			}
			if(CubeBlock.transform.GetChild(i).GetChild(6).gameObject.activeSelf){
				if(System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(6).forward.x - faceDir[5].x) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(6).forward.y - faceDir[5].y) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(6).forward.z - faceDir[5].z) > 0.01f){
					isMatch = false;
					break;
				}
			}
		}
		return isMatch;
	}
	/// <summary>
	/// Scores each of the six faces as complete or not, using the same two passes as
	/// Mission_One_SuccessCheck but without stopping at the first mismatch. The Simul styles then
	/// each need a specific number and arrangement of complete faces.
	/// </summary>
	bool OtherMissionSuccessCheck()
	{
		bool isMatch = true;
		Vector3[] faceDir = new Vector3[6];
		bool[] bFindDir = new bool[6];
		bool[] bSuccess = new bool[6];
		for (int i = 0; i < 6; i++)
		{
			bFindDir[i] = false;
			bSuccess[i] = true;
		}
		//앞면, 뒷면, 우, 좌, 위, 아래의 방향 값 찾기
		for (int i = 0; i < CubeBlock.transform.childCount; i++)
		{
			if (CubeBlock.transform.GetChild(i).GetChild(1).gameObject.activeSelf)
			{
				if (!bFindDir[0])
				{
					faceDir[0] = CubeBlock.transform.GetChild(i).GetChild(1).forward;
					bFindDir[0] = true;
				}

			}
			if (CubeBlock.transform.GetChild(i).GetChild(2).gameObject.activeSelf)
			{
				if (!bFindDir[1])
				{
					faceDir[1] = CubeBlock.transform.GetChild(i).GetChild(2).forward;
					bFindDir[1] = true;
				}
			}
			if (CubeBlock.transform.GetChild(i).GetChild(3).gameObject.activeSelf)
			{
				if (!bFindDir[2])
				{
					faceDir[2] = CubeBlock.transform.GetChild(i).GetChild(3).forward;
					bFindDir[2] = true;
				}
			}
			if (CubeBlock.transform.GetChild(i).GetChild(4).gameObject.activeSelf)
			{
				if (!bFindDir[3])
				{
					faceDir[3] = CubeBlock.transform.GetChild(i).GetChild(4).forward;
					bFindDir[3] = true;
				}
			}
			if (CubeBlock.transform.GetChild(i).GetChild(5).gameObject.activeSelf)
			{
				if (!bFindDir[4])
				{
					faceDir[4] = CubeBlock.transform.GetChild(i).GetChild(5).forward;
					bFindDir[4] = true;
				}
			}
			if (CubeBlock.transform.GetChild(i).GetChild(6).gameObject.activeSelf)
			{
				if (!bFindDir[5])
				{
					faceDir[5] = CubeBlock.transform.GetChild(i).GetChild(6).forward;
					bFindDir[5] = true;
				}
			}

			bool bAllFound = true;
			for (int j = 0; j < 6; j++)
			{
				if (!bFindDir[j])
				{
					bAllFound = false;
					break;
				}
			}
			if (bAllFound)
				break;
		}



		for (int i = 0; i < CubeBlock.transform.childCount; i++)
		{
			// A mismatch marks only its own face as incomplete; the other faces are still checked.
			if (CubeBlock.transform.GetChild(i).GetChild(1).gameObject.activeSelf)
			{
				if (System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(1).forward.x - faceDir[0].x) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(1).forward.y - faceDir[0].y) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(1).forward.z - faceDir[0].z) > 0.01f)
				{
					bSuccess[0] = false;
				}
			}
			if (CubeBlock.transform.GetChild(i).GetChild(2).gameObject.activeSelf)
			{
				if (System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(2).forward.x - faceDir[1].x) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(2).forward.y - faceDir[1].y) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(2).forward.z - faceDir[1].z) > 0.01f)
				{
					bSuccess[1] = false;
				}
			}
			if (CubeBlock.transform.GetChild(i).GetChild(3).gameObject.activeSelf)
			{
				if (System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(3).forward.x - faceDir[2].x) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(3).forward.y - faceDir[2].y) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(3).forward.z - faceDir[2].z) > 0.01f)
				{
					bSuccess[2] = false;
				}
			}
			if (CubeBlock.transform.GetChild(i).GetChild(4).gameObject.activeSelf)
			{
				if (System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(4).forward.x - faceDir[3].x) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(4).forward.y - faceDir[3].y) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(4).forward.z - faceDir[3].z) > 0.01f)
				{
					bSuccess[3] = false;
				}
			}
			if (CubeBlock.transform.GetChild(i).GetChild(5).gameObject.activeSelf)
			{
				if (System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(5).forward.x - faceDir[4].x) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(5).forward.y - faceDir[4].y) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(5).forward.z - faceDir[4].z) > 0.01f)
				{
					bSuccess[4] = false;
				}
			}
			if (CubeBlock.transform.GetChild(i).GetChild(6).gameObject.activeSelf)
			{
				if (System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(6).forward.x - faceDir[5].x) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(6).forward.y - faceDir[5].y) > 0.01f || System.Math.Abs(CubeBlock.transform.GetChild(i).GetChild(6).forward.z - faceDir[5].z) > 0.01f)
				{
					bSuccess[5] = false;
				}
			}
		}
		// Simul_2: exactly one complete face.
		if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_2)
		{
			int count = 0;
			for (int i = 0; i < 6; i++)
			{
				if (bSuccess[i])
				{
					count++;
				}
			}
			if (count == 1)
			{
				isMatch = true;
			}
			else
			{
				isMatch = false;
			}



		}
		else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_3)
		{
			// Simul_3: exactly two complete faces that are not opposite. The opposite pairs are
			// slots 0/1, 2/3 and 4/5, since children 1/2, 3/4 and 5/6 sit on the two ends of one
			// axis.
			int count = 0;
			for (int i = 0; i < 6; i++)
			{
				if (bSuccess[i])
				{
					count++;
				}
			}
			if (count == 2)
			{
				if ((bSuccess[0] && bSuccess[1]) || (bSuccess[2] && bSuccess[3]) || (bSuccess[4] && bSuccess[5]))
				{
					isMatch = false;
				}
				else
				{
					isMatch = true;
				}
			}
			else
			{
				isMatch = false;
			}
		}
		else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_4)
		{
			// Simul_4: exactly two complete faces, and they are opposite.
			int count = 0;
			for (int i = 0; i < 6; i++)
			{
				if (bSuccess[i])
				{
					count++;
				}
			}
			if (count == 2)
			{
				if ((bSuccess[0] && bSuccess[1]) || (bSuccess[2] && bSuccess[3]) || (bSuccess[4] && bSuccess[5]))
				{
					isMatch = true;
				}
				else
				{
					isMatch = false;
				}
			}
			else
			{
				isMatch = false;
			}

		}
		else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_5)
		{
			// Simul_5: exactly three complete faces. The twelve triples listed are exactly those
			// that contain an opposite pair, so true means three mutually adjacent faces.
			int count = 0;
			for (int i = 0; i < 6; i++)
			{
				if (bSuccess[i])
				{
					count++;
				}
			}
			if (count == 3)
			{
				if ((bSuccess[2] && bSuccess[1] && bSuccess[3])
					|| (bSuccess[1] && bSuccess[3] && bSuccess[0])
					|| (bSuccess[3] && bSuccess[0] && bSuccess[2])
					|| (bSuccess[1] && bSuccess[2] && bSuccess[0])
					|| (bSuccess[1] && bSuccess[4] && bSuccess[0])
					|| (bSuccess[4] && bSuccess[0] && bSuccess[5])
					|| (bSuccess[0] && bSuccess[5] && bSuccess[1])
					|| (bSuccess[5] && bSuccess[1] && bSuccess[4])
					|| (bSuccess[2] && bSuccess[3] && bSuccess[4])
					|| (bSuccess[2] && bSuccess[3] && bSuccess[5])
					|| (bSuccess[4] && bSuccess[5] && bSuccess[2])
					|| (bSuccess[4] && bSuccess[5] && bSuccess[3]))
				{
					isMatch = false;
				}
				else
				{
					isMatch = true;
				}
			}
			else
			{
				isMatch = false;
			}
		}
		else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_6)
		{
			// Simul_6: exactly three complete faces that include an opposite pair.
			int count = 0;
			for (int i = 0; i < 6; i++)
			{
				if (bSuccess[i])
				{
					count++;
				}
			}
			if (count == 3)
			{
				if ((bSuccess[2] && bSuccess[1] && bSuccess[3])
					|| (bSuccess[1] && bSuccess[3] && bSuccess[0])
					|| (bSuccess[3] && bSuccess[0] && bSuccess[2])
					|| (bSuccess[1] && bSuccess[2] && bSuccess[0])
					|| (bSuccess[1] && bSuccess[4] && bSuccess[0])
					|| (bSuccess[4] && bSuccess[0] && bSuccess[5])
					|| (bSuccess[0] && bSuccess[5] && bSuccess[1])
					|| (bSuccess[5] && bSuccess[1] && bSuccess[4])
					|| (bSuccess[2] && bSuccess[3] && bSuccess[4])
					|| (bSuccess[2] && bSuccess[3] && bSuccess[5])
					|| (bSuccess[4] && bSuccess[5] && bSuccess[2])
					|| (bSuccess[4] && bSuccess[5] && bSuccess[3]))
				{
					isMatch = true;
				}
				else
				{
					isMatch = false;
				}
			}
			else
			{
				isMatch = false;
			}
		}
		else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_7)
		{
			// Simul_7: exactly four complete faces whose two incomplete faces are not opposite.
			int count = 0;
			for (int i = 0; i < 6; i++)
			{
				if (bSuccess[i])
				{
					count++;
				}
			}
			if (count == 4)
			{
				if ((!bSuccess[0] && !bSuccess[1]) || (!bSuccess[2] && !bSuccess[3]) || (!bSuccess[4] && !bSuccess[5]))
				{
					isMatch = false;
				}
				else
				{
					isMatch = true;
				}
			}
			else
			{
				isMatch = false;
			}
		}
		else if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Simul_8)
		{
			// Simul_8: exactly four complete faces whose two incomplete faces are opposite.
			int count = 0;
			for (int i = 0; i < 6; i++)
			{
				if (bSuccess[i])
				{
					count++;
				}
			}
			if (count == 4)
			{
				if ((!bSuccess[0] && !bSuccess[1]) || (!bSuccess[2] && !bSuccess[3]) || (!bSuccess[4] && !bSuccess[5]))
				{
					isMatch = true;
				}
				else
				{
					isMatch = false;
				}
			}
			else
			{
				isMatch = false;
			}
		}

		// A style not matched above leaves isMatch at its starting value of true.
		return isMatch;
	}
	


	/// <summary>
	/// Map-tool scramble chain that records each turn as a player move. It waits 90 / speed × 0.04
	/// s (about 0.12 s at speed 30 and 60 fps) before each turn, and saves the layout once the list
	/// is used up.
	/// </summary>
	IEnumerator TestShuffle(int listIdx, int speed){
		yield return new WaitForSecondsRealtime((float)90 / (float)speed * 0.04f  * Time.deltaTime * 60);
		if(shuffleList.Count > listIdx){
			isShuffling = true;
			
			
			if (shuffleList[listIdx] < 9)
			{
				StartCoroutine(RotateXCube(shuffleList[listIdx], 90, true, speed, listIdx));
			}
			else if (shuffleList[listIdx] < 18)
			{
				StartCoroutine(RotateXCube(shuffleList[listIdx] - 9, 90, false, speed, listIdx));
			}
			else if (shuffleList[listIdx] < 27)
			{
				StartCoroutine(RotateYCube(shuffleList[listIdx] - 18, 90, true, speed, listIdx));
			}
			else if (shuffleList[listIdx] < 36)
			{
				StartCoroutine(RotateYCube(shuffleList[listIdx] - 27, 90, false, speed, listIdx));
			}
			else if (shuffleList[listIdx] < 45)
			{
				StartCoroutine(RotateZCube(shuffleList[listIdx] - 36, 90, true, speed, listIdx));
			}
			else if (shuffleList[listIdx] < 54)
			{
				StartCoroutine(RotateZCube(shuffleList[listIdx] - 45, 90, false, speed, listIdx));
			}
			
		}else{
			isShuffling = false;
			StartCoroutine(SaveCubeData());
		}
	}

	/// <summary>
	/// In multiplayer it shows the multiplayer result popup with 1; otherwise it opens the pause
	/// screen unless the result or shop screen is already up.
	/// </summary>
	public void onResumeCheck()
	{
		if (hDataManager.getInstance.gameStyle == (int)e_GameStyle.eGameStyle_Multi)
		{
			FindObjectOfType<MultiResultObject>().SetResultPopup(1);
			return;
		}

		

		if (ResultObject.activeSelf || shopObject.activeSelf)
		{
			return;
		}
		_pauseBt.GetComponent<PauseBt>().PauseBtClick();
	}

	/// <summary>
	/// Checks tutorialStep every 0.1 s. When it reaches 2, the field of view resets to 80 and the
	/// step-one guide is replaced by the step-two guide.
	/// </summary>
	IEnumerator tutorialStepOne()
	{
		yield return new WaitForSecondsRealtime(0.1f);
		if (tutorialStep == 1)
		{
			StartCoroutine(tutorialStepOne());
		}else if (tutorialStep == 2)
		{
			Camera.main.fieldOfView = 80;
			_TutorialStepOneSpine.SetActive(false);
			_TutorialStepTwoObj.SetActive(true);
			StopCoroutine(tutorialStepOne());
			StartCoroutine(tutorialStepTwo());
		}


	}
	/// <summary>
	/// When the step reaches 3, the whole-cube orientation resets, the step-four guide object is
	/// shown, and polling continues in tutorialStepThree.
	/// </summary>
	IEnumerator tutorialStepTwo()
	{
		yield return new WaitForSecondsRealtime(0.1f);
		if (tutorialStep == 2)
		{
			StartCoroutine(tutorialStepTwo());
		}
		else if (tutorialStep == 3)
		{
			TouchCheckParent.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
			CubeBlock.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
			_TutorialStepTwoObj.SetActive(false);
			_TutorialStepFourObj.SetActive(true);
			StartCoroutine(tutorialStepThree());
		}


	}
	/// <summary>
	/// When the step reaches 4, every guide object is hidden and tutorialStep returns to 0, which
	/// ends the tutorial and unblocks all gestures.
	/// </summary>
	IEnumerator tutorialStepThree()
	{
		yield return new WaitForSecondsRealtime(0.1f);
		if (tutorialStep == 3)
		{
			StartCoroutine(tutorialStepThree());
		}
		else if (tutorialStep == 4)
		{
			_TutorialStepOneSpine.SetActive(false);
			_TutorialStepTwoObj.SetActive(false);
			_TutorialStepThreeObj.SetActive(false);
			_TutorialStepFourObj.SetActive(false);
			tutorialStep = 0;
		}
	}
	/// <summary>
	/// Keeps polling until tutorialStep reaches 5; it then hides every guide and sets the step back
	/// to 0.
	/// </summary>
	IEnumerator tutorialStepFour()
	{
		yield return new WaitForSecondsRealtime(0.1f);
		if (tutorialStep == 4)
		{
			StartCoroutine(tutorialStepFour());
		}
		else if (tutorialStep == 5)
		{
			_TutorialStepOneSpine.SetActive(false);
			_TutorialStepTwoObj.SetActive(false);
			_TutorialStepThreeObj.SetActive(false);
			_TutorialStepFourObj.SetActive(false);
			tutorialStep = 0;
		}
	}
}
