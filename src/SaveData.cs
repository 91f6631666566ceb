/*
 * String keys for the player's saved values, grouped by topic: login tracking, settings and held
 * items, stage progress, the selected tank and currency counts, tank ownership, a block of upgrade
 * keys per tank, one-time bonuses, tutorials and daily tasks. The class holds only public
 * constants, with no state or methods. Every reader and writer of a saved value shares one
 * spelling by naming the same field. A stored value is found by the key text, not by the field
 * name.
 */
using UnityEngine;

/// <summary>
/// Const strings are copied into every caller when it is compiled. Renaming a field therefore
/// changes no stored data, while editing a text moves the value to a new key and leaves the old one
/// unread.
/// </summary>
public class SaveData
{
	public const string UserName = "username";
	/// <summary>
	/// Field names and key texts differ in places, as here and at lightingCount; only the text on
	/// the right decides where a value is kept.
	/// </summary>
	public const string loginAmount = "lianxuLogin";
	public const string lastLoginTime = "lastLoginTime";
	public const string lastLightTime = "lastLightTime";
	public const string lastReshLevel = "lastReshLevel";
	
	public const string music = "music";
	public const string sound = "sound";
	public const string wish = "wish";
	public const string doubleGold = "doubleGold";
	public const string bombers = "bombers";
	public const string xiongBaos = "xiongbao";
	public const string cannons = "cannons";
	public const string buyedTieQiao = "tieqiao";
	public const string buyedHp = "buyHp";
	
	/// <summary>
	/// These two stage-progress keys are kept apart from the per-stage clear counts that use the
	/// passNumber prefix.
	/// </summary>
	public const string unLockLevel = "unLockLevel";
	public const string newLevel = "newLevel";
	
	/// <summary>
	/// Keys for the chosen tank, a second tank selection, and the three currency counts.
	/// </summary>
	public const string curCheckedTank = "curCheckedTank";
	public const string TempCheckedTank = "tempcheckedtank";
	public const string goldCount = "goldcount";
	public const string diamondCount = "diamondcount";
	public const string lightingCount = "lightingcout";
	/// <summary>
	/// Ownership keys, one per hero tank. The six texts are also the base of each tank's upgrade
	/// keys below, though not always in the same case.
	/// </summary>
	public const string huiXiongTank = "huixiong";
	public const string tianQiTank = "tianqi";
	public const string huanYingTank = "huanying";
	public const string heJinTank = "hejin";
	public const string feiJiTank = "feiji";
	public const string xiongMao = "xiongMao";
	
	/// <summary>
	/// Each tank has the same thirteen upgrade keys in the same order, with the tank text as prefix
	/// and the stat as suffix. The prefixes are typed out per field rather than built from the
	/// ownership key, so a new stat or tank needs a key in every block, written in the same style.
	/// </summary>
	public const string huiXiongTankHp = "huixionghp";
	public const string huiXiongTankAttack = "huixiongAttack";
	public const string huiXiongTankFire = "huixiongFire";
	public const string huiXiongTankBulletSpeed = "huixiongbulletSpeed";
	public const string huiXiongTankMoveSpeed = "huixiongmoveSpeed";
	public const string huiXiongTankTimeStop = "huixiongtimestop";
	public const string huiXiongTankBaoHu = "huixiongbaohu";
	public const string huiXiongTankTieQiao = "huixiongtieqiao";
	public const string huiXiongTankXunZhang = "huixiongxunzhang";
	public const string huiXiongTankShengmingHuifu = "huixiongshengminghuifu";
	public const string huiXiongTankCLS = "huixiongcls";
	public const string huiXiongTankGoldAdd = "huixionggoldadd";
	public const string huiXiongTankScoreAdd = "huixiongscoreadd";
	
	public const string tianQiTankHp = "tianqihp";
	public const string tianQiTankAttack = "tianqiAttack";
	public const string tianQiTankFire = "tianqiFire";
	public const string tianQiTankBulletSpeed = "tianqibulletSpeed";
	public const string tianQiTankMoveSpeed = "tianqimovespeed";
	public const string tianQiTankTimeStop = "tianqitimestop";
	public const string tianQiTankBaoHu = "tianqibaohu";
	public const string tianQiTankTieQiao = "tianqitieqiao";
	public const string tianQiTankXunZhang = "tianqixunzhang";
	public const string tianQiTankShengmingHuifu = "tianqishengminghuifu";
	public const string tianQiTankCLS = "tianqicls";
	public const string tianQiTankGoldAdd = "tianqigoldadd";
	public const string tianQiTankScoreAdd = "tianqiscoreadd";
	
	public const string huanYingTankHp = "huanyinghp";
	public const string huanYingTankAttack = "huanyingAttack";
	public const string huanYingTankFire = "huanyingfire";
	public const string huanYingTankBulletSpeed = "huanyingbulletSpeed";
	public const string huanYingTankMoveSpeed = "huanyingmoveSpeed";
	public const string huanYingTankTimeStop = "huanyingtimestop";
	public const string huanYingTankBaoHu = "huanyingbaohu";
	public const string huanYingTankTieQiao = "huanyingtieqiao";
	public const string huanYingTankXunZhang = "huanyingxunzhang";
	public const string huanYingTankShengmingHuifu = "huanyingshengminghuifu";
	public const string huanYingTankCLS = "huanyingcls";
	public const string huanYingTankGoldAdd = "huanyinggoldadd";
	public const string huanYingTankScoreAdd = "huanyingscoreadd";
	
