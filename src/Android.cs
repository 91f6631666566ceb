using UnityEngine;

/// <summary>
/// The game's bridge to the platform: ads, store links and purchases. Ads and store links only
/// log what they would show. Each purchase goes to PaymentSDK, whose answer comes back to the
/// "UI Root" object (where this bridge sits) as PayResult("paid:Product" or "failed:Product").
/// The tanks opened with money (UIRMBOpen) are bought here too.
/// </summary>
public class Android : MonoBehaviour
{
	private static Android instance;
	public static Android Instance {
		get { return instance; }
	}

	public static bool IsBannerAD;

	private int payModel;
	public int PayModel {
		get { return payModel; }
	}

	void Awake() {
		instance = this;
		// UICover sets the SDK up on Android devices only; the bridge needs it everywhere.
		PaymentSDK.getInstance.initPaymentSDK();
		PaymentSDK.getInstance.setHandleName("UI Root");
	}

	public void ShowBannerAD() {
		Debug.Log("Android: the banner ad would show here");
	}

	public void HideBannerAD() {
		Debug.Log("Android: the banner ad would hide here");
	}

	public void showInterstitialAd_Start() {
		Debug.Log("Android: the start interstitial ad would show here");
	}

	public void showInterstitialAd_Exit() {
		Debug.Log("Android: the exit interstitial ad would show here");
	}

	public void Google_Rate() {
		Debug.Log("Android: the store page to rate the game would open here");
	}

	public void Google_More() {
		Debug.Log("Android: the store page with more games would open here");
	}

	public void Google_Share() {
		Debug.Log("Android: the share dialog would open here");
	}

	public void SetPayModel(int model) {
		payModel = model;
		Debug.Log("Android: pay model " + model);
	}

	public void BuyGold10000() {
		Buy("Gold10000");
	}

	public void BuyGold50000() {
		Buy("Gold50000");
	}

	public void BuyLight50() {
		Buy("Light50");
	}

	public void BuyDiamond300() {
		Buy("Diamond300");
	}

	public void BuyDiamond1000() {
		Buy("Diamond1000");
	}

	public void BuyDiamond1800() {
		Buy("Diamond1800");
	}

	public void BuyPropLiBao() {
		Buy("PropLiBao");
	}

	public void BuyTianQi() {
		Buy("TianQi");
	}

	public void BuyHuanYing() {
		Buy("HuanYing");
	}

	public void BuyHeJin() {
		Buy("HeJin");
	}

	void Buy(string product) {
		Debug.Log("Android: buying " + product);
		PaymentSDK.getInstance.pay(product);
	}

	/// <summary>
	/// The SDK's answer. Only a paid product is handed over, to the shop's matching ...Over or
	/// the tank screen's On...Buy.
	/// </summary>
	void PayResult(string result) {
		string product = result.Substring(result.IndexOf(':') + 1);
		if (!result.StartsWith("paid:")) {
			Debug.Log("Android: " + product + " was not paid");
			// The gift pack and the diamond shortage prompt slowed the battle (timeScale 0.01); a
			// failed payment resumes it as cancel does.
			Time.timeScale = 1;
			return;
		}
		// The shop panel may never have been opened (UIShop.Instance unset), so it is reached through UIManager.
		UIShop shop = UIManager.Instance.shopGUI.GetComponent<UIShop>();
		switch (product) {
		case "Gold10000": shop.Gold10000Over(); break;
		case "Gold50000": shop.Gold50000Over(); break;
		case "Light50": shop.Light50Over(); break;
		case "Diamond300": shop.Diamond300Over(); break;
		case "Diamond1000": shop.Diamond1000Over(); break;
		case "Diamond1800": shop.Diamond1800Over(); break;
		case "PropLiBao": shop.PropLiBaoOver(); break;
		default: UIManager.Instance.tankGUI.SendMessage("On" + product + "Buy"); break;
		}
	}
}
