using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds, in code, the battlefield prefabs a scene would hold (one a stage, PrefabManager.battlefields)
/// and the enemy prefabs the battle instantiates. The art is missing: models, effects, sounds and
/// textures are blank placeholders; the components, colliders, tags and child objects the code
/// checks are there. The map is x in [-12, 12], z in [-14, 14], the player's base at the bottom.
/// </summary>
public static class Battlefields
{
	/// <summary>
	/// Every battlefield: "path : tag : scripts : x z [size x, size z [, height]]". The managers come first,
	/// HeroManager before PropsManager, so the hero exists when PropsManager starts.
	/// </summary>
	static readonly string[] ground = {
		"HeroManager : : HeroManager : -4 -12",
		"PropsManager : : PropsManager",
		"InputManager : : InputManager",
		"TiQiaoBoxManager : : TiQiaoBoxManager",
		"Scene : : Scene",
		"NpcManager : : NpcManager",
		// The base sits half below the play area, so tanks driving along the bottom row miss it.
		"Home : Home : Home BoxCollider : 0 -14.5",
		"Rampart : Rampart : PropTieQiao BoxCollider : -1 -14.5",
		"Rampart : Rampart : PropTieQiao BoxCollider : 1 -14.5",
		"Rampart : Rampart : PropTieQiao BoxCollider : -1 -13.5",
		"Rampart : Rampart : PropTieQiao BoxCollider : 0 -13.5",
		"Rampart : Rampart : PropTieQiao BoxCollider : 1 -13.5",
		"Border : MapBorder : BoxCollider : -13 0 1 32",
		"Border : MapBorder : BoxCollider : 13 0 1 32",
		"Border : MapBorder : BoxCollider : 0 -15 26 1",
		"Border : MapBorder : BoxCollider : 0 15 26 1",
		"Brick : BO_box : BoxCollider : -6 0",
		"Brick : BO_box : BoxCollider : 6 0",
		"Steel : Steel : BoxCollider : 0 2",
		"Water : Water : BoxCollider : -10 -8",
		// The spike tower: its range is the root's box, the tappable (taller) tower a child.
		"CiBaoTa : : CiBaoTa BoxCollider : 5 -10 6 6",
		"CiBaoTa/Tower : cibaota : CiBaoTaHp BoxCollider : 5 -10 1 1 2",
		"TimeStop : proptimestop : PropPickup BoxCollider : -8 -5",
		"BaoHu : propbaohu : PropPickup BoxCollider : -4 -5",
		"TieQiao : proptieqiao : PropPickup BoxCollider : 0 -5",
		"HpPackage : prophppackage : PropPickup BoxCollider : 4 -5",
		"XunZhang : propxunzhang : PropPickup BoxCollider : 8 -5",
	};

	/// <summary>
	/// The bonus objects, by the stage's AddBound code (126 stands for the heavy turret, which
	/// counts as 127), one at each of the first count places: {0} is the place, {1} the number.
	/// </summary>
	static readonly Dictionary<int, string[]> bonus = new Dictionary<int, string[]> {
		{ 121, new[] { "GuangLingTa{1} : : GuangLingTa BoxCollider : {0} 6 6", "GuangLingTa{1}/HP : guanglingta : GuangLingTaHP BoxCollider : {0}" } },
		{ 122, new[] { "Gear{1} : chilun : PropPickup BoxCollider : {0}" } },
		{ 123, new[] { "Point{1} : : targetPoint BoxCollider : {0}" } },
		{ 124, new[] { "Boss01Manager : : Boss01Manager", "Boss01Manager/Boss01 : Boss : Boss01 BoxCollider : 0 10",
			"Boss01Manager/Left : : : 10 10", "Boss01Manager/Right : : : -10 10" } },
		{ 125, new[] { "DiaoBao{1} : diaobao : DiaoBao BoxCollider : {0}" } },
		{ 126, new[] { "Turret{1}", "Turret{1}/Boss03 : Boss : Boss03 BoxCollider : {0}" } },
		{ 127, new[] { "NpcHome{1} : EnemyHome : NpcHome BoxCollider : {0}" } },
	};
	static readonly string[] places = { "-7 6", "7 6", "0 9" };

	static readonly string[] spawns = { "-10 12", "-3 12", "3 12", "10 12" };

