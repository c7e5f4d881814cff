/*
 * Runs a matchmaking wait screen where three flag images scroll downward in a loop, showing random
 * nations until a connection is made, then settling on the opponent's flag and loading the
 * multiplayer game. OnEnable picks three distinct nation indices, loads their sprites and starts
 * FlagMove, which restarts itself every 0.02 seconds and wraps each flag back above its neighbour
 * once it falls out of view. While IsConnected is false, a wrapped flag gets a new random nation
 * that differs from the other two. Once it is true, the next wrapped flag shows the opponent's
 * nation and its slot is stored in oppFlagIdx; a later wrap then leaves only that flag visible and
 * starts LoadSceneMultiPlay. MultiCancelBt sends cancel messages and hides the screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WaitingFlagMove : MonoBehaviour
{
    /// <summary>
    /// Indices of the two other slots, which a re-randomized slot must not match.
    /// </summary>
    private int compare1;
    private int compare2;

    public GameObject[] flagObject;

    private List<string> nationKind = new List<string>();
    public GameObject blackPanel;

    public GameObject myName;
    public GameObject oppName;

    /// <summary>
    /// Current nation index for each of the three flag slots, kept pairwise distinct so no nation
    /// shows twice at once.
    /// </summary>
    private int[] Idx = new int[3];

    public bool IsConnected;

    /// <summary>
    /// Minus one means the opponent's flag has not been placed yet; otherwise it is the slot that
    /// holds it.
    /// </summary>
    private int oppFlagIdx;

    void Awake()
    {
        oppFlagIdx = -1;
        Idx = new int[3];
        for (int i = 0; i < 3; i++)
        {
            Idx[i] = 0;
        }
        // Ten codes, matching Random.Range(0, 10), whose upper bound is exclusive, so every index
        // from 0 to 9 is valid.
        nationKind.Add("kr");
        nationKind.Add("jp");
        nationKind.Add("br");
        nationKind.Add("pa");
        nationKind.Add("pe");
        nationKind.Add("pf");
        nationKind.Add("zm");
        nationKind.Add("zw");
        nationKind.Add("as");
        nationKind.Add("gr");
    }
    void OnEnable()
    {
        myName.GetComponent<Text>().text = "ME";

        IsConnected = false;

        Idx[0] = Random.Range(0, 10);
        Idx[1] = Random.Range(0, 10);
        Idx[2] = Random.Range(0, 10);
        // Idx[0] stays fixed and only the other two are redrawn until all three differ.
        while (Idx[0] == Idx[1] || Idx[1] == Idx[2] || Idx[0] == Idx[2])
        {
            Idx[1] = Random.Range(0, 10);
            Idx[2] = Random.Range(0, 10);
        }

        flagObject[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Flag/middle/" + nationKind[Idx[0]]);
        flagObject[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Flag/middle/" + nationKind[Idx[1]]);
        flagObject[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Flag/middle/" + nationKind[Idx[2]]);
        StartCoroutine(FlagMove());
    }

    // Update is called once per frame
    void Update()
    {
    }

    private IEnumerator FlagMove()
    {
        // Realtime wait, so the scrolling continues even if timeScale is zero.
        yield return new WaitForSecondsRealtime(0.02f);
        bool isFinish = false;
        for (int i = 0; i < 3; i++)
        {
            Vector3 position = flagObject[i].GetComponent<RectTransform>().localPosition;
            flagObject[i].GetComponent<RectTransform>().localPosition = new Vector3(position.x, position.y - 4, position.z);
            // A flag wraps once its top has moved a full height below the origin, for example at y
            // of -100 or lower when its height is 100.
            if (flagObject[i].GetComponent<RectTransform>().localPosition.y <= -flagObject[i].GetComponent<RectTransform>().rect.height)
            {
                float value = 0f;
                if (i == 2) value = flagObject[0].GetComponent<RectTransform>().localPosition.y;
                else value = flagObject[i + 1].GetComponent<RectTransform>().localPosition.y;
                // Stacks flag i just above flag i+1, with slot 2 wrapping above slot 0. For a
                // neighbour at y 0 and a height of 100 it lands at 98, overlapping by 2 units so
                // no gap appears.
                flagObject[i].GetComponent<RectTransform>().localPosition = new Vector3(position.x, value + flagObject[i].GetComponent<RectTransform>().rect.height - 2, position.z);

                if (!IsConnected)
                {
                    if (i == 0)
                    {
                        compare1 = 1;
                        compare2 = 2;
                    }
                    else if (i == 1)
                    {
                        compare1 = 2;
                        compare2 = 0;
                    }
                    else if (i == 2)
                    {
                        compare1 = 0;
                        compare2 = 1;
                    }
                    Idx[i] = Random.Range(0, 10);
                    while (Idx[i] == Idx[compare1] || Idx[i] == Idx[compare2])
                    {
                        Idx[i] = Random.Range(0, 10);
                    }

                    flagObject[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Flag/middle/" + nationKind[Idx[i]]);
                }
                else if (oppFlagIdx != -1)
                {
                    // Ends when the wrapping slot is paired with the opponent's slot: 0 with 2, 1
                    // with 1, or 2 with 0.
                    if ((i == 0 && oppFlagIdx == 2) || (i == 1 && oppFlagIdx == 1) || (i == 2 && oppFlagIdx == 0))
                    {
                        // Stops FlagMove from scheduling another pass.
                        isFinish = true;
                        for (int j = 0; j < 3; j++)
                        {
                            flagObject[j].SetActive(false);
                        }
                        flagObject[oppFlagIdx].SetActive(true);
                        flagObject[oppFlagIdx].GetComponent<RectTransform>().localPosition = Vector3.zero;
                        StartCoroutine(LoadSceneMultiPlay());
                    }
                }
                else
                {
                    // The opponent's nation code is used as the sprite name, with the "none"
                    // sprite used when no sprite loads.
                    Sprite sprite = Resources.Load<Sprite>("Sprites/Flag/middle/" + hDataManager.getInstance.sOppNation);
                    if (sprite != null)
                    {
                        flagObject[i].GetComponent<Image>().sprite = sprite;
                    }
                    else
                    {
                        flagObject[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Flag/middle/none");
                    }
                    oppFlagIdx = i;
                }
            }
        }
        if (!isFinish)
        {
            // Each pass starts a fresh coroutine instead of looping, so one pass runs at a time.
            StartCoroutine(FlagMove());
        }
    }
    private IEnumerator LoadSceneMultiPlay()
    {
        // Keeps the opponent's centred flag on screen for 1.5 seconds before the scene changes.
        yield return new WaitForSecondsRealtime(1.5f);
        hDataManager.getInstance.gameStyle = (int)e_GameStyle.eGameStyle_Multi;
        hDataManager.getInstance.stage_cubeSize = 3;
        SceneManager.LoadScene((int)e_SCENENUM.eSCENE_INGAME);
    }
    public void MultiCancelBt()
    {
        AudioClip Sound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(Sound, 1);
        // Turning off this GameObject also stops any running FlagMove coroutine.
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_MULTICANCEL, 0);
        hNetworkMessage.getInstance.JniMessage((int)MSG_KIND.MSG_SHOWBANDAD, 0);
        hNetworkMessage.getInstance.isOppLeft = false;

        hDataManager.getInstance.bIsAI = false;
        blackPanel.SetActive(false);
        gameObject.SetActive(false);
    }
}
