using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The game state. Progress, inventory, settings, tutorials and the daily counters are read from
/// and written to the save (DataAccess, SaveData keys) on every get and set; the battle state lives
/// in memory. The ...ForShow values describe CurShowTank and the ...ForCheck values CurCheckedTank.
/// </summary>
public class Global : MonoBehaviour {
	private static Global instance;
	public static Global Instance { get { return instance; } }

	/// <summary>The save; DataAccess reads its file on first use.</summary>
	private DataAccess save = new DataAccess();

	/// <summary>Saved level, HP level and attack level keys per HeroTank, HuiXiong to GangTieXia.</summary>
	private static readonly string[] tankKeys = {
		SaveData.huiXiongTank, SaveData.tianQiTank, SaveData.huanYingTank,
		SaveData.heJinTank, SaveData.feiJiTank, SaveData.xiongMao
	};
	private static readonly string[] tankHpKeys = {
		SaveData.huiXiongTankHp, SaveData.tianQiTankHp, SaveData.huanYingTankHp,
		SaveData.heJinTankHp, SaveData.feiJiTankHp, SaveData.xiongMaoTankHp
	};
	private static readonly string[] tankAttackKeys = {
		SaveData.huiXiongTankAttack, SaveData.tianQiTankAttack, SaveData.huanYingTankAttack,
		SaveData.heJinTankAttack, SaveData.feiJiTankAttack, SaveData.xiongMaoTankAttack
	};

	/// <summary>The level a tank wish plays its tank at ("Lv40 ... Debut").</summary>
	private const int WishTankLevel = 40;

	void Awake() {
		instance = this;
	}

	#region save access
	private int ReadInt(string _key, int _default) { return save.DataReadInt(_key, _default); }
	private void WriteInt(string _key, int _value) { save.DataWrite(_key, _value); }
	private bool ReadBool(string _key, bool _default) { return save.DataReadBool(_key, _default); }
	private void WriteBool(string _key, bool _value) { save.DataWrite(_key, _value); }
	private string ReadString(string _key) { return save.DataReadString(_key, string.Empty); }
	private void WriteString(string _key, string _value) { save.DataWrite(_key, _value ?? string.Empty); }

	/// <summary>The scene's tank tables.</summary>
	private TankData Tanks { get { return TankData.Instance; } }
	#endregion

