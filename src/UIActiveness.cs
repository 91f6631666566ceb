/*
 * Shows the daily activeness panel and hands out its tiered rewards. On enable it hides the
 * account bar and fills each task's count label and progress bar from Global. It then calls
 * RefreshBoundsInfo, which lays out the reward slots against Global.Instance.LingquBoundsLevel,
 * the number of tiers already claimed. OnLingQuCallback claims the next tier, grants its reward,
 * shows the reward popup and calls RefreshBoundsInfo again. OnDisable restores the account bar.
 */
using UnityEngine;

public class UIActiveness : MonoBehaviour
{
    public UILabel title;

    public UILabel task01Times;
    public UILabel task02Times;
    public UILabel task03Times;
    public UILabel task04Times;
    public UILabel task05Times;
    public UILabel task06Times;

    public UISprite barForTask01;
    public UISprite barForTask02;
    public UISprite barForTask03;
    public UISprite barForTask04;
    public UISprite barForTask05;
    public UISprite barForTask06;

    /// <summary>
    /// The three arrays are indexed together by reward tier; boundsLingQuInfo and boundsTiShiInfo
    /// must be at least as long as boundsInfo, whose length sets the tier count.
    /// </summary>
    public GameObject[] boundsInfo;
    public GameObject[] boundsLingQuInfo;
    public GameObject[] boundsTiShiInfo;

    public GameObject buttonLingQu;
    public UILabel LabelLingQu;
    public GameObject buttonLingQuBg;

    public UILabel task01TankNum;

    private void OnEnable() {
        UIManager.Instance.AccountGUI.SetActive(false);

        title.text = "completed " + Global.Instance.CurActiveness + "/100";

        // Each task has a fixed target (5, 1, 5, 1, 2, 2) that appears both in its label and as
        // the divisor of its bar below, so changing a target means editing both places.
        task01Times.text = Global.Instance.task01OverTimesForActiveness + "/5";
        task02Times.text = Global.Instance.task02OverTimesForActiveness + "/1";
        task03Times.text = Global.Instance.task03OverTimesForActiveness + "/5";
        task04Times.text = Global.Instance.task04OverTimesForActiveness + "/1";
        task05Times.text = Global.Instance.task05OverTimesForActiveness + "/2";
        task06Times.text = Global.Instance.task06OverTimesForActiveness + "/2";

        // Each fill is the completed count over the target, e.g. 3 of 5 gives 0.6.
        barForTask01.fillAmount = (float)Global.Instance.task01OverTimesForActiveness / 5f;
        barForTask02.fillAmount = (float)Global.Instance.task02OverTimesForActiveness / 1f;
        barForTask03.fillAmount = (float)Global.Instance.task03OverTimesForActiveness / 5f;
        barForTask04.fillAmount = (float)Global.Instance.task04OverTimesForActiveness / 1f;
        barForTask05.fillAmount = (float)Global.Instance.task05OverTimesForActiveness / 2f;
        barForTask06.fillAmount = (float)Global.Instance.task06OverTimesForActiveness / 2f;

        // Only the progress within the current block of 30 is shown, e.g. a count of 47 displays
        // "(17/30)".
        task01TankNum.text = "(" + (Global.Instance.task01TankNumber % 30).ToString() + "/30)";

        RefreshBoundsInfo();
    }

	void Start () {
	
	}
	
	void Update () {
	
	}
    
    private void OnDisable() {
        UIManager.Instance.AccountGUI.SetActive(true);
    }

    /// <summary>
    /// Tiers below the claimed level show their claimed marker and the rest show their reward info;
    /// only the tier whose index equals the level may show its hint. With level 2 and five tiers,
    /// tiers 0–1 are claimed, tiers 2–4 are open and the hint sits on tier 2.
    /// </summary>
    private void RefreshBoundsInfo() {
        for (int i = 0; i < boundsInfo.Length; i++) {
            if (i == Global.Instance.LingquBoundsLevel) {
                boundsTiShiInfo[i].SetActive(true);
            }
            else {
                boundsTiShiInfo[i].SetActive(false);
            }
            if (i >= Global.Instance.LingquBoundsLevel) {
                boundsInfo[i].SetActive(true);
                boundsLingQuInfo[i].SetActive(false);
            }
            else {
                boundsInfo[i].SetActive(false);
                boundsLingQuInfo[i].SetActive(true);
            }
        }

        // Once every tier is claimed, the claim button and all hints are hidden.
        if (Global.Instance.LingquBoundsLevel >= boundsInfo.Length) {
            buttonLingQu.SetActive(false);

            for (int i = 0; i < boundsTiShiInfo.Length; i++) {
                boundsTiShiInfo[i].SetActive(false);
            }
        }
        else {
            buttonLingQu.SetActive(true);

            // Each tier needs 20 more activeness than the one before, so claiming at level 2
            // requires at least 60.
            if (Global.Instance.CurActiveness >= (Global.Instance.LingquBoundsLevel + 1) * 20) {
                LabelLingQu.text = "Get";
                buttonLingQuBg.SetActive(true);
            }
            else {
                // The label text doubles as the state that OnLingQuCallback checks, so these
                // strings must match the one tested there.
                LabelLingQu.text = "Uncompleted";
                buttonLingQuBg.SetActive(false);

                for (int i = 0; i < boundsTiShiInfo.Length; i++) {
                    boundsTiShiInfo[i].SetActive(false);
                }
            }
        }
    }
    

    private void OnBackCallback() {
        UIManager.Instance.activenessGUI.SetActive(false);
        UIManager.Instance.levelSelectGUI.SetActive(true);
    }

    /// <summary>
    /// Claiming is allowed only when the label reads "Get", as set by RefreshBoundsInfo.
    /// </summary>
    private void OnLingQuCallback() {
        if (LabelLingQu.text == "Get") {
            // The reward popup is activated before UIActivenessBounds.Instance is used, because
            // its Awake, which assigns Instance, runs when the object first becomes active.
            UIManager.Instance.activenessBoundsGUI.SetActive(true);

            // The level is incremented first, so the switch picks the reward by the new level: 1
            // gives 200 gold, 2 gives 10 diamonds, 3 gives 10 lighting, 4 gives 500 gold and 5
            // gives 20 diamonds; any other level grants nothing.
            Global.Instance.LingquBoundsLevel++;

            switch (Global.Instance.LingquBoundsLevel) {
                case 1:
                    Global.Instance.GoldCount += 200;

                    UIActivenessBounds.Instance.SetShow("gold_small", "200");
                    break;
                case 2:
                    Global.Instance.DiamondCount += 10;

                    UIActivenessBounds.Instance.SetShow("diamond_small", "10");
                    break;
                case 3:
                    Global.Instance.LightingCount += 10;

                    UIActivenessBounds.Instance.SetShow("light_small_1", "10");
                    break;
                case 4:
                    Global.Instance.GoldCount += 500;

                    UIActivenessBounds.Instance.SetShow("gold_small", "500");
                    break;
                case 5:
                    Global.Instance.DiamondCount += 20;

                    UIActivenessBounds.Instance.SetShow("diamond_small", "20");
                    break;
            }
            // Redraws the slots so the tier just claimed shows as claimed and the button reflects
            // the next tier.
            RefreshBoundsInfo();
        }
    }
}