	public const string heJinTankHp = "hejinhp";
	public const string heJinTankAttack = "hejinAttack";
	public const string heJinTankFire = "hejinfire";
	public const string heJinTankBulletSpeed = "hejinbulletSpeed";
	public const string heJinTankMoveSpeed = "hejinmoveSpeed";
	public const string heJinTankTimeStop = "hejintimestop";
	public const string heJinTankBaoHu = "hejinbaohu";
	public const string heJinTankTieQiao = "hejintieqiao";
	public const string heJinTankXunZhang = "hejinxunzhang";
	public const string heJinTankShengmingHuifu = "hejinshengminghuifu";
	public const string heJinTankCLS = "hejincls";
	public const string heJinTankGoldAdd = "hejingoldadd";
	public const string heJinTankScoreAdd = "hejinscoreadd";
	
	/// <summary>
	/// This block's prefix "feiJi" is a different string from the ownership text "feiji" above.
	/// Changing either one to match the other moves its saved values to a new key.
	/// </summary>
	public const string feiJiTankHp = "feiJihp";
	public const string feiJiTankAttack = "feiJiAttack";
	public const string feiJiTankFire = "feiJifire";
	public const string feiJiTankBulletSpeed = "feiJibulletSpeed";
	public const string feiJiTankMoveSpeed = "feiJimoveSpeed";
	public const string feiJiTankTimeStop = "feiJitimestop";
	public const string feiJiTankBaoHu = "feiJibaohu";
	public const string feiJiTankTieQiao = "feiJitieqiao";
	public const string feiJiTankXunZhang = "feiJixunzhang";
	public const string feiJiTankShengmingHuifu = "feiJishengminghuifu";
	public const string feiJiTankCLS = "feiJicls";
	public const string feiJiTankGoldAdd = "feiJigoldadd";
	public const string feiJiTankScoreAdd = "feiJiscoreadd";
	
	/// <summary>
	/// The last block follows the same pattern, with the ownership text "xiongMao" as prefix.
	/// </summary>
	public const string xiongMaoTankHp = "xiongMaohp";
	public const string xiongMaoTankAttack = "xiongMaoAttack";
	public const string xiongMaoTankFire = "xiongMaofire";
	public const string xiongMaoTankBulletSpeed = "xiongMaobulletSpeed";
	public const string xiongMaoTankMoveSpeed = "xiongMaomoveSpeed";
	public const string xiongMaoTankTimeStop = "xiongMaotimestop";
	public const string xiongMaoTankBaoHu = "xiongMaobaohu";
	public const string xiongMaoTankTieQiao = "xiongMaotieqiao";
	public const string xiongMaoTankXunZhang = "xiongMaoxunzhang";
	public const string xiongMaoTankShengmingHuifu = "xiongMaoshengminghuifu";
	public const string xiongMaoTankCLS = "xiongMaocls";
	public const string xiongMaoTankGoldAdd = "xiongMaogoldadd";
	public const string xiongMaoTankScoreAdd = "xiongMaoscoreadd";
	
	/// <summary>
	/// First-purchase bonuses already given, one per shop offer (gold, lightning, 300 and 1800
	/// diamonds).
	/// </summary>
	public const string first001 = "first001";
	public const string first002 = "first002";
	public const string first003 = "first003";
	public const string first004 = "first004";
	
	/// <summary>
	/// Tutorials already shown; each is shown once per save.
	/// </summary>
	public const string guideLevel01Start = "guidelevel01start";
	/// <summary>
	/// Each tutorial has its own key, so adding a tutorial means adding a key here; all the texts
	/// are lower case.
	/// </summary>
	public const string guideLevel02Up = "guidelevel02up";
	public const string guideTankUp = "guidetankup";
	public const string guidePropStart = "guidepropstart";
	public const string guideControl = "guidecontrol";
	public const string guideCiBaoTa = "guidecibaota";
	public const string guideRevive = "guiderevive";
	public const string guideBombers = "guidebombers";
	
	/// <summary>
	/// Daily activeness: the points, the reward tiers claimed, and the six task counters. All are
	/// cleared on a new day.
	/// </summary>
	public const string curActiveness = "curactiveness";
	public const string lingquBoundsLevel = "lingquboundslevel";
	public const string task01OverTimes = "task01overtimes";
	public const string task02OverTimes = "task02overtimes";
	public const string task03OverTimes = "task03overtimes";
	public const string task04OverTimes = "task04overtimes";
	public const string task05OverTimes = "task05overtimes";
	public const string task06OverTimes = "task06overtimes";
	/// <summary>
	/// This counter sits beside the six task counts but is keyed separately from them, with its own
	/// text.
	/// </summary>
	public const string task01TankNumber = "task01tanknumber";
	
	/// <summary>
	/// Prefix of the per-stage clear counts of today: the stage index is appended, e.g.
	/// "passnumber0". The day they belong to is kept under lastReshLevel.
	/// </summary>
	public const string passNumber = "passnumber";
}
