/*
 * These tests drive MainMenu, Level_1 and GameOver through simulated frames and keys. They read
 * what components leave in the Lebug table, Animator flags and triggers, the clips played and
 * object positions. Each starts from GameTest's fresh game in MainMenu, loads the scene it needs,
 * and uses Until where an outcome takes many frames. The walking test expects 1 unit after 10
 * frames at speedX 5, so movement is 0.1 unit a frame, and the frame counts below are built on
 * that rate.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest {
    [Fact]
    public void MenuQuitsOrPlaysTheLevel()
    {
        Frames(1);
        // Quit only sets Engine.Quit, so Play still works in the same run.
        Find("Quit").GetComponent<Button>().onClick.Invoke();
        Assert.True(Engine.Quit);
        Find("Play").GetComponent<Button>().onClick.Invoke();
        Frames(1);
        Assert.Contains("Load scene Level_1", Output);
        Assert.NotNull(Find("PlayerOne"));
    }

    [Fact]
    public void ArrowsWalkWithinTheViewportLimits()
    {
        Load("Level_1");
        Frames(10, KeyCode.RightArrow);
        Assert.Equal(1f, Player.position.x, 3);
        Assert.True(PlayerAnimator.Bools["isWalking"]);
        Frames(300, KeyCode.LeftArrow);
        // Thirty units of leftward travel stop near x -8, and facing left flips localScale.x to
        // -1.
        Assert.InRange(Player.position.x, -8.1f, -7.9f);
        Assert.Equal(-1f, Player.localScale.x);
        Frames(200, KeyCode.UpArrow);
        Assert.InRange(Player.position.z, 10f, 10.1f);
        Frames(300, KeyCode.DownArrow);
        Assert.InRange(Player.position.z, -5.1f, -5f);
        Frames(1);
        Assert.False(PlayerAnimator.Bools["isWalking"]);
    }

    [Fact]
    public void SpaceJumpsTwiceInTheAirThenLands()
    {
        Load("Level_1");
        // Frames with no key sit between presses, so each Space is held for one frame.
        Frames(1, KeyCode.Space);
        Frames(1);
        Frames(1, KeyCode.Space);
        Frames(1);
        Frames(1, KeyCode.Space);
        // The third Space, pressed while still in the air, adds no sound, so only two jumps
        // happen.
        Assert.Equal(new[] { "PJumpAC", "PDJumpAC" }, Sounds);
        Assert.True(PlayerAnimator.Bools["isJumping"]);
        Assert.True(Player.position.y > -3.25f);
        Assert.True(Until(() => !PlayerAnimator.Bools["isJumping"]));
        Assert.Equal(-3.3f, Player.position.y, 3);
        Frames(1, KeyCode.Space);
        // After landing back at -3.3, Space counts as a first jump again.
        Assert.Equal("PJumpAC", Sounds.Last());
    }

    [Fact]
    public void StrikesGoThroughTheirStatesAndRecharge()
    {
        Load("Level_1");
        var punch = Find("Punch").GetComponent<BoxCollider2D>();
        Frames(1, KeyCode.S);
        Assert.Equal("Punch", PlayerAnimator.Triggers.Last());
        Assert.Equal(new[] { "PPunchAC" }, Sounds);
        // Strike states are logged under "Fight" as "StrikeState" plus the object's name. Kick
        // turns Unavailable while the punch runs.
        Assert.Equal(StrikeStates.PreDamage, Lebug.Table["Fight"]["StrikeState Punch"]);
        Assert.Equal(StrikeStates.Unavailable, Lebug.Table["Fight"]["StrikeState Kick"]);
        Frames(4);
        // With the 0.1 delay, the punch box is still off four frames after the press and on at the
        // fifth.
        Assert.False(punch.enabled);
        Frames(1);
        Assert.True(punch.enabled);
        Frames(1);
        Assert.Equal(StrikeStates.ActiveDamage, Lebug.Table["Fight"]["StrikeState Punch"]);
        Frames(4);
        Assert.False(punch.enabled);
        Frames(1, KeyCode.D);
        // D during the punch's recharge plays nothing. Fifteen frames later Kick is Available
        // again.
        Assert.Equal(new[] { "PPunchAC" }, Sounds);
        Frames(15);
        Assert.Equal(StrikeStates.Available, Lebug.Table["Fight"]["StrikeState Kick"]);
        Frames(1, KeyCode.D);
        Assert.Equal("Kick", PlayerAnimator.Triggers.Last());
        Assert.Equal(new[] { "PPunchAC", "PKickAC" }, Sounds);
    }

    [Fact]
    public void ThePlayerHitToNothingLosesALifeAndIsHealed()
    {
        Load("Level_1");
        Spawn(1.5f, 0);
        Assert.True(Until(() => PlayerHealth.Health < 100));
        Assert.Equal(75, PlayerHealth.Health);
        Assert.Equal("PHurtAC", Sounds.Last());
        Assert.True(Until(() => (int)Lebug.Table["Health"]["LifeCount"] == 2));
        Assert.Equal(100, PlayerHealth.Health);
        // Each hit takes 25, so three PHurtAC play at 75, 50 and 25. The fourth hit brings PHurtAC
        // and PDeathAC, a life is lost, and health refills to 100.
        Assert.Equal(new[] { "PHurtAC", "PDeathAC" }, Sounds.Where(s => s.StartsWith("P")).Skip(3));
    }

    [Fact]
    public void DamageFadesWithTheDepthDifference()
    {
        Load("Level_1");
        // A 25 punch on a 50-health rabbit leaves 25 at equal depth, 37.5 at 0.5 apart (half
        // damage), and 50 at 1 apart (none, with the miss message printed).
        foreach (var (z, health) in new[] { (0f, 25f), (0.5f, 37.5f), (1f, 50f) })
        {
            var rabbit = Spawn(1, z);
            // The AI is off, so the rabbit keeps its depth and does not fight back.
            rabbit.GetComponent<EnemyAI>().enabled = false;
            Frames(1, KeyCode.S);
            Frames(30);
            Assert.Equal(health, rabbit.GetComponentInChildren<DamageController>().Health);
            // DestroyImmediate removes the rabbit at once, so the next iteration's punch meets
            // only the new one.
            Object.DestroyImmediate(rabbit);
        }
        Assert.Contains("zDiff'ten dolayı pas", Output);
    }

    [Fact]
    public void EachLostLifeHidesAnIconAndTheThirdEndsTheGame()
    {
        Load("Level_1");
        var icons = Find("LifeIconsWrapper").transform;
        EventManager.TriggerEvent("PlayerLostLife");
        // Icons are hidden from the last one backwards. The third loss brings GameOver after a
        // frame.
        Assert.Equal(new[] { true, true, false }, Enumerable.Range(0, 3).Select(i => icons.GetChild(i).gameObject.activeSelf));
        EventManager.TriggerEvent("PlayerLostLife");
        Assert.Equal(new[] { true, false, false }, Enumerable.Range(0, 3).Select(i => icons.GetChild(i).gameObject.activeSelf));
        Assert.Null(Find("Restart"));
        EventManager.TriggerEvent("PlayerLostLife");
        Frames(1);
        Assert.NotNull(Find("Restart"));
    }

    [Fact]
    public void TheHealthBarShowsTheHealthRatio()
    {
        Load("Level_1");
        Spawn(1.5f, 0);
        Assert.True(Until(() => PlayerHealth.Health < 100));
        Frames(1);
        // One 25 hit on 100 health gives 75 / 100 = 0.75.
        Assert.Equal(0.75f, Find("HealthBar").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void ARabbitWalksToThePlayerAttacksAndFollows()
    {
        Load("Level_1");
        var rabbit = Spawn(5, 2).transform;
        var animator = rabbit.GetComponentInChildren<Animator>();
        Frames(1);
        Assert.True(animator.Bools["isWalking"]);
        // A rabbit right of the player walks left and faces left, then stops about 1 unit from the
        // player in x and within 0.2 in z.
        Assert.Equal(-1f, rabbit.localScale.x);
        Assert.True(Until(() => !animator.Bools["isWalking"]));
        Assert.InRange(rabbit.position.x, 0.9f, 1f);
        Assert.InRange(rabbit.position.z, 0f, 0.2f);
        Assert.True(Until(() => PlayerHealth.Health < 100));
        Assert.Contains("EnemyPunchAC", Sounds);
        Assert.Equal("Attack", animator.Triggers.Last());

        // Sixty frames left moves the player 6 units. The rabbit is expected to follow and stop
        // near x -5 before attacking again.
        Frames(60, KeyCode.LeftArrow);
        Frames(1);
        Assert.True(animator.Bools["isWalking"]);
        Assert.True(Until(() => !animator.Bools["isWalking"]));
        Assert.InRange(rabbit.position.x, -5.05f, -4.9f);
        var health = PlayerHealth.Health;
        Assert.True(Until(() => PlayerHealth.Health < health));
    }

    [Fact]
    public void ReachingASpawnTriggerBringsAWaveAhead()
    {
        Load("Level_1");
        var spawner = Find("EnemySpawner");
        var enemies = Find("Enemies").transform;
        // The loop walks right until the first clone appears, capped at 100 frames. The spawner at
        // x 8 is then gone.
        for (int i = 0; i < 100 && enemies.childCount == 0; i++)
            Engine.Frame(KeyCode.RightArrow);
        Assert.True(spawner == null);
        Assert.InRange(enemies.childCount, 1, 2);
        foreach (var rabbit in Enumerable.Range(0, enemies.childCount).Select(enemies.GetChild))
        {
            Assert.Equal("Rabbit(Clone)", rabbit.name);
            // The spawner at 8 with offsets 4 to 8 gives x between 12 and 16.
            Assert.InRange(rabbit.position.x, 12f, 16f);
            Assert.InRange(rabbit.position.z, -5f, 10f);
        }
    }

    [Fact]
    public void TheStreetGrowsAheadOfThePlayer()
    {
        Load("Level_1");
        var street = Find("BackgroundSpawner").transform;
        Frames(2);
        Assert.Equal(2, street.childCount);
        // After 9.5 units of walking there are still two tiles; by 10.5 there is a third, at x 40.
        Frames(95, KeyCode.RightArrow);
        Assert.Equal(2, street.childCount);
        Frames(10, KeyCode.RightArrow);
        Assert.Equal(3, street.childCount);
        Assert.Equal(new[] { 0f, 20f, 40f }, Enumerable.Range(0, 3).Select(i => street.GetChild(i).position.x));
    }

    [Fact]
    public void TheCameraFollowsPastMaxViewportUntilRecentred()
    {
        Load("Level_1");
        var rig = Find("CameraRig").transform;
        // After 1.5 units the rig has not moved. By 2 units the follow is on, and it switches off
        // once the player is recentred.
        Frames(15, KeyCode.RightArrow);
        Assert.Equal(0f, rig.position.x);
        Frames(5, KeyCode.RightArrow);
        Assert.Equal(true, Lebug.Table["Camera"]["FollowActive"]);
        Assert.True(rig.position.x > 0);
        Assert.True(Until(() => !(bool)Lebug.Table["Camera"]["FollowActive"]));
        var stopped = rig.position.x;
        Frames(10, KeyCode.RightArrow);
        // Ten more frames of walking right after the follow stops leave the rig where it stopped.
        Assert.Equal(stopped, rig.position.x);
    }

    [Fact]
    public void DepthLiftsAndShrinksTheSprite()
    {
        Load("Level_1");
        Frames(20, KeyCode.UpArrow);
        var sprite = Find("PlayerOne").GetComponentInChildren<SpriteRenderer>().transform;
        // After 20 frames up, the sprite child is expected 0.6 higher and scaled to 0.94.
        Assert.Equal(0.6f, sprite.localPosition.y, 3);
        Assert.Equal(0.94f, sprite.localScale.x, 3);
    }

    [Fact]
    public void EachSoundEventPlaysItsClip()
    {
        Load("Level_1");
        // The first five events are named differently from their clips, and the other four carry
        // the clip's own name. Played[6] is EnemyPunchAC, expected at volume 0.3.
        var events = new[] { "PlayerKick", "PlayerPunch", "PlayerJump", "PlayerDJump", "PlayerHurt", "PDeathAC", "EnemyPunchAC", "EnemyHurtAC", "EnemyDeathAC" };
        foreach (var name in events)
            EventManager.TriggerEvent(name);
        Assert.Equal(new[] { "PKickAC", "PPunchAC", "PJumpAC", "PDJumpAC", "PHurtAC", "PDeathAC", "EnemyPunchAC", "EnemyHurtAC", "EnemyDeathAC" }, Sounds);
        Assert.Equal(0.3f, Find("AudioController").GetComponent<AudioSource>().Played[6].volume);
    }

    [Fact]
    public void ARabbitShowsItsHurtAndDeath()
    {
        Load("Level_1");
        var rabbit = Spawn(1.5f, 0);
        var animator = rabbit.GetComponentInChildren<Animator>();
        Frames(1);
        Assert.True(Until(() => !animator.Bools["isWalking"]));
        Frames(1, KeyCode.S);
        Frames(30);
        Assert.Contains("GetHurt", animator.Triggers);
        Assert.Contains("EnemyHurtAC", Sounds);
        Frames(1, KeyCode.D);
        Frames(10);
        Assert.True(animator.Bools["isDead"]);
        Assert.Equal("EnemyDeathAC", Sounds.Last());
        // After death, the rabbit object is still present 145 frames later and gone by 150.
        Frames(145);
        Assert.False(rabbit == null);
        Frames(5);
        Assert.True(rabbit == null);
    }

    [Fact]
    public void RadioZonesSwitchTheMixerSnapshot()
    {
        Load("Level_1");
        // From x 14, at 0.1 unit a frame the player reaches 15 (outer edge), then 22 (middle),
        // then 27 (inner).
        Player.SetPosX(14);
        Frames(10, KeyCode.RightArrow);
        Assert.Equal("Outer", AudioMixerSnapshot.Current.name);
        Frames(70, KeyCode.RightArrow);
        Assert.Equal("Middle", AudioMixerSnapshot.Current.name);
        Frames(50, KeyCode.RightArrow);
        Assert.Equal("Inner", AudioMixerSnapshot.Current.name);
    }

    [Fact]
    public void EscapeRestartAndQuit()
    {
        Load("Level_1");
        // Escape leads back to MainMenu, whose Play button then exists.
        Frames(1, KeyCode.Escape);
        Frames(1);
        Assert.NotNull(Find("Play"));
        Load("GameOver");
        Find("Restart").GetComponent<Button>().onClick.Invoke();
        Frames(1);
        Assert.NotNull(Find("PlayerOne"));
        Load("GameOver");
        Find("Quit").GetComponent<Button>().onClick.Invoke();
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void TheTeamPanelShowsWhileThePointerIsDown()
    {
        // No scene is loaded first, because each test starts in MainMenu. The handlers get null
        // event data.
        var button = Find("Teammates").GetComponent<teammates>();
        button.OnPointerDown(null);
        Assert.NotNull(Find("TeamPanel"));
        button.OnPointerUp(null);
        Assert.Null(Find("TeamPanel"));
    }
}
