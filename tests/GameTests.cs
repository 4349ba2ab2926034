/*
 * Drives the game's scenes frame by frame through the stub engine. Each test registers the scenes,
 * loads one and sends keys, clicks or waits. It then reads the scene's objects, the static client
 * counter and the saved prefs. The helpers find objects by name, read an order or the player's
 * build by position and parent, and capture the printed sounds and effects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the start's scenes through the engine stand-in's frames, keys and clicks.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        // This runs before every test. The prefs file is deleted so saved rankings don't leak
        // between tests, and Quit is cleared because one test sets it.
        Escenas.Registrar();
        File.Delete("PlayerPrefs.txt");
        Time.timeScale = 1;
        Engine.Quit = false;
    }

    static void Load(string scene)
    {
        // LoadScene only marks the load; this frame builds the scene and runs Start.
        SceneManager.LoadScene(scene);
        Engine.Frame(0);
    }

    /// <summary>
    /// A zero-time frame carrying the name reaches OnMouseDown on an object of that name and any
    /// GUI button with that label.
    /// </summary>
    static void Click(string name) { Engine.Frame(0, KeyCode.None, name); }

    static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name); }

    /// <summary>
    /// The pieces of the shown order (x -5) or of the player's build under "solucion", first to last.
    /// </summary>
    static item[] Pieces(bool placed)
    {
        // The shown order's pieces sit at the root at x = -5. Both lists are ordered by z, highest
        // first, which reads as first to last piece.
        return Engine.Objects.Where(o => placed ? o.transform.parent == Find("solucion").transform : o.transform.parent == null && o.transform.position.x == -5)
            .OrderByDescending(o => o.transform.position.z).Select(o => o.GetComponent<item>()).ToArray();
    }

    static string Output(Action action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    [Fact]
    public void ButtonsLoadTheirScenesAndSalirQuits()
    {
        // Empezar is not an object in the menu scene, so that row tests a GUI button label.
        foreach ((string from, string button, string to) in new[] { ("menu", "Comenzar", "main"), ("menu", "Empezar", "main"), ("main", "verGameOver", "gameOver"), ("gameOver", "Retry", "main"), ("gameOver", "Menu", "menu") })
        {
            Load(from);
            Click(button);
            Assert.Equal(to, Engine.Scene, ignoreCase: true);
        }
        // The loop ends in the menu, where Salir lives.
        Click("Salir");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void PanelShowsCreditsAndSavedRanking()
    {
        PlayerPrefs.SetString("rangName0", "Ana");
        PlayerPrefs.SetInt("score0", 7);
        Load("menu");
        GameObject papiro = Find("papiro");
        Text texto = papiro.GetComponent<Text>();
        Click("Creditos");
        Assert.True(papiro.activeSelf && texto.enabled);
        Assert.StartsWith("Programadores\n", texto.text);
        Click("Cerrar");
        Assert.False(papiro.activeSelf || texto.enabled);
        Click("Ranking");
        Assert.True(papiro.activeSelf && texto.enabled);
        // Slots with no saved entry show an empty name and 0.
        Assert.Equal("1 Ana  7\n2   0\n3   0\n4   0\n5   0\n", texto.text);
    }

    [Fact]
    public void RightOrdersArePlacedAndCounted()
    {
        Load("main");
        // Several orders, so that the fourth step meets rows whose keys differ.
        for (int n = 1; n <= 10; n++)
        {
            item[] order = Pieces(false);
            for (int step = 0; step < 4; step++)
            {
                // The hint marker shows the step that the next key fills.
                Assert.True(Find("posit" + (step + 1)).activeSelf);
                Engine.Frame(0, order[step].key);
            }
            Assert.Equal(order.Select(p => p.name), Pieces(true).Select(p => p.name));
            Assert.Equal(n, GameLogig.clientes);
            // Half a second after a complete order, the build is cleared and a new order of four
            // fresh objects appears.
            Engine.Run(0.5f);
            Assert.Empty(Pieces(true));
            Assert.Equal(4, Pieces(false).Except(order).Count());
        }
    }

    [Fact]
    public void WrongKeyLosesTheOrderAndKeysWaitForTheNext()
    {
        Load("main");
        item[] order = Pieces(false);
        // Any key that differs from the first piece's key is wrong.
        string output = Output(() => Engine.Frame(0, order[0].key == KeyCode.Q ? KeyCode.W : KeyCode.Q));
        Assert.Contains("(sound: perder)", output);
        Assert.NotNull(Find("humo(Clone)"));
        // A right key a quarter second later is ignored, and the lost order stays shown.
        Engine.Frame(0.25f, order[0].key);
        Assert.Empty(Pieces(true));
        Assert.Equal(order, Pieces(false));
        // After half a second in all, a new order replaces the lost one without counting a client,
        // and keys work again.
        Engine.Run(0.25f);
        Assert.Equal(0, GameLogig.clientes);
        Assert.Empty(Pieces(false).Intersect(order));
        Engine.Frame(0, Pieces(false)[0].key);
        Assert.Single(Pieces(true));
    }

    [Fact]
    public void ColonPausesTimerAndInput()
    {
        Load("main");
        Text tiempo = Find("Temporizador").GetComponent<Text>();
        KeyCode first = Pieces(false)[0].key;
        // Colon pauses: for two seconds the timer stays at 60 and the key is ignored, and the
        // second Colon resumes.
        Engine.Frame(0, KeyCode.Colon);
        Engine.Run(2);
        Engine.Frame(0, first);
        Assert.Equal("Time: 60", tiempo.text);
        Assert.Empty(Pieces(true));
        Engine.Frame(0, KeyCode.Colon);
        Engine.Run(2);
        Engine.Frame(0, first);
        Assert.Equal("Time: 58", tiempo.text);
        Assert.Single(Pieces(true));
    }

    [Fact]
    public void TimerCountsDownToGameOver()
    {
        Load("main");
        // After 30.5 s the timer shows 29. After 60 s in all the scene is still main, and only the
        // next frame loads game over.
        Engine.Run(30.5f);
        Assert.Equal("Time: 29", Find("Temporizador").GetComponent<Text>().text);
        Engine.Run(29.5f);
        Assert.Equal("main", Engine.Scene);
        Engine.Frame(1 / 64f);
        Assert.Equal("gameOver", Engine.Scene);
    }

    [Fact]
    public void NameGoesIntoTheTopFive()
    {
        for (int i = 0; i < 5; i++)
        {
            PlayerPrefs.SetString("rangName" + i, "P" + i);
            // The saved scores are 9, 7, 5, 3 and 1. A score of 5 ties P2 and lands above it, P4
            // drops out and no sixth score is written.
            PlayerPrefs.SetInt("score" + i, 9 - 2 * i);
        }
        Load("gameOver");
        rankingInput ranking = Find("rankingInput").GetComponent<rankingInput>();
        GameLogig.clientes = 5;
        ranking.onNameEnter2("Ana");
        Assert.Equal(new[] { "P0", "P1", "Ana", "P2", "P3" }, Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetString("rangName" + i)));
        Assert.Equal(new[] { 9, 7, 5, 5, 3, 0 }, Enumerable.Range(0, 6).Select(i => PlayerPrefs.GetInt("score" + i)));
        Assert.False(ranking.ifield.activeSelf);
    }

    [Fact]
    public void NameEnterKeepsTheBestScore()
    {
        Load("gameOver");
        rankingInput ranking = Find("rankingInput").GetComponent<rankingInput>();
        GameLogig.clientes = 4;
        // An empty name saves nothing and keeps the input. A real name saves under the unnumbered
        // keys and destroys the input, and a lower later score leaves those keys unchanged.
        ranking.onNameEnter("");
        Engine.Frame(0);
        Assert.Contains(ranking.gameObject, Engine.Objects);
        Assert.Equal(0, PlayerPrefs.GetInt("score"));
        ranking.onNameEnter("Ana");
        Engine.Frame(0);
        Assert.DoesNotContain(ranking.gameObject, Engine.Objects);
        GameLogig.clientes = 3;
        ranking.onNameEnter("Bob");
        Assert.Equal("Ana", PlayerPrefs.GetString("rangName"));
        Assert.Equal(4, PlayerPrefs.GetInt("score"));
    }

    [Fact]
    public void SmokeLastsItsLifetimeAndMusicPlaysOnOneInstance()
    {
        Load("main");
        // The smoke copy appears at the given point and is gone after one second.
        Assert.Contains("(effect: humo(Clone))", Output(() => Find("correcto").GetComponent<Efects>().Explosion(new Vector3(1, 2, 0))));
        GameObject humo = Find("humo(Clone)");
        Assert.Equal(1, humo.transform.position.x);
        Engine.Run(0.5f);
        Assert.Contains(humo, Engine.Objects);
        Engine.Run(0.5f);
        Assert.DoesNotContain(humo, Engine.Objects);

        AudioClip clip = new AudioClip("musica");
        // Instance is one object whose AudioSource takes the clip and plays it.
        Assert.Contains("(sound: musica)", Output(() => MusicManager.Instance.Play(clip)));
        Assert.Same(MusicManager.Instance, MusicManager.Instance);
        Assert.Same(clip, MusicManager.Instance.gameObject.GetComponent<AudioSource>().clip);
    }
}
