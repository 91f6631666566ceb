/// <summary>
/// Holds only public string constants, so callers refer to these names rather than raw literals.
/// Each is a compile-time const, so its value is copied into the code that uses it, and changing
/// one means rebuilding that code.
/// </summary>
public class ImageData
{
    public const string levelButtonNoBig = "level_boss_close";
    public const string levelButtonNoSmall = "level_lock";
    public const string levelButtonYesBig = "level_boss_open";
    /// <summary>
    /// levelButtonYesSmall and levelButtonCurOpen hold the same value, but editing one leaves the
    /// other as it was.
    /// </summary>
    public const string levelButtonYesSmall = "level_2";
    public const string levelButtonCurOpen = "level_2";
    public const string pointDark = "choose_1";
    public const string pointBright = "choose_2";
    public const string gold = "gold_small";
    public const string diamond = "diamond_small";
    public const string hpName = "life";
    public const string attackName = "gjl";
    public const string timeStopName = "sjtz";
    public const string BaoHuName = "bhz";
    public const string TieQiaoName = "tq";
    public const string XunZhangName = "hz";
    public const string hpBackName = "jxb";
    public const string clsName = "qps";
    public const string failImageName = "lose";
    public const string winImageName = "win";
    public const string failFontName = "0lose";
    public const string winFontName = "0win";
    public const string listDarkBg = "ranking_2";
    public const string listBrightBg = "ranking_1";
    public const string tankName = "tank_small";
    /// <summary>
    /// chilunName, tianQiName and XunZhangName share one value, as do timeName, huanYingName and
    /// timeStopName, and huiXiongName and tankName.
    /// </summary>
    public const string chilunName = "hz";
    public const string timeName = "sjtz";
    public const string huiXiongName = "tank_small";
    public const string tianQiName = "hz";
    public const string huanYingName = "sjtz";
    
}