	#region saved settings and inventory
	public string UserName {
		get { return ReadString(SaveData.UserName); }
		set { WriteString(SaveData.UserName, value); }
	}
	public string LastLoginTime {
		get { return ReadString(SaveData.lastLoginTime); }
		set { WriteString(SaveData.lastLoginTime, value); }
	}
	public int LoginAmount {
		get { return ReadInt(SaveData.loginAmount, 0); }
		set { WriteInt(SaveData.loginAmount, value); }
	}
	public string LastLightingTime {
		get { return ReadString(SaveData.lastLightTime); }
		set { WriteString(SaveData.lastLightTime, value); }
	}
	public bool Music {
		get { return ReadBool(SaveData.music, true); }
		set { WriteBool(SaveData.music, value); }
	}
	public bool Sound {
		get { return ReadBool(SaveData.sound, true); }
		set { WriteBool(SaveData.sound, value); }
	}
	/// <summary>An EnumData.Wish name, or empty when no wish is pending.</summary>
	public string WishGod {
		get { return ReadString(SaveData.wish); }
		set { WriteString(SaveData.wish, value); }
	}
	public bool DoubleGold {
		get { return ReadBool(SaveData.doubleGold, false); }
		set { WriteBool(SaveData.doubleGold, value); }
	}
	public int Bombers {
		get { return ReadInt(SaveData.bombers, 0); }
		set { WriteInt(SaveData.bombers, value); }
	}
	/// <summary>Storm-mode items owned (XunZhang is the mode while it runs).</summary>
	public int XiongBaos {
		get { return ReadInt(SaveData.xiongBaos, 0); }
		set { WriteInt(SaveData.xiongBaos, value); }
	}
	public int Cannons {
		get { return ReadInt(SaveData.cannons, 0); }
		set { WriteInt(SaveData.cannons, value); }
	}
	/// <summary>Iron-shell items owned (TieQiao is the pickup buff).</summary>
	public int BuyedTieQiao {
		get { return ReadInt(SaveData.buyedTieQiao, 0); }
		set { WriteInt(SaveData.buyedTieQiao, value); }
	}
	/// <summary>Highest playable stage index, 0 to 44.</summary>
	public int UnLockLevel {
		get { return ReadInt(SaveData.unLockLevel, 0); }
		set { WriteInt(SaveData.unLockLevel, Math.Max(0, Math.Min(value, LevelData.levelName.Length - 1))); }
	}
	public EnumData.HeroTank CurCheckedTank {
		get { return (EnumData.HeroTank)ReadInt(SaveData.curCheckedTank, (int)EnumData.HeroTank.HuiXiong); }
		set { WriteInt(SaveData.curCheckedTank, (int)value); }
	}
	/// <summary>The chosen tank kept while a tank wish replaces CurCheckedTank for a battle.</summary>
	public EnumData.HeroTank TempCheckedTank {
		get { return (EnumData.HeroTank)ReadInt(SaveData.TempCheckedTank, (int)EnumData.HeroTank.HuiXiong); }
		set { WriteInt(SaveData.TempCheckedTank, (int)value); }
	}
	public int GoldCount {
		get { return ReadInt(SaveData.goldCount, 0); }
		set {
			WriteInt(SaveData.goldCount, value);
			UpdateGoldShow = true;
		}
	}
	public int DiamondCount {
		get { return ReadInt(SaveData.diamondCount, 0); }
		set {
			WriteInt(SaveData.diamondCount, value);
			UpdateDiamond = true;
		}
	}
	public int LightingCount {
		get { return ReadInt(SaveData.lightingCount, 5); }
		set {
			WriteInt(SaveData.lightingCount, value);
			UpdateLighting = true;
		}
	}
	public bool First001 {
		get { return ReadBool(SaveData.first001, false); }
		set { WriteBool(SaveData.first001, value); }
	}
	public bool First002 {
		get { return ReadBool(SaveData.first002, false); }
		set { WriteBool(SaveData.first002, value); }
	}
	public bool First003 {
		get { return ReadBool(SaveData.first003, false); }
		set { WriteBool(SaveData.first003, value); }
	}
	public bool First004 {
		get { return ReadBool(SaveData.first004, false); }
		set { WriteBool(SaveData.first004, value); }
	}
	#endregion

	#region tutorials
	public bool Guide_Level01_start {
		get { return ReadBool(SaveData.guideLevel01Start, false); }
		set { WriteBool(SaveData.guideLevel01Start, value); }
	}
	public bool Guide_Level02_up {
		get { return ReadBool(SaveData.guideLevel02Up, false); }
		set { WriteBool(SaveData.guideLevel02Up, value); }
	}
	public bool Guide_tank_up {
		get { return ReadBool(SaveData.guideTankUp, false); }
		set { WriteBool(SaveData.guideTankUp, value); }
	}
	public bool Guide_Prop_start {
		get { return ReadBool(SaveData.guidePropStart, false); }
		set { WriteBool(SaveData.guidePropStart, value); }
	}
	public bool Guide_Control {
		get { return ReadBool(SaveData.guideControl, false); }
		set { WriteBool(SaveData.guideControl, value); }
	}
	public bool Guide_CiBaoTa {
		get { return ReadBool(SaveData.guideCiBaoTa, false); }
		set { WriteBool(SaveData.guideCiBaoTa, value); }
	}
	public bool Guide_Revive {
		get { return ReadBool(SaveData.guideRevive, false); }
		set { WriteBool(SaveData.guideRevive, value); }
	}
	public bool Guide_Bombers {
		get { return ReadBool(SaveData.guideBombers, false); }
		set { WriteBool(SaveData.guideBombers, value); }
	}
	#endregion

