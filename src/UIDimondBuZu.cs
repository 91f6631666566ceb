/*
 * Not-enough-diamonds popup that slows time to 0.01. Buying forwards to UIShop.Button04Callback,
 * declining restores time scale 1, and both close the popup.
 */
using UnityEngine;

public class UIDimondBuZu : MonoBehaviour {

	void Start () {
	
	}

    private void OnEnable() {
        Time.timeScale = 0.01f;
    }

    private void OnDisable() {
    }

	void Update () {
	
	}

    private void OnBuyCallback() {
        UIShop.Instance.Button04Callback(gameObject);
        gameObject.SetActive(false);
    }

    private void OnDonotBuyCallback() {
        Time.timeScale = 1;
        gameObject.SetActive(false);
    }
}
