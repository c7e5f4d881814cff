/*
 * Builds and animates an opponent's 3x3x3 cube and, in AI matches, plays that opponent. Start
 * builds solved pieces under OppCubeBlock, reads a move list from hDataManager and replays it as a
 * shuffle. Each move code picks an axis, a direction and a layer, and RotateXCube, RotateYCube or
 * RotateZCube turn the matching pieces in 30-degree steps, then update their layer indices.
 * AISolve treats oppShuffleList as a stack: each step undoes the last move or, by chance, adds a
 * wrong move plus its inverse. After each finished turn SuccessCheck compares face directions, and
 * a solved cube or an emptied list shows the result popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CubeAIMove : MonoBehaviour
{
    /// <summary>
    /// Seconds AISolve waits before its next step. Start picks 0.5 to 2, and each step then picks
    /// 0.5 to 1.5.
    /// </summary>
    float delayTime;
    /// <summary>
    /// One entry per piece. Its line indices (1 to 3 on a 3x3x3 cube) give the layer the piece sits
    /// in on each axis, and the Rotate methods pick pieces by them.
    /// </summary>
    List<CubeData> oppCubes = new List<CubeData>();
    /// <summary>
    /// Move codes from 0 to 53. Each block of nine is one axis and direction, in the order X true,
    /// X false, Y true, Y false, Z true, Z false, and the remainder is the layer. The last entry is
    /// the next move AISolve undoes.
    /// </summary>
    List<int> oppShuffleList = new List<int>();
    //3x3x3큐브 기준
    string shuffleData;
    public GameObject _progressTime;
    public GameObject ResultObject;
    public GameObject OppCubeBlock;
    public GameObject _successShine;

    /// <summary>
    /// Set once by AIMovingStart, so AISolve is started at most once through it.
    /// </summary>
    public bool IsAIStart;
    /// <summary>
    /// Set by StopAIMove. Once it is true, AISolve and the end-of-turn result checks stop acting.
    /// </summary>
    bool _isFinish;
    /// <summary>
    /// While true, Update spins the whole opponent cube. CreateOppCube turns it on at the end of
    /// every build.
    /// </summary>
    bool _isCubesRotate;
    private void Awake()
    {
        _isCubesRotate = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        _isFinish = false;
        IsAIStart = false;
        delayTime = Random.Range(0.5f, 2f);
        // Pieces must exist before OppCubeSetting starts the shuffle, because each turn selects
        // its pieces from oppCubes.
        CreateOppCube(3);
        OppCubeSetting();
        // Only AI matches start the solver. Otherwise the cube moves only through OppMoveCube and
        // OppItem.
        if (hDataManager.getInstance.bIsAI) StartCoroutine(AImoveActionCo());
    }
    public void Update()
    {
        // 60 degrees per second. Scaling by frame time keeps the speed the same at any frame rate.
        if (_isCubesRotate) transform.Rotate(transform.up, Time.deltaTime * 60);
    }
    IEnumerator AImoveActionCo()
    {
        // WaitForSecondsRealtime ignores Time.timeScale, so the five seconds pass even when game
        // time is paused.
        yield return new WaitForSecondsRealtime(5f);
        AIMovingStart();
    }
    public void OppCubeSetting()
    {
        string data = hDataManager.getInstance.GetMultiData(hDataManager.getInstance.iMultiDataKind);
        // Field 2 is the level and field 4 the shuffle. Fewer than five comma fields throws when
        // indexed, and a non-numeric level throws in int.Parse.
        string[] datasep = data.Split(',');
        int level = int.Parse(datasep[2]);
        shuffleData = datasep[4];
        // Level 0 leaves the list empty, so no shuffle plays and AISolve shows the result on its
        // first step.
        if (level > 0)
        {
            string[] shuffles = shuffleData.Split('|');
            if (shuffles.Length > 0)
            {
                // Starts at 1, so the first '|' field is skipped. For example, a shuffle field of
                // x|3|20 adds 3, then 20.
                for (int i = 1; i < shuffles.Length; i++)
                {
                    oppShuffleList.Add(int.Parse(shuffles[i]));
                }
            }
        }
        // Index 0 starts the chain. Each step schedules the next one until the list runs out.
        StartCoroutine(OppCubeShuffle(0));
    }

    public void OppItem(string data)
    {
        // Removes every current piece. Unity destroys them at the end of the frame, after the new
        // pieces below have been added.
        for (int i = OppCubeBlock.transform.childCount - 1; i >= 0; i--)
        {
            GameObject.Destroy(OppCubeBlock.transform.GetChild(i).gameObject);
        }
        oppCubes.Clear();
        _isCubesRotate = false;
        // The rebuilt cube starts from identity orientation. CreateOppCube then turns spinning
        // back on, so the false above lasts only until then.
        transform.rotation = Quaternion.Euler(0, 0, 0);
        CreateOppCube(3);
        // Applies move code 1 (X layer 1, direction true) to the fresh solved cube as a shuffle
        // turn, so oppShuffleList is left unchanged.
        StartCoroutine(RotateXCube(1, 90, true, true));
    }
    IEnumerator OppCubeShuffle(int idx)
    {
        // At 60 fps deltaTime is about 1/60, which makes the wait about 0.2 s. It scales with the
        // frame time of the frame the step starts in.
        yield return new WaitForSecondsRealtime(0.2f * Time.deltaTime * 60);
        // Past the end of the list the chain simply stops.
        if (idx < oppShuffleList.Count)
        {
            // Same code table as OppMoveCube. A code of 54 or more starts no turn but still
            // advances the chain.
            if (oppShuffleList[idx] < 9)
            {
                StartCoroutine(RotateXCube(oppShuffleList[idx], 90, true, true));
            }
            else if (oppShuffleList[idx] < 18)
            {
                StartCoroutine(RotateXCube(oppShuffleList[idx] - 9, 90, false, true));
            }
            else if (oppShuffleList[idx] < 27)
            {
                StartCoroutine(RotateYCube(oppShuffleList[idx] - 18, 90, true, true));
            }
            else if (oppShuffleList[idx] < 36)
            {
                StartCoroutine(RotateYCube(oppShuffleList[idx] - 27, 90, false, true));
            }
            else if (oppShuffleList[idx] < 45)
            {
                StartCoroutine(RotateZCube(oppShuffleList[idx] - 36, 90, true, true));
            }
            else if (oppShuffleList[idx] < 54)
            {
                StartCoroutine(RotateZCube(oppShuffleList[idx] - 45, 90, false, true));
            }

            // Started right after the turn begins, not after it ends. Only the wait above
            // separates turns, and each turn takes three 0.02 s steps.
            StartCoroutine(OppCubeShuffle(idx + 1));
        }

    }

    IEnumerator AISolve()
    {
        yield return new WaitForSecondsRealtime(delayTime);
        // The match may have ended while this step waited.
        if (_isFinish) yield break;
        delayTime = Random.Range(0.5f, 1.5f);
        // The int Range max is exclusive, so Rand is 1 to 100 and the undo happens with a
        // successPercent-in-100 chance.
        int Rand = Random.Range(1, 101);
        int successPercent = 55;
        // Unity's null test. Without a progress object the chance stays 55. A higher gage lowers
        // it: gage 20 gives 40, and gage 2 gives 60.
        if (_progressTime)
        {
            if (_progressTime.GetComponent<MultiProgress>().gage > 24) successPercent = 35;
            else if (_progressTime.GetComponent<MultiProgress>().gage > 18) successPercent = 40;
            else if (_progressTime.GetComponent<MultiProgress>().gage > 12) successPercent = 45;
            else if (_progressTime.GetComponent<MultiProgress>().gage > 6) successPercent = 50;
            else if (_progressTime.GetComponent<MultiProgress>().gage > 3) successPercent = 55;
            else successPercent = 60;
        }
        // An empty list (level 0) has nothing to undo: the cube is solved, so the result shows.
        if (oppShuffleList.Count == 0)
        {
            ResultObject.SetActive(true);
            FindObjectOfType<MultiResultObject>().SetResultPopup(1);
            yield break;
        }
        // Every branch below reads the last list entry.
        if (Rand <= successPercent)//successPercent 확률로 마지막 단계를 통과
        {
            //마지막 큐브 진행
            if (oppShuffleList[oppShuffleList.Count - 1] < 9)
            {
                // Undo turns the same layer the other way. IsShuffle is false, so the turn removes
                // this entry from the list when it ends.
                StartCoroutine(RotateXCube(oppShuffleList[oppShuffleList.Count - 1], 90, false, false));
            }
            else if (oppShuffleList[oppShuffleList.Count - 1] < 18)
            {
                StartCoroutine(RotateXCube(oppShuffleList[oppShuffleList.Count - 1] - 9, 90, true, false));
            }
            else if (oppShuffleList[oppShuffleList.Count - 1] < 27)
            {
                StartCoroutine(RotateYCube(oppShuffleList[oppShuffleList.Count - 1] - 18, 90, false, false));
            }
            else if (oppShuffleList[oppShuffleList.Count - 1] < 36)
            {
                StartCoroutine(RotateYCube(oppShuffleList[oppShuffleList.Count - 1] - 27, 90, true, false));
            }
            else if (oppShuffleList[oppShuffleList.Count - 1] < 45)
            {
                StartCoroutine(RotateZCube(oppShuffleList[oppShuffleList.Count - 1] - 36, 90, false, false));
            }
            else if (oppShuffleList[oppShuffleList.Count - 1] < 54)
            {
                StartCoroutine(RotateZCube(oppShuffleList[oppShuffleList.Count - 1] - 45, 90, true, false));
            }

        }
        else
        {
            //아닌경우는 랜덤으로 마지막 단계 왜곡
            AddRandomShuffle();
            // The entry read here is the randomMove just appended, so its inverse stays behind as the
            // new last move.
            if (oppShuffleList[oppShuffleList.Count - 1] < 9)
            {
                // Example: the list ends ..., 11, 2. This plays the turn of code 11, and the
                // rotation then drops the 2, leaving 11 to be undone later.
                StartCoroutine(RotateXCube(oppShuffleList[oppShuffleList.Count - 1], 90, false, false));
            }
            else if (oppShuffleList[oppShuffleList.Count - 1] < 18)
            {
                StartCoroutine(RotateXCube(oppShuffleList[oppShuffleList.Count - 1] - 9, 90, true, false));
            }
            else if (oppShuffleList[oppShuffleList.Count - 1] < 27)
            {
                StartCoroutine(RotateYCube(oppShuffleList[oppShuffleList.Count - 1] - 18, 90, false, false));
            }
            else if (oppShuffleList[oppShuffleList.Count - 1] < 36)
            {
                StartCoroutine(RotateYCube(oppShuffleList[oppShuffleList.Count - 1] - 27, 90, true, false));
            }
            else if (oppShuffleList[oppShuffleList.Count - 1] < 45)
            {
                StartCoroutine(RotateZCube(oppShuffleList[oppShuffleList.Count - 1] - 36, 90, false, false));
            }
            else if (oppShuffleList[oppShuffleList.Count - 1] < 54)
            {
                StartCoroutine(RotateZCube(oppShuffleList[oppShuffleList.Count - 1] - 45, 90, true, false));
            }
        }
        // Count is read before the just-started turn removes its entry. So 1 here means that turn
        // is the last undo, and the result shows at once.
        if (!_isFinish)
        {
            if (oppShuffleList.Count > 1)
            {
                // Each step starts the next. The wait at the top of the method keeps steps apart.
                StartCoroutine(AISolve());
            }
            else
            {
                ResultObject.SetActive(true);
                FindObjectOfType<MultiResultObject>().SetResultPopup(1);
            }
        }
    }
    /// <summary>
    /// Builds num by num by num pieces centred on the world origin, showing only outward faces.
    /// Each piece goes into oppCubes with 1-based layer indices.
    /// </summary>
    void CreateOppCube(int num)
    {

        //큐브 셋팅 0번 가운데 7번 왼쪽위
        //transform numx같음 z작아지는방향, numy같음 y증가 numz같음 z감소
        float cubesize = 1f / (float)(num) * 0.05f;//큐브하나 크기

        // numz sets the x position, numy the y position and numx the z position. So lineX follows
        // x, lineY follows y and lineZ follows z.
        for (int numx = 0; numx < num; numx++)
        {
            for (int numy = 0; numy < num; numy++)
            {
                for (int numz = 0; numz < num; numz++)
                {
                    GameObject game = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/CubeObject0"));
                    int position = num;
                    // Even sizes are offset by half a piece. For 2, position is 1, giving pieces
                    // at -0.5 and +0.5 piece widths.
                    if (num % 2 == 0)
                    {
                        position -= 1;
                        game.transform.position = new Vector3((-position * cubesize * 0.5f) + numz * cubesize, (-position * cubesize * 0.5f) + numy * cubesize, (-position * cubesize * 0.5f) + numx * cubesize);
                    }
                    else
                    {
                        // For odd sizes the int cast truncates. For 3 the offset is (int)(-1.5) =
                        // -1, so pieces sit at -1, 0 and +1 widths, each about 0.0167 here.
                        game.transform.position = new Vector3(((int)(-position * 0.5f) * cubesize) + numz * cubesize, ((int)(-position * 0.5f) * cubesize) + numy * cubesize, ((int)(-position * 0.5f) * cubesize) + numx * cubesize);
                    }

                    game.transform.localScale = new Vector3(cubesize, cubesize, cubesize);
                    // Assigning transform.parent keeps the world position. The block therefore
                    // stays centred on the origin the Rotate methods turn around.
                    game.transform.parent = OppCubeBlock.transform;
                    // Overwritten below by the OppCubes layer.
                    game.layer = 17;

                    // Children 1 to 6 are faces: 3/4 cover the x ends, 5/6 the y ends and 1/2 the
                    // z ends. Inner sides stay hidden, and SuccessCheck reads only active faces.
                    if (numz == num - 1) game.transform.GetChild(3).gameObject.SetActive(true);
                    else if (numz == 0) game.transform.GetChild(4).gameObject.SetActive(true);

                    if (numy == num - 1) game.transform.GetChild(5).gameObject.SetActive(true);
                    else if (numy == 0) game.transform.GetChild(6).gameObject.SetActive(true);

                    if (numx == num - 1) game.transform.GetChild(1).gameObject.SetActive(true);
                    else if (numx == 0) game.transform.GetChild(2).gameObject.SetActive(true);

                    CubeData cube = new CubeData(game, numz + 1, numy + 1, numx + 1);
                    oppCubes.Add(cube);
                }
            }
        }

        OppCubeBlock.gameObject.layer = LayerMask.NameToLayer("OppCubes");
        // Includes the block itself. The default call skips inactive objects, so hidden faces keep
        // their prefab layer.
        Transform[] childTransforms = OppCubeBlock.GetComponentsInChildren<Transform>();
        foreach (Transform childTransform in childTransforms)
        {
            childTransform.gameObject.layer = LayerMask.NameToLayer("OppCubes");
        }
        _isCubesRotate = true;
    }
    /// <summary>
    /// Turns every piece with lineX == lineNum by rotateSpeed degrees per 0.02 s around world origin,
    /// chaining itself until count degrees are done; 90 at 30 takes three steps.
    /// </summary>
    IEnumerator RotateXCube(int lineNum, int count, bool direction, bool IsShuffle, int rotateSpeed = 30)
    {
        for (int cube = 0; cube < oppCubes.Count; cube++)
        {
            if (oppCubes[cube].lineX == lineNum)
            {
                if (direction)
                {
                    // Direction true turns about +right and false about -right. The Y and Z
                    // methods use their own sign choices.
                    oppCubes[cube].cubeObject.transform.RotateAround(Vector3.zero, OppCubeBlock.transform.right, rotateSpeed);
                }
                else
                {
                    oppCubes[cube].cubeObject.transform.RotateAround(Vector3.zero, -OppCubeBlock.transform.right, rotateSpeed);
                }
            }
        }
        yield return new WaitForSecondsRealtime(0.02f);
        // Remaining degrees. For 90 at 30 the values run 60, then 30, then 0, which stops the
        // chain.
        if (count - rotateSpeed > 0)
        {
            StartCoroutine(RotateXCube(lineNum, count - rotateSpeed, direction, IsShuffle, rotateSpeed));
        }
        else
        {
            //한턴끝
            //lineX 고정 = x축 lineY증감 lineZ증감
            //방향에 따라 y,z축 줄어들고 증가
            for (int cube = 0; cube < oppCubes.Count; cube++)
            {
                if (oppCubes[cube].lineX == lineNum)
                {
                    // One quarter step maps (Y, Z) to (4 - Z, Y), for example
                    // (1,3)→(1,1)→(3,1)→(3,3)→(1,3). Direction false runs the step three times,
                    // which equals one step the other way. The 4 fits indices 1 to 3.
                    int cnt = 1; if (!direction) cnt = 3;
                    for (int i = 0; i < cnt; i++)
                    {
                        // Y is overwritten first, so Z must take the saved old Y.
                        int backup = oppCubes[cube].lineY;
                        SetCubeLineY(cube, (4 - oppCubes[cube].lineZ));
                        SetCubeLineZ(cube, backup);
                    }
                }
            }

            if (!IsShuffle)
            {
                // Undo turns pop the entry AISolve read. Shuffle, OppItem and OppMoveCube turns
                // leave the list alone.
                oppShuffleList.RemoveAt(oppShuffleList.Count - 1);
            }
            // Checked after every turn, shuffle ones included, but only acts in AI matches that
            // have not ended.
            if (SuccessCheck() && hDataManager.getInstance.bIsAI && !_isFinish)
            {
                StopAIMove();
                ResultObject.SetActive(true);
                FindObjectOfType<MultiResultObject>().SetResultPopup(1);
            }
        }
    }
    /// <summary>
    /// Same scheme as RotateXCube for lineY layers. Direction true turns about -up, and the count
    /// &gt; rotateSpeed test still gives three steps for 90 at 30.
    /// </summary>
    IEnumerator RotateYCube(int lineNum, int count, bool direction, bool IsShuffle, int rotateSpeed = 30)
    {
        for (int cube = 0; cube < oppCubes.Count; cube++)
        {
            if (oppCubes[cube].lineY == lineNum)
            {
                if (direction)
                {
                    oppCubes[cube].cubeObject.transform.RotateAround(Vector3.zero, -OppCubeBlock.transform.up, rotateSpeed);
                }
                else
                {
                    oppCubes[cube].cubeObject.transform.RotateAround(Vector3.zero, OppCubeBlock.transform.up, rotateSpeed);
                }
            }
        }
        yield return new WaitForSecondsRealtime(0.02f);
        if (count > rotateSpeed)
        {
            StartCoroutine(RotateYCube(lineNum, count - rotateSpeed, direction, IsShuffle, rotateSpeed));

        }
        else
        {
            for (int cube = 0; cube < oppCubes.Count; cube++)
            {
                if (oppCubes[cube].lineY == lineNum)
                {
                    // One step maps (X, Z) to (4 - Z, X). Direction false repeats it three times.
                    int cnt = 1; if (!direction) cnt = 3;
                    for (int i = 0; i < cnt; i++)
                    {
                        int backup = oppCubes[cube].lineX;
                        SetCubeLineX(cube, (4 - oppCubes[cube].lineZ));
                        SetCubeLineZ(cube, backup);
                    }
                }
            }
            if (!IsShuffle)
            {
                oppShuffleList.RemoveAt(oppShuffleList.Count - 1);
            }
            if (SuccessCheck() && hDataManager.getInstance.bIsAI && !_isFinish)
            {
                StopAIMove();
                ResultObject.SetActive(true);
                FindObjectOfType<MultiResultObject>().SetResultPopup(1);
            }
        }
    }
    /// <summary>
    /// Same scheme as RotateXCube for lineZ layers, turning about forward for direction true.
    /// </summary>
    IEnumerator RotateZCube(int lineNum, int count, bool direction, bool IsShuffle, int rotateSpeed = 30)
    {
        for (int cube = 0; cube < oppCubes.Count; cube++)
        {
            if (oppCubes[cube].lineZ == lineNum)
            {
                if (direction)
                {
                    oppCubes[cube].cubeObject.transform.RotateAround(Vector3.zero, OppCubeBlock.transform.forward, rotateSpeed);
                }
                else
                {
                    oppCubes[cube].cubeObject.transform.RotateAround(Vector3.zero, -OppCubeBlock.transform.forward, rotateSpeed);
                }
            }
        }
        yield return new WaitForSecondsRealtime(0.02f);
        if (count > rotateSpeed)
        {
            StartCoroutine(RotateZCube(lineNum, count - rotateSpeed, direction, IsShuffle, rotateSpeed));
        }
        else
        {
            for (int cube = 0; cube < oppCubes.Count; cube++)
            {
                if (oppCubes[cube].lineZ == lineNum)
                {
                    // One step maps (X, Y) to (4 - Y, X). Direction false repeats it three times.
                    int cnt = 1; if (!direction) cnt = 3;
                    for (int i = 0; i < cnt; i++)
                    {
                        int backup = oppCubes[cube].lineX;
                        SetCubeLineX(cube, (4 - oppCubes[cube].lineY));
                        SetCubeLineY(cube, backup);
                    }
                }
            }
            if (!IsShuffle)
            {
                oppShuffleList.RemoveAt(oppShuffleList.Count - 1);
            }
            if (SuccessCheck() && hDataManager.getInstance.bIsAI && !_isFinish)
            {
                StopAIMove();
                ResultObject.SetActive(true);
                FindObjectOfType<MultiResultObject>().SetResultPopup(1);
            }
        }
    }
    /// <summary>
    /// Appends the inverse of a random layer 1 to 3 move, then the move itself. AISolve then plays
    /// the move's inverse turn, so the inverse entry is left to undo later.
    /// </summary>
    void AddRandomShuffle()
    {
        // 1 to 6 picks the axis and direction. The int Range max is exclusive.
        int num = Random.Range(1, 7);
        int randomMove = 1;
        int invert = 1;
        if (num == 1) //x +		axis
        {
            randomMove = Random.Range(1, 4);
        }
        else if (num == 2)// x - axis
        {
            randomMove = Random.Range(1, 4) + 9;
        }
        else if (num == 3)// y + axis
        {
            randomMove = Random.Range(1, 4) + 18;
        }
        else if (num == 4)// y - axis 
        {
            randomMove = Random.Range(1, 4) + 27;
        }
        else if (num == 5)// z + axis
        {
            randomMove = Random.Range(1, 4) + 36;
        }
        else if (num == 6)// z - axis 
        {
            randomMove = Random.Range(1, 4) + 45;
        }

        // The inverse flips the direction block: 1–3 become 10–12, 10–12 become 1–3, 19–21 become
        // 28–30, and so on. For example, 20 gives 29.
        if (randomMove < 5)
        {
            invert = randomMove + 9;
        }
        else if (randomMove < 14)
        {
            invert = randomMove - 9;
        }
        else if (randomMove < 23)
        {
            invert = randomMove + 9;
        }
        else if (randomMove < 32)
        {
            invert = randomMove - 9;
        }
        else if (randomMove < 41)
        {
            invert = randomMove + 9;
        }
        else if (randomMove < 50)
        {
            invert = randomMove - 9;
        }



        // Order matters: randomMove must be last, because AISolve reads the last entry.
        oppShuffleList.Add(invert);
        oppShuffleList.Add(randomMove);
    }

    /// <summary>
    /// CubeData is a struct, so the list indexer returns a copy. The changed copy must be written
    /// back into the list.
    /// </summary>
    void SetCubeLineX(int listIdx, int value)
    {
        CubeData cube = oppCubes[listIdx];
        cube.lineX = value;
        oppCubes[listIdx] = cube;
    }
    void SetCubeLineY(int listIdx, int value)
    {
        CubeData cube = oppCubes[listIdx];
        cube.lineY = value;
        oppCubes[listIdx] = cube;
    }
    void SetCubeLineZ(int listIdx, int value)
    {
        CubeData cube = oppCubes[listIdx];
        cube.lineZ = value;
        oppCubes[listIdx] = cube;
    }
    /// <summary>
    /// Plays a move code as a shuffle turn, so oppShuffleList is unchanged while the end-of-turn
    /// success check still runs. Non-numeric input throws in int.Parse.
    /// </summary>
    public void OppMoveCube(string movekind)
    {
        int moveInfo = int.Parse(movekind);
        if (moveInfo < 9)
        {
            StartCoroutine(RotateXCube(moveInfo - 0, 90, true, true));
        }
        else if (moveInfo < 18)
        {
            StartCoroutine(RotateXCube(moveInfo - 9, 90, false, true));
        }
        else if (moveInfo < 27)
        {
            StartCoroutine(RotateYCube(moveInfo - 18, 90, true, true));
        }
        else if (moveInfo < 36)
        {
            StartCoroutine(RotateYCube(moveInfo - 27, 90, false, true));
        }
        else if (moveInfo < 45)
        {
            StartCoroutine(RotateZCube(moveInfo - 36, 90, true, true));
        }
        else if (moveInfo < 54)
        {
            StartCoroutine(RotateZCube(moveInfo - 45, 90, false, true));
        }
    }
    /// <summary>
    /// Shows the result unless ResultObject and _successShine are both already active.
    /// </summary>
    public void OppSuccess(string data)
    {
        if(!ResultObject.activeSelf || !_successShine.activeSelf)
        {
            ResultObject.SetActive(true);
            FindObjectOfType<MultiResultObject>().SetResultPopup(1);
        }
    }
    /// <summary>
    /// Repeated calls do nothing once a solve has started.
    /// </summary>
    public void AIMovingStart()
    {
        if (IsAIStart) return;
        IsAIStart = true;
        StartCoroutine(AISolve());
    }
    public void StopAIMove()
    {
        StopCoroutine(OppCubeShuffle(0));
        StopCoroutine(AISolve());
        // AISolve checks this flag after each wait and again at its end, so no new step starts
        // once it is set.
        _isFinish = true;
    }
    /// <summary>
    /// The cube counts as solved when, for each face child index from 1 to 6, every active face
    /// with that index points the same way.
    /// </summary>
    public bool SuccessCheck()
    {
        bool SuccessFlag = true;
        Vector3[] fronts = new Vector3[6];
        bool[] found = new bool[6];
        for (int i = 0; i < 6; i++) found[i] = false;

        // First pass: takes the forward vector of the first active face of each index as its
        // reference, and stops once all six have one.
        for (int i = 0; i < OppCubeBlock.transform.childCount; i++)//전체 cube오브젝트 돌리기
        {
            if (OppCubeBlock.transform.GetChild(i).GetChild(1).gameObject.activeSelf)
            {
                if (!found[0])
                {
                    fronts[0] = OppCubeBlock.transform.GetChild(i).GetChild(1).forward;
                    found[0] = true;
                }
            }
            if (OppCubeBlock.transform.GetChild(i).GetChild(2).gameObject.activeSelf)
            {
                if (!found[1])
                {
                    fronts[1] = OppCubeBlock.transform.GetChild(i).GetChild(2).forward;
                    found[1] = true;
                }
            }
            if (OppCubeBlock.transform.GetChild(i).GetChild(3).gameObject.activeSelf)
            {
                if (!found[2])
                {
                    fronts[2] = OppCubeBlock.transform.GetChild(i).GetChild(3).forward;
                    found[2] = true;
                }
            }
            if (OppCubeBlock.transform.GetChild(i).GetChild(4).gameObject.activeSelf)
            {
                if (!found[3])
                {
                    fronts[3] = OppCubeBlock.transform.GetChild(i).GetChild(4).forward;
                    found[3] = true;
                }
            }
            if (OppCubeBlock.transform.GetChild(i).GetChild(5).gameObject.activeSelf)
            {
                if (!found[4])
                {
                    fronts[4] = OppCubeBlock.transform.GetChild(i).GetChild(5).forward;
                    found[4] = true;
                }
            }
            if (OppCubeBlock.transform.GetChild(i).GetChild(6).gameObject.activeSelf)
            {
                if (!found[5])
                {
                    fronts[5] = OppCubeBlock.transform.GetChild(i).GetChild(6).forward;
                    found[5] = true;
                }
            }

            bool allFound = true;
            for (int idx = 0; idx < 6; idx++)
            {
                if (!found[idx])
                {
                    allFound = false;
                    break;
                }
            }
            if (allFound)
            {
                break;
            }
        }



        // Second pass: any active face whose forward differs from its reference by more than 0.01
        // on any axis fails the check. The break leaves the whole loop.
        for (int i = 0; i < OppCubeBlock.transform.childCount; i++)//전체 cube오브젝트 돌리기
        {
            if (OppCubeBlock.transform.GetChild(i).GetChild(1).gameObject.activeSelf)
            {
                // The tolerance allows for float drift from repeated 30-degree RotateAround steps.
                if (Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(1).forward.x - fronts[0].x) > 0.01f ||
                    Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(1).forward.y - fronts[0].y) > 0.01f ||
                    Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(1).forward.z - fronts[0].z) > 0.01f)
                {
                    //성공실패판단
                    SuccessFlag = false;
                    break;
                }
            }
            if (OppCubeBlock.transform.GetChild(i).GetChild(2).gameObject.activeSelf)
            {
                if (Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(2).forward.x - fronts[1].x) > 0.01f ||
                   Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(2).forward.y - fronts[1].y) > 0.01f ||
                   Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(2).forward.z - fronts[1].z) > 0.01f)
                {
                    //성공실패판단
                    SuccessFlag = false;
                    break;
                }
            }
            if (OppCubeBlock.transform.GetChild(i).GetChild(3).gameObject.activeSelf)
            {
                if (Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(3).forward.x - fronts[2].x) > 0.01f ||
                    Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(3).forward.y - fronts[2].y) > 0.01f ||
                    Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(3).forward.z - fronts[2].z) > 0.01f)
                {
                    //성공실패판단
                    SuccessFlag = false;
                    break;
                }
            }
            if (OppCubeBlock.transform.GetChild(i).GetChild(4).gameObject.activeSelf)
            {
                if (Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(4).forward.x - fronts[3].x) > 0.01f ||
                   Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(4).forward.y - fronts[3].y) > 0.01f ||
                   Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(4).forward.z - fronts[3].z) > 0.01f)
                {
                    //성공실패판단
                    SuccessFlag = false;
                    break;
                }
            }
            if (OppCubeBlock.transform.GetChild(i).GetChild(5).gameObject.activeSelf)
            {
                if (Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(5).forward.x - fronts[4].x) > 0.01f ||
                    Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(5).forward.y - fronts[4].y) > 0.01f ||
                    Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(5).forward.z - fronts[4].z) > 0.01f)
                {
                    //성공실패판단
                    SuccessFlag = false;
                    break;
                }
            }
            if (OppCubeBlock.transform.GetChild(i).GetChild(6).gameObject.activeSelf)
            {
                if (Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(6).forward.x - fronts[5].x) > 0.01f ||
                  Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(6).forward.y - fronts[5].y) > 0.01f ||
                  Mathf.Abs(OppCubeBlock.transform.GetChild(i).GetChild(6).forward.z - fronts[5].z) > 0.01f)
                {
                    //성공실패판단
                    SuccessFlag = false;
                    break;
                }
            }
        }
        return SuccessFlag;
    }
}
