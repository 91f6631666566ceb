using UnityEngine;

public class UIQuit : MonoBehaviour {

	void OnEnable() {
		// Freezes gameplay while the quit prompt is open; OnDisable restores normal speed.
		Time.timeScale = 0;
		
		Android.Instance.showInterstitialAd_Exit();
	}
	
	void OnDisable() {
		Time.timeScale = 1;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnYes() {
		Application.Quit();
	}
	
	void OnNo() {
		gameObject.SetActive(false);
	}
}
