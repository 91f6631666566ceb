/// <summary>
/// Constant tag strings, grouped as control and map pieces, tanks and their bullets, bases,
/// pickups, towers and a last single entry. Each text must match the tag it is compared with
/// exactly, including case, because string comparison is exact.
/// </summary>
public class TagData
{
	public const string tag_Joystick = "Joystick";
	public const string tag_CoinPoint = "CoinPoint";
	public const string tag_BO_box = "BO_box";
	public const string tag_MapBorder = "MapBorder";
	public const string tag_Crossing = "Crossing";
	public const string tag_Fireing = "fireing";
	public const string tag_Steel = "Steel";
	public const string tag_Water = "Water";
	public const string tag_Rampart = "Rampart";	
	public const string tag_Npc = "Npc";
	public const string tag_Hero = "Hero";
	public const string tag_Boss = "Boss";
	public const string tag_npcBullet = "NpcBullet";
	public const string tag_HeroBullet = "HeroBullet";
	public const string tag_HeroNormalBullet = "HeroNormalBullet";
	public const string tag_Cannon = "cannon";
	public const string tag_CiBaoTaBullet = "CiBaoTaBullet";
	public const string tag_GuangLingTaBullet = "GuangLingTaBullet";
	public const string tag_BaoLieBullet = "BaoLieBullet";
	public const string tag_Home = "Home";
	public const string tag_EnemyHome = "EnemyHome";
		
	/// <summary>
	/// From here on every text is lower case, so the capitals in the field names are not part of
	/// the tags.
	/// </summary>
	public const string tag_PropTimeStop = "proptimestop";
	public const string tag_PropBaoHu = "propbaohu";
	public const string tag_PropShaQuanPing = "propshaquanping";
	public const string tag_PropTieQiao = "proptieqiao";
	public const string tag_PropHpPackage = "prophppackage";
	public const string tag_PropXunZhang = "propxunzhang";
	
	public const string tag_ChiLun = "chilun";
	public const string tag_CiBaoTa = "cibaota";
	public const string tag_GuangLingTa = "guanglingta";
	public const string tag_DiaoBao = "diaobao";
	
	public const string tag_ChuanSongMen = "chuansongmen";
}
