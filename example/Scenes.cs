// The game's scenes, built as Unity's scene loading builds them: the project's own components with
// their serialized fields set. Art and sound are named placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Each scene builder creates objects with Make and its helpers, then fills their serialized fields
/// through Set. A builder's position in List is the number scenes are opened by: 0 Start, 1
/// MainMenu, 2 Level_1, 3 GameOver.
/// </summary>
public static class Scenes {
    // The build list.
    public static readonly (string name, Action build)[] List =
    {
        ("Start", Start), ("MainMenu", MainMenu), ("Level_1", Level), ("GameOver", GameOver)
    };

    // The rabbit asset that the enemy spawners of the last Level_1 hold.
    public static GameObject Rabbit { get; private set; }

    /// <summary>
    /// Start holds nothing but the EventManager object. The tests show that its startup opens
    /// MainMenu and that it is still found after Level_1 loads.
    /// </summary>
    static void Start() => Make("EventManager").AddComponent<EventManager>();

    static void MainMenu()
    {
        // 2 is Level_1's position in List, and pressing Play is expected to print "Load scene
        // Level_1". The -1 on Quit is expected to set Engine.Quit.
        MakeButton("Play").gameObject.AddComponent<MenuButtons>().openScene = 2;
        MakeButton("Quit").gameObject.AddComponent<MenuButtons>().openScene = -1;
        // The panel must start inactive, because GameObject.Find skips inactive objects. The team
        // panel test relies on this: Find only sees the panel while the pointer is down.
        var team = Make("TeamPanel");
        team.SetActive(false);
        Make("Teammates").AddComponent<teammates>().team = team;
    }

    static void Level()
    {
        // The camera is a child of the rig at z -10, so the follow test reads the rig's position,
        // not the camera's.
        var rig = Make("CameraRig", z: -10);
        Make("Main Camera", rig, tag: "MainCamera").AddComponent<Camera>();
        rig.AddComponent<CameraFollow2D>().Set(("AdequatelyCenterViewportX", 0.52f), ("MaxViewportX", 0.6f));

        // The player's origin is at y -3.3. Box puts the bottom of the 1 by 2 box there, on the
        // Ground box's top: Ground sits at -4.3, is 1 high and spans -4.3 to -3.3.
        var player = Make("PlayerOne", y: -3.3f, tag: "Player");
        player.AddComponent<Rigidbody2D>();
        Box(player, false, 1, 2);
        var sprite = MakeSprite("Sprite", player);
        // The Animator sits on the sprite child. The tests find it there with
        // GetComponentInChildren.
        sprite.AddComponent<CharacterAnimationManager>().Set(("animator", sprite.AddComponent<Animator>()));
        player.AddComponent<PlayerMovementController>().Set(("player", player), ("speedX", 5f), ("speedZ", 5f), ("JumpForce", 7f),
            ("MinViewportX", 0.05f), ("MinViewportZ", 5f), ("MaxViewportZ", 20f));
        player.AddComponent<InputManager>();
        player.AddComponent<DepthController>().Set(("sprite", sprite));
        // The three snapshots are told apart by name, which the radio zone test reads from
        // AudioMixerSnapshot.Current.
        var radio = player.AddComponent<SnapshotsChanger>();
        (radio.outer, radio.middle, radio.inner) = (new AudioMixerSnapshot { name = "Outer" }, new AudioMixerSnapshot { name = "Middle" }, new AudioMixerSnapshot { name = "Inner" });
        var fight = Make("Fight", player);
        // The arguments are the strike box's local x and y, then delay, active and recharge times,
        // then damage. The punch box is 0.8 ahead and 1.2 up, with times of 0.1, 0.1 and 0.3 and
        // 25 damage.
        MakeStrike<Punch>(fight, "Punch", 0.8f, 1.2f, 0.1f, 0.1f, 0.3f, 25);
        MakeStrike<Kick>(fight, "Kick", 0.9f, 0.6f, 0.15f, 0.1f, 0.4f, 35);
        // The player's hurtbox has 100 health and is marked as the player's.
        MakeHurtbox(fight, 100, true);
        Box(Make("Ground", y: -4.3f), false, 100000, 1);

        Make("PlayerLifeController").AddComponent<PlayerLifeController>();
        var icons = Make("LifeIconsWrapper");
        for (int i = 1; i <= 3; i++)
            Make("LifeIcon" + i, icons).AddComponent<Image>();
        var bar = Make("HealthBar").AddComponent<Image>();
        Make("UIManager").AddComponent<UIManager>().Set(("player", player), ("playerHealthBar", bar));
        var audio = Make("AudioController");
        var sounds = audio.AddComponent<AudioController>().Set(("AudioSourceGod", audio.AddComponent<AudioSource>()));
        // Each clip is stored in the AudioController field with the same name, so a name with no
        // such field makes Set throw.
        foreach (var clip in new[] { "PKickAC", "PPunchAC", "PJumpAC", "PDJumpAC", "PHurtAC", "PDeathAC", "EnemyPunchAC", "EnemyHurtAC", "EnemyDeathAC" })
            sounds.Set((clip, new AudioClip { name = clip }));

        // Enemies must exist before any rabbit is cloned, since GameTest.Spawn parents clones
        // under it.
        Make("Enemies");
        // The rabbit is built as a scene object and handed to Engine.Prefab. Each Level build
        // replaces Rabbit.
        Rabbit = Engine.Prefab(MakeRabbit());
        foreach (var x in new[] { 8f, 40f, 80f })
        {
            // The spawners stand at x 8, 40 and 80. Each is a trigger 1 wide and 20 high, spanning
            // y -5 to 15. Each asks for 1 to 2 rabbits, placed 4 to 8 units past it.
            var spawner = Make("EnemySpawner", x: x, y: -5);
            Box(spawner, true, 1, 20);
            spawner.AddComponent<EnemySpawner>().Set(("EnemyPrefab", Rabbit), ("MinEnemy", 1), ("MaxEnemy", 2), ("MinEnemyX", 4f), ("MaxEnemyX", 8f));
        }
        var tiles = new List<GameObject> { Engine.Prefab(MakeSprite("Street_A")), Engine.Prefab(MakeSprite("Street_B")) };
        // There are two tile assets 20 wide. The street test expects copies at x 0, 20 and 40.
        Make("BackgroundSpawner").AddComponent<BackgroundSpawner>().Set(("BackgroundList", tiles), ("BackgroundWidth", 20f), ("MinBackgroundBuffer", 30f));
        // All three zones are centred on x 30 and nested by width: outer spans 15 to 45, middle 22
        // to 38, inner 27 to 33. Each zone's tag equals its name.
        foreach (var (zone, width) in new[] { ("outer", 30f), ("middle", 16f), ("inner", 6f) })
            Box(Make(zone + "_radio", x: 30, y: -5, tag: zone + "_radio"), true, width, 20);
        Make("UIFunctions").AddComponent<UIFunctions>();
    }