	#region daily activeness and clears
	public int CurActiveness {
		get { return ReadInt(SaveData.curActiveness, 0); }
		set { WriteInt(SaveData.curActiveness, value); }
	}
	/// <summary>Activeness reward tiers already claimed today.</summary>
	public int LingquBoundsLevel {
		get { return ReadInt(SaveData.lingquBoundsLevel, 0); }
		set { WriteInt(SaveData.lingquBoundsLevel, value); }
	}
	/// <summary>
	/// Enemy tanks destroyed today. Every 30 complete task 01 once more (5 times at most, 4
	/// activeness each).
	/// </summary>
	public int task01TankNumber {
		get { return ReadInt(SaveData.task01TankNumber, 0); }
		set {
			WriteInt(SaveData.task01TankNumber, value);
			if (value > 0 && value % 30 == 0 && task01OverTimesForActiveness < 5) {
				task01OverTimesForActiveness++;
				CurActiveness += 4;
			}
		}
	}
	public int task01OverTimesForActiveness {
		get { return ReadInt(SaveData.task01OverTimes, 0); }
		set { WriteInt(SaveData.task01OverTimes, value); }
	}
	public int task02OverTimesForActiveness {
		get { return ReadInt(SaveData.task02OverTimes, 0); }
		set { WriteInt(SaveData.task02OverTimes, value); }
	}
	public int task03OverTimesForActiveness {
		get { return ReadInt(SaveData.task03OverTimes, 0); }
		set { WriteInt(SaveData.task03OverTimes, value); }
	}
	public int task04OverTimesForActiveness {
		get { return ReadInt(SaveData.task04OverTimes, 0); }
		set { WriteInt(SaveData.task04OverTimes, value); }
	}
	public int task05OverTimesForActiveness {
		get { return ReadInt(SaveData.task05OverTimes, 0); }
		set { WriteInt(SaveData.task05OverTimes, value); }
	}
	public int task06OverTimesForActiveness {
		get { return ReadInt(SaveData.task06OverTimes, 0); }
		set { WriteInt(SaveData.task06OverTimes, value); }
	}

	/// <summary>Clears allowed per day on the stage.</summary>
	public int MaxPassNumber(int _level) {
		return LevelData.levelPassNumber[_level];
	}

	/// <summary>Clears of the stage today.</summary>
	public int GetCurrentPassNumber(int _level) {
		return ReadInt(SaveData.passNumber + _level, 0);
	}

	/// <summary>Counts one clear of the stage today (the game-over screen calls it on a win).</summary>
	public void AddCurrentPassNumber(int _level) {
		WriteInt(SaveData.passNumber + _level, GetCurrentPassNumber(_level) + 1);
	}

	/// <summary>
	/// Called with the server's time at start. On a day other than the stored one, today's clear
	/// counts and the activeness tasks start again from zero.
	/// </summary>
	public void TongGuanTimesRefresh(DateTime _now) {
		string today = _now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		if (ReadString(SaveData.lastReshLevel) == today) {
			return;
		}
		for (int i = 0; i < LevelData.levelPassNumber.Length; i++) {
			if (GetCurrentPassNumber(i) != 0) {
				WriteInt(SaveData.passNumber + i, 0);
			}
		}
		CurActiveness = 0;
		LingquBoundsLevel = 0;
		WriteInt(SaveData.task01TankNumber, 0);
		task01OverTimesForActiveness = 0;
		task02OverTimesForActiveness = 0;
		task03OverTimesForActiveness = 0;
		task04OverTimesForActiveness = 0;
		task05OverTimesForActiveness = 0;
		task06OverTimesForActiveness = 0;
		WriteString(SaveData.lastReshLevel, today);
	}
	#endregion

	#region tanks
	private static bool HasKeys(EnumData.HeroTank _tank) {
		return (int)_tank >= 0 && (int)_tank < tankKeys.Length;
	}

	/// <summary>
	/// The tank's level, 0 when not owned; -1000 (TankData's "unknown") for a tank without a save
	/// entry such as HuiMeiQiShi.
	/// </summary>
	public int GetTankLevel(EnumData.HeroTank _tank) {
		if (!HasKeys(_tank)) {
			return -1000;
		}
		return ReadInt(tankKeys[(int)_tank], _tank == EnumData.HeroTank.HuiXiong ? 1 : 0);
	}

	public void SetTankLevel(EnumData.HeroTank _tank, int _level) {
		if (HasKeys(_tank)) {
			WriteInt(tankKeys[(int)_tank], _level);
		}
	}

	/// <summary>HP and attack levels start at 1, so an opened tank has its level-1 values.</summary>
	private int GetHpLevel(EnumData.HeroTank _tank) {
		return HasKeys(_tank) ? ReadInt(tankHpKeys[(int)_tank], 1) : -1000;
	}

	private int GetAttackLevel(EnumData.HeroTank _tank) {
		return HasKeys(_tank) ? ReadInt(tankAttackKeys[(int)_tank], 1) : -1000;
	}

