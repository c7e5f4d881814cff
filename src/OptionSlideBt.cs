/*
 * Options panel that slides left into view each time it is enabled and slides back right on Close,
 * then deactivates itself. Awake picks localized button sprites by language code and shows the off
 * sprites for music or effects when SoundManager reports them disabled. slideState is 0 when idle,
 * 1 while sliding in and 2 while sliding out. Update moves 1600 units per second until the
 * distance reaches the sprite width. BGMBt and EffectBt flip the SoundManager settings and swap
 * the matching sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionSlideBt : MonoBehaviour {
    private int slideState = 0;
    public GameObject optionSlide;
    private float moveDistance = 0;
    private Vector3 basicPos;
    private Vector3 finalPos;
    public GameObject youtubeBt;
    public GameObject faceBookBt;
    public GameObject GdprBt;

    public GameObject _BGMBt;
    public GameObject _EffectBt;
    public GameObject _RewardBt;

    public GameObject _Reviewbt;
    public GameObject _ShareBt;
    public GameObject _HelpBt;

    public Sprite[] onBgmSprite;
    public Sprite[] offBgmSprite;
    public Sprite[] onEffectSprite;
    public Sprite[] offEffectSprite;
    public Sprite[] facebookSprite;
    public Sprite[] youtubeSprite;
    public Sprite[] reviewSprite;
    public Sprite[] shareSprite;
    public Sprite[] helpSprite;
    public Sprite[] rewardSprite;

    private Sprite BGMOffSprite;
    private Sprite BGMOnSprite;
    private Sprite EffectOffSprite;
    private Sprite EffectOnSprite;
    
    private void Awake() {

        // Only codes 1 and 2 index the arrays directly; any other code uses entry 0. Code 2
        // therefore needs every array to hold at least three sprites.
        if(hDataManager.getInstance.iLanguageCode == 1 || hDataManager.getInstance.iLanguageCode == 2) {

            _BGMBt.GetComponent<Image>().sprite = onBgmSprite[hDataManager.getInstance.iLanguageCode];
            _EffectBt.GetComponent<Image>().sprite = onEffectSprite[hDataManager.getInstance.iLanguageCode];
            _RewardBt.GetComponent<Image>().sprite = rewardSprite[hDataManager.getInstance.iLanguageCode];

            _Reviewbt.GetComponent<Image>().sprite = reviewSprite[hDataManager.getInstance.iLanguageCode];
            _ShareBt.GetComponent<Image>().sprite = shareSprite[hDataManager.getInstance.iLanguageCode];
            _HelpBt.GetComponent<Image>().sprite = helpSprite[hDataManager.getInstance.iLanguageCode];

            faceBookBt.GetComponent<Image>().sprite = facebookSprite[hDataManager.getInstance.iLanguageCode];
            youtubeBt.GetComponent<Image>().sprite = youtubeSprite[hDataManager.getInstance.iLanguageCode];

            BGMOffSprite = offBgmSprite[hDataManager.getInstance.iLanguageCode];
            BGMOnSprite = onBgmSprite[hDataManager.getInstance.iLanguageCode];
            EffectOffSprite = offEffectSprite[hDataManager.getInstance.iLanguageCode];
            EffectOnSprite = onEffectSprite[hDataManager.getInstance.iLanguageCode];
        }
        else {
            _BGMBt.GetComponent<Image>().sprite = onBgmSprite[0];
            _EffectBt.GetComponent<Image>().sprite = onEffectSprite[0];

            _Reviewbt.GetComponent<Image>().sprite = reviewSprite[0];
            _ShareBt.GetComponent<Image>().sprite = shareSprite[0];
            _HelpBt.GetComponent<Image>().sprite = helpSprite[0];
            _RewardBt.GetComponent<Image>().sprite = rewardSprite[0];

            faceBookBt.GetComponent<Image>().sprite = facebookSprite[0];
            youtubeBt.GetComponent<Image>().sprite = youtubeSprite[0];

            BGMOffSprite = offBgmSprite[0];
            BGMOnSprite = onBgmSprite[0];
            EffectOffSprite = offEffectSprite[0];
            EffectOnSprite = onEffectSprite[0];
        }

        // Buttons start with the on sprites set above, and only a disabled setting replaces one
        // with its off sprite.
        if (SoundManager.GetIsBGM()) { 
        }
        else {
            _BGMBt.GetComponent<Image>().sprite = BGMOffSprite;
        }
        if (SoundManager.GetIsEffect()) {
        }
        else {
            _EffectBt.GetComponent<Image>().sprite = EffectOffSprite;
        }
    }
    void Start() {
        // The GDPR button's visibility is read from GdprManager once, at Start.
        if (GdprManager.Instance.isGDPROptionBtnOn) {
            GdprBt.SetActive(true);
        }
        else {
            GdprBt.SetActive(false);
        }
    }
    private void OnEnable() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/03");
        SoundManager.PlaySound(buttonSound, 1f);

        // basicPos is taken on every enable. The slide-out snaps back to it before deactivating,
        // so each opening starts from the same rest position.
        slideState = 1;
        basicPos = optionSlide.GetComponent<RectTransform>().localPosition;

        // The youtube and facebook buttons swap on every opening.
        if (youtubeBt.activeSelf == true) {
            youtubeBt.SetActive(false);
            faceBookBt.SetActive(true);
        }
        else {
            youtubeBt.SetActive(true);
            faceBookBt.SetActive(false);
        }
    }
    void Update() {
        if (slideState == 1) {
            // At 1600 units/s, a 400-wide sprite takes 0.25 s. Any overshoot on the last frame is
            // clamped to exactly basicPos.x minus the width, and that position is saved as
            // finalPos for the slide-out.
            moveDistance += 1600.0f * Time.deltaTime;
            optionSlide.GetComponent<RectTransform>().localPosition = new Vector3(basicPos.x - moveDistance, optionSlide.GetComponent<RectTransform>().localPosition.y, optionSlide.GetComponent<RectTransform>().localPosition.z);
            if (moveDistance >= optionSlide.GetComponent<Image>().sprite.rect.width) {
                slideState = 0;
                optionSlide.GetComponent<RectTransform>().localPosition = new Vector3(basicPos.x - optionSlide.GetComponent<Image>().sprite.rect.width, optionSlide.GetComponent<RectTransform>().localPosition.y, optionSlide.GetComponent<RectTransform>().localPosition.z);
                finalPos = optionSlide.GetComponent<RectTransform>().localPosition;
                moveDistance = 0;
            }
        }
        else if (slideState == 2) {
            // The slide-out moves a full sprite width right from finalPos, then snaps to basicPos.
            moveDistance += 1600.0f * Time.deltaTime;
            optionSlide.GetComponent<RectTransform>().localPosition = new Vector3(moveDistance + finalPos.x, optionSlide.GetComponent<RectTransform>().localPosition.y, optionSlide.GetComponent<RectTransform>().localPosition.z);
            if (moveDistance >= optionSlide.GetComponent<Image>().sprite.rect.width) {
                slideState = 0;
                optionSlide.GetComponent<RectTransform>().localPosition = basicPos;
                moveDistance = 0;
                // Deactivating stops Update; moveDistance is already zero for the next opening.
                this.gameObject.SetActive(false);
            }
        }
    }
    public void Close() {
        // Close is ignored while a slide-out is running, so the sound is not replayed and the
        // distance is not reset. Close during a slide-in reverses from the current position.
        if (slideState == 2) {
            return;
        }

        AudioClip buttonSound = Resources.Load<AudioClip>("sound/03");
        SoundManager.PlaySound(buttonSound, 1f);

        moveDistance = 0;
        finalPos = optionSlide.GetComponent<RectTransform>().localPosition;
        slideState = 2;
    }
    public void RewardBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/03");
        SoundManager.PlaySound(buttonSound, 1f);

        // The short UUID is sent with MSG_REWARD as a string argument.
        hNetworkMessage.getInstance.JniMessageStr((int)MSG_KIND.MSG_REWARD, hDataManager.getInstance.shortUUID);
    }
    public void BGMBt() {
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
        if (SoundManager.GetIsBGM()) {
            _BGMBt.GetComponent<Image>().sprite = BGMOffSprite;
            SoundManager.SetIsBGM(false);
            SoundManager.StopBGM();
        }
        else {
            _BGMBt.GetComponent<Image>().sprite = BGMOnSprite;
            SoundManager.SetIsBGM(true);
            AudioClip bgmSound = Resources.Load<AudioClip>("sound/00");
            SoundManager.PlayBGM(bgmSound);
        }
    }
    /// <summary>
    /// The click sound plays after the toggle, whereas BGMBt plays it before.
    /// </summary>
    public void EffectBt() {
        if (SoundManager.GetIsEffect()) {
            _EffectBt.GetComponent<Image>().sprite = EffectOffSprite;
            SoundManager.SetIsEffect(false);
        }
        else {
            _EffectBt.GetComponent<Image>().sprite = EffectOnSprite;
            SoundManager.SetIsEffect(true);
        }
        AudioClip buttonSound = Resources.Load<AudioClip>("sound/02");
        SoundManager.PlaySound(buttonSound, 1f);
    }
}
