using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's two scenes in code, as Unity loads them: "Logo" and "Main". The art is missing,
/// so every picture, sound, model and effect a scene would hold is a blank placeholder.
/// </summary>
public static class Scenes
{
	const string Cam = "UI Root/Camera/";

	/// <summary>
	/// The Main scene's UI under "UI Root/Camera": "path : scripts : fields that hold the object".
	/// A leading "-" makes the object start hidden. A leading "~" shows it when the scene loads, before
	/// Global wakes (its scripts' OnEnable wait for Global), and hides it before the first frame,
	/// so that its singleton (UIProp, UIShop, UITank, UIGame, UIGameTask) is set before other screens
	/// read it. The objects on the way are made as needed.
	/// </summary>
	static readonly string[] ui = {
		"Guide : UIGuide",
		"-InputBan : : UIManager.inputBan",
		"-Account : : UIManager.AccountGUI",
		"Account/Gold : UIAccount",
		"Account/Diamond : UIAccount",
		"-AccountGuideBg : : UIManager.accountGuideBg",
		"-AccountGuideBgForLight : : UIManager.accountGuideBgForLight",
		"-Panel_Logo : : NetworkConnections.logoGUI",
		"Panel_Logo/Loading : Loading",
		"-Panel_Prompt : : NetworkConnections.promptGUI",
		"-Panel_Bg : : NetworkConnections.bgGUI UIManager.uiBgGUI",
		"-Panel_Cover : UICover : NetworkConnections.coverGUI UIManager.coverGUI",
		"-Panel_Cover/music : MusicSet : UICover.music",
		"-Panel_Cover/sound : MusicSet : UICover.sound",
		"Panel_Cover/Notice : NoticeRoll",
		"-Panel_Help : HelpUIMove",
		"-Panel_Login : UILogin : NetworkConnections.loginGUI UIManager.loginGUI",
		"-Panel_LevelSelect : UILevelSelect : UIManager.levelSelectGUI",
		"Panel_LevelSelect/ButtonStart : UISprite : UILevelSelect.startButton",
		"Panel_LevelSelect/Guide/Guide01",
		"Panel_LevelSelect/Container/Container_right/ButtonTank",
		"~Panel_Tank : UITank UIRMBOpen : UIManager.tankGUI",
		"Panel_Tank/Gold/Button",
		"Panel_Tank/Diamond/Button",
		"-Panel_Upgrade",
		"Panel_Upgrade/ButtonBack",
		"Panel_Upgrade/Gold/Button",
		"Panel_Upgrade/Diamond/Button",
		"Panel_Upgrade/UpgradeInfo/NextInfo/Buy",
		"~Panel_Prop : UIProp UILighting : UIManager.propGUI",
		"Panel_Prop/Container_down/ButtonBack",
		"Panel_Prop/Container_down/ButtonStart : UISprite : UIProp.startButton",
		"Panel_Prop/Gold/Button",
		"Panel_Prop/Diamond/Button",
		"~Panel_Shop : UIShop : UIManager.shopGUI",
		"Panel_Shop/Container : : UIShop.animationObj",
		"Panel_Shop/Container/ButtonBack",
		"Panel_Shop/Container/Scroll View : UIScrollView : UIShop.uiScrollView",
		"-Panel_CiBaoTa : UICiBaoTa : UIManager.ciBaoTaGUI",
		"Panel_CiBaoTa/ButtonBuild",
		"-Panel_Revive : UIRevive : UIManager.reviveGUI",
		"Panel_Revive/Buy",
		"-Panel_Pause : : UIManager.pauseGUI",
		"Panel_Pause/ButtonContinue",
		"Panel_Pause/ButtonQuit",
		"Panel_Pause/ButtonMusic : MusicSet",
		"Panel_Pause/ButtonSound : MusicSet",
		"~Panel_GameMenu : UIGame : UIManager.gameGUI",
		"Panel_GameMenu/Buttons/ButtonLeft",
		"Panel_GameMenu/Buttons/ButtonRight",
		"Panel_GameMenu/Buttons/ButtonUp",
		"Panel_GameMenu/Buttons/ButtonDown",
		"Panel_GameMenu/Buttons/ButtonFire",
		"Panel_GameMenu/Buttons/ButtonBomber : : UIManager.buttonBomber",
		"Panel_GameMenu/Buttons/ButtonCannon : : UIManager.buttonCannon",
		"Panel_GameMenu/Buttons/ButtonTieQiao : : UIManager.buttonTieQiao",
		"Panel_GameMenu/Buttons/ButtonXiongBao : : UIManager.buttonXiongBao",
		"Panel_GameMenu/ButtonPause : : UIGameTask.pauseButton",
		"Panel_GameMenu/ButtonStart",
		"Panel_GameMenu/Joystick : NGUIJoystick",
		"Panel_GameMenu/BoundTask : UIBoundTaskShow",
		"Panel_GameMenu/GameTask : UIGameTask",
		"-Panel_Say : UISay : UIManager.sayGUI",
		"-Panel_Warning : UIWarning : PrefabManager.warning",
		"-Panel_Over : : UIManager.overGUI",
		"-Panel_Over/Win : : UIManager.overWin",
		"Panel_Over/Win/Gold : UILabel : UIManager.overGold",
		"Panel_Over/Win/Bound : UILabel : UIManager.overBound",
		"Panel_Over/Win/ButtonBack : : UIManager.overBack",
		"-Panel_Over/Fail : UISuggestTank OverJianTou : UIManager.overFail",
		"-Panel_FriendlyPrompt",
		"Panel_FriendlyPrompt/ButtonYes",
		"-Panel_RankList : UIList",
		"Panel_RankList/ButtonBack",
		"Panel_RankList/ButtonStart",
		"Panel_RankList/ButtonLogout",
		"Panel_RankList/ButtonTank",
		"Panel_RankList/UserName : UIUserName",
		"Panel_RankList/UserName/Input : UIInput : UIList.userName UIUserName.userName",
		"-Panel_Activeness : UIActiveness : UIManager.activenessGUI",
		"-Panel_ActivenessBounds : UIActivenessBounds : UIManager.activenessBoundsGUI",
		"-Panel_BuyOver : UIBuyOver : UIManager.buyOver",
		"-Panel_BuyOverForFirst : UIBuyOverForFirst : UIManager.buyOverForFirst",
		"-Panel_DimondBuZu : UIDimondBuZu : UIManager.dimondBuZu",
		"-Panel_GoldBuZu : UIGoldBuZu",
		"-Panel_LiPin : UILiPin : UIManager.liPinGUI",
		"-Panel_LiPinWin : UILiPinWin : UIManager.liPinWin",
		"-Panel_LiPinOver : : UIManager.liPinOver",
		"-Panel_LightShangXian : : UIManager.lightShangXian",
		"-Panel_PropLiBao : UIPropLiBao : UIManager.propLiBao",
		"-Panel_PropLiBaoOver : Panel_PropLiBaoOver : UIManager.propLiBaoOver",
		"-Panel_PropBuZu : UIPropBuZu : UIManager.propBuZuGUI",
		"-Panel_Quit : UIQuit",
		"-Panel_TiaoZhanCiShuBuZu : UITiaoZhanCiShuBuZu : UIManager.tiaoZhanCiShuBuZuGUI",
		"-Panel_ZhanLiBuZu : UIZhanLiBuZu : UIManager.zhanlibuzuGUI",
	};

