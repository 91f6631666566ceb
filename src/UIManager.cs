using UnityEngine;

/// <summary>
/// Holds the UI Root's panels, so that every screen can open and close the others. It also starts
/// the battle, binds the battle buttons and shows the end of the battle.
/// </summary>
public class UIManager : MonoBehaviour
{
	private static UIManager instance;
	public static UIManager Instance {
		get { return instance; }
	}

	public GameObject AccountGUI;
	public GameObject accountGuideBg;
	public GameObject accountGuideBgForLight;
	public GameObject activenessBoundsGUI;
	public GameObject activenessGUI;
	public GameObject buyOver;
	public GameObject buyOverForFirst;
	public GameObject ciBaoTaGUI;
	public GameObject coverGUI;
	public GameObject dimondBuZu;
	public GameObject gameGUI;
	public GameObject inputBan;
	public GameObject levelSelectGUI;
	public GameObject lightShangXian;
	public GameObject liPinGUI;
	public GameObject liPinOver;
	public GameObject liPinWin;
	public GameObject loginGUI;
	public GameObject overGUI;
	public GameObject propGUI;
	public GameObject propLiBao;
	public GameObject propLiBaoOver;
	public GameObject shopGUI;
	public GameObject tankGUI;
	public GameObject tiaoZhanCiShuBuZuGUI;
	public GameObject uiBgGUI;
	public GameObject zhanlibuzuGUI;
	public GameObject sayGUI;
	public GameObject reviveGUI;
	public GameObject pauseGUI;
	public GameObject propBuZuGUI;

	// The in-battle item buttons.
	public GameObject buttonBomber;
	public GameObject buttonCannon;
	public GameObject buttonTieQiao;
	public GameObject buttonXiongBao;

	// The over panel: the win layout with its labels and the button back to the level map, and
	// the fail layout (UISuggestTank, OverJianTou), whose continue button goes back too.
	public GameObject overWin;
	public GameObject overFail;
	public UILabel overGold;
	public UILabel overBound;
	public GameObject overBack;

	private GameObject battlefield;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// The battle buttons are found by their paths from this object (UI Root) down, so the buttons
	/// of hidden panels are found too.
	/// </summary>
	void Start() {
		Bind(Child(PathData.buttonOpenFire), OnFireCallback);
		Bind(Child(PathData.gameGUIPause), OnPauseCallback);
		Bind(Child(PathData.pauseGUIContinue), OnContinueCallback);
		Bind(Child(PathData.pauseGUIQuit), OnBackCallback);
		Bind(buttonCannon, OnCannonCallback);
		Bind(buttonBomber, OnBomberCallback);
		Bind(buttonXiongBao, OnXiongBaoCallback);
		Bind(buttonTieQiao, OnTieQiaoCallback);
		Bind(overBack, OnBackCallback);
		Bind(overFail.GetComponent<UISuggestTank>().buttonContinue, OnBackCallback);
	}

	GameObject Child(string _path) {
		return transform.FindChild(_path.Substring(PathData.uiM.Length + 1)).gameObject;
	}

	void Bind(GameObject _button, UIEventListener.VoidDelegate _callback) {
		UIEventListener.Get(_button).onClick = _callback;
	}

	void Update() {
		if (Global.Instance.GameDie) {
			Global.Instance.GameDie = false;
			if (Global.Instance.GameingA) {
				reviveGUI.SetActive(true);
			}
		}
		if (Global.Instance.GameOver) {
			Global.Instance.GameOver = false;
			ShowOver(Global.Instance.overKind == EnumData.OverKind.Win);
		}
	}

	/// <summary>
	/// The prop screen's start, after the bolt: one lightning, or two once today's clears of the
	/// stage are used up. The battlefield is built and the dialogue opens; it opens the HUD.
	/// </summary>
	public void OnPropStartCallback() {
		Global g = Global.Instance;
		g.LightingCount -= g.MaxPassNumber(g.CurCheckedLevel) <= g.GetCurrentPassNumber(g.CurCheckedLevel) ? 2 : 1;
		g.CurGolds = 0;
		g.CurReviveTimes = 0;
		// A xiao-boss stage leaves its warning's flag up; boss 02's stages would read it at once.
		g.BossAppear = false;
		propGUI.SetActive(false);
		AccountGUI.SetActive(false);
		uiBgGUI.SetActive(false);
		battlefield = (GameObject)Instantiate(PrefabManager.Instance.battlefields[g.CurCheckedLevel], Vector3.zero, Quaternion.identity);
		AudioManager.Instance.PlayBG(AudioManager.Instance.clipGame);
		sayGUI.SetActive(true);
	}

	/// <summary>
	/// The items act only in play, with the hero alive and the game not paused by the pause panel.
	/// </summary>
	bool Playing() {
		return Global.Instance.GameingA && !pauseGUI.activeSelf && Hero.Instance && Hero.Instance.Hp > 0;
	}

	/// <summary>
	/// An item used up opens the shortage prompt (1 iron shell, 2 special shell, 3 bomber, 4
	/// storm), which slows the game as the gift pack does; buying or declining sets it back.
	/// </summary>
	void BuZu(int _prop) {
		propBuZuGUI.SetActive(true);
		UIPropBuZu.Instance.SetPropBuZuPrompt(_prop);
		Time.timeScale = 0.01f;
	}

	void OnFireCallback(GameObject _button) {
		if (Playing() && !Global.Instance.GamePause) {
			Hero.Instance.OpenFire(false);
		}
	}

