/*
 * Suggestion panel that shows one recommended tank for the chosen level, with its suggested level
 * from LevelData.ZhanLiBuZuData, and offers to buy that tank if it is still locked. OnEnable picks
 * the tank, then NoneBuy or BeBuy sets the layout; Awake and OnDisable reset it to the no-buy
 * layout. BuyCallback buys whichever tank object is active and, on success, resumes the run with
 * the hero revived.
 */
using UnityEngine;

public class UISuggestTank : MonoBehaviour {

	public GameObject huixiongTank;
	public GameObject tianqiTank;
	public GameObject huanyingTank;
	public GameObject hejinTank;
	public GameObject feiJiTank;
	public GameObject gangTieTank;	
	
	public GameObject buyButton;
	public GameObject buyLabel;
	
	public GameObject buttonContinue;

	public UILabel suggestLevel;

	void Awake() {
		BeBuy();
	}

	void OnEnable() {
		// Skips setup while Global does not exist yet, leaving the objects as they were.
		if (Global.Instance == null) {
			return;
		}
		
		huixiongTank.SetActive(false);
		tianqiTank.SetActive(false);
		huanyingTank.SetActive(false);
		hejinTank.SetActive(false);
		feiJiTank.SetActive(false);
		gangTieTank.SetActive(false);
		
		
		// Level brackets pick the tank and the data column: below 5 is column 0, below 13 is
		// column 1, then each step of 8 levels moves one column, up to column 5 from level 37 on.
		// For example, level 15 shows HuanYing with ZhanLiBuZuData[15, 2].
		if (Global.Instance.CurCheckedLevel < 5) {
			
			huixiongTank.SetActive(true);
			
			suggestLevel.text = LevelData.ZhanLiBuZuData[Global.Instance.CurCheckedLevel, 0].ToString();
			// The first bracket never offers a buy, whatever its tank level.
			BeBuy();
		} else if (Global.Instance.CurCheckedLevel < 13) {
			
			tianqiTank.SetActive(true);
			
			suggestLevel.text = LevelData.ZhanLiBuZuData[Global.Instance.CurCheckedLevel, 1].ToString();
			if (Global.Instance.GetTankLevel(EnumData.HeroTank.TianQi) < 1) {
				NoneBuy();
			}else{
				BeBuy();
			}
		} else if (Global.Instance.CurCheckedLevel < 21) {
			
			huanyingTank.SetActive(true);
			
			suggestLevel.text = LevelData.ZhanLiBuZuData[Global.Instance.CurCheckedLevel, 2].ToString();
			if (Global.Instance.GetTankLevel(EnumData.HeroTank.HuanYing) < 1) {
				NoneBuy();
			}else{
				BeBuy();
			}
		} else if (Global.Instance.CurCheckedLevel < 29) {
			
			hejinTank.SetActive(true);
			
			suggestLevel.text = LevelData.ZhanLiBuZuData[Global.Instance.CurCheckedLevel, 3].ToString();
			if (Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) < 1) {
				NoneBuy();
			}else{
				BeBuy();
			}
		} else if (Global.Instance.CurCheckedLevel < 37) {
			
			feiJiTank.SetActive(true);
			
			suggestLevel.text = LevelData.ZhanLiBuZuData[Global.Instance.CurCheckedLevel, 4].ToString();
			if (Global.Instance.GetTankLevel(EnumData.HeroTank.FeiJi) < 1) {
				NoneBuy();
			}else{
				BeBuy();
			}
		} else {
			
			gangTieTank.SetActive(true);
			
			suggestLevel.text = LevelData.ZhanLiBuZuData[Global.Instance.CurCheckedLevel, 5].ToString();
			if (Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) < 1) {
				NoneBuy();
			}else{
				BeBuy();
			}
		}
		
		

	}

	void OnDisable() {
		BeBuy();
	}

	// Update is called once per frame
	void Update () {
	}
	
	void NoneBuy() {
		// Shifts the continue button and this panel left by 117.9 so the buy button fits beside
		// them; BeBuy moves both back to 0. The continue button takes its y from buyButton.
		buttonContinue.transform.localPosition = new Vector3(-117.9f, buyButton.transform.localPosition.y, 0);
		transform.localPosition = new Vector3(-117.9f, transform.localPosition.y, transform.localPosition.z);
		buyLabel.SetActive(true);
		buyButton.SetActive(true);
	}
	
	void BeBuy() {
		buttonContinue.transform.localPosition = new Vector3(0, buyButton.transform.localPosition.y, 0);
		transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
		buyLabel.SetActive(false);
		buyButton.SetActive(false);
	}
	
	
	public void BuyCallback() {
		// The tanks are checked in this order, and huixiongTank has no case, so nothing happens
		// while it is the one shown.
		if (tianqiTank.activeSelf) {
			buyTank(EnumData.HeroTank.TianQi);
		} else if (huanyingTank.activeSelf) {
			buyTank(EnumData.HeroTank.HuanYing);
		} else if (hejinTank.activeSelf) {
			buyTank(EnumData.HeroTank.HeJin);
		} else if (feiJiTank.activeSelf) {
			buyTank(EnumData.HeroTank.FeiJi);
		} else if (gangTieTank.activeSelf) {
			buyTank(EnumData.HeroTank.GangTieXia);			
		}
	}
	
	void buyTank(EnumData.HeroTank _tank) {
		// The price comes from UITank.Instance; if diamonds fall short, only the diamond-shortage
		// panel opens.
		if (Global.Instance.DiamondCount >= UITank.Instance.TankPriceForOpen(_tank)) {			
			Global.Instance.DiamondCount=Global.Instance.DiamondCount-UITank.Instance.TankPriceForOpen(_tank);	
			Global.Instance.SetTankLevel(_tank,1);
			// On success the new tank is selected, 10000 gold is granted, the result screen is
			// swapped for the game GUI and the hero is set to revive, so play resumes.
			Global.Instance.CurCheckedTank = _tank;
			Global.Instance.GoldCount += 10000;			
			UIManager.Instance.overGUI.SetActive(false);
			UIManager.Instance.gameGUI.SetActive(true);
			Global.Instance.GamePause = false;
			Global.Instance.GameingA=true;
			Global.Instance.reviveHero = true;
			AudioManager.Instance.PlayBG(AudioManager.Instance.clipGame);
		} else {
			UIManager.Instance.dimondBuZu.SetActive(true);
		}
	}
	
}