    static GameObject MakeRabbit()
    {
        var rabbit = Make("Rabbit", y: -3.3f);
        var sprite = MakeSprite("Sprite", rabbit);
        rabbit.AddComponent<EnemyAI>().Set(("MinDiffX", 1f), ("MinDiffZ", 0.2f), ("MaxDiffX", 2f), ("MaxDiffZ", 1f), ("SpeedX", 2.5f), ("SpeedZ", 2.5f));
        rabbit.AddComponent<RabbitAnimation>().Set(("animator", sprite.AddComponent<Animator>()));
        rabbit.AddComponent<DepthController>().Set(("sprite", sprite));
        var fight = Make("Fight", rabbit);
        // The rabbit's attack is 0.6 ahead with a 0.3 delay, 0.1 active, 1 recharge and 25 damage.
        // Its hurtbox holds 50 health and is not the player's.
        MakeStrike<EnemyAttack>(fight, "Attack", 0.6f, 1.2f, 0.3f, 0.1f, 1f, 25);
        MakeHurtbox(fight, 50, false);
        return rabbit;
    }

    static void GameOver()
    {
        var ui = Make("UIFunctions").AddComponent<UIFunctions>();
        // Here the buttons are wired by AddListener to the new UIFunctions instead of through
        // serialized fields.
        MakeButton("Restart").onClick.AddListener(ui.RestartGame);
        MakeButton("Quit").onClick.AddListener(ui.QuitGame);
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        // The position is set after parenting, so x, y and z are local to the parent, or world
        // coordinates when there is none.
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.localPosition = new Vector3(x, y, z);
        return gameObject;
    }

    static GameObject MakeSprite(string name, GameObject parent = null)
    {
        var sprite = Make(name, parent);
        sprite.AddComponent<SpriteRenderer>();
        return sprite;
    }

    static Button MakeButton(string name) => Make(name).AddComponent<Button>();

    // A box standing on its object's position.
    static BoxCollider2D Box(GameObject gameObject, bool isTrigger, float width, float height)
    {
        var box = gameObject.AddComponent<BoxCollider2D>();
        (box.isTrigger, box.size, box.offset) = (isTrigger, new Vector2(width, height), new Vector2(0, height / 2));
        return box;
    }

    static void MakeStrike<T>(GameObject fight, string name, float x, float y, float delay, float active, float recharge, float damage) where T : Strike, new()
    {
        var strike = Make(name, fight, x, y, tag: "strike_collider");
        // Strike boxes start disabled. The strike test expects them on only in the active phase.
        Box(strike, true, 1, 0.5f).enabled = false;
        strike.AddComponent<T>().Set(("StrikeDelay", delay), ("StrikeActiveTime", active), ("StrikeRechargeTime", recharge), ("StrikeBaseDamage", damage));
    }

    static void MakeHurtbox(GameObject fight, float health, bool isPlayer)
    {
        var hurtbox = Make("Hurtbox", fight);
        Box(hurtbox, true, 1, 2);
        hurtbox.AddComponent<DamageController>().Set(("FullHealth", health), ("IsPlayer", isPlayer));
    }

    // Sets serialized fields, private or inherited, as Unity's scene loading does.
    static T Set<T>(this T component, params (string name, object value)[] fields)
    {
        foreach (var (name, value) in fields)
        {
            FieldInfo field = null;
            // The lookup walks from the runtime type up through its base types, so fields declared
            // on Strike are reached from Punch. If no type declares the name, type becomes null
            // and GetField throws NullReferenceException.
            for (var type = component.GetType(); field == null; type = type.BaseType)
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // SetValue does no conversion, so the value's type must fit the field. ("MinEnemy", 1)
            // passes an int, and 5f passes a float.
            field.SetValue(component, value);
        }
        return component;
    }
}