	void OnCannonCallback(GameObject _button) {
		if (!Playing()) {
			return;
		}
		if (Global.Instance.Cannons <= 0) {
			BuZu(2);
		} else {
			Hero.Instance.ShootCannon();
		}
	}

	/// <summary>
	/// PropsManager drops the bombs; during the level-4 guide this button ends the guide, with or
	/// without a bomber.
	/// </summary>
	void OnBomberCallback(GameObject _button) {
		if (!Playing()) {
			return;
		}
		if (UIGame.Instance.bomberGuide.activeSelf) {
			UIGame.Instance.BomberButtonGuideOver();
		}
		if (Global.Instance.Bombers <= 0) {
			BuZu(3);
		} else {
			Global.Instance.Bombers--;
			UIGame.updateBomberCount = true;
			Global.Instance.BomberOk = true;
		}
	}

	void OnXiongBaoCallback(GameObject _button) {
		if (!Playing()) {
			return;
		}
		if (Global.Instance.XiongBaos <= 0) {
			BuZu(4);
		} else if (!Global.Instance.XunZhang) {
			Global.Instance.XiongBaos--;
			UIGame.updateXiongBaoCount = true;
			Hero.Instance.XiongBaoMoShi();
		}
	}

	/// <summary>
	/// Nothing is spent while every rampart already has its shell.
	/// </summary>
	void OnTieQiaoCallback(GameObject _button) {
		if (!Playing()) {
			return;
		}
		if (Global.Instance.BuyedTieQiao <= 0) {
			BuZu(1);
		} else if (!TiQiaoBoxManager.Instance.IsGlobalTieQiao()) {
			Global.Instance.BuyedTieQiao--;
			UIGame.updateTieQiaoCount = true;
			TiQiaoBoxManager.Instance.OpenGlobalTieQiao();
		}
	}

	void OnPauseCallback(GameObject _button) {
		if (Playing() && !Global.Instance.GamePause) {
			Global.Instance.GamePause = true;
			Time.timeScale = 0;
			pauseGUI.SetActive(true);
		}
	}

	void OnContinueCallback(GameObject _button) {
		Time.timeScale = 1;
		Global.Instance.GamePause = false;
		pauseGUI.SetActive(false);
	}

	/// <summary>
	/// Stops the battle and shows the over panel. A win pays the gold earned (doubled by double
	/// gold, raised by a gold wish) and the stage's reward when its bonus task is done, counts a
	/// clear and unlocks the next stage.
	/// </summary>
	void ShowOver(bool _win) {
		Global g = Global.Instance;
		g.GameingA = false;
		Time.timeScale = 1;
		NGUITools.SetActive(reviveGUI, false);
		gameGUI.SetActive(false);
		overWin.SetActive(_win);
		overFail.SetActive(!_win);
		overGUI.SetActive(true);
		if (!_win) {
			return;
		}

		int level = g.CurCheckedLevel;
		int gold = g.CurGolds;
		if (g.DoubleGold) {
			gold *= 2;
		}
		// The gold wishes are GoldDouble or Gold5/Gold10/Gold20 (per cent).
		if (g.WishGod == EnumData.Wish.GoldDouble.ToString()) {
			gold *= 2;
		} else if (g.WishGod.StartsWith("Gold")) {
			gold += gold * int.Parse(g.WishGod.Substring(4)) / 100;
		}
		g.GoldCount += gold;
		overGold.text = gold.ToString();

		bool bound = g.BoundCurrentCount >= LevelData.levelBounsObjectCount[level];
		NGUITools.SetActive(overBound.gameObject, bound);
		if (bound) {
			int count = g.BoundCount(level);
			switch (g.BoundKind(level)) {
				case "Gold coins":
					g.GoldCount += count;
					break;
				case "Diamonds":
					g.DiamondCount += count;
					break;
				case "Impregnable bulwark":
					g.BuyedTieQiao += count;
					break;
				case "Super shell":
					g.Cannons += count;
					break;
				case "Bomber group":
					g.Bombers += count;
					break;
			}
			overBound.text = g.BoundKind(level) + " x" + count;
		}

		g.AddCurrentPassNumber(level);
		if (level == g.UnLockLevel) {
			g.UnLockLevel = level + 1;
		}
	}

	/// <summary>
	/// Back to the level map from the pause panel or the over panel. The battlefield goes, and so
	/// do the objects it made outside itself: the hero, the enemies on the field and the camera rig.
	/// Double gold and the wish were bought for this battle only: they are used up, and a tank wish's
	/// lent tank gives way to the player's own.
	/// </summary>
	void OnBackCallback(GameObject _button) {
		Global g = Global.Instance;
		if (g.WishGod.StartsWith("Tank")) {
			g.CurCheckedTank = g.TempCheckedTank;
		}
		g.DoubleGold = false;
		g.WishGod = string.Empty;
		g.GameingA = false;
		g.GamePause = false;
		Time.timeScale = 1;
		Destroy(battlefield);
		if (Hero.Instance) {
			Destroy(Hero.Instance.gameObject);
		}
		foreach (GameObject npc in GameObject.FindGameObjectsWithTag("Npc")) {
			Destroy(npc);
		}
		Destroy(GameObject.Find(PrefabManager.Instance.cameCamera.name + "(Clone)"));
		NGUITools.SetActive(PrefabManager.Instance.warning, false);
		pauseGUI.SetActive(false);
		overGUI.SetActive(false);
		gameGUI.SetActive(false);
		uiBgGUI.SetActive(true);
		levelSelectGUI.SetActive(true);
		AudioManager.Instance.PlayBG(AudioManager.Instance.clipBgMenu);
	}
}
