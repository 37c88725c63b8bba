/*
 * Registers a builder for the scene "Principal", loads it and steps one frame, so the live scripts
 * have run Start and one Update before any input arrives. Build creates the objects by hand and
 * wires their fields. Add makes a positioned object with one component, Stone makes a kinematic
 * stone bound to the buoy, and Pattern makes a root holding a NextLevel trigger and two platforms.
 * Objects made with prefab true stay out of the scene's roots, so they serve as templates for
 * Instantiate rather than as live objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The scene "Principal", built in code as the engine's scene file would hold it.
public static class Principal
{
    // Lists the scene in the build settings, loads it, runs a frame.
    public static void Load()
    {
        // Assigning instead of adding lets Load run again, as every test does, without a
        // duplicate-key error.
        SceneManager.scenes["Principal"] = Build;
        SceneManager.LoadScene("Principal");
        Engine.Frame(0.02f);
    }

    static void Build()
    {
        // The buoy sits at (-1.74, -1), straight below the stone's (-1.74, 0).
        var boia = Add<Collider2D>("Boia", -1.74f, -1).gameObject;
        boia.AddComponent<Rigidbody2D>();
        Stone(boia, false);

        var agua = Add<AguaComportamento>("Agua");
        agua.gameObject.AddComponent<Collider2D>();
        agua.boia = boia;
        agua.boiaUp = Add<AudioSource>("boiaUp");
        agua.waterSplash = Add<AudioSource>("waterSplash");
        var wave = Add<WaveMovementation>("Wave", -1, -1.5f);
        wave.velocity = 1;
        agua.wave = wave.gameObject;
        Add<WaterMovementation>("Surface").velocity = 0.01f;

        var spawner = Add<Spawner>("Spawner");
        spawner.patternList = new[] { Pattern("Pattern0", true), Pattern("Pattern1", true) };
        // This second stone is a template outside the scene; the tests expect a lost stone to come
        // back as Pedra(Clone) at the same place.
        spawner.pedra = Stone(boia, true);

        var stat = Add<PlayerStat>("PlayerStat");
        stat.playerTime = 1;
        stat.decreaseVelocity = 10;

        var ui = Add<UiManager>("UiManager");
        ui.timeBar = Add<Image>("TimeBar").gameObject;
        ui.score = Add<Text>("Score");

        var gm = Add<GameManager>("GameManager");
        gm.bonusAudio = Add<AudioSource>("bonusAudio");
        gm.nextLevelAudio = Add<AudioSource>("nextLevelAudio");
        gm.loseAudio = Add<AudioSource>("loseAudio");
        gm.b = new GameObject("X3");
        gm.b.SetActive(false);
        gm.loseScreen = new GameObject("LoseScreen");
        gm.loseScreen.SetActive(false);
        // As a child of the inactive lose screen, the button is not live, so messages sent to it
        // are ignored until that screen is shown.
        gm.restartButton = Add<Restart>("RestartButton", 0, 0, gm.loseScreen);
        gm.plataforma = Pattern("Pattern", false);
        // Moving the root shifts its children by (-4, 2): the trigger goes from (2, 1) to (-2, 3),
        // and the platforms from (3, 0) and (6, 0) to (-1, 2) and (2, 2).
        gm.plataforma.transform.position = new Vector3(-4, 2, 0);
        gm.star = Add<Bonus>("Star").gameObject;
        gm.star.AddComponent<Collider2D>();
    }

    static T Add<T>(string name, float x = 0, float y = 0, GameObject parent = null) where T : Component
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        if (parent != null) o.transform.parent = parent.transform;
        return o.AddComponent<T>();
    }

    static GameObject Stone(GameObject boia, bool prefab)
    {
        var stone = new GameObject("Pedra", prefab);
        stone.transform.position = new Vector3(-1.74f, 0, 0);
        stone.AddComponent<StoneController>().boia = boia;
        stone.AddComponent<Collider2D>();
        var rb = stone.AddComponent<Rigidbody2D>();
        rb.isKinematic = true;
        rb.gravityScale = 2;
        return stone;
    }

    // A pattern: its NextLevel trigger and two moving platforms that wrap to x -10.
    static GameObject Pattern(string name, bool prefab)
    {
        var root = new GameObject(name, prefab);
        Add<NextLevel>("NextLevel", 2, 1, root).gameObject.AddComponent<Collider2D>();
        for (int i = 1; i <= 2; i++)
        {
            var platform = Add<MovimentacaoPlataforma>("Plataforma" + i, 3 * i, 0, root);
            platform.gameObject.AddComponent<Rigidbody2D>();
            platform.velocidade = 3;
            platform.x = -10;
        }
        return root;
    }
}