	// Buttons that show a panel, or hide it ("-"), as NGUI's UIButtonActivate does: no code opens or closes these.
	// ButtonLogout stands in for the back key, which opens the quit dialog.
	static readonly string[] opens = {
		"Panel_Cover/help > Panel_Help", "Panel_Help/ButtonBack > -Panel_Help", "Panel_LevelSelect/ButtonRank > Panel_RankList",
		"Panel_RankList/ButtonBack > -Panel_RankList", "Panel_RankList/ButtonLogout > Panel_Quit",
		"Panel_BuyOver/ButtonClose > -Panel_BuyOver", "Panel_BuyOverForFirst/ButtonClose > -Panel_BuyOverForFirst",
		"Panel_LightShangXian/ButtonClose > -Panel_LightShangXian", "Panel_TiaoZhanCiShuBuZu/ButtonClose > -Panel_TiaoZhanCiShuBuZu",
		"Panel_Prop/Gold/Button > Panel_Shop", "Panel_Prop/Diamond/Button > Panel_Shop", "Panel_Tank/Gold/Button > Panel_Shop",
		"Panel_Tank/Diamond/Button > Panel_Shop", "Panel_Prop/Container_down/ButtonBack > -Panel_Prop",
		"Panel_Prop/Container_down/ButtonBack > Panel_LevelSelect", "Panel_LiPinWin/ButtonClose > -Panel_LiPinWin",
		"Panel_LiPinOver/ButtonClose > -Panel_LiPinOver",
	};