	/// <summary>
	/// GameObject fields that are prefabs needing more than a blank object ("Class.field", or a field
	/// name for every class): "tag : scripts". The others are blank prefabs.
	/// </summary>
	static readonly Dictionary<string, string> recipes = new Dictionary<string, string> {
		{ "HeroManager.hero", "Hero : Hero BoxCollider" },
		{ "NpcManager.AI", "Npc : NpcAI BoxCollider" },
		{ "Hero.bullet", ": Straight_Bullet BoxCollider" },
		{ "NpcAI.bullet", ": Straight_Bullet BoxCollider" },
		{ "NpcBossAI.bullet", ": Straight_Bullet BoxCollider" },
		{ "DiaoBao.bullet", ": Straight_Bullet BoxCollider" },
		{ "Boss03.bullet", ": Straight_Bullet BoxCollider" },
		{ "BaoLieBullet.bullet", ": Straight_Bullet BoxCollider" },
		{ "Boss01.bullet", "BaoLieBullet : BaoLieBullet BoxCollider" },
		{ "CiBaoTa.bullet", ": Tsuihikidan BoxCollider" },
		{ "GuangLingTa.bullet", ": Tsuihikidan BoxCollider" },
		{ "Hero.cannonPrefab", "cannon : Cannon BoxCollider" },
		{ "Straight_Bullet.baolie", ": BaoLiManager" },
		{ "BaoLiManager.bullet", ": NorBullet BoxCollider" },
		{ "Cannon.effect", ": AudioSource" },
		{ "NpcBossAI.effectMiaoZhun", ": BossATK" },
		{ "hpBar", ": HpBar" },
	};

	/// <summary>
	/// GameObject fields that are the object's own hidden parts, not prefabs: "tag : scripts".
	/// </summary>
	static readonly Dictionary<string, string> parts = new Dictionary<string, string> {
		{ "effectKuangBao", "" }, { "effectBaoHuZhao", "" }, { "burnEffect", "" }, { "hongZhao", "" }, { "ciBaoTaTop", "" },
		{ "tieBox", "Steel : BoxCollider" },
	};

	// The four muzzles of bunkers, turrets and burst shells face +x, +z, -x and -z.
	static readonly float[] muzzles = { 90, 0, 270, 180 };

	// Points a tank (1 x 1, facing +z) holds away from its centre: the rays from its front corners and,
	// nearer the middle, the ones that tell a corner from a wall; the two muzzles of a double barrel.
	static readonly Dictionary<string, Vector3> points = new Dictionary<string, Vector3> {
		{ "rayPointLeft", new Vector3(-0.45f, 0, 0.45f) }, { "rayPointRight", new Vector3(0.45f, 0, 0.45f) },
		{ "rayPointLeftCollision", new Vector3(-0.2f, 0, 0.45f) }, { "rayPointRightCollision", new Vector3(0.2f, 0, 0.45f) },
		{ "bulletPointLeft", new Vector3(-0.25f, 0, 0.5f) }, { "bulletPointRight", new Vector3(0.25f, 0, 0.5f) },
	};

	static Dictionary<string, GameObject> made;
	static List<Component> unfilled;

	public static void Fill(PrefabManager prefabs) {
		made = new Dictionary<string, GameObject>();
		unfilled = new List<Component>();
		foreach (string name in new[] { "cameCamera", "huixiong", "tianqi", "huanying", "heji", "feiji", "xiongMao", "boss04" })
			typeof(PrefabManager).GetField(name).SetValue(prefabs, Prefab(name, ""));
		prefabs.boss02 = Prefab("boss02", "Npc : NpcBossAI Boss02 BoxCollider");
		prefabs.FeatureGameObject = Prefab("FeatureGameObject", ": FeatureTimer");
		var layouts = new Dictionary<string, GameObject>();
		for (int level = 0; level < prefabs.battlefields.Length; level++) {
			// Code 127 is the enemy base, except on the heavy turret's stages 10 and 25.
			int code = level == 9 || level == 24 ? 126 : LevelData.levelBounsObjectCode[level];
			string key = code + "x" + LevelData.levelBounsObjectCount[level];
			if (!layouts.ContainsKey(key))
				layouts[key] = Battlefield("Battlefield" + key, code, LevelData.levelBounsObjectCount[level]);
			prefabs.battlefields[level] = layouts[key];
		}
		for (int i = 0; i < unfilled.Count; i++)
			FillFields(unfilled[i]);
		// Shells have the box Straight_Bullet gives them at scale 1.
		foreach (GameObject go in made.Values)
			if (go.GetComponent<Straight_Bullet>())
				go.GetComponent<BoxCollider>().size = new Vector3(0.6f, 1, 0.8f);
	}

