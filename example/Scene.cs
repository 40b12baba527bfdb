/*
 * Builds scene 0 entirely in code. A controller object carries config, user data, the game logic
 * and the asteroid spawner, and templates are made for three asteroid sizes, the prop and five
 * bolt levels. The player, play-field boundaries, background, camera and a HUD canvas of panels
 * and buttons follow. Links the inspector would set are assigned directly, or through Set by
 * reflection for private serialized fields. Button records each button and its click action in the
 * Buttons table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's main scene (scene 0), made in code as the editor's inspector wires it. The play
/// area is x -4.5..4.5, y -1..17; the camera sees y -2..18. Screen points are pixels, 100 to a
/// unit of drag.
/// </summary>
public static class Scene
{
    /// <summary>Each button of the scene: its object and what its onClick does.</summary>
    public static readonly Dictionary<string, (GameObject button, Action onClick)> Buttons = new Dictionary<string, (GameObject, Action)>();

    /// <summary>
    /// Buttons is static, so it is emptied first; otherwise entries from an earlier build would
    /// survive. Order matters where a value is read back, such as LevelObj before its child texts.
    /// </summary>
    public static void Build()
    {
        Buttons.Clear();
        var android = Make("AndroidController");
        android.AddComponent<UnityAndroidHelper>();
        android.AddComponent<JiuYouTest>();

        var controller = Make("GameController", tag: "GameController");
        var config = controller.AddComponent<GameConfig>();
        var user = controller.AddComponent<UserInfo>();
        var game = controller.AddComponent<MyGameController>();
        var creater = controller.AddComponent<MyEnemyCreater>();
        // Config, the game controller, the UI and the status bar all share this one UserInfo
        // instance.
        config.UserInfo = user;

        var explosion = Explosion("Explosion");
        var playerExplosion = Explosion("PlayerExplosion");
        // Three Asteroid sprites serve as the main images, and the four Prop sprites are handed to
        // every asteroid as PropSprites.
        var sprites = Sprites("Asteroid", 3);
        var propSprites = Sprites("Prop", 4);
        // The array is in enum order with radii 0.8, 0.55 and 0.35, so index i holds EnemyType i +
        // 1, since the enum starts at 1.
        creater.asteroids = new[] { Asteroid(EnemyType.Large, 0.8f), Asteroid(EnemyType.Mid, 0.55f), Asteroid(EnemyType.Small, 0.35f) };
        GameObject Asteroid(EnemyType type, float radius)
        {
            // Each size is its own template tagged Enemy, which is how Show finds spawned copies.
            // All three sizes share the explosions and sprite arrays built above.
            var go = Host.Prefab(Make(type.ToString(), tag: "Enemy"));
            go.AddComponent<Rigidbody>();
            go.AddComponent<SphereCollider>().radius = radius;
            go.AddComponent<RandomRotatorScaler>();
            var enemy = go.AddComponent<MyEnemyController>();
            enemy.EnemyType = type;
            enemy.explosion = explosion;
            enemy.playerExplosion = playerExplosion;
            enemy.PropSprites = propSprites;
            enemy.MainSprites = sprites;
            // These three fields are set through Set by reflection. If a field name is wrong,
            // GetField yields null and Set throws a NullReferenceException, so a renamed field
            // must be matched here.
            Set(enemy, "NumberText", Text("Number", go.transform));
            Set(enemy, "MainSprite", Make("Main", go.transform).AddComponent<SpriteRenderer>());
            Set(enemy, "PropSprite", Make("Prop", go.transform).AddComponent<SpriteRenderer>());
            return go;
        }
        var prop = Host.Prefab(Make("Prop", tag: "Prop"));
        prop.AddComponent<Rigidbody>();
        prop.AddComponent<SphereCollider>();
        prop.AddComponent<Mover>().speed = -2;
        var propController = prop.AddComponent<MyPropController>();
        propController.PropSprites = Sprites("PropIcon", 3);
        propController.LabelText = Text("Label", prop.transform);
        propController.MianSprite = Make("Main", prop.transform).AddComponent<SpriteRenderer>();
        creater.Prop = prop;
        creater.MyGameController = game;
        creater.SpawnPosRange1 = new Vector2(-4, 17);
        creater.SpawnPosRange2 = new Vector2(4, 19);

        var player = Make("Player", tag: "Player");
        player.AddComponent<AudioSource>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<SphereCollider>();
        var ship = player.AddComponent<MyPlayerController>();
        // The controller is disabled before the scene wakes. The enabled setter sends nothing
        // until the component is awoken, so the ship controller simply starts off.
        ship.enabled = false;
        ship.boundary = new BoundryPos();
        ship.shotSpawn = Make("ShotSpawn", player.transform).transform;
        // This is set after parenting, so it is a world point. Because the player is still at the
        // origin, the spawn point sits 0.8 above the ship and follows it.
        ship.shotSpawn.position = new Vector3(0, 0.8f, 0);
        var boltSprites = Sprites("Bolt", 8);
        // There are exactly five bolt templates, Bolt1 to Bolt5 at indexes 0 to 4, and all of them
        // share the eight Bolt sprites.
        ship.Shots = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            var bolt = Host.Prefab(Make("Bolt" + (i + 1)));
            bolt.AddComponent<Rigidbody>();
            bolt.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.5f, 1);
            bolt.AddComponent<SpriteRenderer>();
            bolt.AddComponent<DestroyByInvisiable>();
            var b = bolt.AddComponent<Bolt>();
            b.Speed = 20;
            b.BoltSprites = boltSprites;
            ship.Shots[i] = bolt;
        }

        var field = Make("Boundary", tag: "Boundary");
        field.transform.position = new Vector3(0, 8, 0);
        // Half extents of 7 and 15 around (0, 8) span x -7..7 and y -7..23. That encloses the
        // camera view of about x -5.6..5.6 and y -2..18.
        field.AddComponent<BoxCollider>().size = new Vector3(14, 30, 1);
        field.AddComponent<DestroyByBoundary>();
        var bottom = Make("BottomBoundary", tag: "Boundary");
        bottom.transform.position = new Vector3(0, -3, 0);
        // A 20 by 1 strip at y -3 spans y -3.5..-2.5, just under the camera's lower edge at -2.
        bottom.AddComponent<BoxCollider>().size = new Vector3(20, 1, 1);
        bottom.AddComponent<MoveByBoundary>();
        var background = Make("Background");
        background.transform.position = new Vector3(0, 8, 10);
        background.transform.localScale = new Vector3(12, 30, 1);
        background.AddComponent<BackgroundScroller>().scrollSpeed = -0.5f;
        var camera = Make("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 8, -10);
        camera.orthographicSize = 10;
        // Size 10 at y 8 sees y -2..18, and aspect 9/16 gives a half width of 10 × 0.5625 = 5.625,
        // a portrait screen.
        camera.aspect = 9f / 16;

        var canvas = Make("MyCanvas");
        canvas.AddComponent<Canvas>().scaleFactor = 1.5f;
        var ui = canvas.AddComponent<MyUIController>();
        var hud = canvas.transform;
        game.spawnValues = new Vector3(4, 18, 0);
        game.UserInfo = user;
        game.MyEnemyCreater = creater;
        game.Player = player;
        game.scoreText = Text("Score", hud);
        game.LogoObj = Animated("Logo", hud);
        game.LevelObj = Animated("LevelInfo", hud);
        game.LastLevelText = Text("LastLevel", game.LevelObj.transform);
        game.LevelText = Text("Level", game.LevelObj.transform);
        game.NextLevelText = Text("NextLevel", game.LevelObj.transform);
        game.WeaponInfoObj = Animated("WeaponInfo", hud);
        game.WeaponLevelText = Text("WeaponLevel", game.WeaponInfoObj.transform);
        game.WeaponLevelProgressText = Text("WeaponLevelProgress", game.WeaponInfoObj.transform);
        game.WeaponSpeedText = Text("WeaponSpeed", game.WeaponInfoObj.transform);
        game.WeaponSpeedProgressText = Text("WeaponSpeedProgress", game.WeaponInfoObj.transform);
        // The game's start handler runs before the UI's, in this order.
        game.StartBtnObj = Button("StartBtn", hud, () =>
        {
            game.StartGameBtn();
            ui.OnGameStart();
        });
        // The panel starts inactive, so GetComponentsInChildren skips its slider and text, and
        // Show omits them until something activates it.
        ui.LevelProgressObj = Make("LevelProgress", hud, active: false);
        game.ProgressSlider = Make("ProgressSlider", ui.LevelProgressObj.transform).AddComponent<Slider>();
        game.ProgressText = Text("Progress", ui.LevelProgressObj.transform);
        ui.UserInfo = user;
        ui.MyGameController = game;
        ui.MyEnemyCreater = creater;
        ui.HongBaoText = Text("HongBao", hud);
        ui.YuanBaoText = Text("YuanBao", hud);
        ui.LevelHongBaoText = Text("LevelHongBao", hud);

        var ads = Make("AdsArea", hud);
        var adsImage = ads.AddComponent<Image>();
        adsImage.rectTransform.rect = new Rect(0, 0, 1080, 600);
        ads.AddComponent<UIAdsArea>().AdsAreaImg = adsImage;

        var states = Make("PropStates", hud).AddComponent<UIPropStates>();
        // These are the three timed prop kinds. This one array orders both the timer icons and the
        // status bar images, so index i refers to the same kind in both, and YuanBao has neither.
        var icons = new[] { PropType.AsteroidsSpeedDown, PropType.BulletSpeedUp, PropType.BulletHurtUp };
        states.PropStatesUI = Array.ConvertAll(icons, type =>
        {
            // Icons are named like AsteroidsSpeedDownTime and created inactive, so Show prints an
            // icon's fill only once it is activated.
            var icon = Make(type + "Time", states.transform, active: false);
            var time = icon.AddComponent<UIPropTime>();
            time.PropType = type;
            time.MyPlayerController = ship;
            time.MyGameController = game;
            time.Logo = icon.AddComponent<Image>();
            return icon;
        });
        var bar = Make("PropStatusBar", hud).AddComponent<UIPropStatusBar>();
        bar.UserInfo = user;
        bar.MyGameController = game;
        bar.PropImgs = Array.ConvertAll(icons, type => Make(type + "Status", bar.transform).AddComponent<Image>());

        var levelComplete = Make("LevelComplete", hud, active: false).AddComponent<UILevelComplete>();
        // Each hidden panel is wired into a controller and also holds its own buttons, so those
        // buttons are clickable only while the panel and its sub-panel are active.
        ui.LevelCompleteObj = levelComplete.gameObject;
        levelComplete.MyPlayerController = ship;
        levelComplete.MyGameController = game;
        levelComplete.TongGuanHongBaoValueText = Text("TongGuanHongBao", levelComplete.transform);
        levelComplete.AdHongBaoValueText = Text("AdHongBao", levelComplete.transform);
        levelComplete.LevelHongBaoReadyPannel = Make("ReadyPannel", levelComplete.transform);
        Button("OpenRedPocketBtn", levelComplete.LevelHongBaoReadyPannel.transform, levelComplete.OpenRedPocketBtn);
        // Skip here and HongBaoOk below both lead to the next-level panel.
        Button("SkipBtn", levelComplete.LevelHongBaoReadyPannel.transform, levelComplete.ShowNextLevelPannel);
        levelComplete.HongBaoPannel = Make("HongBaoPannel", levelComplete.transform);
        Button("HongBaoOkBtn", levelComplete.HongBaoPannel.transform, levelComplete.ShowNextLevelPannel);
        levelComplete.NextLevelPannel = Make("NextLevelPannel", levelComplete.transform);
        Button("NextLevelBtn", levelComplete.NextLevelPannel.transform, () =>
        {
            levelComplete.NextLevelBtn();
            // Its handler runs first, and then the whole LevelComplete panel is hidden.
            levelComplete.gameObject.SetActive(false);
        });
        Button("HomePageBtn", levelComplete.NextLevelPannel.transform, levelComplete.HomePageBtn);

        var bossWarn = Make("BossWarn", hud, active: false).AddComponent<UIBossWarn>();
        ui.BossWarnObj = bossWarn.gameObject;
        Button("BossWarnCloseBtn", bossWarn.transform, bossWarn.SetDisable);

        var result = Make("Result", hud, active: false).AddComponent<UIYuanBaoHongBaoResult>();
        result.ValueText = Text("ResultValue", result.transform);
        result.NoticeText = Text("ResultNotice", result.transform);
        result.Logo = result.gameObject.AddComponent<Image>();
        result.HongBaoLogo = new Sprite("HongBaoLogo");
        result.YuanBaoLogo = new Sprite("YuanBaoLogo");
        Button("ResultCloseBtn", result.transform, () => result.gameObject.SetActive(false));

        var yuanBao = Make("YuanBaoWindow", hud, active: false);
        // The animator calls UIWindowShown's OnStateExit one frame after the window's state starts
        // playing, and only while the window is live and the animator enabled.
        yuanBao.AddComponent<Animator>().stateBehaviours.Add(new UIWindowShown());
        var yuanBaoWindow = yuanBao.AddComponent<UIYuanBaoWindow>();
        yuanBaoWindow.UIYuanBaoHongBaoResult = result;
        yuanBaoWindow.NoticeText = Text("YuanBaoNotice", yuanBao.transform);
        ui.YuanBaoWindowObj = yuanBao;
        Button("OpenYuanBaoBtn", yuanBao.transform, yuanBaoWindow.OpenYuanBao);
        Button("YuanBaoCloseBtn", yuanBao.transform, () => yuanBao.SetActive(false));

        var exit = Make("Exit", hud, active: false).AddComponent<UIExit>();
        ui.ExitObj = exit.gameObject;
        Button("ExitBtn", exit.transform, exit.ExitGame);
        Button("ExitCancelBtn", exit.transform, () => exit.gameObject.SetActive(false));

        game.RestartObj = Make("Restart", hud, active: false);
        game.RestartObj.AddComponent<UIRestart>();
        Button("RestartBtn", game.RestartObj.transform, game.Restart);

        var tiXian = Make("TiXian", hud, active: false).AddComponent<UITiXian>();
        tiXian.HongBaoValueText = Text("TiXianHongBao", tiXian.transform);
        tiXian.YuanBaoValueText = Text("TiXianYuanBao", tiXian.transform);
        // TiXianBtn sits directly on the HUD, so it is clickable whenever the canvas is. Its close
        // button lives inside the panel and works only while the panel is open.
        Button("TiXianBtn", hud, () => tiXian.gameObject.SetActive(true));
        Button("TiXianCloseBtn", tiXian.transform, () => tiXian.gameObject.SetActive(false));
    }

    /// <summary>
    /// The parent is set before activity, so an object made with active false hides its whole
    /// subtree, because activeInHierarchy checks every parent. Untagged is also GameObject's own
    /// default.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static TextMeshProUGUI Text(string name, Transform parent) => Make(name, parent).AddComponent<TextMeshProUGUI>();

    static GameObject Animated(string name, Transform parent)
    {
        var go = Make(name, parent);
        // With the animator disabled, Animator.Play returns at once, so these HUD groups never
        // raise a state exit.
        go.AddComponent<Animator>().enabled = false;
        return go;
    }

    static GameObject Button(string name, Transform parent, Action onClick)
    {
        var go = Make(name, parent);
        // Entries are assigned by indexer, so a repeated name silently replaces the earlier
        // button; names must be unique for each button to stay clickable.
        Buttons[name] = (go, onClick);
        return go;
    }

    static GameObject Explosion(string name)
    {
        var go = Host.Prefab(Make(name));
        go.AddComponent<DestroyByTime>().lifetime = 1;
        return go;
    }

    /// <summary>
    /// Names are 1-based: Sprites("Bolt", 8) gives Bolt1 to Bolt8.
    /// </summary>
    static Sprite[] Sprites(string name, int count) => Enumerable.Range(1, count).Select(i => new Sprite(name + i)).ToArray();

    /// <summary>Sets a private [SerializeField] field, as the inspector does.</summary>
    public static void Set(object target, string field, object value)
        => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
}
