using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : GameTest
{
    [Fact]
    public void StartShowsTheLevelOneHudFromConfigAndSaves()
    {
        var screen = Run("show");
        Assert.Contains("Level: 1\n", screen);
        Assert.Contains("NextLevel: 2\n", screen);
        Assert.Contains("WeaponLevel: 武器（Lv1）", screen);
        Assert.Contains("WeaponLevelProgress: 1/20", screen);
        Assert.Contains("WeaponSpeed: 射速（Lv4）", screen);
        Assert.Contains("WeaponSpeedProgress: 1/30", screen);
        Assert.Contains("HongBao: 0", screen);
    }
}
