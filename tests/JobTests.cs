using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job of the game, played through the example's scene.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartShowsTheHudFromConfigAndSaves()
    {
        // The saved score of 60 is expected only in the two progress lines (60/120 for weapon
        // level, 60/80 for weapon speed), while the Score label reads 0; the hongbao and yuanbao
        // balances are expected verbatim.
        Saved((UserInfo.SCORE, 60), (UserInfo.HONGBAO, 300), (UserInfo.YUANBAO, 50));
        var screen = Run("show");
        foreach (var line in new[] { "Score: 得分: 0", "LastLevel: \n", "Level: 1\n", "NextLevel: 2", "WeaponLevel: 武器（Lv3）",
            "WeaponLevelProgress: 60/120", "WeaponSpeed: 射速（Lv5）", "WeaponSpeedProgress: 60/80", "HongBao: 300", "YuanBao: 50" })
            Assert.Contains(line, screen);
        Assert.Null(Obj("LevelProgress"));
        Assert.Contains("SDK: event startup", Log.ToString());
        Assert.Contains("SDK: ads and analytics started", Log.ToString());
        Assert.Contains("JiuYou SDK: started", Log.ToString());
    }

    [Fact]
    public void StartButtonStartsTheFirstWave()
    {
        Assert.Empty(Enemies);
        Run("click StartBtn");
        Assert.Null(Obj("StartBtn"));
        Assert.NotNull(Obj("LevelProgress"));
        Assert.Equal(4, Enemies.Length);
        Assert.All(Enemies, e => Assert.EndsWith("wave-1", e.name));
        var heights = Enemies.Select(e => e.transform.position.y).ToArray();
        Run("press 500 500", "drag 700 600", "wait 1");
        // Zip pairs each enemy's new height (First) with its height before the one-second wait
        // (Second), so every enemy must have fallen.
        Assert.All(Enemies.Select(e => e.transform.position.y).Zip(heights), p => Assert.True(p.First < p.Second));
        Assert.Equal(new Vector3(2, 1, 0), Obj("Player").transform.position);
    }

    [Fact]
    public void LevelIsBuiltFromItsConfigRows()
    {
        // LevelEnemys holds one list of enemy objects per wave; each is mapped to its controller
        // so types and values can be compared.
        var waves = Creater.LevelEnemys.Select(w => w.Select(e => e.GetComponent<MyEnemyController>()).ToList()).ToList();
        Assert.Equal(2, waves.Count);
        string Kinds(List<MyEnemyController> wave) => string.Join(",", wave.Select(e => e.EnemyType));
        Assert.Equal("Small,Small,Mid,Large", Kinds(waves[0]));
        Assert.All(waves[0].Take(2), e => Assert.InRange(e.Value, 1, 2));
        Assert.Equal(new[] { 2, 4 }, waves[0].Skip(2).Select(e => e.Value));
        Assert.Equal("Small,Small,Mid,Mid,Large", Kinds(waves[1]));
        Assert.Equal(new[] { 2, 2, 2, 2, 8 }, waves[1].Select(e => e.Value));
        var all = waves.SelectMany(w => w).ToList();
        // The level's target score is the sum of all enemy values, here the first wave's two small
        // values plus 6, plus the second wave's 16.
        Assert.Equal(all.Sum(e => e.Value), MyGameController.Instance.TargetScore);
        Assert.All(all, e => Assert.Equal(588 / 9, e.HongBaoValue));
        // Exactly one enemy carries a power-up, counting every prop type ordered at or after
        // AsteroidsSpeedDown.
        Assert.Single(all, e => e.PropType >= PropType.AsteroidsSpeedDown);
        Assert.Equal(5, all.Count(e => e.PropType == PropType.YuanBao && e.YuanBaoValue == 588));
        Assert.DoesNotContain(all, e => e.IsBoss);

        // After a saved level of 3, the same property is read again and yields four waves whose
        // last one is the boss wave.
        Saved((UserInfo.LEVEL, 3));
        var boss = Creater.LevelEnemys.Last().Select(e => e.GetComponent<MyEnemyController>()).ToList();
        Assert.Equal(4, Creater.LevelEnemys.Count);
        Assert.Equal("Large,Large", Kinds(boss));
        // Boss asteroids are both Large and worth 16 or 20, far above the 4 of an ordinary Large.
        Assert.All(boss, e => Assert.True(e.IsBoss && (e.Value == 16 || e.Value == 20)));
        Assert.All(boss, e => Assert.EndsWith("wave-15", e.name));
    }

    [Fact]
    public void ShipIsKeptInsideItsBoundary()
    {
        Run("click StartBtn", "press 500 500", "drag 2000 3000");
        // A huge drag pins the ship to the boundary corner (4.5, 17); the opposite drag pins it to
        // (-4.5, -1), so x stays within ±4.5 and y within -1 to 17.
        Assert.Equal(new Vector3(4.5f, 17, 0), Obj("Player").transform.position);
        Run("drag -2000 -3000");
        Assert.Equal(new Vector3(-4.5f, -1, 0), Obj("Player").transform.position);
        // Once the touch is released, a drag no longer moves the ship.
        Run("release", "drag 0 0", "wait 0.1");
        Assert.Equal(new Vector3(-4.5f, -1, 0), Obj("Player").transform.position);
    }

    [Fact]
    public void FiringFollowsTheWeaponThatTheScoreReached()
    {
        Carrier();
        Run("click StartBtn", "press 100 200", "drag 50 200", "wait 0.1");
        var first = Bolts.Single();
        // With the starting weapon a single bolt appears within 0.1 s, deals 1 damage and uses the
        // Bolt1 prefab and sprite.
        Assert.Equal(1, first.Hurt);
        Assert.StartsWith("Bolt1", first.name);
        Assert.Equal("Bolt1", first.GetComponent<SpriteRenderer>().sprite.name);
        // Raising the score to 130 lifts the weapon to level 5; prefab and sprite are chosen
        // separately, so bolts use the Bolt2 prefab with the Bolt3 sprite.
        User.Score = 130;
        Assert.Contains("WeaponLevel: 武器（Lv5）", Run("show"));
        Assert.Contains("WeaponSpeedProgress: 130/150", Run("show"));
        var seen = FiredInASecond();
        // Six or seven bolts per second depends on where the one-second window falls against the
        // fire interval.
        Assert.InRange(seen.Count, 6, 7);
        Assert.All(seen, b => Assert.StartsWith("Bolt2", b.name));
        Assert.All(seen, b => Assert.Equal("Bolt3", b.GetComponent<SpriteRenderer>().sprite.name));
    }

    [Fact]
    public void HitsCountDownKillsPayAndSplit()
    {
        Carrier();
        Run("click StartBtn");
        var large = Enemies.Single(e => e.name.Contains("Large"));
        // The Large starts at 4 and is shot until its value drops below 4; one hit leaves its
        // label at "3".
        Play(() => large.GetComponent<MyEnemyController>().Value < 4, () => large);
        Assert.Equal("3", large.GetComponentsInChildren<TMPro.TextMeshProUGUI>()[0].text);
        // Score and level hongbao are captured after that first hit so the kill's payout can be
        // measured.
        int score = User.Score, levelHongBao = User.LevelHongBaoValue;
        Play(() => large == null, () => large);
        // Killing a Large worth 4 splits it into two Mids worth 2 each; killing a Mid gives two
        // Smalls worth 1.
        var mids = Enemies.Where(e => e.name.StartsWith("Slit---Mid")).ToArray();
        Assert.Equal(2, mids.Length);
        Assert.All(mids, m => Assert.Equal(2, m.GetComponent<MyEnemyController>().Value));
        // The saved score grows by 4, the Large's starting value, while the HUD label is expected
        // at score + 3.
        Assert.Equal(score + 4, User.Score);
        Assert.Contains("Score: 得分: " + (score + 3), Run("show"));
        Assert.Equal((levelHongBao + 65).ToString(), Text("LevelHongBao"));
        Play(() => mids[0] == null, () => mids[0]);
        var smalls = Enemies.Where(e => e.name.StartsWith("Slit---Small")).ToArray();
        // Two Smalls are expected per destroyed Mid, because both Mids may have died by the time
        // the count is taken.
        Assert.Equal(2 * mids.Count(m => m == null), smalls.Length);
        Assert.All(smalls, s => Assert.Equal(1, s.GetComponent<MyEnemyController>().Value));

        // After release no new bolts are fired, and within 1.5 s all bolts in flight are gone.
        Run("release", "wait 1.5");
        Assert.Empty(Bolts);
        var fallen = Enemies[0];
        // An enemy placed below the bottom edge at y = -2.2 is expected back near the top, between
        // 17.5 and 18, a tenth of a second later.
        fallen.transform.position = new Vector3(1, -2.2f, 0);
        Run("wait 0.1");
        Assert.InRange(fallen.transform.position.y, 17.5f, 18);
    }

    [Fact]
    public void ClearedWavesBringTheNextAndTheBossWarning()
    {
        Saved((UserInfo.LEVEL, 3), (UserInfo.SCORE, 600));
        Carrier();
        Run("click StartBtn");
        Play(() => Enemies.Any(e => e.name.EndsWith("wave-2")));
        Assert.Equal(2, Creater.WaveIndex);
        Assert.Null(Obj("BossWarn"));
        Play(() => Obj("BossWarn") != null);
        var boss = Creater.LevelEnemys[Creater.WaveIndex - 1];
        Assert.Equal(2, boss.Count);
        // Boss asteroids are scaled to 1.2, compared to three decimals.
        Assert.All(boss, e => Assert.Equal(1.2f, e.transform.localScale.x, 3));
        Run("click BossWarnCloseBtn");
        Assert.Null(Obj("BossWarn"));
    }

    [Fact]
    public void LevelCompletePaysAndBringsTheNextLevel()
    {
        Of<MyUIController>("MyCanvas").LevelCompleteObj.GetComponent<UILevelComplete>().MyPlayerController = null;
        Carrier();
        Run("click StartBtn");
        Play(() => Obj("LevelComplete") != null);
        Assert.Equal(2, User.Level);
        // The new level must already be written to the save file, not only held in memory.
        Assert.Contains("PlayerLevel=2", System.IO.File.ReadAllText(Saves));
        Assert.Contains("SDK: event pass_1", Log.ToString());
        int levelHongBao = User.LevelHongBaoValue;
        Assert.Equal(levelHongBao.ToString(), Text("TongGuanHongBao"));
        // The ad reward shown on the panel is the fixed 588, independent of the level hongbao.
        Assert.Equal("+588", Text("AdHongBao"));
        Run("wait 1.1");
        Assert.Contains("SDK: info ad shown, 900 px high", Log.ToString());
        Run("click OpenRedPocketBtn", "wait 0.1");
        Assert.Equal(588, User.HongBaoValue);
        Assert.NotNull(Obj("HongBaoPannel"));
        Run("click HongBaoOkBtn");
        Assert.Equal(588 + levelHongBao, User.HongBaoValue);
        Assert.Equal((588 + levelHongBao).ToString(), Text("HongBao"));
        Run("click NextLevelBtn");
        Assert.Null(Obj("LevelComplete"));
        Run("wait 1.1");
        // The expected count is taken from the last non-empty wave of the level as rebuilt after
        // the click.
        Assert.Equal(Creater.LevelEnemys.Last(w => w.Count > 0).Count, Enemies.Length);
        Assert.All(Enemies, e => Assert.EndsWith("wave-1", e.name));
        Assert.Equal("2", Text("Level"));
    }

    [Fact]
    public void FailedRewardVideoGoesToTheNextLevelPanel()
    {
        Carrier();
        Run("click StartBtn");
        Play(() => Obj("LevelComplete") != null);
        int levelHongBao = User.LevelHongBaoValue;
        // Per the test name this callback reports a failed reward video; the next-level panel must
        // open and the balance must stay at the level hongbao, without the 588 ad bonus.
        Run("send AndroidController AndroidCallBack 1,0", "wait 0.1");
        Assert.NotNull(Obj("NextLevelPannel"));
        Assert.Null(Obj("ReadyPannel"));
        Assert.Equal(levelHongBao, User.HongBaoValue);
    }

    [Theory]
    [InlineData(PropType.AsteroidsSpeedDown, "AsteroidsSpeedDownTime")]
    [InlineData(PropType.BulletSpeedUp, "BulletSpeedUpTime")]
    [InlineData(PropType.BulletHurtUp, "BulletHurtUpTime")]
    public void PowerUpsDropAndRunTheirTime(PropType type, string icon)
    {
        Carrier(type);
        Run("click StartBtn");
        Play(() => GameObject.FindWithTag("Prop") != null);
        var prop = GameObject.FindWithTag("Prop");
        Assert.Equal(type, prop.GetComponent<MyPropController>().PropType);
        // The ship aims at the prop once it falls below y = 4, and at the lowest enemy until then;
        // the loop ends when the power-up's timer icon appears.
        Play(() => Obj(icon) != null, () => prop.transform.position.y < 4 ? prop : Enemies.OrderBy(e => e.transform.position.y).FirstOrDefault());
        Assert.True(prop == null);
        Run("press 500 200", "wait 0.3");
        var ship = Obj("Player").GetComponent<MyPlayerController>();
        switch (type)
        {
            case PropType.AsteroidsSpeedDown:
                Assert.All(Enemies.Where(e => e.name.Contains("Small")), e => Assert.Equal(-1.2f, e.GetComponent<Rigidbody>().velocity.y, 3));
                break;
            case PropType.BulletSpeedUp:
                Assert.True(ship.IsBulletSpeedUp);
                Assert.StartsWith("Bolt5", Bolts.Last().name);
                break;
            case PropType.BulletHurtUp:
                // Hurt-up raises bolt damage to 21 and switches the sprite to Bolt8.
                Assert.Equal(21, Bolts.Last().Hurt);
                Assert.Equal("Bolt8", Bolts.Last().GetComponent<SpriteRenderer>().sprite.name);
                break;
        }
        // Escape opens the exit window, which sets the time scale to 0, so the timer's fill must
        // not change during the next three seconds.
        Run("release", "key Escape", "wait 1");
        float fill = Of<UnityEngine.UI.Image>(icon).fillAmount;
        Run("wait 3");
        Assert.Equal(fill, Of<UnityEngine.UI.Image>(icon).fillAmount);
        Run("click ExitCancelBtn", "wait 1.6");
        // After the window is cancelled the timer runs again, and within 12 s the icon goes and
        // every boosted value returns to normal.
        Play(() => Obj(icon) == null, seconds: 12);
        Assert.Null(Obj(icon));
        Assert.False(ship.IsBulletSpeedUp || ship.IsBulletHurtUp);
        Assert.Equal(-1, MyEnemyController.BigEnemySpeed);
        Run("press 500 200");
        // With the boost gone the fire rate is bounded by the weapon-speed level plus one bolt per
        // second.
        Assert.InRange(FiredInASecond().Count, 1, User.WeaponSpeed + 1);
    }

    [Fact]
    public void YuanBaoAsteroidOpensTheVideoWindow()
    {
        Carrier(PropType.YuanBao).YuanBaoValue = 588;
        Run("click StartBtn");
        Play(() => Obj("YuanBaoWindow") != null);
        // The yuanbao window pauses the game through both the time scale and the controller's
        // flag.
        Assert.Equal(0, Time.timeScale);
        Assert.True(MyGameController.Instance.IsPause);
        Run("wait 0.05");
        var log = Log.ToString();
        // The window's animation message must be logged, and logged before the ad; an index of 0
        // or more also requires it to be there at all.
        Assert.InRange(log.IndexOf("动画播放完成YuanBaoWindow"), 0, log.IndexOf("SDK: info ad shown"));
        Run("send AndroidController AndroidCallBack 1,0", "wait 0.05");
        Assert.Equal("广告播放错误，奖励获取失败", Text("YuanBaoNotice"));
        Run("click OpenYuanBaoBtn", "wait 0.05");
        Assert.Null(Obj("YuanBaoWindow"));
        Assert.Equal(588, User.YuanBaoValue);
        Assert.Equal("588", Text("ResultValue"));
        Assert.Equal("元宝券可用于提现", Text("ResultNotice"));
        Run("wait 1.6", "click ResultCloseBtn", "wait 0.5");
        Assert.Equal(1, Time.timeScale);
        // After the result window closes, Small asteroids crawl at 0.01 and the ship is disabled
        // for a grace period; 1.5 s later the speed is back to -3 and the ship works.
        Assert.Equal(0.01f, MyEnemyController.SmallEnemySpeed);
        Assert.False(Obj("Player").GetComponent<MyPlayerController>().enabled);
        Run("wait 1.5");
        Assert.Equal(-3, MyEnemyController.SmallEnemySpeed);
        Assert.True(Obj("Player").GetComponent<MyPlayerController>().enabled);
    }

    [Fact]
    public void ShipHitEndsTheGameAndRestartKeepsTheSaves()
    {
        Saved((UserInfo.LEVEL, 2), (UserInfo.HONGBAO, 100));
        Run("click StartBtn", "wait 1");
        // The slow-down prop is spawned on the ship so it is picked up at once, giving the -0.4
        // Big speed checked next.
        Creater.GernerateProp(PropType.AsteroidsSpeedDown, Obj("Player").transform);
        Run("wait 0.05", "press 500 500");
        Assert.Equal(-0.4f, MyEnemyController.BigEnemySpeed, 3);
        var rock = Enemies.OrderBy(e => e.transform.position.y).First().transform.position;
        var ship = Obj("Player").transform.position;
        // The world offset from ship to lowest rock is turned into pixels at 100 per unit, driving
        // the ship into the rock.
        Run($"drag {500 + (rock.x - ship.x) * 100} {500 + (rock.y - ship.y) * 100}", "wait 0.1");
        Assert.Null(Obj("Player"));
        Assert.NotNull(Obj("Restart"));
        Assert.Equal(0, Time.timeScale);
        Run("click RestartBtn", "wait 0.05");
        Assert.Null(Obj("Restart"));
        Assert.NotNull(Obj("StartBtn"));
        // Restart keeps the saved level 2 and hongbao 100 and restores the time scale and enemy
        // speed.
        Assert.Equal("2", Text("Level"));
        Assert.Equal("100", Text("HongBao"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(-1, MyEnemyController.BigEnemySpeed);
    }

    [Fact]
    public void BackKeyOpensTheExitWindow()
    {
        Run("click StartBtn", "key Escape");
        Assert.NotNull(Obj("Exit"));
        Assert.Equal(0, Time.timeScale);
        Run("click ExitCancelBtn");
        Assert.Null(Obj("Exit"));
        Assert.Equal(1, Time.timeScale);
        Run("key Escape", "click ExitBtn");
        Assert.True(Host.HasQuit);
        Assert.Contains("SDK: event shutdown", Log.ToString());
        Assert.Contains("JiuYou SDK: ended", Log.ToString());
    }

    [Fact]
    public void CashOutWindowShowsBothBalancesInYuan()
    {
        Saved((UserInfo.HONGBAO, 25000), (UserInfo.YUANBAO, 588));
        Run("click TiXianBtn");
        // Both balances convert at 10,000 to one yuan: 25000 gives 2.5 and 588 gives 0.0588.
        Assert.Equal("25000≈2.5元", Text("TiXianHongBao"));
        Assert.Equal("588≈0.0588元", Text("TiXianYuanBao"));
        Assert.Contains("SDK: event click_takecash", Log.ToString());
        Run("click TiXianCloseBtn");
        Assert.Null(Obj("TiXian"));
    }

    [Fact]
    public void ProgressIsReadBackAtTheNextStart()
    {
        Carrier();
        Run("click StartBtn");
        // The wait ends after the first split, so some score has been earned and saved before the
        // restart.
        Play(() => Creater.SplitedEnemys.Count > 0);
        int score = User.Score;
        Restart();
        Assert.Contains($"WeaponLevelProgress: {score}/20", Run("show"));
    }

    [Fact]
    public void TextMeshProSamples()
    {
        var sample = Obj("MyCanvas").AddComponent<DropdownSample>();
        var without = Obj("MyCanvas").AddComponent<TMPro.TMP_Dropdown>();
        var with = Obj("MyCanvas").AddComponent<TMPro.TMP_Dropdown>();
        var text = Obj("Score").GetComponent<TMPro.TextMeshProUGUI>();
        // The sample's serialized fields are filled by name before its button handler runs.
        Scene.Set(sample, "text", text);
        Scene.Set(sample, "dropdownWithoutPlaceholder", without);
        Scene.Set(sample, "dropdownWithPlaceholder", with);
        // A value of -1 on the dropdown with a placeholder counts as no selection and gives the
        // error text.
        with.value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", text.text);
        without.value = 2;
        with.value = 1;
        sample.OnButtonClick();
        Assert.Equal("Selected values:\n2 - 1", text.text);

        var validator = new TMPro.TMP_DigitValidator();
        string input = "4";
        int pos = 1;
        // The digit validator appends an accepted digit and moves the caret; a letter returns 0
        // and leaves input and caret as they were, ending at "42" and 2.
        Assert.Equal('2', validator.Validate(ref input, ref pos, '2'));
        Assert.Equal((char)0, validator.Validate(ref input, ref pos, 'a'));
        Assert.Equal(("42", 2), (input, pos));
    }
}

/// <summary>The scene's components that the game's loop does not show on its own.</summary>
public class ComponentTests : GameTest
{
    [Fact]
    public void BackgroundPropsAsteroidsAndExplosionsMoveAndEnd()
    {
        var explosion = Object.Instantiate(Creater.asteroids[0].GetComponent<MyEnemyController>().explosion, Vector3.zero, Quaternion.identity);
        var rock = Object.Instantiate(Creater.asteroids[2], new Vector3(0, 10, 0), Quaternion.identity);
        var prop = Creater.GernerateProp(PropType.BulletHurtUp, rock.transform);
        Run("wait 0.5");
        Assert.Equal("火力增强", prop.GetComponentsInChildren<TMPro.TextMeshProUGUI>()[0].text);
        // The prop spawned at the rock's height of 10 falls one unit in half a second.
        Assert.Equal(9, prop.transform.position.y, 3);
        Assert.NotEqual(Quaternion.identity.w, rock.transform.rotation.w);
        Assert.NotNull(explosion);
        Run("wait 0.6");
        // The explosion still exists at 0.5 s and is gone by 1.1 s.
        Assert.True(explosion == null);
        Run("wait 0.9");
        // The background's expected z starts from 40 and moves 0.5 units per second of game time.
        Assert.Equal(10 + 30 - 0.5f * Time.time, Obj("Background").transform.position.z, 3);
    }

    [Fact]
    public void WeaponControllerDestroyByContactAndRandomRotator()
    {
        var gun = new GameObject("Gun");
        gun.AddComponent<AudioSource>();
        var weapon = gun.AddComponent<WeaponController>();
        weapon.shot = Obj("Player").GetComponent<MyPlayerController>().Shots[0];
        weapon.shotSpawn = gun.transform;
        weapon.fireRate = 0.25f;
        weapon.delay = 0.1f;
        // A fire rate of 0.25 s gives four shots in one second.
        Assert.Equal(4, FiredInASecond().Count);

        // Each hazard scores 10 on destruction, explodes with the asteroid explosion and tumbles
        // at up to 2.
        GameObject Hazard(Vector3 at)
        {
            var hazard = new GameObject("Hazard");
            hazard.transform.position = at;
            hazard.AddComponent<SphereCollider>();
            hazard.AddComponent<Rigidbody>();
            var contact = hazard.AddComponent<DestroyByContact>();
            contact.scoreValue = 10;
            contact.explosion = Creater.asteroids[0].GetComponent<MyEnemyController>().explosion;
            contact.playerExplosion = weapon.shot;
            var rotator = hazard.AddComponent<RandomRotator>();
            rotator.tumble = 2;
            return hazard;
        }
        var hit = Hazard(new Vector3(0, 3, 0));
        Run("wait 0.05");
        var spin = hit.GetComponent<Rigidbody>().angularVelocity;
        // The squared spin must be non-zero and at most 4, which is the tumble of 2 squared.
        Assert.InRange(spin.x * spin.x + spin.y * spin.y + spin.z * spin.z, 1e-6f, 4);
        Run("wait 0.3");
        // A hazard at y = 3 in the bolts' path is destroyed within 0.35 s, leaves its explosion at
        // its own position and adds 10 to the score.
        Assert.True(hit == null);
        Assert.Equal(new Vector3(0, 3, 0), Obj("Explosion(Clone)").transform.position);
        Assert.Equal("得分: 10", Text("Score"));
        // A hazard placed on the ship destroys it and brings up the restart screen.
        var crash = Hazard(Obj("Player").transform.position);
        Run("wait 0.05");
        Assert.True(crash == null);
        Assert.Null(Obj("Player"));
        Assert.NotNull(Obj("Restart"));
    }
}
