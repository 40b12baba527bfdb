using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example's scene afresh, with empty saves of its own.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string Saves = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

    protected GameTest() => Restart();

    /// <summary>A new start of the program on the same saves.</summary>
    protected void Restart()
    {
        Host.Reset(Saves);
        Game.Load();
    }

    public void Dispose() => File.Delete(Saves);

    protected static string Run(params string[] lines) => string.Concat(lines.Select(Game.Run));
    protected static GameObject Obj(string name) => GameObject.Find(name);
    protected static string Text(string name) => Obj(name).GetComponent<TextMeshProUGUI>().text;
    protected static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("Enemy");
    protected static T Of<T>(string name) => Obj(name).GetComponent<T>();
    protected static MyEnemyCreater Creater => Of<MyEnemyCreater>("GameController");
    protected static UserInfo User => UserInfo.Instance;

    /// <summary>Saves that a player has before the program starts.</summary>
    protected void Saved(string key, int value)
    {
        File.AppendAllText(Saves, key + "=" + value + "\n");
        Restart();
    }

    /// <summary>The player's finger: the ship stays under the lowest asteroid in view and fires, until done or the time is up.</summary>
    protected static void Play(Func<bool> done, float seconds = 120)
    {
        float x = 500;
        Run("press 500 200");
        for (int frame = 0; frame < seconds * 60 && !done(); frame++)
        {
            var ship = GameObject.FindWithTag("Player");
            if (ship == null) break;
            var target = Enemies.Where(e => e.transform.position.y < 17.5f).OrderBy(e => e.transform.position.y).FirstOrDefault();
            if (target != null) x += (target.transform.position.x - ship.transform.position.x) * 100;
            Run("drag " + x + " 200");
            if (Obj("YuanBaoWindow") != null) Run("click YuanBaoCloseBtn");
        }
        Run("release");
    }
}
