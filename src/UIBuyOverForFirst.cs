/*
 * Purchase result popup with a second icon and count pair for a first-purchase extra. Game time
 * runs at 0.01 speed while it is shown and returns to 1 when it is hidden.
 */
using UnityEngine;

public class UIBuyOverForFirst : MonoBehaviour {
    private static UIBuyOverForFirst instance;
    public static UIBuyOverForFirst Instance { get { return instance; } }

    public UISprite ico;
    public UILabel num;

    public UISprite icoForfirst;
    public UILabel numForfirst;

    void Awake() {
        instance = this;
    }

    private void OnEnable() {
        Time.timeScale = 0.01f;
    }

    private void OnDisable() {
        Time.timeScale = 1;
    }

    void Update () {
	    
	}

    public void SetShow(string _ico, string _num, string _icoF, string _numF) {
        ico.spriteName = _ico;
        num.text = "x" + _num;
        ico.MakePixelPerfect();

        icoForfirst.spriteName = _icoF;
        numForfirst.text = "x" + _numF;
        icoForfirst.MakePixelPerfect();
    }
}
