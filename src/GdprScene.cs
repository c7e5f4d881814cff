/*
 * Sends the app out of the consent scene once GdprManager's check ends. While isGdprIpChecking is
 * true, a spinner shows and rotates each frame. When the check clears, either the consent popup
 * appears (isGdprPopOn) or the scene is left. Leaving goes to main with the cross CDN disabled on
 * first use, otherwise to more-games if MoreManager allows it, otherwise to main with bIsCross
 * set. The same three-way choice appears in OnEnable, Update and setAgree, so a change must be
 * made in all three.
 */
using UnityEngine;
using UnityEngine.UI;

public class GdprScene : MonoBehaviour
{
	public GameObject _loadingImg;
	public GameObject _gdprPopup;
	public GameObject _closeBt;

	void OnEnable()
	{
		_closeBt.gameObject.SetActive(true);
		
		if(GdprManager.Instance.isGdprIpChecking)
		{
			_loadingImg.gameObject.SetActive(true);
			_gdprPopup.gameObject.SetActive(false);
		}
		else
		{
			if(GdprManager.Instance.isGdprPopOn)
			{
				_loadingImg.gameObject.SetActive(false);
				_gdprPopup.gameObject.SetActive(true);
			}
			else
			{
				if( hDataManager.getInstance.isFirstUse )
				{
					CrossManager.Instance.setCrossCDNEnable(false);
					UnityEngine.SceneManagement.SceneManager.LoadScene( (int)e_SCENENUM.eSCENE_MAIN );
				}
				else if( MoreManager.Instance.isMoreViewOk() )
				{
					hDataManager.getInstance.bIsCross = false;
					UnityEngine.SceneManagement.SceneManager.LoadScene( (int)e_SCENENUM.eSCENE_MOREGAMES );
				}
				else
				{
					hDataManager.getInstance.bIsCross = true;
					UnityEngine.SceneManagement.SceneManager.LoadScene( (int)e_SCENENUM.eSCENE_MAIN );
				}
			}
		}		
	}
	
	void Update()
	{
		if ( Input.GetKeyDown(KeyCode.Escape) )
		{
			// Escape quits the app, the same as declining, rather than only closing the popup.
			setDisagree();
		}

		// Deactivating _loadingImg leaves this reference non-null, so the block runs every frame
		// and re-enters the branch below until a scene load replaces this scene.
		if(_loadingImg)
		{
			// Turns -120 degrees per second about Z, scaled by deltaTime; at 60 fps each frame
			// turns 2 degrees.
			_loadingImg.transform.Rotate(0, 0, -120 * Time.deltaTime);
			
			if(!GdprManager.Instance.isGdprIpChecking)
			{
				_loadingImg.gameObject.SetActive(false);
				
				if(GdprManager.Instance.isGdprPopOn)
				{
					_gdprPopup.gameObject.SetActive(true);
				}
				else
				{
					if( hDataManager.getInstance.isFirstUse )
					{
						CrossManager.Instance.setCrossCDNEnable(false);
						UnityEngine.SceneManagement.SceneManager.LoadScene( (int)e_SCENENUM.eSCENE_MAIN );
					}
					else if( MoreManager.Instance.isMoreViewOk() )
					{
						hDataManager.getInstance.bIsCross = false;
						UnityEngine.SceneManagement.SceneManager.LoadScene( (int)e_SCENENUM.eSCENE_MOREGAMES );
					}
					else
					{
						hDataManager.getInstance.bIsCross = true;
						UnityEngine.SceneManagement.SceneManager.LoadScene( (int)e_SCENENUM.eSCENE_MAIN );
					}
				}
			}
		}
	}
	
	/////////////////////동의///////////////////////
	public void setAgree()
	{
		GdprManager.Instance.setAgree();
		
		if( hDataManager.getInstance.isFirstUse )
		{
			CrossManager.Instance.setCrossCDNEnable(false);

			UnityEngine.SceneManagement.SceneManager.LoadScene( (int)e_SCENENUM.eSCENE_MAIN );
		}
		else if( MoreManager.Instance.isMoreViewOk() )
		{
			hDataManager.getInstance.bIsCross = false;
			UnityEngine.SceneManagement.SceneManager.LoadScene( (int)e_SCENENUM.eSCENE_MOREGAMES );
		}
		else
		{
			hDataManager.getInstance.bIsCross = true;
			UnityEngine.SceneManagement.SceneManager.LoadScene( (int)e_SCENENUM.eSCENE_MAIN );
		}
	}
	
	
	/////////////////////비동의///////////////////////
	public void setDisagree()
	{
		Application.Quit();		
	}
	
	
	/////////////////////자세히보기///////////////////////
	public void viewDetail()
	{
		GdprManager.Instance.goDetailView();
	}
}