	// Buttons that send a purchase to the Android bridge on "UI Root", as NGUI's UIButtonMessage does.
	static readonly string[] sends = {
		"Panel_Tank/rmbTianQi > BuyTianQi", "Panel_Tank/rmbHuanYing > BuyHuanYing", "Panel_Tank/rmbHeJin > BuyHeJin",
	};

	// Array fields, by name, and the lengths the code indexes.
	static readonly Dictionary<string, int> lengths = new Dictionary<string, int> {
		{ "levelTag", 45 }, { "tanks", 7 }, { "points", 7 }, { "upFlags", 4 }, { "upValue", 4 }, { "stars", 5 },
		{ "boundsInfo", 5 }, { "boundsLingQuInfo", 5 }, { "boundsTiShiInfo", 5 }, { "Icos", 3 }, { "nums", 3 }, { "jiantou", 3 }, { "rows", 5 }, { "battlefields", 45 },
	};

	// Scripts that sit on the object a GameObject field names.
	static readonly Dictionary<string, Type[]> with = new Dictionary<string, Type[]> {
		{ "hongkuang", new[] { typeof(UIHongKuang) } }, { "guideForControl", new[] { typeof(UIGameControlGuide) } },
		{ "bigLighting", new[] { typeof(LightingMove) } }, { "uiBg", new[] { typeof(UIPanel) } },
		{ "down", new[] { typeof(ToolsUIDestoryAnimation) } }, { "left", new[] { typeof(ToolsUIDestoryAnimation) } },
		{ "right", new[] { typeof(ToolsUIDestoryAnimation) } }, { "tanks", new[] { typeof(ToolsMoveTo), typeof(UITankShow) } },
		// The battle prompts go after 3 s as the red frame does; UIGame shows the next queued one only then.
		{ "promptHpBack", new[] { typeof(UIHongKuang) } }, { "promptTimeStop", new[] { typeof(UIHongKuang) } },
		{ "promptXunZhang", new[] { typeof(UIHongKuang) } }, { "promptTieQiao", new[] { typeof(UIHongKuang) } },
		{ "promptBaoHuZhao", new[] { typeof(UIHongKuang) } }, { "promptBoundTask", new[] { typeof(UIHongKuang) } },
	};

	// GameObject fields that start shown, because nothing in the code ever shows them; the others start hidden.
	static readonly HashSet<string> shown = new HashSet<string> {
		"LogoUI.logoImage", "LogoUI.logoDorreLia", "UIGame.coinIco", "UIProp.buttonWish", "UIPropLiBao.buttonLingQu",
		"UIPropLiBao.buttonQuXiao", "UIPropLiBao.buttonCode", "UISuggestTank.buttonContinue", "UITank.guideUpGrade01",
		"UITank.rmbTianQi", "UITank.rmbHuanYing", "UITank.rmbHeJin",
	};

	// GameObject fields the code instantiates: blank prefabs. Every PrefabManager field is one too.
	static readonly HashSet<string> prefabs = new HashSet<string> { "UIProp.effect", "UIGame.starEffec", "LightingMove.star" };

	// State the game keeps at run time, left empty.
	static readonly HashSet<string> skipped = new HashSet<string> { "UILevelSelect.selectLevelButton" };

	static Dictionary<Type, Component> placed;
	static List<Component> unfilled;

	/// <summary>
	/// Starts the game afresh as Unity starts it: an empty world, then the first scene, "Logo".
	/// </summary>
	public static void Start() {
		Host.Reset();
		Host.SceneBuilder = Build;
		Build("Logo");
	}

	/// <summary>
	/// Builds the named scene; Application.LoadLevel calls this through Host.SceneBuilder.
	/// </summary>
	public static void Build(string name) {
		placed = new Dictionary<Type, Component>();
		unfilled = new List<Component>();
		if (name == "Logo")
			BuildLogo();
		else if (name == "Main")
			BuildMain();
		else
			throw new ArgumentException("no scene named " + name);
	}

