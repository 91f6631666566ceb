/*
 * Keeps the bonus-task label for Global.Instance.CurCheckedLevel current. OnEnable shows the task
 * text, and Update appends "(current/target)" for levels whose target count isn't 1.
 */
using UnityEngine;

public class UIBoundTaskShow : MonoBehaviour {

    public UILabel countLabel02;

    private void OnEnable() {
        if (Global.Instance == null) {
            return;
        }

        countLabel02.text = LevelData.levelBounsTaskAbout[Global.Instance.CurCheckedLevel];
    }

	void Start () {
	
	}

	void Update () {
        if (LevelData.levelBounsObjectCount[Global.Instance.CurCheckedLevel] != 1) {
            // The label is rebuilt only when it differs, e.g. the task text plus "(2/3)" for
            // BoundCurrentCount 2 and a target of 3.
            if (countLabel02.text != LevelData.levelBounsTaskAbout[Global.Instance.CurCheckedLevel] + "(" + Global.Instance.BoundCurrentCount + "/" + LevelData.levelBounsObjectCount[Global.Instance.CurCheckedLevel] + ")") {
                countLabel02.text = LevelData.levelBounsTaskAbout[Global.Instance.CurCheckedLevel] + "(" + Global.Instance.BoundCurrentCount + "/" + LevelData.levelBounsObjectCount[Global.Instance.CurCheckedLevel] + ")";
            }
        }
	}
}
