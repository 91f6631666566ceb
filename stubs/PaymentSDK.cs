// Stands in for the vendor's Android billing / gift-code SDK. Nothing is sold here: every purchase
// answers "failed:<product>" to the handle object's PayResult(string), one frame later (as the SDK's
// message to Unity arrives). Only a test's own PaymentSDK.TestPaid = true makes it answer "paid:<product>".
using UnityEngine;

public class PaymentSDK {
	static readonly PaymentSDK instance = new PaymentSDK();
	public static bool TestPaid;
	bool ready;
	string handleName;

	public static PaymentSDK getInstance { get { return instance; } }

	public void initPaymentSDK() { ready = true; }
	public void setHandleName(string name) { handleName = name; }

	// The vendor offers its gift pack (bought through pay, so it fails unless TestPaid).
	public bool haveGift() { return true; }
	public void startGetFreeKey(int id) { Debug.Log("PaymentSDK: the vendor's gift-code dialog for gift " + id + " would open here"); }

	public void pay(string productId) {
		string result = (TestPaid ? "paid:" : "failed:") + productId, handle = handleName;
		if (!ready) Debug.Log("PaymentSDK: pay(" + productId + ") before initPaymentSDK");
		Engine.posted.Add(() => {
			var go = handle == null ? null : GameObject.Find(handle);
			if (go == null) Debug.LogError("PaymentSDK: no handle object '" + handle + "' for " + result);
			else go.SendMessage("PayResult", result);
		});
	}

	internal static void Reset() {
		TestPaid = false;
		instance.ready = false;
		instance.handleName = null;
	}
}
