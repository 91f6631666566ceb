/*
 * Purchase result popup that slows Time.timeScale to 0.01 while shown and restores it to 1 when
 * hidden; SetShow fills its single icon and "x" count.
 */
using UnityEngine;

public class UIBuyOver : MonoBehaviour {
    private static UIBuyOver instance;
    public static UIBuyOver Instance { get { return instance; } }

    public UISprite ico;
    public UILabel num;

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

    public void SetShow(string _ico, string _num) {
        ico.spriteName = _ico;
        num.text = "x" + _num;
        ico.MakePixelPerfect();
        // Passing two empty strings clears both the icon and the label instead of showing a bare
        // "x".
        if (_ico == string.Empty && _num == string.Empty) {
            ico.spriteName = null;
            num.text = string.Empty;
        }
    }
}
