/// <summary>
/// Groups the game's shared constants as nested enums: currencies, coin kinds, control keys, wish
/// rewards, hero and NPC tanks, game modes, box effects, bullet kinds and displays, camera angles,
/// end results and NPC AI levels. Several of them end in or contain a Null member.
/// Straight_Bullet.InitData picks a prefab and impact effect by bulletDisplay, and its trigger
/// handling tests the current HeroTank.
/// </summary>
public class EnumData
{
	public enum Account{
		Gold,
		Diamond
	}

	public enum CoinKind{
		GoldCoin,
		SilverCoin,
		copperCoin
	}

	public enum ControlKeys{            //控制按钮
		OpenFire,                       //开火
		Cannon,                         //金箍棒
		Bomber,                         //大招
		Forward,                        //前进
		Back,                           //后退
		Left,                           //左转
		Right ,                          //右转
		Null,
		TieQiao
	}
	
	public enum Wish{			//许愿
		Null,
		ATK5,ATK10,ATK20,
		Gold5,Gold10,Gold20,
		GoldDouble,
		DiamondDouble,
		TankHuanYing,TankHeJin,TankFeiJi,TankXiongMao
	}

	public enum HeroTank{
		HuiXiong,
		TianQi,
		HuanYing,
		HeJin,
		FeiJi,
		GangTieXia,
		HuiMeiQiShi,
		Null
	}
	public enum GameMode{
		InfinityMode,
		LevelMode
	}

	public enum NpcTank{
		QingXing,
		LieQuan,
		XiNiu,
		ZiBao,
		BossXiao
	}

	public enum BoxEffect{
		effect_mutou,
		effect_tie
	}

	public enum BulletKind{			//子弹类型
		tank01Bullet,
		ciBaoBullet
	}

	public enum CameraAngle{
		angle01,
		angle02
	}
	
	public enum OverKind{			//结束的类型
		Fail,
		Win
	}
	public enum bulletDisplay{
		bengdou,
		dadaodan,
		xiaodaodan,
		xiaolizi,
		xinBullet,
		superDaoDan,
		shayuDaoDan,
		lanQiu,
		zhuiZong,
		iceBall
	}
	
	public enum NpcAI{
		NpcAI01 = 0,
		NpcAI02,
		NpcAI03,
		NpcAI04,
		NpcAI05,
		NpcAI06,
		NpcXiaoBoss
	}
}