	static GameObject Battlefield(string name, int code, int count) {
		GameObject root = Host.MakePrefab(new GameObject(name));
		foreach (string line in ground)
			Place(root, line);
		for (int i = 0; i < count; i++)
			foreach (string line in bonus[code])
				Place(root, string.Format(line, places[i], i));

		NpcManager npcs = root.transform.FindChild("NpcManager").GetComponent<NpcManager>();
		npcs.initPoint = new Transform[spawns.Length];
		for (int i = 0; i < spawns.Length; i++)
			npcs.initPoint[i] = Place(root, "Spawn" + i + " : : Renderer : " + spawns[i]).transform;

		if (code == 124) {
			// The boss faces the player's side, so its left border has the larger x.
			Transform manager = root.transform.FindChild("Boss01Manager");
			Boss01 boss = manager.FindChild("Boss01").GetComponent<Boss01>();
			boss.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
			boss.leftBorder = manager.FindChild("Left");
			boss.rightBorder = manager.FindChild("Right");
			boss.gameObject.SetActive(false);
			// Its coins are worth 10, 5 and 1.
			string[] coins = { "goldCoin", "silverCoin", "copperCoin" };
			for (int i = 0; i < coins.Length; i++) {
				GameObject coin = Make(coins[i], null, ": Coin");
				coin.GetComponent<Coin>().coinKind = (EnumData.CoinKind)i;
				typeof(Boss01).GetField(coins[i]).SetValue(boss, coin);
			}
			manager.GetComponent<Boss01Manager>().tank = boss.gameObject;
		}
		if (code == 123) {
			// The checkpoints are reached one after another; each shows the next.
			for (int i = 0; i < count; i++) {
				GameObject point = root.transform.FindChild("Point" + i).gameObject;
				point.SetActive(i == 0);
				if (i > 0)
					root.transform.FindChild("Point" + (i - 1)).GetComponent<targetPoint>().next = point;
			}
		}
		return root;
	}

	/// <summary>
	/// Makes the object at "path : tag : scripts : x z [size x, size z [, height]]" under the root.
	/// </summary>
	static GameObject Place(GameObject root, string line) {
		string[] part = line.Split(':');
		string[] path = part[0].Trim().Split('/');
		Transform parent = root.transform;
		for (int i = 0; i < path.Length - 1; i++)
			parent = parent.FindChild(path[i]);
		GameObject go = Make(path[path.Length - 1], parent, part.Length > 1 ? part[1] + ":" + part[2] : "");
		if (part.Length > 3) {
			float[] v = Array.ConvertAll(part[3].Split(' ', StringSplitOptions.RemoveEmptyEntries), s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture));
			go.transform.position = new Vector3(v[0], 0, v[1]);
			if (v.Length > 2)
				go.GetComponent<BoxCollider>().size = new Vector3(v[2], v.Length > 4 ? v[4] : 1, v[3]);
		}
		return go;
	}

	/// <summary>
	/// A new object at the parent's place (a prefab asset when there is none) with the recipe's tag
	/// and scripts; the scripts' empty fields are filled at the end of Fill.
	/// </summary>
	static GameObject Make(string name, Transform parent, string recipe) {
		GameObject go = new GameObject(name);
		if (parent == null) {
			Host.MakePrefab(go);
		} else {
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
		}
		string[] part = recipe.Split(':');
		if (part[0].Trim().Length > 0)
			go.tag = part[0].Trim();
		if (part.Length > 1)
			foreach (string script in part[1].Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				Component c = go.AddComponent(Scenes.TypeNamed(script));
				if (c.GetType().Assembly == typeof(Global).Assembly)
					unfilled.Add(c);
			}
		return go;
	}

	static GameObject Prefab(string name, string recipe) {
		string key = recipe.Length > 0 ? recipe : name;
		GameObject go;
		if (!made.TryGetValue(key, out go))
			made[key] = go = Make(name, null, recipe);
		return go;
	}

	/// <summary>
	/// Fills the script's empty public fields as a scene would: clips, materials and textures are
	/// blank assets, Transforms are points on the object, GameObjects are prefabs or hidden parts,
	/// and other components are the object's own.
	/// </summary>
	static void FillFields(Component c) {
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			// The last checkpoint has no next one; bars get their Target when they are made.
			if (f.GetValue(c) != null || f.FieldType.IsArray || f.Name == "next" || f.Name == "Target")
				continue;
			Type type = f.FieldType;
			string recipe;
			object value = null;
			if (type == typeof(AudioClip))
				value = new AudioClip(f.Name, 1);
			else if (type == typeof(Material))
				value = new Material(f.Name);
			else if (type == typeof(Texture))
				value = new Texture(f.Name);
			else if (type == typeof(Transform) && f.Name == "myTransform")
				value = c.transform;
			else if (type == typeof(Transform)) {
				Transform point = Make(f.Name, c.transform, "").transform;
				Vector3 at;
				if (points.TryGetValue(f.Name, out at))
					point.localPosition = at;
				if (f.Name.StartsWith("bulletPoint0"))
					point.rotation = Quaternion.Euler(new Vector3(0, muzzles[f.Name[12] - '1'], 0));
				value = point;
			} else if (type == typeof(GameObject) && parts.TryGetValue(f.Name, out recipe)) {
				GameObject part = Make(f.Name, c.transform, recipe);
				part.SetActive(false);
				value = part;
			} else if (type == typeof(GameObject))
				value = Prefab(f.Name, recipes.TryGetValue(c.GetType().Name + "." + f.Name, out recipe)
					|| recipes.TryGetValue(f.Name, out recipe) ? recipe : "");
			else if (typeof(Component).IsAssignableFrom(type))
				value = c.transform.GetComponent(type.Name) ?? c.gameObject.AddComponent(type);
			if (value != null)
				f.SetValue(c, value);
		}
	}
}
