using System;
using System.Collections.Generic;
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

    /// <summary>What the program printed.</summary>
    protected readonly StringWriter Log = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(Log);
        UnityEngine.Random.InitState(7);
        Restart();
    }

    /// <summary>A new start of the program on the same saves.</summary>
    protected void Restart()
    {
        Host.Reset(Saves);
        Game.Load();
    }

    public void Dispose()
    {
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        File.Delete(Saves);
    }

    protected static string Run(params string[] lines) => string.Concat(lines.Select(Game.Run));
    protected static GameObject Obj(string name) => GameObject.Find(name);
    protected static string Text(string name) => Obj(name).GetComponent<TextMeshProUGUI>().text;
    protected static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("Enemy");
    protected static T Of<T>(string name) => Obj(name).GetComponent<T>();
    protected static MyEnemyCreater Creater => Of<MyEnemyCreater>("GameController");
    protected static UserInfo User => UserInfo.Instance;

    /// <summary>Saves that a player has before the program starts.</summary>
    protected void Saved(params (string key, int value)[] saves)
    {
        File.WriteAllLines(Saves, saves.Select(p => p.key + "=" + p.value));
        Restart();
    }

    /// <summary>Takes the props and YuanBao off the level's asteroids, then puts type on the first one.</summary>
    protected static MyEnemyController Carrier(PropType type = 0)
    {
        var asteroids = Creater.LevelEnemys.SelectMany(w => w).Select(e => e.GetComponent<MyEnemyController>()).ToList();
        asteroids.ForEach(e => e.PropType = 0);
        asteroids[0].PropType = type;
        return asteroids[0];
    }

    protected static Bolt[] Bolts => GameObject.FindGameObjectsWithTag("Untagged").Select(g => g.GetComponent<Bolt>()).Where(b => b != null).ToArray();

    /// <summary>The bolts that are fired in the next second.</summary>
    protected static HashSet<Bolt> FiredInASecond()
    {
        var old = Bolts;
        var seen = new HashSet<Bolt>();
        for (int frame = 0; frame < 60; frame++)
        {
            Run("wait " + Host.FrameTime);
            seen.UnionWith(Bolts.Except(old));
        }
        return seen;
    }

    /// <summary>
    /// The player's finger: the ship keeps to the bottom, under the target (the lowest asteroid in
    /// reach unless given) and fires, dodges what it can't shoot in time and closes YuanBao
    /// windows (waiting out the slow-down after each), until done or the time is up.
    /// </summary>
    protected static void Play(Func<bool> done, Func<GameObject> target = null, float seconds = 120)
    {
        target ??= () => Enemies.Where(e => e.transform.position.y < 18 && Math.Abs(e.transform.position.x) < 4.8f)
            .OrderBy(e => e.transform.position.y).FirstOrDefault();
        float x = 500;
        Run("press 500 200");
        float y = 200 - (GameObject.FindWithTag("Player").transform.position.y + 1) * 100;
        for (int frame = 0; frame < seconds * 60 && !done(); frame++)
        {
            var ship = GameObject.FindWithTag("Player");
            if (ship == null) break;
            var goal = target()?.transform.position.x ?? ship.transform.position.x;
            foreach (var rock in Enemies.Select(e => e.transform.position).Where(p => p.y < 2.5f && Math.Abs(p.x - goal) < 1.3f))
                goal = rock.x + (rock.x > 0 ? -1.5f : 1.5f);
            x += (goal - ship.transform.position.x) * 100;
            Run("drag " + x + " " + y);
            if (!done() && Obj("YuanBaoWindow") != null) Run("click YuanBaoCloseBtn", "wait 1.6");
        }
        Run("release");
    }
}
