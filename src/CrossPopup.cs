/*
 * Shows the cached cross-promotion banners one slot at a time, reading the slot list, index and on
 * flag that CrossManager keeps in PlayerPrefs. Each show advances the stored index, skipping slots
 * whose image file is missing or does not decode, and display turns off once the index reaches the
 * count. When nothing can be shown on enable, back or click, the popup deactivates itself. A click
 * forwards the package id of the slot just shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class CrossPopup : MonoBehaviour {

    [SerializeField] Image _imgButton = null;
    // The banner sprite made last, destroyed with its texture when the next one replaces it.
    Sprite _loadedSprite = null;

    void OnEnable()
    {
        if (!checkPopupProcess())
        {
            backkey();
        }
    }

	/// <summary>
	/// Returns true when a slot was consumed and false when banners are off. A missing file moves
	/// straight on to the next slot through recursion, which ends because the on flag goes false
	/// once the index reaches the count. In push mode the slot is consumed without loading any
	/// image.
	/// </summary>
	bool checkPopupProcess()
	{
		if (CrossManager.Instance.getCrossOn()) {
			int nCrossCnt = CrossManager.Instance.getCrossCnt();
			int index = CrossManager.Instance.getCrossIndex ();
			string crossUrl = CrossManager.Instance.getCrossUrl (index);
			string filename = crossUrl.Substring (crossUrl.LastIndexOf ("/") + 1);
	
			bool bFind = false;
	
			string path = string.Format ("{0}/{1}", Application.persistentDataPath, filename);
			if (isCacheFileName (filename) && File.Exists (path)) {
				bFind = true;
			}

			if (bFind) {
                if (CrossManager.Instance.isCrossPush)
                {
                }
                else
                {
                    // Returning false here makes OnEnable and OnClick call backkey, which tries
                    // the next slot before closing the popup.
                    if (!loadTextureFromFile(ref _imgButton, path))
                    {
                        // A banner that does not decode is passed over, as a missing one is.
                        CrossManager.Instance.setCrossIndex (index + 1);
                        if (index + 1 >= nCrossCnt) {
                            CrossManager.Instance.setCrossOn (false);
                        }
                        return false;
                    }

                    _imgButton.SetNativeSize();

                    //전면 배너일때만 
                    if (!CrossManager.Instance.isCrossPush)
                    {
                        // Scales the native-size image uniformly to fit the reference resolution.
                        // For example, a 1440x1280 image on 720x1280 gives scales 0.5 and 1.0, so
                        // 0.5 is used and the image becomes 720x640.
                        Vector2 size = getReferenceResolution();
                        float widthScale = size.x / _imgButton.rectTransform.sizeDelta.x;
                        float heightScale = size.y / _imgButton.rectTransform.sizeDelta.y;

                        float scale = widthScale < heightScale ? widthScale : heightScale;

                        Vector2 fit = _imgButton.rectTransform.sizeDelta * scale;
                        _imgButton.rectTransform.sizeDelta = fit;
                    }
                }
            }
            else {
				index++;
				CrossManager.Instance.setCrossIndex (index);
	
				if (index >= nCrossCnt) {
					CrossManager.Instance.setCrossOn (false);
				}
	
				return checkPopupProcess ();
			}
	
			// The index is advanced after showing, so it points one past the slot now on screen.
			index++;
			CrossManager.Instance.setCrossIndex (index);
	
			if (index >= nCrossCnt) {
				CrossManager.Instance.setCrossOn (false);
			}

            return true;
		}
		return false;
	}

	public bool backkey()
    {
        if (!checkPopupProcess())
        {
            ClosePopup();
        }
        return true;
    }

	public void OnClick()
	{
		// Subtracting 1 recovers the slot currently on screen, because checkPopupProcess already
		// advanced the index.
		int index = CrossManager.Instance.getCrossIndex() - 1;
		string linkPath = CrossManager.Instance.getCrossPackage(index);
        hNetworkMessage.getInstance.JniMessageStr((int)MSG_KIND.MSG_MOREGAME, linkPath);

        if (!checkPopupProcess())
        {
            backkey();
        }
    }

    bool isCacheFileName(string name)
    {
        return name.Length > 0 && name != "." && name != ".." && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
    }

    /// <summary>
    /// Falls back to 720x1280 while UISafearea reports a zero resolution.
    /// </summary>
    Vector2 getReferenceResolution()
    {
        Vector2 referenceResolution = UISafearea.scaledResolution;
        if (referenceResolution.Equals(Vector2.zero))
            return new Vector2(720f, 1280f);
        else
            return referenceResolution;
    }    

    /// <summary>
    /// LoadImage replaces the 2x2 placeholder texture with the decoded image size. A failed decode
    /// destroys the new texture and keeps the current sprite, and an empty or missing file returns
    /// false. The previous sprite and its texture are destroyed before being replaced, so only one
    /// banner texture stays alive.
    /// </summary>
    public bool loadTextureFromFile(ref Image image, string path)
    {        
        Texture2D texture2d = null;
        if (File.Exists(path))
        {
            byte[] filedata = File.ReadAllBytes(path);
            if (filedata.Length > 0)
            {
                texture2d = new Texture2D(2, 2);
                if (!texture2d.LoadImage(filedata))
                {
                    Destroy(texture2d);
                    return false;
                }

                texture2d.filterMode = FilterMode.Bilinear;

                if (_loadedSprite != null)
                {
                    Destroy(_loadedSprite.texture);
                    Destroy(_loadedSprite);
                }
                _loadedSprite = Sprite.Create(texture2d, new Rect(0f, 0f, texture2d.width, texture2d.height), new Vector2(0.5f, 0.5f));
                image.sprite = _loadedSprite;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Plays the close sound and deactivates the popup; the stored index and on flag are left as
    /// they are.
    /// </summary>
    public void ClosePopup()
    {
        AudioClip sound_close = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(sound_close, 1.0f);
        transform.gameObject.SetActive(false);
    }
}
