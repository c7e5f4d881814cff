/*
 * Intro scene that prepares shared data, waits briefly, then picks the next scene: agreement,
 * GDPR, main or the more-games popup, setting cross-promotion flags on the way.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;   

public class IntroScene : MonoBehaviour {

	void Awake()
	{
		// Runs in Awake so the data manager exists before the coroutine started in Start reads its
		// fields.
		hDataManager.getInstance.Create ();       
	}

	void Start ()
	{
        StartCoroutine ("IntroFinish");
	}

    //인트로 끝나면 씬전환
    IEnumerator IntroFinish()
    {
        yield return new WaitForSeconds(1.5f);
        // The GDPR check runs before the branches below read isGdprIpChecking and isGdprPopOn.
        GdprManager.Instance.checkGdprOn();

        if (hDataManager.getInstance.bIsAgree == false && hDataManager.getInstance.iLanguageCode == 1)
        {
            SceneManager.LoadScene((int)e_SCENENUM.eSCENE_AGREE);
        }
        else
        {
            //GDPR - start
            if (GdprManager.Instance.isGdprIpChecking == true)
            {
                SceneManager.LoadScene((int)e_SCENENUM.eSCENE_GDPR);
                yield break;
            }
            else if (GdprManager.Instance.isGdprPopOn == true)
            {
                SceneManager.LoadScene((int)e_SCENENUM.eSCENE_GDPR);
                yield break;
            }
            //GDPR - end
            else if (hDataManager.getInstance.isFirstUse == true)
            {
                CrossManager.Instance.setCrossCDNEnable(false);
                SceneManager.LoadScene((int)e_SCENENUM.eSCENE_MAIN);
            }
            else if (MoreManager.Instance.isMoreViewOk() == true)
            { 
                // The first isMoreViewOk call makes its one random roll against the configured
                // rate; later calls only report whether downloads finished.
                hDataManager.getInstance.bIsCross = false;
                SceneManager.LoadScene((int)e_SCENENUM.eSCENE_MOREGAMES);
            }
            else
            {
                hDataManager.getInstance.bIsCross = true;
                SceneManager.LoadScene((int)e_SCENENUM.eSCENE_MAIN);
            }
        }
    }
}
