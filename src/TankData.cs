/*
 * Lookup tables for hero-tank and enemy stats, held by a scene-wide singleton. Each method
 * switches on a tank enum and returns either a fixed value or a formula of the upgrade level. Most
 * enemy, boss and tower values are formulas of Global.Instance.CurCheckedLevel, so they change as
 * soon as that level does. Unknown hero tanks fall to a default of -1000, "Nothing" or "???", and
 * unknown enemy kinds fall to 0. Apart from the instance field, the only changing state is the
 * random cooldown behind TimeCDForCutState02.
 */
using UnityEngine;

public class TankData : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and never cleared, so Instance is null until the object wakes and still refers
	/// to it after it is destroyed. With several TankData components, the last one to wake wins.
	/// </summary>
	private static TankData instance = null;
	public static TankData Instance{
		get { return instance; }
	}
	private void Awake(){
		instance = this;
	}
	
	/// <summary>
	/// HuiMeiQiShi is the one tank named here but missing from every stat method below, which give
	/// it their default of -1000.
	/// </summary>
	public string TankName(EnumData.HeroTank _tank)
	{
		switch (_tank)
		{
		    case EnumData.HeroTank.HuiXiong:
			    return "Panther tank";
			case EnumData.HeroTank.TianQi:
			    return "Button tank";
			case EnumData.HeroTank.HuanYing:
			    return "Conqueror tank";
			case EnumData.HeroTank.HeJin:
			    return "Magnetic tank";
			case EnumData.HeroTank.FeiJi:
			    return "Gale tank";
			case EnumData.HeroTank.GangTieXia:
			    return "Battle fort";
			case EnumData.HeroTank.HuiMeiQiShi:
			    return "毁灭骑士";
			default:
			    return "Nothing";
		}
	}
	
	/// <summary>
	/// Caps rise by tank: 15, 30, 40, 40, 50 and 60. -1000 is the answer for any tank without a
	/// case.
	/// </summary>
	public int TankMaxLevel(EnumData.HeroTank _tank)
	{
		switch (_tank)
		{
		    case EnumData.HeroTank.HuiXiong:
			    return 15;
			case EnumData.HeroTank.TianQi:
			    return 30;
			case EnumData.HeroTank.HuanYing:
			    return 40;
			case EnumData.HeroTank.HeJin:
			    return 40;
			case EnumData.HeroTank.FeiJi:
			    return 50;
			case EnumData.HeroTank.GangTieXia:
			    return 60;
			default:
			    return -1000;
		}
	}
	
	public string TankAbout(EnumData.HeroTank _tank)
	{
		switch (_tank)
		{
		    case EnumData.HeroTank.HuiXiong:
			    return "Basic D-level tank";
			case EnumData.HeroTank.TianQi:
			    return "C-level tank with\n high speed shells";
			case EnumData.HeroTank.HuanYing:
			    return "B-level chariot with\n area-explosion shells";
			case EnumData.HeroTank.HeJin:
			    return "A-level chariot with shells\n that can stop the enemy moving";
			case EnumData.HeroTank.FeiJi:
			    return "S-level chariot can\n fire 2 bombs once";
			case EnumData.HeroTank.GangTieXia:
			    return "S-level chariot with shells that\n can penetrate and continuously hurt the enemy";
			case EnumData.HeroTank.HuiMeiQiShi:
			    return "毁灭骑士,即将登场！";
			default:
			    return "???";
		}
	}
	
	/// <summary>
	/// HP grows linearly, as a base plus a per-level step, computed in int and widened to float.
	/// For example, TianQi at level 10 gives 1207 + 293 × 10 = 4137; HuiXiong has no base, so level
	/// 0 gives 0.
	/// </summary>
	public float GetTankHp(EnumData.HeroTank _tank, int _level)
	{
		switch (_tank)
		{
		    case EnumData.HeroTank.HuiXiong:
			    return (200 * _level);
			case EnumData.HeroTank.TianQi:
			    return (1207 + 293 * _level);
			case EnumData.HeroTank.HuanYing:
			    return (1538 + 462 * _level);
			case EnumData.HeroTank.HeJin:
			    return (1923 + 577 * _level);
			case EnumData.HeroTank.FeiJi:
			    return (2448 + 552 * _level);
			case EnumData.HeroTank.GangTieXia:
			    return (4237 + 763 * _level);
			default:
			    return -1000;
		}
	}
	
	/// <summary>
	/// Attack grows quadratically: base + (a + b × level) × level, with the coefficients noted
	/// beside each case. For example, HuanYing at level 5 gives 320 + (52 + 30) × 5 = 730, and
	/// HuiXiong at its cap of 15 gives (20 + 30) × 15 = 750.
	/// </summary>
	public float GetTankATK(EnumData.HeroTank _tank, int _level)
	{
		switch (_tank)
		{
		    case EnumData.HeroTank.HuiXiong://(20+2x)x
			    return (20 + 2 * _level) * _level;
			case EnumData.HeroTank.TianQi://110+(43+4x)x
			    return (110 + (43 + 4 * _level) * _level);
			case EnumData.HeroTank.HuanYing://320+(52+6x)x
			    return (320 + (52 + 6 * _level) * _level);
			case EnumData.HeroTank.HeJin://400+(45+8x)x
			    return (400 + (45 + 8 * _level) * _level);
			case EnumData.HeroTank.FeiJi://450+(41+9x)x
			    return (450 + (41 + 9 * _level) * _level);
			case EnumData.HeroTank.GangTieXia://700+(55+10x)x
			    return (700 + (55 + 10 * _level) * _level);
			default:
			    return -1000;
		}
	}
	
	/// <summary>
	/// Fixed per tank and not scaled by level; GangTieXia at 7.5 is slower than FeiJi at 8.0.
	/// </summary>
	public float TankSpeed(EnumData.HeroTank _tank)
	{
		switch (_tank)
		{
		    case EnumData.HeroTank.HuiXiong:
			    return 6.5f;
			case EnumData.HeroTank.TianQi:
			    return 6.8f;
			case EnumData.HeroTank.HuanYing:
			    return 7.3f;
			case EnumData.HeroTank.HeJin:
			    return 7.4f;
			case EnumData.HeroTank.FeiJi:
			    return 8.0f;
			case EnumData.HeroTank.GangTieXia:
			    return 7.5f;
			default:
			    return  -1000;
		}
	}
	
	/// <summary>
	/// One value for all tanks, unlike TankSpeed, and above every entry there.
	/// </summary>
	public float TankSpeedForXunZhang
	{
	    get 
	    {
	    	return 10.0f;
	    }
	}

	/// <summary>
	/// Every listed tank gets 15 except TianQi at 20; the return type is int, unlike TankSpeed.
	/// </summary>
	public int BulletSpeed(EnumData.HeroTank _tank)
	{
		switch (_tank)
		{
		    case EnumData.HeroTank.HuiXiong:
			    return 15;
			case EnumData.HeroTank.TianQi:
			    return 20;
			case EnumData.HeroTank.HuanYing:
			    return 15;
			case EnumData.HeroTank.HeJin:
			    return 15;
			case EnumData.HeroTank.FeiJi:
			    return 15;
			case EnumData.HeroTank.GangTieXia:
			    return 15;
			default:
			    return  -1000;
		}
	}
	
	public float Fire(EnumData.HeroTank _tank)
	{
		switch (_tank)
		{
		    case EnumData.HeroTank.HuiXiong:
			    return 0.6f;
			case EnumData.HeroTank.TianQi:
			    return 0.5f;
			case EnumData.HeroTank.HuanYing:
			    return 0.6f;
			case EnumData.HeroTank.HeJin:
			    return 0.5f;
			case EnumData.HeroTank.FeiJi:
			    return 0.3f;
			case EnumData.HeroTank.GangTieXia:
			    return 0.5f;
			default:
			    return -1000;
		}
	}
	
	/// <summary>
	/// Fixed for all tanks, and equal to FeiJi's Fire value, the lowest in that table.
	/// </summary>
	public float FireForXunZhang
	{
	    get
	    {
	    	return 0.3f;
	    }
	}

	/// <summary>
	/// Integer division by 5 drops the remainder. At CurCheckedLevel 7, LieQuan gives 52 / 5 = 10
	/// and QingXing gives 32 / 5 = 6.
	/// </summary>
	public int GoldLevelForNpc(EnumData.NpcTank _npcKind)
	{
		switch (_npcKind)
		{
		    case EnumData.NpcTank.LieQuan:
			    return (45 + Global.Instance.CurCheckedLevel)/5;
			case EnumData.NpcTank.QingXing:
			    return (25 + Global.Instance.CurCheckedLevel)/5;
			case EnumData.NpcTank.XiNiu:
			    return (45 + Global.Instance.CurCheckedLevel)/5;
			case EnumData.NpcTank.ZiBao:
			    return (55 + Global.Instance.CurCheckedLevel)/5;
			case EnumData.NpcTank.BossXiao:
			    return (150 + Global.Instance.CurCheckedLevel)/5;
			default:
			    return 0;
		}	
	}
	
	/// <summary>
	/// The four regular kinds share 20 + 4 × level, while BossXiao starts at 500; at level 10 that
	/// is 60 and 540.
	/// </summary>
	public int ScoreLevelForNpc(EnumData.NpcTank _npcKind)
	{
		switch (_npcKind)
		{
		    case EnumData.NpcTank.LieQuan:
			    return (20 + 4 * Global.Instance.CurCheckedLevel);
			case EnumData.NpcTank.QingXing:
			    return (20 + 4 * Global.Instance.CurCheckedLevel);
			case EnumData.NpcTank.XiNiu:
			    return (20 + 4 * Global.Instance.CurCheckedLevel);
			case EnumData.NpcTank.ZiBao:
			    return (20 + 4 * Global.Instance.CurCheckedLevel);
			case EnumData.NpcTank.BossXiao:
			    return (500 + 4 * Global.Instance.CurCheckedLevel);
			default:
			    return 0;
		}	
	}
	
	public float SpeedForNpc(EnumData.NpcTank _npcKind)
	{
		switch (_npcKind)
		{
		    case EnumData.NpcTank.LieQuan:
			    return 6.0f;
			case EnumData.NpcTank.QingXing:
			    return 3.0f;
			case EnumData.NpcTank.XiNiu:
			    return 3.0f;
			case EnumData.NpcTank.ZiBao:
			    return 3.5f;
			case EnumData.NpcTank.BossXiao:
			    return 3.5f;
			default:
			    return 0;
		}	
	}
	
	/// <summary>
	/// ZiBao returns 0 here and 0 from BulletCapForNpc, the only listed kind with both at zero.
	/// </summary>
	public float MissleVelocityForNpc(EnumData.NpcTank _npcKind)
	{
		switch (_npcKind)
		{
		    case EnumData.NpcTank.LieQuan:
			    return 13.0f;
			case EnumData.NpcTank.QingXing:
			    return 10.0f;
			case EnumData.NpcTank.XiNiu:
			    return 15.0f;
			case EnumData.NpcTank.ZiBao:
			    return 0;
			case EnumData.NpcTank.BossXiao:
			    return 10.0f;
			default:
			    return 0;
		}			
	}
	
	public int BulletCapForNpc(EnumData.NpcTank _npcKind)
	{
		switch (_npcKind)
		{
		    case EnumData.NpcTank.LieQuan:
			    return 3;
			case EnumData.NpcTank.QingXing:
			    return 3;
			case EnumData.NpcTank.XiNiu:
			    return 3;
			case EnumData.NpcTank.ZiBao:
			    return 0;
			case EnumData.NpcTank.BossXiao:
			    return 5;
			default:
			    return 0;
		}	
	}
	
	/// <summary>
	/// HP has three level bands on n = CurCheckedLevel + 1: below 15 it is (5 + 3n)n, below 30 it
	/// is (20 + 6n)n - 996, and from 30 on it is (40 + 23n)n - 17843. The bands do not join
	/// exactly: level 14 gives 750 and level 15 gives 860, level 29 gives 5004 and level 30 gives
	/// 5500. Each kind then scales this base: LieQuan and QingXing ×1, XiNiu ×2, ZiBao ×3, BossXiao
	/// ×30.
	/// </summary>
	public int HPForNpc(EnumData.NpcTank _npcKind)
	{
		switch (_npcKind)
		{
		    case EnumData.NpcTank.LieQuan:
		    	if(Global.Instance.CurCheckedLevel < 15)
				{
				    return  (5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1);
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return (20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996;
				}
				return (40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1)-17843;
			case EnumData.NpcTank.QingXing:
			    if (Global.Instance.CurCheckedLevel < 15)
				{
					return  (5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1);
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return (20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996;
				}
				return (40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1)-17843;
			case EnumData.NpcTank.XiNiu:
			    if (Global.Instance.CurCheckedLevel < 15)
				{
					return 2*((5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return 2*((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
				}
				return 2*((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1)-17843);
			case EnumData.NpcTank.ZiBao:
			    if (Global.Instance.CurCheckedLevel < 15)
				{
					//x3
					return 3*((5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return 3*((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
				}
				return 3*((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1)-17843);
			// At level 0 the base is 8, so BossXiao starts with 240 HP.
			case EnumData.NpcTank.BossXiao:
				if (Global.Instance.CurCheckedLevel < 15)
				{
					return 30*((5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return 30*((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
				}
				return 30*((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1)-17843);	
			default:
			    return 0;
		}	
	}
	
	/// <summary>
	/// Attack uses the same level bands as HPForNpc, with n = level + 1; the range labels in the
	/// notes count n, not the level. For LieQuan, level 14 gives 300, level 15 gives 370, level 29
	/// gives 1000 and level 30 gives 1320.
	/// </summary>
	public int ATKForNpc(EnumData.NpcTank _npcKind)
	{
		switch (_npcKind)
		{
		    case EnumData.NpcTank.LieQuan:
		    	if (Global.Instance.CurCheckedLevel < 15)
				{
					//(1~15):20n
				    return 20 * (Global.Instance.CurCheckedLevel + 1);
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					//(16~30):45n-350
					return 45 * (Global.Instance.CurCheckedLevel + 1) - 350;
				}
				//(31~60):120n-2400
				return 120 * (Global.Instance.CurCheckedLevel + 1)-2400;
			case EnumData.NpcTank.QingXing:
			    if (Global.Instance.CurCheckedLevel < 15)
				{
					//(1~15):20n
					return 20 * (Global.Instance.CurCheckedLevel + 1);
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					//(16~30):45n-350
					return 45 * (Global.Instance.CurCheckedLevel + 1) - 350;
				}
				//(31~60):120n-2400
				return 120 * (Global.Instance.CurCheckedLevel + 1)-2400;
			case EnumData.NpcTank.XiNiu:
			    // XiNiu takes 1.5 times the LieQuan value, and the int cast truncates toward zero:
			    // level 0 gives 30, and level 16 gives 1.5 × 415 = 622.5, which becomes 622.
			    if (Global.Instance.CurCheckedLevel < 15)
				{
					return (int)(1.5 * (20 * (Global.Instance.CurCheckedLevel + 1)));
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return (int)(1.5 * (45 * (Global.Instance.CurCheckedLevel + 1) - 350));
				}
				return (int)(1.5 * (120 * (Global.Instance.CurCheckedLevel + 1) - 2400));
			// ZiBao doubles LieQuan in every band; 40n in the first band is 2 × 20n.
			case EnumData.NpcTank.ZiBao:
			    if (Global.Instance.CurCheckedLevel < 15)
				{
					return 40 * (Global.Instance.CurCheckedLevel + 1);
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return 2 * (45 * (Global.Instance.CurCheckedLevel + 1) - 350);
				}
				return 2 * (120 * (Global.Instance.CurCheckedLevel + 1) - 2400);
			// BossXiao has its own, lower formulas: level 0 gives 8 and level 30 gives 50 × 31 -
			// 300 = 1250.
			case EnumData.NpcTank.BossXiao:
				if (Global.Instance.CurCheckedLevel < 15)
				{
					//(1~15):8n
					return 8 * (Global.Instance.CurCheckedLevel + 1);
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					//(16~30):18n-200
					return 18 * (Global.Instance.CurCheckedLevel + 1) - 200;
				}
				//(31~60):50n-300
				return 50 * (Global.Instance.CurCheckedLevel + 1) - 300;
			default:
			    return 0;
		}	
	}
	//boss掉落宝箱的血量和攻击：
	public int DiaoBaoHP
	{
	    // Five times the HPForNpc base at the current level, with the same three bands; level 0
	    // gives 40.
	    get
	    {
	    	if (Global.Instance.CurCheckedLevel < 15)
				{
					return 5*( (5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return 5*((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
				}
				return 5*((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1)-17843);
	    }
	}
	
	/// <summary>
	/// Same values as LieQuan's attack in ATKForNpc.
	/// </summary>
	public int DiaoBaoATK
	{
	    get
	    {
	    	if (Global.Instance.CurCheckedLevel < 15)
				{
					return 20 * (Global.Instance.CurCheckedLevel + 1);
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return 45 * (Global.Instance.CurCheckedLevel + 1) - 350;
				}
				return 120 * (Global.Instance.CurCheckedLevel + 1) - 2400;
	    }
	}
	
	public float DiaoBaoBulletSpeed
	{
	    get
	    {
	    	return 5;
	    }
	}
	
	public float DiaoBaoFireCd
	{
	    get
	    {
	    	return 2.0f;
	    }
	}
	
	/// <summary>
	/// These tower values are fixed and do not follow the level.
	/// </summary>
	public int CiBaoTaBulletSpeed
	{
	    get
	    {
	    	return 15;
	    }
	}
	
	public int CiBaoTaATK
	{
	    get
	    {
	    	return 10000;
	    }
	}
	
	public float CiBaoTaFireCd
	{
	    get
	    {
	    	return 2.0f;
	    }
	}
	//关卡奖励部分的刺眼塔
	public float GuangLingTaHP
	{
	    // Same formula and bands as DiaoBaoHP, returned as float.
	    get
	    {
	    	if (Global.Instance.CurCheckedLevel < 15)
				{
					return 5*( (5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return 5*((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
				}
				return 5*((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1)-17843);
	    }
	}
	
	public float GuangLingTaBulletSpeed
	{
	    get
	    {
	    	return 15;
	    }
	}
	
	public int GuangLingTaATK
	{
	    get
	    {
	    	return 50000;
	    }
	}
	
	public float GuangLingTaFireCd
	{
	    get
	    {
	    	return 0.5f;
	    }
	}
	
	/// <summary>
	/// Forty times the HPForNpc base; at level 0 that is 320.
	/// </summary>
	public float Boss01HP
	{
	    get
	    {
	    	if (Global.Instance.CurCheckedLevel < 15)
				{
					return 40*( (5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return 40*((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
				}
				return 40*((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1)-17843);
	    }
	}
	
	/// <summary>
	/// Same values as XiNiu's attack in ATKForNpc.
	/// </summary>
	public int Boss01ATK
	{
	    get
	    {
	    	if (Global.Instance.CurCheckedLevel < 15)
				{
					return (int)(1.5 * (20 * (Global.Instance.CurCheckedLevel + 1)));
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return (int)(1.5 * (45 * (Global.Instance.CurCheckedLevel + 1) - 350));
				}
				return (int)(1.5 * (120 * (Global.Instance.CurCheckedLevel + 1) - 2400));
	    }
	}
	
	public float Boss01BulletSpeed
	{
	    get
	    {
	    	return 10;
	    }
	}
	
	public int Boss01BulletCap
	{
	    get
	    {
	    	return 5;
	    }
	}
	
	public float Boss01FireCd
	{
	    get
	    {
	    	return 1.0f;
	    }
	}
	
	public int Boss01Score
	{
	    get
	    {
	    	return 1000 + 5 * Global.Instance.CurCheckedLevel;
	    }
	}
	
	/// <summary>
	/// (350 + 5 × level) always divides evenly by 5, so this is 70 + level with no truncation.
	/// </summary>
	public int Boss01Gold
	{
	    get
	    {
	    	return (350 + 5 * Global.Instance.CurCheckedLevel)/5;
	    }
	}
	
	#region Boss第二种类型
	public float Boss02Speed
	{
	    get
	    {
	    	return 2;
	    }
	}
	
    /// <summary>
    /// Boss02 stats repeat the Boss01 formulas and constants, so changing one boss leaves the other
    /// as it was.
    /// </summary>
    public float Boss02HP
	{
	    get
	    {
	    	if (Global.Instance.CurCheckedLevel < 15)
				{
					return 40*( (5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return 40*((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
				}
				return 40*((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1)-17843);
	    }
	}
	
	public int Boss02ATK
	{
	    get
	    {
	    	if (Global.Instance.CurCheckedLevel < 15)
				{
					return (int)(1.5 * (20 * (Global.Instance.CurCheckedLevel + 1)));
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return (int)(1.5 * (45 * (Global.Instance.CurCheckedLevel + 1) - 350));
				}
				return (int)(1.5 * (120 * (Global.Instance.CurCheckedLevel + 1) - 2400));
	    }
	}
	
	public float Boss02BulletSpeed
	{
	    get
	    {
	    	return 10;
	    }
	}
	
	public int Boss02BulletCap
	{
	    get
	    {
	    	return 5;
	    }
	}
	
	public float Boss02FireCd
	{
	    get
	    {
	    	return 1.0f;
	    }
	}
	
	public int Boss02Score
	{
	    get
	    {
	    	return 1000 + 5 * Global.Instance.CurCheckedLevel;
	    }
	}
	
	public int Boss02Gold
	{
	    get
	    {
	    	return (350 + 5 * Global.Instance.CurCheckedLevel)/5;
	    }
	}
	#endregion
	
	#region Boss第三种类型
	//隐身血量=3种类型血量*20 
	
	public float Boss03HP
	{
	    // Twenty times the HPForNpc base, which is half of Boss01HP at every level.
	    get
	    {
	    	if (Global.Instance.CurCheckedLevel < 15)
				{
					return 20*( (5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
				}
				if (Global.Instance.CurCheckedLevel < 30)
				{
					return 20*((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
				}
				return 20*((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1)-17843);
	    }
	}
	
	/// <summary>
	/// Fraction of Boss01HP at which the three HP-based methods below switch from their first value
	/// to their second.
	/// </summary>
	public float StateBounds
	{
	    get
	    {
	    	return 0.5f;
	    }
	}
	
	/// <summary>
	/// Zero means no cooldown has been drawn yet; the field starts at zero as its default.
	/// </summary>
	private float timerCdForCutState02;
	
	/// <summary>
	/// The getter draws a random value between 5 and 10 on first read and returns that same value
	/// until the setter runs. The setter ignores the assigned value and resets the field to zero,
	/// so the next read draws a new cooldown; reading again without setting returns the old one.
	/// </summary>
	public float TimeCDForCutState02
	{
	    get
	    {
	    	if(timerCdForCutState02 == 0)
	    	{
	    		timerCdForCutState02 = Random.Range(5f,10f);
	    	}
	    	return timerCdForCutState02;
	    }
	    set
	    {
	    	timerCdForCutState02 = 0;
	    }
	}
	
	public float TimeCDForCutState03
	{
	    get
	    {
	    	return 20;
	    }
	}
	
	/// <summary>
	/// Compares the given HP with half of Boss01HP at the current level, using a strict
	/// greater-than. At level 0 the threshold is 320 × 0.5 = 160, so 200 HP gives 6 and 160 HP
	/// gives 7.
	/// </summary>
	public float speedForLeftAndRightForState01(float _Hp)
	{
		float _speed = 6 ;
		if (_Hp > Boss01HP * StateBounds)
		{
			 _speed = 6;
		}
		else
		{
			_speed = 7;
		}
		return _speed;
	}
	
	/// <summary>
	/// Same threshold as speedForLeftAndRightForState01: 0.3 above half of Boss01HP, and 0.2 at or
	/// below it.
	/// </summary>
	public float fireCdForLeftAndRightForState01(float _Hp)
	{
		float _fireCd = 0;
		if (_Hp > Boss01HP * StateBounds)
		{
			_fireCd = 0.3f;
		}
		else
		{
			_fireCd = 0.2f;
		}
		return _fireCd;
	}
	
	public float speedForFollowForState02
	{
	    get
	    {
		    return 10;
	    }
	}
	
	public float moveDistanceForFollowForState02
	{
	    get
	    {
		    return 1;
	    }
	}
	
	public float moveCdForFollowForState02
	{
	    get
	    {
		    return 0.2f;
	    }
	}
	
	/// <summary>
	/// Same threshold again: 3 above half of Boss01HP, and 5 at or below it; the starting value 3
	/// is always overwritten.
	/// </summary>
	public int fireValue(float _Hp)
	{
		int _value = 3 ;
		if (_Hp > Boss01HP * StateBounds)
		{
			 _value = 3;
		}
		else
		{
			_value = 5;
		}
		return _value;
	}
	
	/// <summary>
	/// A fixed value, separate from the HP-based fireCdForLeftAndRightForState01.
	/// </summary>
	public float fireCd
	{
	    get
	    {
		    return 0.2f;
	    }
	}
	
	public float speedForState03
	{
	    get
	    {
		    return 6;
	    }
	}
	#endregion
	
	#region 哮孽部分
	
	/// <summary>
	/// Fixed at 5 and not scaled by level.
	/// </summary>
	public int XuRuoTime
	{
	    get
	    {
	    	return 5;
	    }
	}
	
	#endregion
}