	/// <summary>The tank a pending tank wish brings into battle, or HeroTank.Null.</summary>
	private EnumData.HeroTank WishTank() {
		string wish = WishGod;
		if (wish == EnumData.Wish.TankHuanYing.ToString()) return EnumData.HeroTank.HuanYing;
		if (wish == EnumData.Wish.TankHeJin.ToString()) return EnumData.HeroTank.HeJin;
		if (wish == EnumData.Wish.TankFeiJi.ToString()) return EnumData.HeroTank.FeiJi;
		if (wish == EnumData.Wish.TankXiongMao.ToString()) return EnumData.HeroTank.GangTieXia;
		return EnumData.HeroTank.Null;
	}

	/// <summary>Attack multiplier of a pending attack wish.</summary>
	private float WishATKFactor() {
		string wish = WishGod;
		if (wish == EnumData.Wish.ATK5.ToString()) return 1.05f;
		if (wish == EnumData.Wish.ATK10.ToString()) return 1.1f;
		if (wish == EnumData.Wish.ATK20.ToString()) return 1.2f;
		return 1f;
	}

	public EnumData.HeroTank CurShowTank = EnumData.HeroTank.HuiXiong;

	public string TankNameForShow { get { return Tanks.TankName(CurShowTank); } }
	public string TankAboutForShow { get { return Tanks.TankAbout(CurShowTank); } }
	public int TankLevelForShow {
		get { return GetTankLevel(CurShowTank); }
		set { SetTankLevel(CurShowTank, value); }
	}
	public int TankMaxLevelForShow { get { return Tanks.TankMaxLevel(CurShowTank); } }
	public int TankHpLevelForShow {
		get { return GetHpLevel(CurShowTank); }
		set {
			if (HasKeys(CurShowTank)) {
				WriteInt(tankHpKeys[(int)CurShowTank], value);
			}
		}
	}
	public int TankATKLevelForShow {
		get { return GetAttackLevel(CurShowTank); }
		set {
			if (HasKeys(CurShowTank)) {
				WriteInt(tankAttackKeys[(int)CurShowTank], value);
			}
		}
	}
	public float TankHpForShow { get { return Tanks.GetTankHp(CurShowTank, GetHpLevel(CurShowTank)); } }
	public float TankATKForShow { get { return Tanks.GetTankATK(CurShowTank, GetAttackLevel(CurShowTank)); } }
	public float TankSpeedForShow { get { return Tanks.TankSpeed(CurShowTank); } }
	public int BulletSpeedForShow { get { return Tanks.BulletSpeed(CurShowTank); } }
	public float FireForShow { get { return Tanks.Fire(CurShowTank); } }
	/// <summary>HP the next upgrade of the shown tank adds.</summary>
	public int HPUpdateValue {
		get { return (int)(Tanks.GetTankHp(CurShowTank, GetHpLevel(CurShowTank) + 1) - TankHpForShow); }
	}
	/// <summary>Attack the next upgrade of the shown tank adds.</summary>
	public int ATKUpdateValue {
		get { return (int)(Tanks.GetTankATK(CurShowTank, GetAttackLevel(CurShowTank) + 1) - TankATKForShow); }
	}

	/// <summary>True while a tank wish has put its tank in CurCheckedTank; it plays at level 40.</summary>
	private bool WishTankChecked { get { return WishTank() == CurCheckedTank; } }

	public string TankNameForCheck { get { return Tanks.TankName(CurCheckedTank); } }
	public int TankLevelForCheck {
		get { return WishTankChecked ? WishTankLevel : GetTankLevel(CurCheckedTank); }
	}
	public int TankMaxLevelForCheck { get { return Tanks.TankMaxLevel(CurCheckedTank); } }
	public float TankHpForCheck {
		get {
			int level = WishTankChecked ? WishTankLevel : GetHpLevel(CurCheckedTank);
			return Tanks.GetTankHp(CurCheckedTank, level);
		}
	}
	/// <summary>Includes the attack wish bonus.</summary>
	public float TankATKForCheck {
		get {
			int level = WishTankChecked ? WishTankLevel : GetAttackLevel(CurCheckedTank);
			return Tanks.GetTankATK(CurCheckedTank, level) * WishATKFactor();
		}
	}
	/// <summary>Storm mode (XunZhang) drives every tank at TankData's storm speed.</summary>
	public float TankSpeedForCheck {
		get { return XunZhang ? Tanks.TankSpeedForXunZhang : Tanks.TankSpeed(CurCheckedTank); }
	}
	public float BulletSpeedForCheck { get { return Tanks.BulletSpeed(CurCheckedTank); } }
	public string BulletTagForCheck { get { return "HeroBullet"; } }
	/// <summary>
	/// The shell model follows TankAbout: basic, high speed, area explosion (splits), ice (stops
	/// the enemy), bombs from two muzzles, and the penetrating shell.
	/// </summary>
	public EnumData.bulletDisplay BulletDisplayForCheck {
		get {
			switch (CurCheckedTank) {
			case EnumData.HeroTank.TianQi:
				return EnumData.bulletDisplay.xiaodaodan;
			case EnumData.HeroTank.HuanYing:
				return EnumData.bulletDisplay.superDaoDan;
			case EnumData.HeroTank.HeJin:
				return EnumData.bulletDisplay.iceBall;
			case EnumData.HeroTank.FeiJi:
				return EnumData.bulletDisplay.dadaodan;
			case EnumData.HeroTank.GangTieXia:
				return EnumData.bulletDisplay.lanQiu;
			default:
				return EnumData.bulletDisplay.bengdou;
			}
		}
	}
	#endregion

