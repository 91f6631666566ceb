/*
 * Checks the saved game state that Global keeps through DataAccess and the SaveData keys: new-save
 * defaults, values read back after a restart, hand-edited and unreadable save files, the daily
 * reset, tank stats for display, bound counting and the show flags. New builds a fresh Global on a
 * unique temporary folder given through GAME_DATA_PATH, so a second call in the same test reads
 * back what the first one wrote.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using T = EnumData.HeroTank;

// The saved game state through Global, DataAccess and the SaveData keys; each test has its own save folder.
public class StateTests : IDisposable {
	/// <summary>
	/// Each test instance gets a new folder, deleted in Dispose, so no test sees another test's
	/// save.
	/// </summary>
	string dir = Path.Combine(Path.GetTempPath(), "state" + Guid.NewGuid().ToString("N"));

	public void Dispose() {
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
	}

	Global New() {
		Host.Reset();
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dir);
		GameObject go = new GameObject("Global");
		// TankData is added to the object before Global; the stat test reads it back through
		// TankData.Instance.
		go.AddComponent<TankData>();
		return go.AddComponent<Global>();
	}

	void Edit(string from, string to) {
		string f = Path.Combine(dir, "save.xml");
		string s = File.ReadAllText(f);
		// Asserting that the text is present first means a change in the file's format fails here
		// rather than silently editing nothing.
		Assert.Contains(from, s);
		File.WriteAllText(f, s.Replace(from, to));
	}

	[Fact]
	public void NewSaveHasStartingTankLightingAndSound() {
		Global g = New();
		Assert.Equal(1, g.GetTankLevel(T.HuiXiong));
		Assert.Equal(0, g.GetTankLevel(T.TianQi));
		Assert.Equal(T.HuiXiong, g.CurCheckedTank);
		Assert.Equal(5, g.LightingCount);
		Assert.True(g.Music && g.Sound);
	}

	[Fact]
	public void WrittenValuesAreReadBackFromTheSaveFolder() {
		Global g = New();
		g.UserName = "ann";
		g.GoldCount = 10;
		g.Music = false;
		g.SetTankLevel(T.HeJin, 4);
		g.GoldCount = 20;
		g = New();
		Assert.Equal("ann", g.UserName);
		Assert.Equal(20, g.GoldCount);
		Assert.False(g.Music);
		Assert.Equal(4, g.GetTankLevel(T.HeJin));
		Assert.Equal(20, new DataAccess().DataReadInt(SaveData.goldCount));
	}

	[Fact]
	public void HandEditedValueReadsAsEmptyNotTheDefault() {
		Global g = New();
		g.UserName = "ann";
		g.LightingCount = 3;
		g.Music = false;
		// After these hand edits, reloading reads the string as empty, the count as 0 and the flag
		// as false, not the defaults.
		Edit("\"ann\"", "\"bob\"");
		Edit("lightingcout=\"3\"", "lightingcout=\"50\"");
		Edit("\"False\"", "\"True\"");
		g = New();
		Assert.Equal("", g.UserName);
		Assert.Equal(0, g.LightingCount);
		Assert.False(g.Music);
	}

	[Fact]
	public void UnreadableSaveIsReplacedByAnEmptyOne() {
		New().GoldCount = 7;
		// After the save is overwritten with text that is not XML, the next load starts from an
		// empty save with the starting 5 lightning, and later writes persist.
		File.WriteAllText(Path.Combine(dir, "save.xml"), "not xml");
		Global g = New();
		Assert.Equal(0, g.GoldCount);
		Assert.Equal(5, g.LightingCount);
		g.GoldCount = 8;
		Assert.Equal(8, New().GoldCount);
	}

	[Fact]
	public void NewDayClearsTheDailyCounts() {
		Global g = New();
		DateTime day = new DateTime(2024, 3, 9, 8, 0, 0);
		// From a refresh at 8:00, 15 hours later is still the same day and keeps the counts, while
		// 17 hours later is past midnight and clears pass counts and activeness.
		g.TongGuanTimesRefresh(day);
		g.AddCurrentPassNumber(0);
		g.AddCurrentPassNumber(0);
		g.AddCurrentPassNumber(44);
		g.CurActiveness = 12;
		g.TongGuanTimesRefresh(day.AddHours(15));
		Assert.Equal(2, g.GetCurrentPassNumber(0));
		Assert.Equal(1, g.GetCurrentPassNumber(44));
		Assert.Equal(12, g.CurActiveness);
		g.TongGuanTimesRefresh(day.AddHours(17));
		Assert.Equal(0, g.GetCurrentPassNumber(0));
		Assert.Equal(0, g.GetCurrentPassNumber(44));
		Assert.Equal(0, g.CurActiveness);
	}

	[Fact]
	public void ShownHpAndAttackComeFromTankDataAtTheirLevels() {
		Global g = New();
		g.CurShowTank = T.HeJin;
		float hp = g.TankHpForShow;
		TankData d = TankData.Instance;
		Assert.Equal(d.GetTankHp(T.HeJin, 1), hp);
		g.TankHpLevelForShow = 7;
		g.TankATKLevelForShow = 3;
		Assert.Equal(d.GetTankHp(T.HeJin, 7), g.TankHpForShow);
		Assert.Equal(d.GetTankATK(T.HeJin, 3), g.TankATKForShow);
		// HPUpdateValue is the hp gain from level 7 to level 8, truncated to int.
		Assert.Equal((int)(d.GetTankHp(T.HeJin, 8) - d.GetTankHp(T.HeJin, 7)), g.HPUpdateValue);
	}

	[Fact]
	public void AddBoundCountsOnlyTheLevelsObject() {
		Global g = New();
		g.CurCheckedLevel = 2;
		int code = LevelData.levelBounsObjectCode[2], n = LevelData.levelBounsObjectCount[2];
		// A pick-up with the other code counts nothing. The first n-1 matching pick-ups keep the
		// prompt off, and the nth sets it with the count at n; with Timer at zero, a further one
		// leaves the count at n.
		g.AddBound(code == 121 ? 122 : 121);
		Assert.Equal(0, g.BoundCurrentCount);
		for (int i = 1; i < n; i++) g.AddBound(code);
		Assert.False(g.boundTaskPrompt);
		g.AddBound(code);
		Assert.Equal(n, g.BoundCurrentCount);
		Assert.True(g.boundTaskPrompt);
		g.Timer = TimeSpan.Zero;
		g.AddBound(code);
		Assert.Equal(n, g.BoundCurrentCount);
	}

	[Fact]
	public void SettingMoneyRaisesItsShowFlag() {
		Global g = New();
		g.GoldCount = 1;
		Assert.True(g.UpdateGoldShow && !g.UpdateDiamond && !g.UpdateLighting);
		g.DiamondCount = 1;
		Assert.True(g.UpdateDiamond && !g.UpdateLighting);
		g.LightingCount = 1;
		Assert.True(g.UpdateLighting);
	}
}
