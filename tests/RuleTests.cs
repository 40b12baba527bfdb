/*
 * Checks the reward formulas, config table lookups, Enemy row parsing, saved User values with
 * their change events, and the Android callback parser. Each test sets User fields such as Level,
 * Score or the balances before reading values that depend on them, so the order of assignments
 * inside a test matters. Random outputs are checked by sampling them repeatedly.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>The rules and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// The reward functions draw randomly, so this calls value fifty times and asserts that each
    /// result lies in the inclusive range min to max.
    /// </summary>
    static void AllIn(Func<int> value, int min, int max)
    {
        for (int i = 0; i < 50; i++) Assert.InRange(value(), min, max);
    }

    [Fact]
    public void RedPacketAndYuanBaoPoolsShrinkWithTheBalance()
    {
        Assert.Equal(0, HongBaoConfig.EnemyHongBaoValue(0));
        User.Level = 3;
        Assert.Equal(147, HongBaoConfig.EnemyHongBaoValue(4));
        User.Level = 4;
        // Each tuple is a balance with its expected band. The band drops at balances of 3000,
        // 10000 and 20000.
        foreach (var (balance, min, max) in new[] { (2999, 500, 799), (3000, 500, 699), (9999, 500, 699), (10000, 300, 499), (19999, 300, 499), (20000, 100, 249) })
        {
            User.HongBaoValue = balance;
            // With argument 2 the expected band is halved using integer division. For example,
            // balance 2999 expects 250 to 399.
            AllIn(() => HongBaoConfig.EnemyHongBaoValue(2), min / 2, max / 2);
        }

        User.Level = 1;
        User.YuanBaoValue = 9999;
        Assert.Equal(528, HongBaoConfig.LevelCompleteYuanBaoValue());
        User.Level = 2;
        // From a balance of 3000 upward, min equals max, so the reward is a fixed amount and not a
        // random draw.
        foreach (var (balance, min, max) in new[] { (1999, 300, 399), (2000, 250, 349), (2700, 150, 199), (3000, 100, 100), (4699, 100, 100), (4700, 25, 25), (4900, 10, 10) })
        {
            User.YuanBaoValue = balance;
            AllIn(HongBaoConfig.LevelCompleteYuanBaoValue, min, max);
        }
    }

    [Fact]
    public void ConfigLookups()
    {
        var config = GameConfig.Instance;
        User.Score = 49;
        // At score 49 the weapon sits on the row with hurt 2 and speed 5. The next rows are
        // reached at kill counts 50 and 80.
        Assert.Equal((2, 5), (config.CurrentWeaponHurt.Hurt, config.CurrentWeaponSpeed.Speed));
        Assert.Equal((50, 80), (config.NextWeaponHurt.HurtKilld, config.NextWeaponSpeed.SpeedKilld));
        Assert.Equal((2, 5), (User.WeaponLevel, User.WeaponSpeed));
        User.Score = 50;
        Assert.Equal(3, config.CurrentWeaponHurt.Hurt);
        User.Score = 99999;
        Assert.Equal((21, 15), (config.CurrentWeaponHurt.Hurt, config.CurrentWeaponSpeed.Speed));
        // Past the last row, the next-threshold lookup reports 0.
        Assert.Equal(0, config.NextWeaponHurt.HurtKilld);

        Assert.Equal("1,1,2", config.GetWaveEnemy(1).Counts);
        Assert.Equal("1,2,2", config.GetWaveEnemy(2).Counts);
        User.Level = 5;
        Assert.Equal("2,2,3", config.GetWaveEnemy(14).Counts);
        Assert.Equal("2,0,0", config.GetWaveEnemy(15).Counts);
        User.Level = 6;
        Assert.Equal("3,3,4", config.GetWaveEnemy(1).Counts);
        // CurrentEnemy follows CurrentWave under the current Level, so level 6 at wave 15 gives
        // "3,0,0".
        config.CurrentWave = 15;
        Assert.Equal("3,0,0", config.CurrentEnemy.Counts);
        User.Level = 31;
        // A level past the table yields a row whose Counts is null.
        Assert.Null(config.GetWaveEnemy(1).Counts);

        foreach (var (level, count) in new[] { (1, 1), (10, 2), (11, 3), (30, 3), (31, 0) })
        {
            User.Level = level;
            Assert.Equal(count, config.CurrentPropCounts.Count);
        }
        Assert.Equal(8, config.GetPropLifeTime(PropType.BulletHurtUp));
        Assert.Equal(0, config.GetPropLifeTime(PropType.YuanBao));
    }

    [Fact]
    public void EnemyRowParsesCountsAndValuePercents()
    {
        // The space in "3, 9" still parses to 9, and the trailing semicolon adds no empty group.
        var row = new Enemy { Counts = "1,3", ValuePercent = "1,2,6;3, 9;" };
        Assert.Equal(new[] { 1, 3 }, row.BigMidSmallCounts);
        Assert.Equal(new[] { new[] { 1, 2, 6 }, new[] { 3, 9 } }, row.BigMidSmallValuePercents);
        // Without a semicolon, no groups are produced and the result is null.
        Assert.Null(new Enemy { ValuePercent = "1,2" }.BigMidSmallValuePercents);
        Assert.Throws<FormatException>(() => new Enemy { Counts = "1,x" }.BigMidSmallCounts);
        Assert.Throws<NullReferenceException>(() => new Enemy().BigMidSmallValuePercents);
    }

    [Fact]
    public void SavesDefaultToOneAndRaiseTheirEvents()
    {
        Assert.Equal((1, 1, 0, 0), (User.Score, User.Level, User.HongBaoValue, User.YuanBaoValue));
        // Writing 0 reads back as 1, matching the default that Score starts with.
        User.Score = 0;
        Assert.Equal(1, User.Score);

        int seen = -1;
        User.LevelHongBaoValue = 10;
        // The handler reads the stored value and sees 10, not 30, so the event fires before the
        // new value is stored.
        User.LevelHongBaoChange += value => seen = User.LevelHongBaoValue;
        User.LevelHongBaoValue = 30;
        Assert.Equal((10, 30), (seen, User.LevelHongBaoValue));
        // LevelHongBaoValue is kept out of the save file, so Restart resets it to 0 while Level
        // survives.
        Assert.DoesNotContain("LevelHongBao", System.IO.File.ReadAllText(Saves));
        User.LevelChange += value => seen = value;
        User.Level = 7;
        Assert.Equal(7, seen);
        Restart();
        Assert.Equal((7, 0), (User.Level, User.LevelHongBaoValue));
    }

    [Fact]
    public void AndroidCallBackHandsOnTheVideoResult()
    {
        var helper = UnityAndroidHelper.Instance;
        var results = new System.Collections.Generic.List<int>();
        helper.OnVideoPlayEnd = results.Add;
        // Each message is "first,result". The result is passed on whatever the first field is,
        // including 9.
        helper.AndroidCallBack("1,1");
        helper.AndroidCallBack("2,0");
        helper.AndroidCallBack("9,1");
        Assert.Equal(new[] { 1, 0, 1 }, results);
        Assert.Throws<ArgumentOutOfRangeException>(() => helper.AndroidCallBack("1"));
        Assert.Throws<FormatException>(() => helper.AndroidCallBack("1,x"));
        // Through Run, the parse error is logged instead of thrown, and no further result is
        // added.
        Run("send AndroidController AndroidCallBack 1");
        Assert.Contains("Error: System.ArgumentOutOfRangeException", Log.ToString());
        Assert.Equal(3, results.Count);
    }
}
