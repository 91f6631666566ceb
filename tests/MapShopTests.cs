/*
 * Drives the level map, stage gates, tank garage, prop panel, lightning timer, shop and gift pack
 * end to end. It sends typed commands (tap, send, drag, touch, wait) through Do and Logged, then
 * checks labels, sprites, panel visibility and the values on Global. Each test opens the map with
 * Map, so Start runs before anything else, then sets Global fields directly to reach the state it
 * needs. A purchase that reaches PaymentSDK is refused unless TestPaid is set, and a log line
 * naming the product as not paid is how a refused purchase is detected.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;
using T = EnumData.HeroTank;

// The level map, its gates, the tank garage, the prop screen, lightning, the shop and the gift pack,
// through the typed commands on the scenes the example builds (no server: no login panel).
public class MapShopTests : Play {
	/// <summary>
	/// Lv is the path prefix of the stage buttons and is completed by a two-digit stage such as
	/// "02". Item opens a quoted path because the shop path holds spaces, so callers append the
	/// item index and "/Buy\"" to close it. Buy sends the tank panel's buy callback, naming the
	/// upgrade button after it.
	/// </summary>
	const string Lv = "Panel_LevelSelect/Container/Container_left/GameObject/Leve_Panel/LevelAtlas/LevelAtlas01/LevelButtons/Level",
		Item = "tap \"Panel_Shop/Container/Scroll View/ item ", Buy = "send Panel_Tank OnBuyCallback Panel_Tank/upgrade";

	static Global G { get { return Global.Instance; } }
	/// <summary>
	/// GameObject.Find returns only active objects, so this is true only while the panel and all
	/// its parents under the UI camera are active.
	/// </summary>
	static bool Shown(string path) { return GameObject.Find("UI Root/Camera/" + path) != null; }

	// The level map, from the cover's start.
	void Map() {
		// The cover's start callback moves on to the level map, and the half-second wait lets that
		// switch finish before the map is read.
		Start();
		Do("send Panel_Cover OnCoverClickGameCallback", "wait 0.5");
	}

	// Two taps on a stage: the second starts it.
	void Twice(string stage) {
		// The first tap selects the stage and the second tap, on the same stage, starts it.
		Do("tap " + Lv + stage, "tap " + Lv + stage, "wait 0.5");
	}

	[Fact]
	public void LevelMapRefusesLockedStagesShowsTheRewardAndStartsOnTheSecondTap() {
		Map();
		// On a new game only stage 01 is open: its name, reward line and reward icon show, and
		// stage 02 carries the lock sprite.
		Assert.Equal("1 Plains gears", Label("Panel_LevelSelect/levelVal"));
		Assert.Equal("\nRewards：          x 300\n\nThe rest today：5Times", Label("Panel_LevelSelect/levelAbout"));
		Assert.Equal("gold_small", Scenes.Find("Panel_LevelSelect/boundIco").GetComponent<UISprite>().spriteName);
		Assert.Equal("level_lock", Scenes.Find(Lv + "02").GetComponent<UISprite>().spriteName);
		// Two taps on a locked stage neither select it nor start it: the checked level stays 0
		// (stage 01) and no prop panel opens.
		Do("tap " + Lv + "02", "tap " + Lv + "02", "wait 0.5");
		Assert.Equal(0, G.CurCheckedLevel);
		Assert.Equal("1 Plains gears", Label("Panel_LevelSelect/levelVal"));
		Assert.False(Shown("Panel_Prop"));
		G.UnLockLevel = 1;
		// Tapping 01 then 02 is not two taps on one stage, so 02 is only selected (CurCheckedLevel
		// 1, counted from zero). The next single tap on 02 is its second and opens the prop panel
		// in place of the map.
		Do("tap " + Lv + "01", "tap " + Lv + "02", "wait 0.5");
		Assert.Equal(1, G.CurCheckedLevel);
		Assert.StartsWith("2 ", Label("Panel_LevelSelect/levelVal"));
		Assert.False(Shown("Panel_Prop"));
		Do("tap " + Lv + "02", "wait 0.5");
		Assert.True(Shown("Panel_Prop") && !Shown("Panel_LevelSelect"));
		Assert.Equal("Level task1-2", Label("Panel_Prop/levelAbout").Split('\n')[0]);
	}

	[Fact]
	public void UsedUpAttemptsAndTooWeakATankStopTheStartWithTheirNotices() {
		Map();
		G.UnLockLevel = 2;
		// Five passes recorded on stage index 0 use up its daily attempts, which the map later
		// shows as 0Times in red.
		for (int i = 0; i < 5; i++)
			G.AddCurrentPassNumber(0);
		// Stage 03 is refused with the starting tank, so Panel_ZhanLiBuZu opens instead of the
		// prop panel and names the tank and level it offers.
		Twice("03");
		Assert.True(Shown("Panel_ZhanLiBuZu") && !Shown("Panel_Prop"));
		Assert.Equal("Panther tank 2", Label("Panel_ZhanLiBuZu/offerTank") + " " + Label("Panel_ZhanLiBuZu/offerLevel"));
		// Its garage callback leaves for the tank panel and closes both the notice and the map.
		Do("send Panel_ZhanLiBuZu OnTankFactoryCallback", "wait 0.1");
		Assert.True(Shown("Panel_Tank") && !Shown("Panel_ZhanLiBuZu") && !Shown("Panel_LevelSelect"));
		Do("send Panel_Tank OnTankBackCallback", "wait 0.5");
		// Stage 01 now has no attempts left, so starting it opens Panel_TiaoZhanCiShuBuZu, and
		// BuyTiaoZhanCiShu goes straight on to the prop panel.
		Twice("01");
		Assert.EndsWith("[ff0000]0Times", Label("Panel_LevelSelect/levelAbout"));
		Assert.True(Shown("Panel_TiaoZhanCiShuBuZu") && !Shown("Panel_Prop"));
		Do("send Panel_TiaoZhanCiShuBuZu BuyTiaoZhanCiShu");
		Assert.True(Shown("Panel_Prop") && !Shown("Panel_TiaoZhanCiShuBuZu") && !Shown("Panel_LevelSelect"));
	}

	[Fact]
	public void GarageUpgradesForGoldAtItsPriceOpensForDiamondsAndSendsShortagesToTheShop() {
		Map();
		// Upgrading from level 3 costs 300 gold, which is one more than the 299 held.
		G.SetTankLevel(T.HuiXiong, 3);
		G.GoldCount = 299;
		Do("tap Panel_LevelSelect/Container/Container_right/ButtonTank", "wait 0.5");
		Assert.Equal("300", Label("Panel_Tank/buyPrice"));
		// With too little gold the buy opens the shop and leaves the level as it was.
		Do(Buy);
		Assert.True(Shown("Panel_Shop"));
		Assert.Equal(3, G.GetTankLevel(T.HuiXiong));
		Do("send Panel_Shop ButtonBackCallback", "wait 0.5");
		G.GoldCount = 300;
		// At exactly the price the gold drops to 0, the level goes to 4 of 15 and the next price
		// shows 400.
		Do(Buy);
		Assert.Equal(0, G.GoldCount);
		Assert.Equal("4 / 15", Label("Panel_Tank/tankMaxLevel"));
		Assert.Equal("400", Label("Panel_Tank/buyPrice"));
		// A leftward drag moves to the next tank, whose label says it opens at 15 points; sent
		// unpaid, BuyTianQi is refused and the tank stays at level 0.
		Do("drag Panel_Tank -10 0 release");
		Assert.Equal("15 points\n to open", Label("Panel_Tank/buyPriceString"));
		Assert.Contains("TianQi was not paid", Logged("send \"UI Root\" BuyTianQi", "wait 0.1"));
		Assert.Equal(0, G.GetTankLevel(T.TianQi));
		// One more drag reaches a tank that opens for 480 diamonds; paying exactly that sets its
		// level to 1, makes it the checked tank and leaves 0 diamonds.
		Do("drag Panel_Tank -10 0 release");
		Assert.Equal("Open 480", Label("Panel_Tank/upGradeLabel") + " " + Label("Panel_Tank/buyPrice"));
		G.DiamondCount = 480;
		Do(Buy);
		Assert.Equal(1, G.GetTankLevel(T.HuanYing));
		Assert.Equal(T.HuanYing, G.CurCheckedTank);
		Assert.Equal(0, G.DiamondCount);
	}

	[Fact]
	public void PropsAreBoughtUpToTheCapWithDiamondsAndTheWishWithGold() {
		Map();
		// As the later checks show, 32 diamonds cover double gold and one of each of the four
		// props with none left, and 300 gold covers the wish.
		G.DiamondCount = 32;
		G.GoldCount = 300;
		Twice("01");
		Do("tap Panel_Prop/buttonDoubleGold");
		Assert.True(G.DoubleGold && Shown("Panel_BuyOver") && !Shown("Panel_Prop/buttonDoubleGold"));
		// Closing the bought notice and tapping each prop leaves time at normal speed.
		Do("tap Panel_BuyOver/ButtonClose", "tap Panel_Prop/buttonBomber", "tap Panel_Prop/buttonXiongBao", "tap Panel_Prop/buttonCannon",
			"tap Panel_Prop/buttonTieQiao", "tap Panel_Prop/buttonWish");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("1 1 1 1 0", G.Bombers + " " + G.XiongBaos + " " + G.Cannons + " " + G.BuyedTieQiao + " " + G.DiamondCount);
		Assert.Equal("1 1 1 1", Label("Panel_Prop/bomberNum") + " " + Label("Panel_Prop/xiongBaoNum") + " " + Label("Panel_Prop/cannonNum") + " " + Label("Panel_Prop/tieQiaoNum"));
		Assert.Equal(0, G.GoldCount);
		Assert.NotEqual("", G.WishGod);
		Assert.NotEqual("", Label("Panel_Prop/wishLabel"));
		Assert.Equal(10, G.CurActiveness);
		// With no diamonds left, a prop tap opens the shop and grants nothing.
		Do("tap Panel_Prop/buttonCannon");
		Assert.True(Shown("Panel_Shop"));
		Assert.Equal(1, G.Cannons);
		Do("send Panel_Shop ButtonBackCallback", "wait 0.5");
		// Starting one bomber below the 9999 cap, a buy reaches the cap and hides the bomber
		// button, so no more can be bought.
		G.Bombers = 9998;
		G.DiamondCount = 20;
		Do("tap Panel_Prop/buttonBomber", "wait 1.1");
		Assert.Equal(9999, G.Bombers);
		Assert.False(Shown("Panel_Prop/buttonBomber"));
	}

	[Fact]
	public void AnItemUsedUpInBattleOffersToBuyOneAndTheSpikeTowerOffersDiamonds() {
		Map();
		G.Guide_Control = true;
		// The 2 diamonds pay for exactly one cannon in the shortage dialog below, as the 0 left
		// afterwards shows.
		G.DiamondCount = 2;
		Twice("01");
		// ExpendLighting starts the stage. The loops tap through Panel_Say pages for as long as
		// any show and then wait for the task's start button, since neither their count nor their
		// timing is fixed.
		Do("send Panel_Prop ExpendLighting", "wait 2.5");
		while (Shown("Panel_Say"))
			Do("tap Panel_Say", "wait 1");
		while (!Shown("Panel_GameMenu/GameTask/startButton"))
			Do("wait 0.2");
		// Firing a cannon with none held opens the shortage dialog with the item's title, a number
		// and its icon.
		Do("tap Panel_GameMenu/GameTask/startButton", "tap Panel_GameMenu/Buttons/ButtonCannon");
		Assert.Equal("Insufficient number of Super shell! 9 cjdd", Label("Panel_PropBuZu/title") + " " + Label("Panel_PropBuZu/buyNum") + " "
			+ Scenes.Find("Panel_PropBuZu/ico").GetComponent<UISprite>().spriteName);
		// Yes buys one cannon for the 2 diamonds and resumes time; No, for the bomber, buys
		// nothing and also resumes time.
		Do("send Panel_PropBuZu YesCallback");
		Assert.True(G.Cannons == 1 && G.DiamondCount == 0 && Time.timeScale == 1 && !Shown("Panel_PropBuZu"));
		Do("tap Panel_GameMenu/Buttons/ButtonBomber");
		Assert.Equal("Insufficient number of Bomber group!", Label("Panel_PropBuZu/title"));
		Do("send Panel_PropBuZu NoCallback");
		Assert.True(G.Bombers == 0 && Time.timeScale == 1 && !Shown("Panel_PropBuZu"));
		// Building the tower at the touched spot with no diamonds opens the diamond shortage
		// dialog and slows time. Its buy is refused unpaid, closes the dialog and restores time.
		Do("touch 5 -10", "tap Panel_CiBaoTa/ButtonBuild");
		Assert.True(Shown("Panel_DimondBuZu") && Time.timeScale < 1);
		Assert.Contains("Diamond1000 was not paid", Logged("send Panel_DimondBuZu OnBuyCallback", "wait 0.1"));
		Assert.True(G.DiamondCount == 0 && Time.timeScale == 1 && !Shown("Panel_DimondBuZu"));
	}

	[Fact]
	public void LightningCatchesUpWhileAwayThenTheCountdownAddsOne() {
		Map();
		G.LightingCount = 2;
		// The asserted counts fit one point every two minutes: 358 s covers two points (2 to 4)
		// with about 2 s left, which the 2.1 s sleep below runs out.
		G.LastLightingTime = DateTime.Now.AddSeconds(-358).ToString();
		Twice("01");
		Assert.Equal(4, G.LightingCount);
		Assert.True(Shown("Panel_Prop/stars3") && !Shown("Panel_Prop/stars4"));
		Assert.StartsWith("00:0", Label("Panel_Prop/time"));
		// The sleep passes wall-clock time without running frames; the short wait then runs a
		// frame that adds the fifth point, and the full bar shows +0.
		Thread.Sleep(2100);
		Do("wait 0.1");
		Assert.Equal(5, G.LightingCount);
		Assert.True(Shown("Panel_Prop/stars4"));
		Assert.Equal("+0", Label("Panel_Prop/time"));
	}

	static void SetTime(string field, DateTime time) {
		// Writes a private DateTime field of the prop panel's UILighting by reflection, so a test
		// can move its clock without waiting; if the field is renamed, GetField returns null and
		// the call throws.
		typeof(UILighting).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Scenes.Find("Panel_Prop").GetComponent<UILighting>(), time);
	}

	[Fact]
	public void LightningLeftAloneWithThePanelOpenCatchesUpEveryPointDue() {
		Map();
		G.LightingCount = 1;
		G.LastLightingTime = DateTime.Now.ToString();
		Twice("01");
		// Seven minutes pass with no frame run: the next point fell due five minutes ago.
		SetTime("nextTime", DateTime.Now.AddMinutes(-5));
		Do("wait 0.1");
		// Starting from 1, points due five, three and one minute ago give 4, and the next point is
		// about a minute off, so the label starts 00:5.
		Assert.Equal(4, G.LightingCount);
		Assert.StartsWith("00:5", Label("Panel_Prop/time"));
	}

	[Fact]
	public void SpendingFromAFullBarStartsTheCountdownFromNow() {
		Map();
		Twice("01");
		// The panel has been open for five minutes.
		SetTime("nowTime", DateTime.Now.AddMinutes(-5));
		// Spending one point from the full bar of 5 leaves 4 and stamps LastLightingTime with the
		// current time, not the panel's earlier opening time.
		Do("send Panel_Prop ExpendLighting", "wait 3");
		Assert.Equal(4, G.LightingCount);
		Assert.InRange(DateTime.Parse(G.LastLightingTime), DateTime.Now.AddSeconds(-10), DateTime.Now);
	}

	[Fact]
	public void EveryShopButtonIsRefusedUnpaidAndGrantsNothingAndTheLightCapStopsLight50() {
		Map();
		Twice("01");
		Do("tap Panel_Prop/Gold/Button");
		// The shop opened from the prop panel shows all four first-purchase markers on a save that
		// has bought nothing.
		Assert.True(Shown("Panel_Shop/first01") && Shown("Panel_Shop/first02") && Shown("Panel_Shop/first03") && Shown("Panel_Shop/first04"));
		// Items 0 to 5 map in order to the six product names checked below. Each one reaches
		// payment and is refused, so nothing is granted, no bought notice opens and the marker
		// stays.
		string log = Logged(Item + "0/Buy\"", Item + "1/Buy\"", Item + "2/Buy\"", Item + "3/Buy\"", Item + "4/Buy\"", Item + "5/Buy\"", "wait 0.1");
		foreach (string product in new[] { "Gold10000", "Gold50000", "Light50", "Diamond300", "Diamond1000", "Diamond1800" })
			Assert.Contains(product + " was not paid", log);
		Assert.Equal("0 0 5 0", G.GoldCount + " " + G.DiamondCount + " " + G.LightingCount + " " + G.GetTankLevel(T.HuanYing));
		Assert.True(!Shown("Panel_BuyOver") && !Shown("Panel_BuyOverForFirst") && Shown("Panel_Shop/first01"));
		// At 950 lightning the Light50 item is not sent to payment at all, and the lightning cap
		// notice opens instead.
		G.LightingCount = 950;
		Assert.DoesNotContain("Light50", Logged(Item + "2/Buy\"", "wait 0.1"));
		Assert.True(Shown("Panel_LightShangXian"));
	}

	[Fact]
	public void GiftPackDialogIsRefusedUnpaidAndCancelled() {
		Map();
		Twice("01");
		// Item 6 is the gift pack, which opens its own dialog, and that dialog's claim button goes
		// to payment.
		Do("tap Panel_Prop/Diamond/Button", Item + "6/Buy\"", "wait 0.1");
		Assert.True(Shown("Panel_PropLiBao"));
		Assert.Contains("PropLiBao was not paid", Logged("tap Panel_PropLiBao/buttonLingQu", "wait 0.1"));
		Assert.True(G.Bombers == 0 && G.GoldCount == 0 && !Shown("Panel_PropLiBao") && !Shown("Panel_PropLiBaoOver") && Time.timeScale == 1);
		Do(Item + "6/Buy\"", "wait 0.1");
		Time.timeScale = 0.01f; // as the battle's gift pack button leaves it
		// Cancelling closes the dialog and puts time back to normal speed.
		Do("tap Panel_PropLiBao/buttonQuXiao");
		Assert.True(!Shown("Panel_PropLiBao") && Time.timeScale == 1);
	}

	[Fact]
	public void PaidPurchasesGrantWithTheFirstBonusTheCapsAndTheTank() {
		Map();
		// TestPaid makes payments succeed, so the grants themselves can be checked.
		PaymentSDK.TestPaid = true;
		Do("tap Panel_LevelSelect/Container/Container_right/ButtonTank", "wait 0.5", "drag Panel_Tank -10 0 release", "tap Panel_Tank/rmbTianQi", "wait 0.1");
		// The money-bought tank gets level 1, becomes the checked tank and adds 288 diamonds.
		Assert.True(G.GetTankLevel(T.TianQi) == 1 && G.DiamondCount == 288 && G.CurCheckedTank == T.TianQi);
		Do("tap Panel_Tank/Gold/Button", Item + "0/Buy\"", "wait 0.1");
		// The first Gold10000 purchase gives 12000 with its first-time bonus, sets First001, shows
		// the first-purchase notice and hides the marker.
		Assert.True(G.GoldCount == 12000 && G.First001 && Shown("Panel_BuyOverForFirst") && !Shown("Panel_Shop/first01"));
		// Cannons start 9 below the 9999 cap, so the gift pack's cannons stop at the cap while the
		// other props and 5000 gold (12000 to 17000) arrive in full.
		G.Cannons = 9990;
		Do("tap Panel_BuyOverForFirst/ButtonClose", Item + "6/Buy\"", "wait 0.1", "tap Panel_PropLiBao/buttonLingQu", "wait 0.1");
		Assert.Equal("20 9999 40 40 17000", G.Bombers + " " + G.Cannons + " " + G.BuyedTieQiao + " " + G.XiongBaos + " " + G.GoldCount);
		Assert.True(Shown("Panel_PropLiBaoOver"));
	}
}
