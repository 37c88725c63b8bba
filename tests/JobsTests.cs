/*
 * Drives the example scene through Commands.Run, the console program's own line format, and checks
 * the results through objects found by name, their rigidbodies and the text written to the
 * console. The constructor redirects Console to a fresh writer and reloads Principal, so each test
 * starts from a newly built scene after one frame. Count matches whole output lines, which is how
 * played sounds, written as "sound: name", are counted.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, as the engine is shared.
public class JobsTests
{
    readonly System.IO.StringWriter output = new();

    public JobsTests()
    {
        Console.SetOut(output);
        Principal.Load();
    }

    static void Run(params string[] lines) => Array.ForEach(lines, Commands.Run);
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static Rigidbody2D Body(string name) => Get<Rigidbody2D>(name);
    static PlayerStat Stat => PlayerStat.instance;
    static GameManager Manager => GameManager.instance;
    int Count(string line) => output.ToString().Split('\n').Count(l => l.Trim() == line);

    [Fact]
    public void SpaceOrOneTouchDropsTheStone()
    {
        // Two fingers leave the stone held; one finger releases it, and after a reload Space does
        // the same.
        Run("touch 2");
        Assert.True(Body("Pedra").isKinematic);
        Run("touch 1");
        Assert.False(Body("Pedra").isKinematic);
        Principal.Load();
        Run("Space");
        Assert.False(Body("Pedra").isKinematic);
    }

    [Fact]
    public void TheStoneLaunchesTheBuoy()
    {
        Body("Pedra").velocity = new Vector2(0, -5);
        Run("Agua OnTriggerEnter2D Boia", "Agua OnTriggerEnter2D Pedra");
        Assert.Equal(new Vector2(0, 26), Body("Boia").velocity);
        // Since neither count can be negative, the product is 1 only when each sound played
        // exactly once.
        Assert.Equal(1, Count("sound: boiaUp") * Count("sound: waterSplash"));
        Assert.Equal(-0.98f, GameObject.Find("Wave").transform.position.x, 4);
        Assert.Equal("1 (0, 0)", $"{Body("Pedra").gravityScale} {Body("Pedra").velocity}");
    }

    [Fact]
    public void TheBuoyLeavesTheWater()
    {
        Stat.invencible = true;
        Run("Agua OnTriggerExit2D Boia");
        Assert.True(Stat.boiaSaiu && !Stat.invencible);
    }

    [Fact]
    public void NextLevelScoresAndSpawnsAPattern()
    {
        Run("NextLevel OnTriggerEnter2D Boia");
        Assert.Equal(1, Stat.playerTime);
        Run("wait 5");
        var old = Manager.plataforma;
        Run("NextLevel OnTriggerEnter2D Boia");
        // The old pattern must have been destroyed, and a destroyed object compares equal to null.
        Assert.True(Stat.invencible && old == null);
        Assert.Equal(2, Count("sound: nextLevelAudio"));
        Assert.Equal(2, Stat.score);
        Assert.Equal(0.748f, Stat.playerTime, 3);
        var at = Manager.plataforma.transform.position;
        // A clone of Pattern0 is expected at x -4 and one of Pattern1 at x -8, either one at a
        // height from 0.5 to 3.
        Assert.Equal(Manager.plataforma.name == "Pattern0(Clone)" ? -4 : -8, at.x);
        Assert.InRange(at.y, 0.5f, 3);
        Assert.All(Manager.plataforma.GetComponentsInChildren<MovimentacaoPlataforma>(), p => Assert.InRange(p.velocidade, 3, 5));

        Manager.star.SetActive(false);
        // The star may take many next levels to reappear, so up to 200 are allowed before failing.
        for (var i = 0; i < 200 && !Manager.star.activeSelf; i++) Run("NextLevel OnTriggerEnter2D Boia");
        Assert.True(Manager.star.activeSelf);
    }

    [Fact]
    public void TheStarTriplesTheScoreForTenSeconds()
    {
        Run("Star OnTriggerEnter2D Pedra");
        Assert.True(Manager.star.activeSelf);
        Run("Star OnTriggerEnter2D Boia");
        Assert.True(Manager.b.activeSelf && !Manager.star.activeSelf);
        // 9.8 s is 490 frames, still inside the ten seconds; with the bonus, one next level adds 3
        // to the score.
        Run("NextLevel OnTriggerEnter2D Boia", "wait 9.8");
        Assert.Equal(1, Count("sound: bonusAudio"));
        Assert.Equal(3, Stat.score);
        Manager.star.SetActive(true);
        Run("Star OnTriggerEnter2D Boia", "wait 9.8");
        Assert.True(Manager.b.activeSelf);
        // Collecting the star again restarted its ten seconds, so 0.2 s more, ten frames, is what
        // ends it.
        Run("wait 0.2");
        Assert.False(Manager.b.activeSelf);
        Assert.Equal(1, Manager.onBonus);
    }

    [Fact]
    public void TimeDrainsIntoTheBar()
    {
        Stat.score = 7;
        Run("wait 1");
        // 0.898 is 0.102 below the full bar after 51 frames, Load's one plus fifty, which is 0.002
        // a frame.
        Assert.Equal(0.898f, Stat.playerTime, 4);
        Assert.Equal(Stat.playerTime, Get<Image>("TimeBar").fillAmount);
        Assert.Equal("7", Get<Text>("Score").text);
    }

    [Fact]
    public void AnEmptyBarLosesOnce()
    {
        // At that rate, 511 frames drain 1.022, more than the full bar, and the loss must be
        // signalled only once.
        Run("wait 10.2");
        Assert.True(Manager.loseScreen.activeSelf);
        Assert.Equal(1, Count("sound: loseAudio"));
        Assert.Equal(0, Get<Image>("TimeBar").fillAmount);
    }

    [Fact]
    public void RestartReloadsPrincipal()
    {
        var first = Manager;
        Run("R");
        Assert.Same(first, Manager);
        foreach (var restart in new[] { "R", "RestartButton RestartGame" })
        {
            Stat.score = 5;
            // The empty line steps one more frame, which gives the reloaded scene's scripts their
            // Start.
            Run("wait 10.2", restart, "");
            Assert.True(first == null && !Manager.loseScreen.activeSelf);
            Assert.Equal(0, Stat.score);
            Assert.Equal(1, Stat.playerTime, 2);
            first = Manager;
        }
        SceneManager.scenes.Remove("Principal");
        // With the scene unlisted, LoadScene throws, and Run prints its message instead of
        // failing.
        Run("wait 10.2", "R");
        Assert.Contains("build settings", output.ToString());
    }

    [Fact]
    public void ALostStoneIsReplaced()
    {
        var old = GameObject.Find("Pedra");
        // No clone exists after nine frames, the message's own plus eight more; one exists two
        // frames later.
        Run("Pedra OnBecameInvisible", "wait 0.16");
        Assert.Null(GameObject.Find("Pedra(Clone)"));
        Run("wait 0.04");
        Assert.True(old == null && Body("Pedra(Clone)").isKinematic);
        Assert.Equal(new Vector3(-1.74f, 0, 0), Body("Pedra(Clone)").transform.position);
    }

    [Fact]
    public void APlatformMovesAndWraps()
    {
        var platform = Body("Plataforma1");
        Assert.Equal(new Vector2(3, 0), platform.velocity);
        platform.GetComponent<MovimentacaoPlataforma>().velocidade = 0;
        platform.velocity = new Vector2(7, 7);
        // Setting the velocity by hand shows that the wrap moves the platform to x -10, keeping y
        // at 2, and leaves its velocity as it was.
        Run("Plataforma1 OnBecameInvisible");
        Assert.Equal(new Vector2(7, 7), platform.velocity);
        Assert.Equal(new Vector3(-10, 2, 0), platform.transform.position);
    }

    [Fact]
    public void TheWaveAndTheSurfaceMove()
    {
        Run("");
        Assert.Equal(-0.96f, GameObject.Find("Wave").transform.position.x, 4);
        var surface = GameObject.Find("Surface").transform.position;
        Assert.Equal(0.01 * Math.Sin(0.02), surface.x, 5);
        Assert.Equal(0.01 + 0.01 * Math.Cos(0.02), surface.y, 5);
    }

    [Fact]
    public void PLaunchesTheBuoy()
    {
        Run("P");
        Assert.Equal(new Vector2(0, 20), Body("Boia").velocity);
        Assert.Equal(1, Count("P"));
    }
}
