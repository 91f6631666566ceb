/*
 * Popup that shows one reward icon with an "x" count and is reached through the static Instance
 * set in Awake. YesCallback closes it, first running the login's HideLogic when the login panel is
 * open.
 */
using UnityEngine;

public class UIActivenessBounds : MonoBehaviour {
    public UILogin login;

    private static UIActivenessBounds instance;
    public static UIActivenessBounds Instance { get { return instance; } }

    public UISprite ico;
    public UILabel num;

    void Awake() {
        instance = this;
    }

	void Update () {
	
	}

    public void SetShow(string _ico, string _num) {
        ico.spriteName = _ico;
        num.text = "x" + _num;
        ico.MakePixelPerfect();
    }

    public void YesCallback() {
        if (UIManager.Instance.loginGUI.activeSelf) {
            login.HideLogic();
        }

        gameObject.SetActive(false);
    }
}
