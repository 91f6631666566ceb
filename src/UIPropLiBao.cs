/*
 * Gift-pack dialog whose three buttons are wired in Start. Claim and code act only when PaymentSDK
 * reports a gift. Cancel closes the dialog and resumes game time.
 */
using UnityEngine;

public class UIPropLiBao : MonoBehaviour {
	public GameObject buttonLingQu;
	public GameObject buttonQuXiao;
	public GameObject buttonCode;
	
	void Start () {
	
		UIEventListener.Get(buttonLingQu).onClick = OnLingQuCallback;
		UIEventListener.Get(buttonQuXiao).onClick = OnQuXiaoCallback;
		UIEventListener.Get(buttonCode).onClick = OnCodeCallback;
	}


	void OnCodeCallback(GameObject _button){
		if(PaymentSDK.getInstance.haveGift()){
			PaymentSDK.getInstance.startGetFreeKey(7);
		}
	}
	
	void OnLingQuCallback(GameObject _button){
		if(PaymentSDK.getInstance.haveGift()){
			// Closes before handing the purchase to the Android bridge.
			gameObject.SetActive(false);
			Android.Instance.BuyPropLiBao();
		}
	}

	void OnQuXiaoCallback(GameObject _button){
		Time.timeScale = 1;
		gameObject.SetActive(false);
	}
}
