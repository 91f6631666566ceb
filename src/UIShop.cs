/*
 * Shop panel. Each Buy button, bound by scene path in Awake, either starts a purchase through the
 * Android bridge or opens the prop gift panel. The public methods ending in Over add the goods to
 * Global and open a result panel. Four packs grant a one-time first-purchase bonus tracked by
 * Global.First001 to First004, and RefreshFirst hides each pack's badge once its bonus is used.
 * The panel bounces in when enabled; on back it slides out and hides after 0.3 s, refreshing the
 * prop panel if that is open. UIShop.Instance points at the last object to run Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIShop : MonoBehaviour {

	private static UIShop instance;
	public static UIShop Instance {
		get {
			return instance;
		}
	}
	
	
	public GameObject animationObj;
	public Transform initPoint;
	public Transform endPoint;
	public GameObject first01;
	public GameObject first02;
	public GameObject first03;
	public GameObject first04;
	
	
	public UIScrollView uiScrollView;

	void Awake() {
		instance = this;
		
		// Each path must match the scene hierarchy exactly, including the space before "item";
		// GameObject.Find returns null for a missing or inactive object.
		GameObject myButton00  = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 0/Buy");
		UIEventListener.Get(myButton00).onClick = Button00Callback;
		
		GameObject myButton01  = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 1/Buy");
		UIEventListener.Get(myButton01).onClick = Button01Callback;
		
		GameObject myButton02  = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 2/Buy");
		UIEventListener.Get(myButton02).onClick = Button02Callback;
		
		GameObject myButton03  = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 3/Buy");
		UIEventListener.Get(myButton03).onClick = Button03Callback;
		
		GameObject myButton04  = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 4/Buy");
		UIEventListener.Get(myButton04).onClick = Button04Callback;
		
		GameObject myButton05  = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 5/Buy");
		UIEventListener.Get(myButton05).onClick = Button05Callback;
		
		GameObject myButton06  = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 6/Buy");
		UIEventListener.Get(myButton06).onClick = Button06Callback;
	}
	
	void OnEnable(){
		animationObj.transform.position = initPoint.position;
		// Resetting to initPoint first makes each opening play the full bounce, since the back
		// slide is cut short when HideSelf runs after 0.3 s.
		iTween.MoveTo(animationObj, iTween.Hash("position", endPoint.position, "time", 1, "easeType", iTween.EaseType.easeOutBounce));
		RefreshFirst();
	}
	
	void RefreshFirst() {
		// Returns early while Global does not exist yet, leaving the badges as they are placed in
		// the scene.
		if (Global.Instance == null) {
			return;
		}
		if (Global.Instance.First001) {
			first01.SetActive(false);
		} else {
			first01.SetActive(true);
		}
		
		if (Global.Instance.First002) {
			first02.SetActive(false);
		} else {
			first02.SetActive(true);
		}
		
		if (Global.Instance.First003) {
			first03.SetActive(false);
		} else {
			first03.SetActive(true);
		}
		
		if (Global.Instance.First004) {
			first04.SetActive(false);
		} else {
			first04.SetActive(true);
		}
	}
	
	//金币
	public void Button00Callback(GameObject button) {
		Android.Instance.BuyGold10000();
	}
	
	public void Gold10000Over() {
		Global.Instance.GoldCount = Global.Instance.GoldCount + 10000;
		// First purchase only: a 2000 bonus, so the first buy yields 12000 gold and the
		// first-purchase panel, and later buys yield 10000.
		if (Global.Instance.First001 == false) {
			Global.Instance.First001 = true;
			Global.Instance.GoldCount = Global.Instance.GoldCount + 2000;
			RefreshFirst();
			UIManager.Instance.buyOverForFirst.SetActive(true);
			UIBuyOverForFirst.Instance.SetShow("gold_small", "10000", "gold_small", "2000");
			
			Dictionary<string, object> pay10000_GoldSend2000 = new Dictionary<string, object>();
			pay10000_GoldSend2000.Add("gold", "2000");
		} else {
			UIManager.Instance.buyOver.SetActive(true);
			UIBuyOver.Instance.SetShow("gold_small", "10000");
		}
	}
	
	void Button01Callback(GameObject button) {
		Android.Instance.BuyGold50000();
	}
	
	public void Gold50000Over() {
		Global.Instance.GoldCount = Global.Instance.GoldCount + 50000;
		UIManager.Instance.buyOver.SetActive(true);
		UIBuyOver.Instance.SetShow("gold_small", "50000");
		
		Dictionary<string, object> pay50000_Gold = new Dictionary<string, object>();
		pay50000_Gold.Add("gold", "50000");
	}
	
	//闪电
	public void Light50Over() {
		// The pack credits 20 lightning, or 25 on the first purchase.
		Global.Instance.LightingCount = Global.Instance.LightingCount + 20;
		if (Global.Instance.First002 == false) {
			Global.Instance.First002 = true;
			Global.Instance.LightingCount = Global.Instance.LightingCount + 5;
			RefreshFirst();
			UIManager.Instance.buyOverForFirst.SetActive(true);
			UIBuyOverForFirst.Instance.SetShow("light_small_1", "20", "light_small_1", "5");
		} else {
			UIManager.Instance.buyOver.SetActive(true);
			UIBuyOver.Instance.SetShow("light_small_1", "20");
		}
	}
	
	void Button02Callback(GameObject button) {
		// The limit check adds 50, so at 950 or more the purchase is refused and the limit panel
		// is shown.
		if (Global.Instance.LightingCount + 50 <= 999) {
			Android.Instance.BuyLight50();
		} else {
			UIManager.Instance.lightShangXian.SetActive(true);
		}
	}
	
	//钻石
	public void Diamond300Over() {
		Global.Instance.DiamondCount = Global.Instance.DiamondCount + 300;
		if (Global.Instance.First003 == false) {
			Global.Instance.First003 = true;
			// The first 300-diamond purchase unlocks HuanYing at level 1 if it is still locked, in
			// place of a currency bonus, and still shows the plain result panel.
			if (Global.Instance.GetTankLevel(EnumData.HeroTank.HuanYing) == 0) {
				Global.Instance.SetTankLevel (EnumData.HeroTank.HuanYing, 1);
			}
			RefreshFirst();
		} 
		
		UIManager.Instance.buyOver.SetActive(true);
		UIBuyOver.Instance.SetShow("diamond_small", "300");
	}
	
	void Button03Callback(GameObject button) {
		Android.Instance.BuyDiamond300();
	}
	
	public void Diamond1000Over() {
		Global.Instance.DiamondCount = Global.Instance.DiamondCount + 1000;
		UIManager.Instance.buyOver.SetActive(true);
		UIBuyOver.Instance.SetShow("diamond_small", "1000");
	
	}
	
	
	public void Button04Callback(GameObject button) {
		Android.Instance.BuyDiamond1000();
	}
	
	public void Diamond1800Over() {
		Global.Instance.DiamondCount = Global.Instance.DiamondCount + 1800;
		// The first purchase adds 500 more, for 2300 diamonds in total.
		if (Global.Instance.First004 == false) {
			Global.Instance.First004 = true;
			Global.Instance.DiamondCount = Global.Instance.DiamondCount + 500;
			RefreshFirst();
			UIManager.Instance.buyOverForFirst.SetActive(true);
			UIBuyOverForFirst.Instance.SetShow("diamond_small", "1800", "diamond_small", "500");
		} else {
			UIManager.Instance.buyOver.SetActive(true);
			UIBuyOver.Instance.SetShow("diamond_small", "1800");
		}
	}
	
	public void Button05Callback(GameObject button) {
		Android.Instance.BuyDiamond1800();
	}
	
	//武器
	public void Button06Callback(GameObject button) {
		// Opens the gift panel instead of buying directly; PropLiBaoOver then credits 20 bombers,
		// 50 cannons, 40 of each of the other two items and 5000 gold.
		UIManager.Instance.propLiBao.SetActive(true);
	}
	
	public void PropLiBaoOver(){
		Global.Instance.Bombers = Global.Instance.Bombers + 20;
		Global.Instance.Cannons = Global.Instance.Cannons + 50;
		Global.Instance.BuyedTieQiao = Global.Instance.BuyedTieQiao + 40;
		Global.Instance.XiongBaos = Global.Instance.XiongBaos + 40;
		// Each item count is capped at 9999 after the gift is added.
		if (Global.Instance.Bombers > 9999) { Global.Instance.Bombers = 9999;}
		if (Global.Instance.Cannons > 9999) { Global.Instance.Cannons = 9999;}
		if (Global.Instance.BuyedTieQiao > 9999) { Global.Instance.BuyedTieQiao = 9999;}
		if (Global.Instance.XiongBaos > 9999) { Global.Instance.XiongBaos = 9999;}
		Global.Instance.GoldCount = Global.Instance.GoldCount + 5000;
		UIManager.Instance.propLiBaoOver.SetActive(true);
		UIGame.Instance.buttonPropLiBao.SetActive(false);
		
		// The UIGame flags mark the in-game counters for redraw, and they are set only while that
		// GUI is active.
		if (UIManager.Instance.gameGUI.activeSelf) {
			UIGame.updateBomberCount = true;
			UIGame.updateCannonCount = true;
			UIGame.updateTieQiaoCount = true;
			UIGame.updateXiongBaoCount = true;
		} 
	}
	
	void ButtonBackCallback() {
		// Resets the time scale to 1 before sliding out; the slide takes 1 s, but the panel is
		// hidden after 0.3 s.
		Time.timeScale = 1;
		iTween.MoveTo(animationObj, iTween.Hash("position",initPoint.position,"time",1));
		Invoke("HideSelf", 0.3f);
	}
	
	void HideSelf() {
		gameObject.SetActive(false);
		if (UIProp.Instance.gameObject.activeSelf) {
			UIProp.Instance.RefreshShow();
		}
	}
	
	/*********总览界面滑动方向********/
	void OnLeft() {
		print("OnLeft");
		UIScrollView s = (UIScrollView)uiScrollView.GetComponent("UIScrollView");
		if (s != null) {
		}
	}
	
	void OnRight() {
		print("OnRight");
	}
	
}
