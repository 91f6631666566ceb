/*
 * Title screen that reveals its elements one after another and then leads to level select.
 * OnEnable starts a chain of Invoke calls 0.1 s apart: logo, music, sound with the start button,
 * help, then the rate, more and share buttons. Input stays blocked until the start button appears.
 * OnDisable hides everything so the chain replays on the next enable. On Android, Awake also sets
 * up the payment SDK and schedules a start interstitial.
 */
using UnityEngine;

public class UICover : MonoBehaviour {
    public GameObject logo;
    public GameObject music;
    public GameObject help;
    public GameObject sound;
    public GameObject startButton;
    public GameObject startButtonBg;
    public GameObject rateButton;
    public GameObject moreButton;
    public GameObject shareButton;

    public bool startAnimation;

    float temp;

    void Awake() {
        if (Application.platform == RuntimePlatform.Android) {
            PaymentSDK.getInstance.initPaymentSDK();
            PaymentSDK.getInstance.setHandleName("UI Root");

            // Runs 0.2 s later; it shows the interstitial and hides any banner tracked through
            // Android.IsBannerAD.
            Invoke("AdStart", 0.2f);           
        }
    }

    void AdStart() {
        Android.Instance.showInterstitialAd_Start();
        if (Android.IsBannerAD) {
            Android.Instance.HideBannerAD();
            Android.IsBannerAD = false;
        }
    }

    private void OnEnable() {
        // Without Global.Instance the sequence still starts, after 0.5 s, but input blocking and
        // hiding the account bar are skipped.
        if (Global.Instance == null) {
            Invoke("DisplayLogo", 0.5f);
            return;
        }

        UIManager.Instance.inputBan.SetActive(true);
        NGUITools.SetActive(UIManager.Instance.AccountGUI, false);
        Invoke("DisplayLogo", 0.1f);
    }

    private void OnDisable() {
        logo.SetActive(false);
        music.SetActive(false);
        help.SetActive(false);
        sound.SetActive(false);
        startButton.SetActive(false);
        startButtonBg.SetActive(false);
        // Resetting startAnimation stops the blink until DisplaySound runs again.
        startAnimation = false;

        rateButton.SetActive(false);
        moreButton.SetActive(false);
        shareButton.SetActive(false);
    }

	void Start () {
	}

	void Update () {

        // Toggles the start button background about every half second, e.g. every 31 frames at 60
        // fps; temp goes back to 0, so the time past 0.5 s is dropped.
        if (startAnimation) {
            temp += Time.deltaTime;
            if (temp > 0.5f) {
                temp = 0;
                if (startButtonBg.activeSelf) {
                    startButtonBg.SetActive(false);
                }
                else {
                    startButtonBg.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Invoke finds these methods by name, so renaming any of them breaks the chain.
    /// </summary>
    private void DisplayLogo() {
        logo.SetActive(true);
        Invoke("DisplayMusic", 0.1f);
    }

    private void DisplayMusic() {
        music.SetActive(true);
        Invoke("DisplaySound", 0.1f);
    }

    private void DisplayHelp() {
        help.SetActive(true);

        // The flag is cleared here, so each raised ShowLogin opens the login panel once.
        if (NetworkConnections.ShowLogin) {
            NetworkConnections.ShowLogin = false;

            UIManager.Instance.loginGUI.SetActive(true);
        }

        Invoke("DisplayRateMoreShare", 0.1f);
    }

    private void DisplaySound() {
        sound.SetActive(true);
        startButton.SetActive(true);

        startAnimation = true;

        // Input is unblocked as soon as the start button is visible.
        UIManager.Instance.inputBan.SetActive(false);

        Invoke("DisplayHelp", 0.1f);
    }

    private void DisplayRateMoreShare() {
        rateButton.SetActive(true);
        moreButton.SetActive(true);
        shareButton.SetActive(true);
    }

    private void OnCoverClickGameCallback() {
        // Ignored while the login panel is open; otherwise it switches to the background and level
        // select and shows the banner if none is shown yet.
        if (!UIManager.Instance.loginGUI.activeSelf) {
            NGUITools.SetActive(UIManager.Instance.coverGUI, false);
            NGUITools.SetActive(UIManager.Instance.uiBgGUI, true);
            NGUITools.SetActive(UIManager.Instance.levelSelectGUI, true);
            if (!Android.IsBannerAD) {
                Android.Instance.ShowBannerAD();
                Android.IsBannerAD = true;
            }
        }
    }
    
    private void HideSelf() {

    }

    
    private void OnclickRateButton() {
        print("OnclickRateButton");
        Android.Instance.Google_Rate();
    }

    private void OnclickMoreButton() {
        print("OnclickMoreButton");
        Android.Instance.Google_More();
    }

    private void OnclickShareButton() {
        print("OnclickShareButton");
        Android.Instance.Google_Share();
    }
}