	static void BuildLogo() {
		GameObject root = Root("UI Root");
		Add(Make(Cam + "Logo"), typeof(LogoUI));
		FillAll();
		root.SetActive(true);
	}

	static void BuildMain() {
		// The managers but Global first; Global wakes last, after the panels marked "~" (see ui).
		new GameObject("TankData").AddComponent<TankData>();
		Add(new GameObject("AudioManager"), typeof(AudioManager));
		PrefabManager prefabManager = (PrefabManager)Add(new GameObject("PrefabManager"), typeof(PrefabManager));

		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraManager>();
		mainCamera.transform.position = new Vector3(0, 20, 0);
		string[] sides = { "Left", "Right", "Up", "Down" };
		Vector3[] at = { new Vector3(-8, 0, 0), new Vector3(8, 0, 0), new Vector3(0, 0, 5), new Vector3(0, 0, -5) };
		for (int i = 0; i < 4; i++)
			Make("Main Camera/CameraBorder/" + sides[i]).transform.localPosition = at[i];

		// The UI is built hidden and shown at the end, so that every script wakes with its fields set.
		GameObject root = Root("UI Root");
		Add(root, typeof(UIManager));
		Add(root, typeof(Android));
		Add(Make(Cam), typeof(Camera));
		Add(Make(Cam), typeof(UICamera));
		Add(Make(Cam), typeof(NetworkConnections));

		var holders = new List<KeyValuePair<GameObject, string>>();
		var woken = new List<GameObject>();
		foreach (string line in ui) {
			string[] part = line.Split(':');
			string path = part[0].Trim();
			GameObject go = Make(Cam + path.TrimStart('-', '~'));
			go.SetActive(!path.StartsWith("-"));
			if (path.StartsWith("~"))
				woken.Add(go);
			if (part.Length > 1)
				foreach (string script in Words(part[1]))
					Add(go, TypeNamed(script));
			if (part.Length > 2)
				holders.Add(new KeyValuePair<GameObject, string>(go, part[2]));
		}

		// The level map's 45 buttons (their sprites are levelButtons), and the shop's seven buy buttons.
		UILevelSelect levelSelect = (UILevelSelect)placed[typeof(UILevelSelect)];
		levelSelect.levelButtons = new UISprite[45];
		for (int i = 0; i < 45; i++)
			levelSelect.levelButtons[i] = Make(Cam + "Panel_LevelSelect/Container/Container_left/GameObject/Leve_Panel/LevelAtlas/LevelAtlas0"
				+ (i / 15 + 1) + "/LevelButtons/Level" + (i + 1).ToString("00")).AddComponent<UISprite>();
		for (int i = 0; i < 7; i++)
			Make(Cam + "Panel_Shop/Container/Scroll View/ item " + i + "/Buy");

		foreach (KeyValuePair<GameObject, string> holder in holders)
			foreach (string field in Words(holder.Value))
				Hold(field, holder.Key);
		foreach (string sound in new[] { "Panel_Cover/sound", "Panel_Pause/ButtonSound" })
			Find(Cam + sound).GetComponent<MusicSet>().audioKind = MusicSet.AudioKind.Sound;
		Find(Cam + "Account/Diamond").GetComponent<UIAccount>().account = EnumData.Account.Diamond;

		FillAll();
		// Boss01's coins fly to the HUD's gold icon.
		((UIGame)placed[typeof(UIGame)]).coinIco.tag = TagData.tag_CoinPoint;
		foreach (string line in opens) {
			string[] part = line.Split(" > ");
			GameObject panel = Find(Cam + part[1].TrimStart('-'));
			bool show = part[1][0] != '-';
			UIEventListener.Get(Make(Cam + part[0])).onClick += b => panel.SetActive(show);
		}
		foreach (string line in sends) {
			string[] part = line.Split(" > ");
			UIEventListener.Get(Make(Cam + part[0])).onClick += b => root.SendMessage(part[1]);
		}
		Battlefields.Fill(prefabManager);
		root.SetActive(true);
		foreach (GameObject go in woken)
			go.SetActive(false);
		new GameObject("Global").AddComponent<Global>();
	}

