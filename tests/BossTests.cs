/*
 * Plays boss, bonus-object, spike-tower and revive cases from a fresh game that New sets up,
 * entered either from the cover with Enter or from the level map with Begin. New must run first:
 * it calls Start and writes the unlock, guide, tank and HP values into Global before any command.
 * The loops in ToWarning and Shoot have fixed caps and assert afterwards, so a state that is never
 * reached fails the test instead of hanging it. Scenes.Find is used where the target may be
 * inactive or may lie outside the UI root.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The boss, bonus-object, spike-tower, revive and fail-screen tests, from the level map on, through
// the typed commands; the stage is unlocked and the hero placed through the game's own objects.
public class BossTests : Play {
	static Global g { get { return Global.Instance; } }
	static Hero hero { get { return Hero.Instance; } }
	static bool Shown(string path) { return GameObject.Find("UI Root/Camera/" + path) != null; }
	/// <summary>
	/// Returns the first T on any object with the tag, or null if none of them has one.
	/// </summary>
	static T Tagged<T>(string tag) where T : Component {
		return GameObject.FindGameObjectsWithTag(tag).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
	}
	const string Fire = "tap Panel_GameMenu/Buttons/ButtonFire", Bomber = "tap Panel_GameMenu/Buttons/ButtonBomber";

	// A new game on the level map with stage level+1 open and the tank strong enough for it.
	void New(int level) {
		Start();
		Host.SeedRandom(level);
		// Both guides are marked as done; the spike-tower test clears Guide_CiBaoTa again to get
		// its guide.
		g.Guide_Control = g.Guide_CiBaoTa = true;
		g.UnLockLevel = level;
		g.SetTankLevel(EnumData.HeroTank.HuiXiong, LevelData.ZhanLiBuZuData[level, 0]);
		g.TankHpLevelForShow = 10;
	}

	// From the cover through the map, the prop screen and the dialogue to the start button.
	void Enter() {
		Do("send Panel_Cover OnCoverClickGameCallback", "wait 0.5");
		Begin();
	}

	// From the map on.
	void Begin() {
		// Covers the same steps as Open, Talk and the start tap in BattleTests, from the map on.
		Do("send Panel_LevelSelect OnLevelSelectStartCallback", "wait 0.5", "send Panel_Prop ExpendLighting", "wait 3");
		while (Shown("Panel_Say"))
			Do("tap Panel_Say", "wait 1");
		Do("wait 3", "tap Panel_GameMenu/GameTask/startButton", "wait 0.5");
	}

	void Stage(int level) {
		New(level);
		Enter();
	}

	// Bombers clear the field until the boss warning shows.
	void ToWarning() {
		// Fifty bombers, used at most 30 times 0.3 s apart; the warning must pause the game with
		// exactly one enemy left on the stage.
		g.Bombers = 50;
		for (int i = 0; i < 30 && !Shown("Panel_Warning"); i++)
			Do(Bomber, "wait 0.3");
		Assert.True(Shown("Panel_Warning") && g.GamePause);
		Assert.Equal(1, NpcManager.NpcTotalCount);
	}

	// Keeps the hero whole and shielded.
	static void Guard() {
		// The shield and Hp are reset before every step, because the shield runs out after a few
		// seconds of play.
		hero.Hp = g.TankHpForCheck;
		g.BaoHuZhao = true;
	}

	void Place(float x, float z) {
		hero.transform.position = new Vector3(x, 0, z);
	}

	// The hero, placed 3 below the target and facing it, fires until the condition holds.
	void Shoot(Transform target, System.Func<bool> done) {
		for (int i = 0; i < 20 && !done(); i++) {
			// The hero is put back 3 units below the target every round, since the target may have
			// moved since the last one.
			Place(target.position.x, target.position.z - 3);
			Do(Fire, "wait 0.2");
		}
		Assert.True(done());
	}

	[Fact]
	public void Stage15WarnsThenBoss01ComesAndItsDefeatWinsWithTheBonus() {
		Stage(14);
		// Found while still inactive; GameObject.Find would miss it, because its path walk skips
		// inactive objects.
		GameObject boss = Scenes.Find("Battlefield124x1(Clone)/Boss01Manager/Boss01");
		ToWarning();
		Assert.False(boss.activeSelf);
		Do("wait 1.5");
		Assert.True(boss.activeSelf && !Shown("Panel_Warning") && !g.GamePause);
		Shoot(boss.transform, () => Shown("Panel_GameMenu/bossHp"));
		Assert.True(Scenes.Find("Panel_GameMenu/bossHp").GetComponent<UISprite>().fillAmount < 1);
		// Gold is read before the bombers, so the difference checked below is exactly Boss01Gold.
		int gold = g.CurGolds;
		for (int i = 0; i < 5 && !Shown("Panel_Over"); i++)
			Do(Bomber, "wait 0.5");
		// A destroyed boss reads false through the implicit bool.
		Assert.True(Shown("Panel_Over/Win") && !boss);
		Assert.Equal("Diamonds x10", Label("Panel_Over/Win/Bound"));
		// Its coins pay its gold.
		Assert.Equal(gold + TankData.Instance.Boss01Gold, g.CurGolds);
		Assert.Equal(g.CurGolds.ToString(), Label("Panel_Over/Win/Gold"));
		Assert.True(GameObject.Find("goldCoin(Clone)") == null && GameObject.Find("copperCoin(Clone)") == null);
	}

	[Fact]
	public void Stage5WarnsWithTheXiaoBossWhomBombersSpare() {
		Stage(4);
		ToWarning();
		// Single throws unless exactly one enemy on the field is a boss.
		NpcAI boss = GameObject.FindGameObjectsWithTag("Npc").Select(o => o.GetComponent<NpcAI>()).Single(n => n.IsBoss);
		Assert.NotNull(boss.transform.FindChild("boss04(Clone)"));
		Do("wait 1.5", Bomber, "wait 0.5");
		// Exactly 80% of MaxHp: the bomber spared the xiao boss.
		Assert.True(boss && boss.Hp == boss.MaxHp * 0.8f);
		// At 1 Hp, the first shell that lands wins the stage.
		boss.Hp = 1;
		Shoot(boss.transform, () => Shown("Panel_Over"));
		Do("wait 1");
		Assert.True(Shown("Panel_Over/Win") && !boss);
	}

	[Fact]
	public void Stage30WarnsThenBoss02ComesAimsRagesSpinsAndBombersFinishIt() {
		New(29);
		g.BossAppear = true; // left up by a xiao-boss stage's warning
		Enter();
		ToWarning();
		Do("wait 1.5");
		NpcBossAI boss = Tagged<NpcBossAI>("Npc");
		Assert.Equal(TankData.Instance.Boss02HP, boss.Hp);
		// Forty-eight guarded seconds: the aim marker must exist at the ninth, and by the end the
		// boss must be in its rage state.
		for (int i = 0; i < 48; i++) {
			Guard();
			Do("wait 1");
			if (i == 8)
				Assert.NotNull(GameObject.Find("effectMiaoZhun(Clone)"));
		}
		Assert.True(boss.effectKuangBao.activeSelf);
		for (int i = 0; i < 20 && boss; i++) {
			Guard();
			Do(Bomber, "wait 1");
		}
		Assert.True(Shown("Panel_Over/Win") && !boss);
	}

	[Fact]
	public void Boss02AimsAtNoHeroWhileItIsGoneAndFightsOnAfterTheRevive() {
		New(29);
		g.BossAppear = true;
		Enter();
		ToWarning();
		Do("wait 1.5");
		NpcBossAI boss = Tagged<NpcBossAI>("Npc");
		for (int i = 0; i < 12 && GameObject.Find("effectMiaoZhun(Clone)") == null; i++) {
			Guard();
			Do("wait 1");
		}
		// The hero falls as the boss begins to aim, and is gone before its aims end.
		hero.Hp -= hero.Hp;
		// 5.5 s for the death sequence, a revive, then 4 s; the boss must then move within 2 s.
		Do("wait 5.5", "tap Panel_Revive/Buy", "wait 4");
		Assert.True(hero && boss);
		Vector3 at = boss.transform.position;
		Guard();
		Do("wait 2");
		Assert.NotEqual(at, boss.transform.position);
	}

	[Fact]
	public void Stage10HeavyTurretFiresWhenLinedUpAndItsFallCountsTheTask() {
		Stage(9);
		// Boss03 is found under the Boss tag and keeps its life in HP, not Hp.
		Boss03 boss = Tagged<Boss03>("Boss");
		Do("wait 3");
		// At (-7, 2) the hero lies in the turret's line, so within a second it loses Hp and the
		// red frame shows.
		Place(-7, 2);
		Do("wait 1");
		Assert.True(hero.Hp < g.TankHpForCheck && Shown("Panel_GameMenu/hongkuang"));
		boss.HP = 1;
		Shoot(boss.transform, () => !boss);
		Assert.Equal(1, g.BoundCurrentCount);
		Do("wait 0.1");
		Assert.True(Shown("Panel_GameMenu/promptBoundTask"));
	}

	[Fact]
	public void BossMarkerBlastsTheHeroWithinTwoAfterThreeAndAHalfSeconds() {
		Stage(0);
		g.TimeStop = true;
		// TimeStop keeps the stage's enemies out of it; only the two markers can hurt the hero.
		GameObject marker = PrefabManager.Instance.boss02.GetComponent<NpcBossAI>().effectMiaoZhun;
		float hp = hero.Hp = g.TankHpForCheck;
		Object.Instantiate(marker, hero.transform.position + new Vector3(1.5f, 0, 0), Quaternion.identity);
		// The marker at 1.5 units is within two of the hero and the one at 2.5 is not, so the
		// blast costs exactly 1000 rather than 2000.
		Object.Instantiate(marker, hero.transform.position + new Vector3(2.5f, 0, 0), Quaternion.identity);
		Do("wait 3.4");
		Assert.Equal(hp, hero.Hp);
		Do("wait 0.2");
		Assert.Equal(hp - 1000, hero.Hp);
		// Both markers are gone after the blast, the missed one included.
		Assert.Null(GameObject.Find("effectMiaoZhun(Clone)"));
	}

	// The gears and checkpoints are driven over, the rest shot down.
	[Theory]
	[InlineData(0, "Gear{0}", 3, true, "Pick up 3 gears")]
	[InlineData(1, "DiaoBao{0}", 2, false, "Destroy 2 enemy bunkers")]
	[InlineData(2, "Point{0}", 3, true, "Reach 3 checkpoints in 3 minutes")]
	[InlineData(3, "GuangLingTa{0}/HP", 1, false, "Destroy the prism tower")]
	[InlineData(4, "NpcHome{0}", 1, false, "Destroy the enemy base")]
	public void BonusObjectsCountTowardTheTask(int level, string name, int count, bool drive, string task) {
		Stage(level);
		string field = GameObject.FindGameObjectWithTag("Home").transform.parent.name + "/";
		Vector3 at = Vector3.zero;
		// Object i is driven over or shot until the count passes i. The label adds "(i+1/count)"
		// except when count is 1, so the second gear reads "Pick up 3 gears(2/3)".
		for (int i = 0; i < count; i++) {
			Transform o = Scenes.Find(field + string.Format(name, i)).transform;
			at = o.position;
			if (drive)
				Place(o.position.x, o.position.z);
			else
				Shoot(o, () => g.BoundCurrentCount > i);
			Do("wait 0.1");
			Assert.Equal(i + 1, g.BoundCurrentCount);
			Assert.Equal(count == 1 ? task : task + "(" + (i + 1) + "/" + count + ")", Label("Panel_GameMenu/BoundTask/countLabel02"));
		}
		Assert.True(Shown("Panel_GameMenu/promptBoundTask"));
		// A fallen object counts no more, however many shells follow.
		if (!drive) {
			// From 3 units below the last fallen object, three more shells must leave the count
			// unchanged.
			Place(at.x, at.z - 3);
			Do(Fire, "wait 0.3", Fire, "wait 0.3", Fire, "wait 0.3");
			Assert.Equal(count, g.BoundCurrentCount);
		}
	}

	[Fact]
	public void AGearOrAPickupIsTakenOnce() {
		Stage(0);
		string field = GameObject.FindGameObjectWithTag("Home").transform.parent.name + "/";
		foreach (string name in new[] { "Gear0", "HpPackage" }) {
			Vector3 at = Scenes.Find(field + name).transform.position;
			// Each object is driven over twice, with a move away to (0, -9) in between. Both must
			// be gone afterwards, and only the gear adds to the task count, so it stays at 1.
			for (int i = 0; i < 2; i++) {
				Place(at.x, at.z);
				Do("wait 0.1");
				Place(0, -9);
				Do("wait 0.1");
			}
			Assert.Null(Scenes.Find(field + name));
		}
		Assert.Equal(1, g.BoundCurrentCount);
	}

	[Fact]
	public void Stage4SpikeTowerIsAFreeTrialThenTenDiamonds() {
		New(3);
		g.Guide_CiBaoTa = false;
		Enter();
		// With its guide not done, the spike-tower guide holds the battle, leaving GameingA false.
		Assert.True(Shown("Panel_GameMenu/blackCiBaoTa") && !g.GameingA);
		GameObject top = Scenes.Find("Battlefield121x1(Clone)/CiBaoTa/ciBaoTaTop");
		Do("touch 5 -10");
		Assert.Equal("Free Trial", Label("Panel_CiBaoTa/price"));
		Do("tap Panel_CiBaoTa/ButtonBuild");
		// The free build must finish the guide and start the battle.
		Assert.True(top.activeSelf && g.Guide_CiBaoTa && g.GameingA && !Shown("Panel_CiBaoTa"));
		Do("wait 0.5");
		NpcAI npc = Tagged<NpcAI>("Npc");
		// An enemy moved next to the tower must die within 2.5 s.
		npc.transform.position = new Vector3(5, 0, -8);
		Do("wait 2.5");
		Assert.True(npc.Hp <= 0);

		// The next battle on the same save: the guide is over.
		Start();
		// New is not called again, so the Global values left by the first battle, the finished
		// guide among them, carry over.
		Enter();
		Do("touch 5 -10");
		Assert.Equal("x10", Label("Panel_CiBaoTa/price"));
		Do("tap Panel_CiBaoTa/ButtonBuild");
		Assert.True(Shown("Panel_DimondBuZu") && Shown("Panel_CiBaoTa"));
		g.DiamondCount = 15;
		// With 15 diamonds, the build at x10 succeeds after the shortage panel is dismissed,
		// leaving 5.
		Do("send Panel_DimondBuZu OnDonotBuyCallback", "tap Panel_CiBaoTa/ButtonBuild");
		Assert.True(Scenes.Find("Battlefield121x1(Clone)/CiBaoTa/ciBaoTaTop").activeSelf && !Shown("Panel_CiBaoTa"));
		Assert.Equal(5, g.DiamondCount);
	}

	// The hero's own Hp setter, as an enemy's blast calls it, then the death sequence.
	void Die() {
		hero.Hp -= hero.Hp;
		// 5.5 s covers the death sequence, after which the revive panel must hold the game paused.
		Do("wait 5.5");
		Assert.True(Shown("Panel_Revive") && g.GamePause);
	}

	[Fact]
	public void HeroHitByABunkerDiesAndRevivesFreeTheFirstTime() {
		Stage(1);
		Do("wait 3");
		Place(-7, 2);
		hero.Hp = 30;
		// After the revive the old reference reads false, because a new hero object replaces it.
		Hero first = hero;
		Do("wait 1");
		Assert.True(hero.Hp <= 0 && Shown("Panel_GameMenu/hongkuang"));
		Do("wait 3");
		Assert.True(Shown("Panel_Revive/blackBgForGuide") && !first);
		// Guide_Revive is left unset here, which is the case where the first revive is free.
		Assert.Equal("Free Revive", Label("Panel_Revive/reviveButton02"));
		Do("tap Panel_Revive/Buy", "wait 0.1");
		Assert.True(hero && hero.Hp == g.TankHpForCheck && !Shown("Panel_Revive") && !g.GamePause);
	}

	[Fact]
	public void PaidRevivesCostTwentyThenFortyThenEightyDiamonds() {
		New(0);
		g.Guide_Revive = true;
		// 140 is exactly 20 + 40 + 80, so the three revives spend every diamond.
		g.DiamondCount = 140;
		Enter();
		foreach (int price in new[] { 20, 40, 80 }) {
			Die();
			Assert.Equal("x" + price, Label("Panel_Revive/reviveButton02"));
			int had = g.DiamondCount;
			Do("tap Panel_Revive/Buy", "wait 0.1");
			Assert.True(hero && g.DiamondCount == had - price);
		}
	}

	[Fact]
	public void ReviveWithoutDiamondsOpensTheShopAndClosingFails() {
		New(0);
		g.Guide_Revive = true;
		Enter();
		Die();
		// Six seconds pass without the fail screen, longer than the 5.1 s in which the revive
		// otherwise times out, while the shop is open.
		Do("tap Panel_Revive/Buy", "wait 6");
		Assert.True(Shown("Panel_Shop") && Shown("Panel_Revive/closeButton") && !Shown("Panel_Over"));
		Do("send Panel_Revive closeButton_CallBack", "wait 0.1");
		Assert.True(Shown("Panel_Over/Fail") && !Shown("Panel_Revive"));
		// The next battle's revive counts down again, with no close button.
		Do("tap Panel_Over/Fail/buttonContinue", "wait 0.5", "send Panel_Shop ButtonBackCallback");
		Begin();
		Die();
		Assert.True(Shown("Panel_Revive/reviveBar") && !Shown("Panel_Revive/closeButton"));
		Do("wait 5.1");
		Assert.True(Shown("Panel_Over/Fail") && !Shown("Panel_Revive"));
	}

	// The battle starts with the shield up for 3 s of play (PropsManager).
	[Fact]
	public void TheShieldStopsEnemyShellsButNotARammer() {
		Stage(12);
		Place(-7, 2);
		float hp = hero.Hp;
		Do("wait 1");
		Assert.True(g.BaoHuZhao && hero.Hp == hp);
		// The rammer is the NpcManager child that carries a zibao(Clone); it is placed 2 units
		// from the hero and woken.
		Transform ram = Host.Children(NpcManager.Instance.transform).First(t => t.FindChild("zibao(Clone)"));
		ram.position = new Vector3(-5, 0, 2);
		ram.gameObject.SetActive(true);
		Do("wait 0.5");
		Assert.True(g.BaoHuZhao && hero.Hp < hp);
		hp = hero.Hp;
		Do("wait 3");
		// Three more seconds must end the shield, and the hero keeps losing Hp.
		Assert.True(!g.BaoHuZhao && hero.Hp < hp);
	}

	[Fact]
	public void ReviveTimeOutFailsAndTheSuggestedTankBoughtFightsOn() {
		New(5);
		g.Guide_Revive = true;
		Enter();
		Die();
		Do("wait 5.1");
		Assert.True(Shown("Panel_Over/Fail/tianqiTank") && Shown("Panel_Over/Fail/buyButton") && !Shown("Panel_Revive"));
		// The suggested level shown is column 1 of stage 6's row in ZhanLiBuZuData.
		Assert.Equal(LevelData.ZhanLiBuZuData[5, 1].ToString(), Label("Panel_Over/Fail/suggestLevel"));
		Do("send Panel_Over/Fail BuyCallback");
		Assert.True(Shown("Panel_DimondBuZu") && g.GetTankLevel(EnumData.HeroTank.TianQi) == 0);
		g.DiamondCount = 300;
		Do("send Panel_DimondBuZu OnDonotBuyCallback", "send Panel_Over/Fail BuyCallback", "wait 0.1");
		Assert.True(!Shown("Panel_Over") && Shown("Panel_GameMenu") && hero && g.CurCheckedTank == EnumData.HeroTank.TianQi);
		// 300 diamonds minus 20 left means that buying TianQi cost 280.
		Assert.Equal(20, g.DiamondCount);
		Vector3 at = hero.transform.position;
		Do("drag Panel_GameMenu/Joystick 60 0", "wait 0.5", "release Panel_GameMenu/Joystick");
		// The bought tank must drive more than one unit right in half a second.
		Assert.True(hero.transform.position.x > at.x + 1);
	}
}
