/*
 * Runs the game's menus through typed commands on the built scenes: the logo and loading label,
 * cover, daily login reward, help pages, activeness tiers, gift codes, rank list name and quit
 * dialog. Tests that need the config server start ConfServer.dll as a child process with Server,
 * read its address from its output and pass that address to Start; Dispose closes the process.
 * Other tests set GAME_DATA_PATH and GAME_SERVER themselves and call Scenes.Start or Host.Run
 * directly to watch the first frames.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

// The menus through the typed commands, on the scenes the example builds; some with the
// config server stand-in (ConfServer) on a loopback port.
public class MenuTests : Play {
	/// <summary>
	/// Holds the config server process for the current test, or null when the test started none.
	/// </summary>
	Process conf;

	/// <summary>
	/// Starts the DLL from the test output folder with dotnet and redirected streams, then blocks
	/// until the process prints its first line, which is returned as the address.
	/// </summary>
	string Server() {
		string dll = Path.Combine(AppContext.BaseDirectory, "ConfServer.dll");
		conf = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" 0") { RedirectStandardInput = true, RedirectStandardOutput = true });
		return conf.StandardOutput.ReadLine();
	}

	public override void Dispose() {
		// Closing the server's input and waiting up to five seconds before the base cleanup keeps
		// the child from outliving the test; WaitForExit returns after the timeout even if the
		// process is still running.
		if (conf != null) {
			conf.StandardInput.Close();
			conf.WaitForExit(5000);
		}
		base.Dispose();
	}

	static bool Shown(string path) { return GameObject.Find("UI Root/Camera/" + path) != null; }
	static string Sprite(string path) { return Scenes.Find(path).GetComponent<UISprite>().spriteName; }

	/// <summary>
	/// Claim and Yes send the login and activeness reward callbacks, and Cover sends the cover's
	/// start callback.
	/// </summary>
	const string Claim = "send Panel_Login OnLingQuCallback", Yes = "send Panel_ActivenessBounds YesCallback",
		Cover = "send Panel_Cover OnCoverClickGameCallback";

	[Fact]
	public void LogoBouncesThenMainShowsTheCoverWhenTheServerIsDown() {
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dir);
		// With no GAME_SERVER the game runs without a server: the cover opens with an empty
		// notice, no login panel and PayModel 0.
		Environment.SetEnvironmentVariable("GAME_SERVER", null);
		Scenes.Start();
		Do("wait 0.06");
		// After 0.06 s the logo image is already right of x = -600, and one second later the Logo
		// object has been destroyed and the cover is up.
		Assert.True(Scenes.Find("Logo/logoImage").transform.localPosition.x > -600);
		Do("wait 1");
		Assert.Null(Scenes.Find("Logo"));
		Assert.True(Shown("Panel_Bg") && Shown("Panel_Cover/startButton") && !Shown("Panel_Logo") && !Shown("Panel_Login"));
		Assert.Equal("", Label("Panel_Cover/Notice/GGLabel"));
		Assert.Equal(0, Android.Instance.PayModel);
	}

	[Fact]
	public void FirstStartOfTheDayAsksTheServerAndClaimsTheLoginBeforeStartThenTheNextRunKeepsIt() {
		string url = Server();
		Start(url);
		// The server's answer fills the cover notice and sets PayModel to 1, and the login panel
		// blocks the start until its reward is claimed.
		Assert.Equal("Welcome back, commander! Gift codes are entered on the level map. ", Label("Panel_Cover/Notice/GGLabel"));
		Assert.Equal(1, Android.Instance.PayModel);
		Assert.True(Shown("Panel_Login"));
		Do(Cover);
		Assert.True(Shown("Panel_Cover") && !Shown("Panel_LevelSelect"));
		// Claiming twice pays the 20 diamonds only once.
		Do(Claim, Claim);
		Assert.Equal("x20", Label("Panel_ActivenessBounds/num"));
		Assert.Equal(20, Global.Instance.DiamondCount);
		// Confirming the reward lets the start reach the map; the login count becomes 1 and the
		// last login date is today in UTC.
		Do(Yes, Cover, "wait 0.1");
		Assert.True(!Shown("Panel_Login") && Shown("Panel_LevelSelect") && !Shown("Panel_Cover"));
		Assert.Equal(1, Global.Instance.LoginAmount);
		Assert.Equal(DateTime.UtcNow.Date, DateTime.Parse(Global.Instance.LastLoginTime).Date);
		// A second run on the same day goes straight to the map without the login panel, and the
		// 20 diamonds are still saved.
		Start(url);
		Do(Cover, "wait 0.1");
		Assert.True(Shown("Panel_LevelSelect"));
		Assert.Equal("20", Label("Account/Diamond/accountValue"));
	}

	[Fact]
	public void LoginRewardFollowsTheDaysInARow() {
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dir);
		Host.Reset();
		// This Global, with a login yesterday and two days counted, makes the login panel offer
		// x5. Claiming it adds 5 lightning to the starting 5 and counts a third day.
		Global g = new GameObject("Global").AddComponent<Global>();
		g.LastLoginTime = DateTime.UtcNow.AddDays(-1).ToString();
		g.LoginAmount = 2;
		Start(Server());
		Assert.Equal("x5", Label("Panel_Login/num"));
		Do(Claim, Yes);
		Assert.Equal(10, Global.Instance.LightingCount);
		Assert.Equal(3, Global.Instance.LoginAmount);
	}

	[Fact]
	public void CoverRevealsItsButtonsInOrderAndStartOpensTheLevelMap() {
		Start();
		Do(Cover, "wait 0.1");
		Assert.True(Shown("Panel_LevelSelect") && Shown("Panel_Bg") && Shown("Account") && !Shown("Panel_Cover"));
		// Starting from the cover shows the map with its background and account bar, and turns the
		// banner ad on.
		Assert.True(Android.IsBannerAD);
		// Going back replays the cover's entry in timed steps. First InputBan blocks input while
		// the logo and account bar are hidden, then the music button shows, then start and help
		// with input free again, and last rate and share.
		Do("send Panel_LevelSelect OnLevelSelectBackCallback", "wait 0.35");
		Assert.True(Shown("InputBan") && !Shown("Account") && !Shown("Panel_Cover/logo"));
		Do("wait 0.2");
		Assert.True(Shown("Panel_Cover/music") && !Shown("Panel_Cover/startButton") && Shown("InputBan"));
		Do("wait 0.2");
		Assert.True(Shown("Panel_Cover/startButton") && Shown("Panel_Cover/help") && !Shown("InputBan") && !Shown("Panel_Cover/shareButton"));
		Do("wait 0.1");
		Assert.True(Shown("Panel_Cover/rateButton") && Shown("Panel_Cover/shareButton"));
	}

	[Fact]
	public void CoverLinksLogWhatTheyWouldOpenAndTogglesSwitchMusicAndSound() {
		Start();
		// With no device, the three links only log what they would open.
		string log = Logged("send Panel_Cover OnclickRateButton", "send Panel_Cover OnclickMoreButton", "send Panel_Cover OnclickShareButton");
		Assert.Contains("Android: the store page to rate the game would open here", log);
		Assert.Contains("Android: the store page with more games would open here", log);
		Assert.Contains("Android: the share dialog would open here", log);
		// Reading AudioSource's private playing field by reflection shows whether the background
		// music is running.
		FieldInfo playing = typeof(AudioSource).GetField("playing", BindingFlags.NonPublic | BindingFlags.Instance);
		AudioSource bg = AudioManager.Instance.GetComponent<AudioSource>();
		Assert.True((bool)playing.GetValue(bg));
		// Each toggle tap turns its setting off and switches to its down sprite; music off also
		// stops the background source, and a second music tap restarts it.
		Do("tap Panel_Cover/music", "tap Panel_Cover/sound");
		Assert.Equal("button_setting_down", Sprite("Panel_Cover/music/bg"));
		Assert.Equal("button1_setting_down", Sprite("Panel_Cover/sound/bg"));
		Assert.False(Global.Instance.Music || Global.Instance.Sound || (bool)playing.GetValue(bg));
		Do("tap Panel_Cover/music");
		Assert.True(Global.Instance.Music && (bool)playing.GetValue(bg));
		Assert.Equal("button_setting_up", Sprite("Panel_Cover/music/bg"));
	}

	[Fact]
	public void HelpPagesFollowDragsAndArrows() {
		Start();
		// A drag right on the first page stays there, while a drag left moves to page 2, as the
		// indicator sprites show.
		Do("tap Panel_Cover/help", "drag Panel_Help 10 0 release", "drag Panel_Help -10 0 release");
		Assert.Equal("choose_1", Sprite("Panel_Help/point01"));
		Assert.Equal("choose_2", Sprite("Panel_Help/point02"));
		// Four presses right from page 2 stop at page 5, the last one. The panel then sits at
		// about x = -4000, four page widths from the first, and the two-second wait lets the slide
		// finish.
		Do("send Panel_Help OnRight", "send Panel_Help OnRight", "send Panel_Help OnRight", "send Panel_Help OnRight", "wait 2");
		Assert.Equal("choose_2", Sprite("Panel_Help/point05"));
		Assert.InRange(Scenes.Find("Panel_Help").transform.localPosition.x, -4001, -3998);
		// One press left and then the back button close the help on page 4.
		Do("send Panel_Help OnLeft", "tap Panel_Help/ButtonBack");
		Assert.Equal("choose_2", Sprite("Panel_Help/point04"));
		Assert.False(Shown("Panel_Help"));
	}

	[Fact]
	public void ActivenessTiersAreClaimedInOrderOnceReached() {
		Start();
		Do(Cover, "wait 0.1", "send Panel_LevelSelect OnActivenessCallback");
		// Opening activeness hides the map and the account bar, and at 0 of 100 a claim does
		// nothing.
		Assert.True(Shown("Panel_Activeness") && !Shown("Panel_LevelSelect") && !Shown("Account"));
		Assert.Equal("completed 0/100", Label("Panel_Activeness/title"));
		Assert.Equal("Uncompleted", Label("Panel_Activeness/LabelLingQu"));
		Do("send Panel_Activeness OnLingQuCallback", "send Panel_Activeness OnBackCallback");
		Assert.Equal(0, Global.Instance.LingquBoundsLevel);
		// At 40 two tiers are reached: the first claim offers 200 gold and the second 10 diamonds.
		// A third claim changes nothing, so LingquBoundsLevel stays 2 and the label reads
		// Uncompleted.
		Global.Instance.CurActiveness = 40;
		Do("send Panel_LevelSelect OnActivenessCallback", "send Panel_Activeness OnLingQuCallback");
		Assert.Equal("x200", Label("Panel_ActivenessBounds/num"));
		Do(Yes, "send Panel_Activeness OnLingQuCallback", Yes, "send Panel_Activeness OnLingQuCallback");
		Assert.Equal("x10", Label("Panel_ActivenessBounds/num"));
		Assert.Equal(200, Global.Instance.GoldCount);
		Assert.Equal(10, Global.Instance.DiamondCount);
		Assert.Equal(2, Global.Instance.LingquBoundsLevel);
		Assert.Equal("Uncompleted", Label("Panel_Activeness/LabelLingQu"));
		Do("send Panel_Activeness OnBackCallback", "wait 0.1");
		Assert.True(Shown("Panel_LevelSelect") && Shown("Account"));
		Assert.Equal("200", Label("Account/Gold/accountValue"));
	}

	[Fact]
	public void GiftCodeAddsItsRewardsToTheBarsAndAWrongOneIsTurnedDown() {
		Start(Server());
		Do(Claim, Yes, Cover, "wait 0.1", "send Panel_LevelSelect OnLiPinCallback", "type Panel_LiPin/lipinma", "send Panel_LiPin OnYesCallback");
		// After the login claim, an empty gift code leaves the dialog open.
		Assert.True(Shown("Panel_LiPin"));
		// WELCOME opens the win panel and adds 50 diamonds to the 20, 10 lightning to the starting
		// 5, and 1000 gold.
		Do("type Panel_LiPin/lipinma WELCOME", "send Panel_LiPin OnYesCallback", "wait 0.1");
		Assert.True(Shown("Panel_LiPinWin") && !Shown("Panel_LiPin"));
		Assert.Equal("Congratulations, you get       x50", Label("Panel_LiPinWin/nums0"));
		Assert.Equal("light_small_1", Sprite("Panel_LiPinWin/Icos2"));
		Assert.Equal(15, Global.Instance.LightingCount);
		Assert.Equal("1000", Label("Account/Gold/accountValue"));
		Assert.Equal("70", Label("Account/Diamond/accountValue"));
		Do("send Panel_LevelSelect OnLiPinCallback", "type Panel_LiPin/lipinma NOPE", "send Panel_LiPin OnYesCallback", "wait 0.1");
		// An unknown code opens the refusal panel instead.
		Assert.True(Shown("Panel_LiPinOver"));
		Global.Instance.GoldCount -= 300;
		// The account bar picks up the later change to Global within one frame.
		Do("wait 0.1");
		Assert.Equal("700", Label("Account/Gold/accountValue"));
	}

	[Fact]
	public void NicknameFillsTheRankListAndLogoutAsksToQuit() {
		Start();
		Do(Cover, "wait 0.1", "tap Panel_LevelSelect/ButtonRank", "type Panel_RankList/UserName/Input nickname",
			"send Panel_RankList/UserName OnYesCallback");
		// The first name is refused, so the name box stays open; Ann is accepted, saved and fills
		// the first rank row with a score of 0.
		Assert.True(Shown("Panel_RankList/UserName"));
		Assert.Equal("", Global.Instance.UserName);
		Do("type Panel_RankList/UserName/Input Ann", "send Panel_RankList/UserName OnYesCallback");
		Assert.False(Shown("Panel_RankList/UserName"));
		Assert.Matches("^[A-Za-z0-9_-]+$", Global.Instance.UserName);
		Assert.Equal("1. Ann  0", Label("Panel_RankList/rows0"));
		// Logout logs the exit interstitial and pauses time under the quit dialog; No closes it
		// and resumes time, while Yes asks the host to quit.
		Assert.Contains("exit interstitial", Logged("tap Panel_RankList/ButtonLogout"));
		Assert.Equal(0, Time.timeScale);
		Do("send Panel_Quit OnNo");
		Assert.True(!Shown("Panel_Quit") && Time.timeScale == 1 && !Host.QuitRequested);
		Do("tap Panel_RankList/ButtonLogout", "send Panel_Quit OnYes");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void LoadingLabelCyclesWhileTheServerIsSlow() {
		// A listener that never answers keeps the server request pending, so the loading label
		// stays up and gains a dot every 0.4 s; stopping the listener ends the request and the
		// cover opens.
		TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dir);
		Environment.SetEnvironmentVariable("GAME_SERVER", "http://" + silent.LocalEndpoint);
		Scenes.Start();
		Host.Run(0.2f);
		Assert.True(Shown("Panel_Logo") && !Shown("Panel_Cover"));
		Assert.Equal("Loading.", Label("Panel_Logo/Loading/loadLabel"));
		Host.Run(0.4f);
		Assert.Equal("Loading..", Label("Panel_Logo/Loading/loadLabel"));
		Host.Run(0.4f);
		Assert.Equal("Loading...", Label("Panel_Logo/Loading/loadLabel"));
		silent.Stop();
		Do("wait 0.1");
		Assert.True(!Shown("Panel_Logo") && Shown("Panel_Cover"));
	}
}