	/// <summary>
	/// The object at the path, whether shown or hidden; a path that no root starts is looked up under
	/// "UI Root/Camera". Null when there is none.
	/// </summary>
	public static GameObject Find(string path) {
		GameObject found = Walk(path.Split('/'));
		return found != null || path.StartsWith(Cam) ? found : Walk((Cam + path).Split('/'));
	}

	static GameObject Walk(string[] names) {
		Transform at = null;
		foreach (GameObject root in Host.Roots)
			if (root.name == names[0])
				at = root.transform;
		for (int i = 1; at != null && i < names.Length; i++)
			at = at.FindChild(names[i]);
		return at == null ? null : at.gameObject;
	}

	// The object at the path, made with every missing object on the way.
	static GameObject Make(string path) {
		string[] names = path.TrimEnd('/').Split('/');
		GameObject go = Walk(new[] { names[0] });
		if (go == null)
			go = new GameObject(names[0]);
		for (int i = 1; i < names.Length; i++) {
			Transform child = go.transform.FindChild(names[i]);
			if (child == null) {
				child = new GameObject(names[i]).transform;
				child.parent = go.transform;
			}
			go = child.gameObject;
		}
		return go;
	}

	static GameObject Root(string name) {
		GameObject root = new GameObject(name);
		root.SetActive(false);
		return root;
	}

	static Component Add(GameObject go, Type type) {
		Component c = go.AddComponent(type);
		if (type.Assembly == typeof(Global).Assembly) {
			placed.TryAdd(type, c);
			unfilled.Add(c);
		}
		return c;
	}

	/// <summary>
	/// A game script, or a stand-in's type (NGUI, or UnityEngine without its namespace), by name.
	/// </summary>
	public static Type TypeNamed(string name) {
		return typeof(Global).Assembly.GetType(name) ?? typeof(UIWidget).Assembly.GetType(name) ?? typeof(UIWidget).Assembly.GetType("UnityEngine." + name);
	}

	static string[] Words(string text) {
		return text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	}

	// Sets the field "Class.field" of the placed script to the object, or to its component the field's type names.
	static void Hold(string field, GameObject go) {
		string[] name = field.Split('.');
		Component owner = placed[TypeNamed(name[0])];
		FieldInfo f = owner.GetType().GetField(name[1]);
		f.SetValue(owner, f.FieldType == typeof(GameObject) ? go : (object)go.transform.GetComponent(f.FieldType.Name));
	}

	// Fills every empty public field of the placed scripts with a blank object, as a scene would.
	static void FillAll() {
		for (int i = 0; i < unfilled.Count; i++) {
			Component c = unfilled[i];
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				string key = c.GetType().Name + "." + f.Name;
				if (f.GetValue(c) != null || skipped.Contains(key))
					continue;
				if (f.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType.GetElementType())) {
					if (!lengths.ContainsKey(f.Name))
						throw new InvalidOperationException("the scene has no length for the array " + key);
					Array items = Array.CreateInstance(f.FieldType.GetElementType(), lengths[f.Name]);
					for (int k = 0; k < items.Length; k++)
						items.SetValue(Blank(c, f.Name, k.ToString(), f.FieldType.GetElementType()), k);
					f.SetValue(c, items);
				} else if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) {
					f.SetValue(c, Blank(c, f.Name, "", f.FieldType));
				}
			}
		}
	}

	static object Blank(Component owner, string field, string index, Type type) {
		string key = owner.GetType().Name + "." + field;
		if (type == typeof(AudioClip))
			return new AudioClip(field + index, 1);
		Component there;
		if (placed.TryGetValue(type, out there))
			return there;
		bool prefab = owner is PrefabManager || prefabs.Contains(key);
		Transform made = prefab ? null : owner.transform.FindChild(field + index);
		GameObject go = made != null ? made.gameObject : new GameObject(field + index);
		if (prefab)
			Host.MakePrefab(go);
		else
			go.transform.parent = owner.transform;
		if (type == typeof(Transform))
			return go.transform;
		if (type != typeof(GameObject))
			return go.transform.GetComponent(type.Name) ?? Add(go, type);
		go.SetActive(shown.Contains(key));
		Type[] scripts;
		if (with.TryGetValue(field, out scripts))
			foreach (Type script in scripts)
				Add(go, script);
		return go;
	}
}