	#region stage and bonus task
	/// <summary>The stage chosen on the level map, 0 to 44.</summary>
	public int CurCheckedLevel;

	/// <summary>Reward kind of the stage's bonus task, one of the strings UILevelSelect compares.</summary>
	public string BoundKind(int _level) {
		return LevelData.levelBounsKind[_level];
	}

	public int BoundCount(int _level) {
		return LevelData.levelBounsNumber[_level];
	}

	/// <summary>Bonus objects of the current stage taken in this battle.</summary>
	public int BoundCurrentCount;

	/// <summary>
	/// A bonus object was taken (121 to 127). Only the current stage's own code counts, and not
	/// after a bonus time limit has run out; reaching the target raises boundTaskPrompt once.
	/// </summary>
	public void AddBound(int _code) {
		if (_code != LevelData.levelBounsObjectCode[CurCheckedLevel]) {
			return;
		}
		if (Timer != NUllTimer && Timer.TotalSeconds <= 0) {
			return;
		}
		BoundCurrentCount++;
		if (BoundCurrentCount == LevelData.levelBounsObjectCount[CurCheckedLevel]) {
			boundTaskPrompt = true;
		}
	}
	#endregion

	#region flags the UI polls and clears
	public bool UpdateGoldShow;
	public bool UpdateDiamond;
	public bool UpdateLighting;
	public bool boundTaskPrompt;
	public bool timeStopPrompt;
	public bool baoHuZhaoPrompt;
	public bool tieQiaoPrompt;
	public bool xueBaoPrompt;
	public bool xunZhangPrompt;
	#endregion

	#region battle state (memory only)
	public bool GameingA;
	public bool GamePause;
	public bool GameOver;
	public bool GameDie;
	public EnumData.OverKind overKind;

	/// <summary>"No time limit"; Timer holds it on stages without a bonus time.</summary>
	public TimeSpan NUllTimer { get { return TimeSpan.MinValue; } }
	public TimeSpan Timer = TimeSpan.MinValue;

	/// <summary>Time.timeScale of the slow-motion final kill.</summary>
	public float TimeScale = 0.2f;
	/// <summary>The object the slow motion or a boss entrance is about.</summary>
	public GameObject Feature;
	public GameObject ignoreGameObject;
	public EnumData.CameraAngle cameraAngle = EnumData.CameraAngle.angle01;

	private int curGolds;
	/// <summary>Gold earned in this battle; the HUD's gold label follows it.</summary>
	public int CurGolds {
		get { return curGolds; }
		set {
			curGolds = value;
			if (UIGame.Instance) {
				UIGame.Instance.UpdateGold();
			}
		}
	}
	public int CurScores;
	public int CurReviveTimes;
	public int FreeRevive;
	public string Notice = string.Empty;

	public bool BossAppear;
	public bool BomberOk;
	public bool BomberBoss;
	public bool SuperTank;
	public bool reviveHero;

	public bool TimeStop;
	public bool StartTimeStop;
	public bool BaoHuZhao;
	public bool StartBaoHuZhao;
	public bool TieQiao;
	public bool StartTieQiao;
	public bool TieQiaoStateForGlobal;
	public bool XueBao;
	public bool XunZhang;
	public bool StartXunZhang;
	#endregion
}
