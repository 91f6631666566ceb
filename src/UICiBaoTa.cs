/*
 * Build panel for a tower item. Awake wires the ButtonBuild click by hierarchy path. OnEnable
 * pauses the game and either sets up the level 3 guide as a free trial or shows the normal price
 * of 10 diamonds; OnDisable resumes play. OnBuildCallback closes the panel and activates the
 * target object passed in earlier through SetCiBaoTa, so SetCiBaoTa has to be called before the
 * build button is clicked.
 */
using UnityEngine;

public class UICiBaoTa : MonoBehaviour {
    public GameObject blackBgForGuide;
    public UISprite buybutton01;
    public UILabel buybutton02;

    GameObject ciBaoTaTop;

    public UILabel price;
    public GameObject Ico;

    void Awake() {
        // The lookup uses the full path under "UI Root/Camera", so renaming or moving the panel or
        // the button breaks this wiring.
        GameObject butt = GameObject.Find("UI Root/Camera/Panel_CiBaoTa/ButtonBuild");
        UIEventListener.Get(butt).onClick = OnBuildCallback;
    }

    private void OnEnable() {
        // The guide runs only on level 3 until Guide_CiBaoTa is set. It raises the buy button
        // above the black guide background and moves the price label left to fit the longer text.
        if (!Global.Instance.Guide_CiBaoTa && Global.Instance.CurCheckedLevel == 3) {
            blackBgForGuide.SetActive(true);
            buybutton01.depth = 70;
            buybutton02.depth = 71;
            UIGuide.Instance.jiantouForCiBaoTaBuy.SetActive(true);
            UIGame.Instance.blackCiBaoTa.SetActive(false);
            UIGuide.Instance.jiantouForCiBaoTa.SetActive(false);
            price.text = "Free Trial";
            price.transform.localPosition = new Vector3(-55, price.transform.localPosition.y, 0);
            Ico.SetActive(false);
        }
        else {
            Ico.SetActive(true);
            price.text = "x10";
            price.transform.localPosition = new Vector3(-14, price.transform.localPosition.y, 0);
        }

        Global.Instance.GameingA = false;
        Global.Instance.GamePause = true;
    }

    private void OnDisable() {
        Global.Instance.GamePause = false;
        Global.Instance.GameingA = true;
    }

	void Start () {
	
	}

	void Update () {
	
	}

    private void OnBuildCallback(GameObject _button) {
        // The price label text decides the path; "Free Trial" is set only in the guide setup, and
        // that path charges no diamonds.
        if (price.text == "Free Trial") {
            NGUITools.SetActive(gameObject, false);
            NGUITools.SetActive(ciBaoTaTop, true);
            if (!Global.Instance.Guide_CiBaoTa && Global.Instance.CurCheckedLevel == 3) {
                Global.Instance.Guide_CiBaoTa = true;
                blackBgForGuide.SetActive(false);
                buybutton01.depth = 1;
                buybutton02.depth = 2;
                UIGuide.Instance.jiantouForCiBaoTaBuy.SetActive(false);
            }
        }
        else {
            // A paid build needs at least 10 diamonds; otherwise the panel stays open and the
            // not-enough-diamonds popup is shown.
            if (Global.Instance.DiamondCount >= 10) {
                Global.Instance.DiamondCount -= 10;
                NGUITools.SetActive(gameObject, false);
                NGUITools.SetActive(ciBaoTaTop, true);


                // Ends the guide on the paid path too and restores the normal depths.
                if (!Global.Instance.Guide_CiBaoTa &&
                Global.Instance.CurCheckedLevel == 3) {
                    Global.Instance.Guide_CiBaoTa = true;
                    blackBgForGuide.SetActive(false);
                    buybutton01.depth = 1;
                    buybutton02.depth = 2;
                    UIGuide.Instance.jiantouForCiBaoTaBuy.SetActive(false);
                }
            }
            else {
                UIManager.Instance.dimondBuZu.SetActive(true);
            }
        }
    }

    private void OnCancelCallback() {
        NGUITools.SetActive(gameObject, false);
    }

    /// <summary>
    /// Stores the object to activate on a successful build.
    /// </summary>
    public void SetCiBaoTa(GameObject _target) {
        ciBaoTaTop = _target;
    }
}
