/*
 * Drives battle stages through command strings passed to Do, then checks Global.Instance, whatever
 * GameObject.Find reaches under the UI camera, and the text that show commands return. Open, Talk
 * and Stage run in that order. Open resets with Start and writes the unlock, guide and tank values
 * into Global before the cover is sent. Talk taps until the dialogue is gone, and Stage then taps
 * the task panel's start button. Ahead and Win rig enemies directly through Hp, position and
 * NpcManager.NpcTotalCount, so that a test reaches the state it checks without playing the whole
 * fight.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The battle as the example plays it: the stage opens from the map through the typed
// commands, then the HUD's buttons, the joystick and the over panel.
public class BattleTests : Play {
	/// <summary>
	/// Hud is a prefix that is joined to child names under the game menu, while Fire is a complete
	/// command that is passed to Do as it stands.
	/// </summary>
	const string Hud = "Panel_GameMenu/", Fire = "tap Panel_GameMenu/Buttons/ButtonFire";
	static Global g { get { return Global.Instance; } }
	/// <summary>
	/// Find with a slash path only walks active objects from an active root, so a panel that is
	/// hidden, or that has a hidden parent, counts as not shown.
	/// </summary>
	static bool Shown(string path) { return GameObject.Find("UI Root/Camera/" + path) != null; }
	/// <summary>
	/// Keeps only Npc-tagged objects whose NpcAI is still alive (a destroyed one reads false) and
	/// whose Hp is above zero; Field()[0] is just the first of these in search order.
	/// </summary>
	static NpcAI[] Field() { return GameObject.FindGameObjectsWithTag("Npc").Select(n => n.GetComponent<NpcAI>()).Where(n => n && n.Hp > 0).ToArray(); }

	// The map opens on the unlocked stage; another is tapped on the map. Start spends the lightning.
	void Open(int level, int unlocked, bool guide = false) {
		Start();
		// The seed is the stage index, so two tests that open the same stage start from the same
		// seed.
		Host.SeedRandom(level);
		g.UnLockLevel = unlocked;
		// The flag is inverted: guide = true clears Guide_Control, and the first test then sees
		// the controls tutorial, which sets the flag again once it is finished.
		g.Guide_Control = !guide;
		// The tank level comes from column 0 of the stage's row in ZhanLiBuZuData; BossTests shows
		// column 1 on the fail screen as the suggested level.
		g.SetTankLevel(EnumData.HeroTank.HuiXiong, LevelData.ZhanLiBuZuData[level, 0]);
		Do("send Panel_Cover OnCoverClickGameCallback", "wait 0.5");
		// Stages are 0-based. The atlas number is level / 15 + 1 and the button is the 1-based
		// stage in two digits, so level 20 taps LevelAtlas02/LevelButtons/Level21.
		if (level != unlocked)
			Do("tap Panel_LevelSelect/Container/Container_left/GameObject/Leve_Panel/LevelAtlas/LevelAtlas0" + (level / 15 + 1) + "/LevelButtons/Level" + (level + 1).ToString("00"));
		Do("send Panel_LevelSelect OnLevelSelectStartCallback", "wait 0.5", "send Panel_Prop ExpendLighting", "wait 3");
	}

	void Talk() {
		while (Shown("Panel_Say"))
			Do("tap Panel_Say", "wait 1");
		Do("wait 3");
	}

	/// <summary>
	/// A negative unlocked, which is the default, means the stage itself is the unlocked one, so
	/// the map needs no tap.
	/// </summary>
	void Stage(int level, int unlocked = -1) {
		Open(level, unlocked < 0 ? level : unlocked);
		Talk();
		Do("tap Panel_GameMenu/GameTask/startButton", "wait 0.5");
	}

	// The enemy stands still (time stop) straight ahead of the hero.
	NpcAI Ahead() {
		g.TimeStop = true;
		NpcAI npc = Field()[0];
		// The target is placed 4 units along world +z from the hero; the tests that then fire rely
		// on the hero facing +z when the stage starts.
		npc.transform.position = Hero.Instance.transform.position + new Vector3(0, 0, 4);
		return npc;
	}

	// The last enemy goes (as the bomber or a shell takes it) and the over panel comes.
	void Win() {
		// With the total set to 1, this kill is the last one of the stage, so the over panel must
		// come up within half a second.
		NpcManager.NpcTotalCount = 1;
		Field()[0].Hp = 0;
		Do("wait 0.5");
		Assert.True(Shown("Panel_Over/Win"));
	}

	[Fact]
	public void StartSpendsLightningThenDialogueIntroAndControlsTutorial() {
		Open(0, 0, true);
		Assert.Equal(4, g.LightingCount);
		Assert.True(Shown("Panel_Say") && !Shown("Panel_Prop"));
		Talk();
		// The ground is reached through the parent of the Home-tagged object, where a sibling
		// named Scene holds it; stage 1 is expected to use textureA01.
		Scene ground = GameObject.FindGameObjectWithTag("Home").transform.parent.FindChild("Scene").GetComponent<Scene>();
		Assert.Same(ground.textureA01, ground.materialA.mainTexture);
		// Show output lists children as `name label "text"` lines, which is the form the Contains
		// checks below match.
		Assert.Contains("levelTitle label \"Level task1-1\"", Do("show Panel_GameMenu/GameTask"));
		Do("tap Panel_GameMenu/GameTask/startButton", "wait 0.5");
		Assert.True(Shown(Hud + "guideForControl"));
		Assert.False(g.GameingA);
		// Six sends of the tutorial's click callback must end it; fewer would leave GameingA
		// false.
		for (int i = 0; i < 6; i++)
			Do("send Panel_GameMenu/guideForControl OnClickCallback");
		Assert.True(g.GameingA && g.Guide_Control && !Shown(Hud + "guideForControl"));
	}

	[Fact]
	public void JoystickDrivesTheHeroAndTheCameraFollows() {
		Stage(0);
		Transform hero = Hero.Instance.transform, cam = CameraManager.Instance.transform;
		// A rightward drag held for half a second must carry the hero past x = -3.
		Do("drag Panel_GameMenu/Joystick 60 0", "wait 0.5");
		Assert.True(hero.position.x > -3);
		// The hero is moved by hand to z = -3, so the upward drag must gain more than one unit in
		// z and pull the camera forward with it.
		hero.position = new Vector3(2, 0, -3);
		float z = cam.position.z;
		Do("drag Panel_GameMenu/Joystick 0 60", "wait 0.5", "release Panel_GameMenu/Joystick", "wait 0.2");
		Assert.True(hero.position.z > -2 && cam.position.z > z);
		Vector3 at = hero.position;
		Do("wait 0.5");
		// Exact equality: once the stick is released, the hero must not drift at all.
		Assert.Equal(at, hero.position);
	}

	[Fact]
	public void ShellsKillAnEnemyAndTheHudCountsGoldAndEnemies() {
		Stage(0);
		NpcAI npc = Ahead();
		// At most eight shells, a quarter second apart, stopping as soon as the enemy is dead.
		for (int i = 0; i < 8 && npc.Hp > 0; i++)
			Do(Fire, "wait 0.25");
		Assert.True(npc.Hp <= 0 && g.CurGolds > 0);
		string hud = Do("show Panel_GameMenu");
		Assert.Contains("goldLabel label \"" + g.CurGolds + "\"", hud);
		// Stage 1 fields eight enemies in total (the wave test kills eight), so one kill leaves 7.
		Assert.Contains("npcCout label \"7\"", hud);
	}

	[Fact]
	public void ItemsSpendOneEachAndAtZeroOpenTheShortagePrompt() {
		Stage(0);
		// A chained assignment gives exactly one of each item, so each tap below spends the last
		// one.
		g.Cannons = g.XiongBaos = g.BuyedTieQiao = 1;
		Do("tap Panel_GameMenu/Buttons/ButtonCannon", "tap Panel_GameMenu/Buttons/ButtonXiongBao", "tap Panel_GameMenu/Buttons/ButtonTieQiao", "wait 0.1");
		Assert.True(GameObject.Find("cannonPrefab(Clone)") != null);
		Assert.True(g.XunZhang && Hero.Instance.effectKuangBao.activeSelf && Shown(Hud + "promptXunZhang"));
		Assert.All(GameObject.FindGameObjectsWithTag("Rampart"), r => Assert.True(r.GetComponent<PropTieQiao>().tieBox.activeSelf));
		Assert.Contains("cannons label \"0\"", Do("show Panel_GameMenu"));
		// After ten seconds the XunZhang buff has lapsed; the cannon count is already 0, so the
		// next tap must open the shortage prompt.
		Do("wait 10");
		Assert.False(g.XunZhang);
		Do("tap Panel_GameMenu/Buttons/ButtonCannon");
		Assert.Contains("Super shell", Do("show Panel_PropBuZu/title"));
		// The prompt slows time to 0.01 rather than stopping it, and NoCallback restores 1.
		Assert.Equal(0.01f, Time.timeScale);
		Do("send Panel_PropBuZu NoCallback");
		Assert.Equal(1, Time.timeScale);
	}

	// Stage 5's bomber guide comes after a few kills.
	void BomberGuide() {
		Stage(4);
		// Up to six kills a second apart, ending early once the guide pauses the game; the stage
		// must still have fewer than 10 enemies left.
		for (int i = 0; i < 6 && !g.GamePause; i++) {
			Field()[0].Hp = 0;
			Do("wait 1");
		}
		Assert.True(Shown(Hud + "bomberGuide") && NpcManager.NpcTotalCount < 10);
	}

	[Fact]
	public void StageFiveBomberGuidePausesUntilTheBomberFlies() {
		BomberGuide();
		NpcAI[] field = Field();
		Vector3 at = field[0].transform.position;
		Do("wait 1");
		// Exact equality shows that the paused game holds enemies in place.
		Assert.Equal(at, field[0].transform.position);
		g.Bombers = 1;
		Do("tap Panel_GameMenu/Buttons/ButtonBomber", "wait 0.1");
		Assert.True(!Shown(Hud + "bomberGuide") && !g.GamePause && g.Bombers == 0);
		Assert.All(field, n => Assert.True(n.Hp <= 0));
	}

	[Fact]
	public void TheBomberButtonEndsTheGuideWithoutABomberAndOffersOne() {
		BomberGuide();
		Do("tap Panel_GameMenu/Buttons/ButtonBomber");
		Assert.True(!Shown(Hud + "bomberGuide") && !g.GamePause && Shown("Panel_PropBuZu"));
	}

	[Fact]
	public void BomberKillsTanksAndTakesAFifthFromABoss() {
		Stage(4);
		Do("wait 2");
		NpcAI[] field = Field();
		NpcAI boss = field[0];
		// Turned into a xiao boss, the first enemy must keep 80% of MaxHp after one bomber; a
		// MaxHp of 500 must end at 400, checked to three decimals.
		boss.SetAIData(EnumData.NpcAI.NpcXiaoBoss, EnumData.NpcTank.BossXiao);
		g.Bombers = 1;
		Do("tap Panel_GameMenu/Buttons/ButtonBomber", "wait 0.1");
		Assert.Equal(boss.MaxHp * 0.8f, boss.Hp, 3);
		Assert.True(field.Length > 1 && field.Skip(1).All(n => n.Hp <= 0));
	}

	// Straight_Bullet's burst of a super shell, facing just left of straight up.
	[Fact]
	public void ASuperShellBurstsIntoThreeShellsNoneGoingBack() {
		Stage(0);
		GameObject burst = Hero.Instance.bullet.GetComponent<Straight_Bullet>().baolie;
		((GameObject)Object.Instantiate(burst, Vector3.zero, Quaternion.identity)).GetComponent<BaoLiManager>().BaoLie(Quaternion.Euler(new Vector3(0, 350, 0)));
		float[] headings = GameObject.FindGameObjectsWithTag("HeroNormalBullet").Select(b => b.transform.rotation.eulerAngles.y).OrderBy(y => y).ToArray();
		Assert.Equal(new float[] { 0, 90, 270 }, headings);
	}

	[Fact]
	public void PickupsGiveTimedBuffsAndTheirPromptsInTurn() {
		Stage(0);
		Transform hero = Hero.Instance.transform;
		// Each placement followed by an upward drive runs the hero over a pickup: the first gives
		// TimeStop with its prompt, and the second gives the shield while its prompt waits its
		// turn.
		hero.position = new Vector3(-8, 0, -7);
		Do("drag Panel_GameMenu/Joystick 0 60", "wait 0.4", "release Panel_GameMenu/Joystick", "wait 0.1");
		Assert.True(g.TimeStop && Shown(Hud + "promptTimeStop"));
		hero.position = new Vector3(-4, 0, -7);
		Do("drag Panel_GameMenu/Joystick 0 60", "wait 0.4", "release Panel_GameMenu/Joystick", "wait 0.1");
		Assert.True(g.BaoHuZhao && Hero.Instance.effectBaoHuZhao.activeSelf && !Shown(Hud + "promptBaoHuZhao"));
		Transform npc = Field()[0].transform;
		Vector3 at = npc.position;
		Do("wait 3");
		// Three seconds later the shield's prompt has replaced the TimeStop prompt, and TimeStop
		// has kept the enemy exactly still.
		Assert.True(Shown(Hud + "promptBaoHuZhao") && !Shown(Hud + "promptTimeStop"));
		Assert.Equal(at, npc.position);
		Do("wait 7");
		// Seven more seconds, about 11 after the first pickup, must end both buffs and hide the
		// shield effect.
		Assert.False(g.TimeStop || g.BaoHuZhao || Hero.Instance.effectBaoHuZhao.activeSelf);
	}

	[Fact]
	public void WavesRefillTheFieldUntilTheLastKillWins() {
		Stage(0);
		// Eight kills half a second apart: before each one the game is still running and between 1
		// and 8 enemies are on the field, and the eighth kill must bring the win panel.
		for (int kills = 0; kills < 8; kills++) {
			Assert.True(g.GameingA);
			NpcAI[] field = Field();
			Assert.InRange(field.Length, 1, 8);
			field[0].Hp = 0;
			Do("wait 0.5");
		}
		Assert.True(Shown("Panel_Over/Win"));
	}

	[Fact]
	public void TheLastKillShotRunsInSlowMotion() {
		Stage(0);
		NpcAI npc = Ahead();
		NpcManager.NpcTotalCount = 1;
		// The frame text of every step is collected; 40 steps of 0.02 s cover 0.8 s, within which
		// the slow-motion scale of 0.2 must appear and then return to 1.
		string frames = Do(Fire);
		for (int i = 0; i < 40; i++)
			frames += Do("wait 0.02");
		Assert.Contains("time scale 0.2", frames);
		Assert.True(npc.Hp <= 0 && Time.timeScale == 1 && Shown("Panel_Over/Win"));
	}

	[Fact]
	public void WinPaysGoldAndTheRewardAndOpensTheNextStage() {
		Stage(0);
		g.DoubleGold = true;
		g.BoundCurrentCount = 3;
		g.CurGolds = 10;
		Win();
		// With DoubleGold on, the payout must be exactly twice CurGolds plus the 300 reward shown
		// as Gold coins x300; if CurGolds stays at 10, that is 320.
		Assert.Equal(2 * g.CurGolds + 300, g.GoldCount);
		Assert.Contains("Gold label \"" + 2 * g.CurGolds + "\"", Do("show Panel_Over"));
		Assert.Contains("Gold coins x300", Do("show Panel_Over"));
		Do("tap Panel_Over/Win/ButtonBack", "wait 0.5");
		Assert.Contains("levelVal label \"2 ", Do("show Panel_LevelSelect/levelVal"));
		// Back on the map, the hero object is gone, and the implicit null check reads it as null.
		Assert.True(Hero.Instance == null);
	}

	[Fact]
	public void AWinUnlocksOnlyTheNextStage() {
		// Stage 1 is won while stage 4 is already open, so the unlock stays at 3; winning stage 45
		// while it is the unlocked one still leaves 44 after going back.
		Stage(0, 3);
		Win();
		Assert.Equal(3, g.UnLockLevel);
		Stage(44);
		Win();
		Do("tap Panel_Over/Win/ButtonBack", "wait 0.5");
		Assert.Equal(44, g.UnLockLevel);
	}

	[Fact]
	public void AClearCountsOncePerWin() {
		Stage(0);
		g.Bombers = 1;
		// The stage's total is set to what is on the field, so one bomber clears it; the pass
		// count for stage 1 must then be exactly 1.
		NpcManager.NpcTotalCount = Field().Length;
		Do("tap Panel_GameMenu/Buttons/ButtonBomber", "wait 0.5");
		Assert.True(Shown("Panel_Over/Win"));
		Assert.Equal(1, g.GetCurrentPassNumber(0));
	}

	[Fact]
	public void PauseStopsTheBattleContinueResumesQuitGoesToTheMap() {
		Stage(0);
		Do("tap Panel_GameMenu/ButtonPause");
		Assert.True(Shown("Panel_Pause") && Time.timeScale == 0);
		Vector3 at = Field()[0].transform.position;
		Do(Fire, "wait 1");
		// A shell fired while timeScale is 0 must leave the first enemy exactly where it was.
		Assert.Equal(at, Field()[0].transform.position);
		Do("tap Panel_Pause/ButtonContinue", "wait 1");
		Assert.NotEqual(at, Field()[0].transform.position);
		Do("tap Panel_GameMenu/ButtonPause", "tap Panel_Pause/ButtonQuit", "wait 0.5");
		Assert.True(Shown("Panel_LevelSelect") && !Shown("Panel_GameMenu") && Time.timeScale == 1);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Npc"));
		// A sum of 0 means that quitting neither unlocked a stage nor counted a pass for stage 1.
		Assert.Equal(0, g.UnLockLevel + g.GetCurrentPassNumber(0));
	}

	[Fact]
	public void LeavingTheShopTheShortagePromptOpenedResumesTheBattle() {
		Stage(0);
		// The cannon tap at zero opens the shortage prompt, and YesCallback opens the shop while
		// time is still slowed.
		Do("tap Panel_GameMenu/Buttons/ButtonCannon", "send Panel_PropBuZu YesCallback");
		Assert.True(Shown("Panel_Shop") && Time.timeScale < 1);
		Do("send Panel_Shop ButtonBackCallback", "wait 0.5");
		Assert.True(!Shown("Panel_Shop") && Time.timeScale == 1);
	}

	[Fact]
	public void DoubleGoldAndTheWishAreUsedUpByOneBattle() {
		Stage(0);
		g.DoubleGold = true;
		// The wish is stored as the enum member's name; after quitting and starting again from the
		// map, it must be empty and DoubleGold cleared.
		g.WishGod = EnumData.Wish.ATK5.ToString();
		Do("tap Panel_GameMenu/ButtonPause", "tap Panel_Pause/ButtonQuit", "wait 0.5", "send Panel_LevelSelect OnLevelSelectStartCallback", "wait 0.5");
		Assert.True(!g.DoubleGold && g.WishGod == "" && Shown("Panel_Prop/buttonDoubleGold") && Label("Panel_Prop/wishLabel") == "");
	}

	[Fact]
	public void LowHpOffersTheGiftPack() {
		Stage(0);
		Assert.False(Shown(Hud + "buttonPropLiBao"));
		// Hp at 40% of TankHpForCheck is what lets the gift-pack button open its panel, which
		// slows time below 0.1 until buttonQuXiao restores 1.
		Hero.Instance.Hp = g.TankHpForCheck * 0.4f;
		Do("tap Panel_GameMenu/buttonPropLiBao", "wait 0.1");
		Assert.True(Shown("Panel_PropLiBao") && Time.timeScale < 0.1f);
		Do("tap Panel_PropLiBao/buttonQuXiao");
		Assert.Equal(1, Time.timeScale);
	}
}
