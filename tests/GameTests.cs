/*
 * xUnit tests drive the game scripts through the scenes Scenes builds, run frames with PlayerLoop
 * and read results from the static lists the engine classes keep: live objects, recorded loads,
 * FMOD instances and animator parameters. The constructor empties objects, loads and axes before
 * each test. RuntimeManager.instances and Time.time carry over, so tests read only the newest
 * instance.
 */
using FMOD.Studio;
using FMODUnity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Xunit;

// One class, so tests run one at a time over the stand-in's static state.
public class GameTests
{
    public GameTests()
    {
        GameObject.live.Clear();
        SceneManager.loads.Clear();
        Input.axes.Clear();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Frame(1f);
        }
    }

    /// <summary>
    /// Sets the keys for one frame with anyKeyDown on, then clears the flag; inputString keeps its
    /// value.
    /// </summary>
    static void Press(string keys)
    {
        Input.inputString = keys;
        Input.anyKeyDown = true;
        Frames(1);
        Input.anyKeyDown = false;
    }

    [Fact]
    public void Flight_AxesPushTheMouseTurnsPitchHeldAt90()
    {
        MosquitoController mosquito = Scenes.Room();
        Rigidbody body = mosquito.GetComponent<Rigidbody>();
        Input.axes["Vertical"] = 1f;
        Input.axes["Horizontal"] = 1f;
        Frames(1);
        // Vertical moves the body towards +z and Horizontal towards −x. Position changes in that
        // same frame because FixedUpdate runs before velocity is applied.
        Assert.True(body.velocity.z > 0 && body.velocity.x < 0 && mosquito.transform.position.z > 0);
        // The newest FMOD instance carries the body's speed as "bug_speed".
        Assert.Equal(body.velocity.magnitude, RuntimeManager.instances[^1].parameters["bug_speed"]);
        Input.axes["Mouse Y"] = 1f;
        Frames(20);
        // After 20 frames of Mouse Y, forward points straight down within three decimals: the
        // pitch stops at 90 degrees.
        Assert.Equal(-1f, mosquito.transform.forward.y, 3);
    }

    [Fact]
    public void Landing_OnACharacterStopsFlightAndLoadsTheRound()
    {
        MosquitoController mosquito = Scenes.Room();
        // The wall is untagged, so touching it must load nothing.
        mosquito.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Wall") });
        Assert.Empty(SceneManager.loads);
        mosquito.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("Human") });
        Input.axes["Vertical"] = 1f;
        // Vertical stays held, yet z must stay 0 over two frames once the mosquito is hacking.
        Frames(2);
        Assert.True((bool)mosquito.GetComponent<Animator>().parameters["isHacking"]);
        Assert.Equal(0f, mosquito.transform.position.z);
        Assert.Equal(("GGJ", LoadSceneMode.Additive), Assert.Single(SceneManager.loads));
    }

    [Fact]
    public void Round_EmitsAWordEvery5SecondsUntilAllAreOut()
    {
        GameController game = Scenes.Round("bite", "blood", "itch", "elbow");
        Frames(1);
        // The first frame's Start lists the words in code-word order, with "topaz" standing for t.
        Assert.Equal("blood\nitch\ntopaz\nelbow", game.codeWord.text);
        Assert.Empty(Scenes.WordsOnScreen());
        // By t = 6 s one word is out, and by t = 31 s all four, in the order of the code word.
        Frames(5);
        Assert.Equal(new[] { "blood" }, Scenes.WordsOnScreen());
        Frames(25);
        Assert.Equal(new[] { "blood", "itch", "topaz", "elbow" }, Scenes.WordsOnScreen());
    }

    [Fact]
    public void Typing_CompletesWordsAndTheLimitFries()
    {
        // Builds a second mosquito that is destroyed below, to check that only live objects react.
        MosquitoController unloaded = Scenes.Room();
        MosquitoController mosquito = Scenes.Room();
        GameController game = Scenes.Round("bite", "blood", "itch", "elbow");
        Frames(6);
        // A mosquito and a word whose scenes were unloaded.
        Object.Destroy(unloaded.gameObject);
        // Neither destruction may count as a lost word: loads must stay empty until the bad keys
        // below.
        Object.Destroy(Object.Instantiate(game.textObject, default, default));
        Press("blo");
        Assert.Equal("Word typing: blood blo", game.activeWord.text + " " + game.typedWord.text);
        Press("od");
        Assert.Empty(Scenes.WordsOnScreen());
        Assert.Equal("itch\ntopaz\nelbow", game.codeWord.text);
        // "itch" is not on screen yet.
        Press("i");
        Assert.True(mosquito.fireworks.isPlaying && !unloaded.fireworks.isPlaying);
        Assert.Empty(SceneManager.loads);
        // Two more bad keys reach the limit of three, which must load scene "3" as Single and fade
        // out the newest sound.
        Press("xx");
        Assert.Contains(("3", LoadSceneMode.Single), SceneManager.loads);
        Assert.Equal(STOP_MODE.ALLOWFADEOUT, RuntimeManager.instances[^1].stopMode);
    }

    [Fact]
    public void LostWord_SlapsTheMosquito()
    {
        Scenes.Round("bite", "blood");
        Frames(6);
        // Losing the untyped word must slap, which also ends the round with the "3" load.
        GameObject.Find("Word(Clone)").GetComponent<ToDelete>().KillMe();
        Assert.Empty(Scenes.WordsOnScreen());
        Assert.Contains(("3", LoadSceneMode.Single), SceneManager.loads);
    }

    [Fact]
    public void RandomAnimation_IdlesThenMoves1To3()
    {
        Scenes.Room();
        Animator animator = GameObject.Find("Human").GetComponent<Animator>();
        Frames(1);
        // The first frame gives 0, and the next must pick an animation from 1 to 3.
        Assert.Equal(0, animator.parameters["switch"]);
        Frames(1);
        Assert.InRange((int)animator.parameters["switch"], 1, 3);
    }

    [Fact]
    public void Menu_PlaysTheIntroAndLoadsScenes()
    {
        LoadOnClick menu = Scenes.Menu();
        // No frame has run, so the intro must start during Awake.
        Assert.True(GameObject.Find("Main Camera").GetComponent<VideoPlayer>().isPlaying);
        menu.LoadScene("Room");
        Assert.True(menu.loadingImage.activeSelf);
        new GameObject("Back").AddComponent<SceneController>().GoToScene("Menu");
        Assert.Equal(new[] { ("Room", LoadSceneMode.Single), ("Menu", LoadSceneMode.Single) }, SceneManager.loads);
    }

    [Fact]
    public void EventBus_FiresPerListeningStopsAndIgnoresUnknown()
    {
        int calls = 0;
        UnityAction count = () => calls++;
        EventBus.StartListening("test", count);
        // Listening twice adds the handler twice, so one trigger counts two calls.
        EventBus.StartListening("test", count);
        EventBus.TriggerEvent("test");
        Assert.Equal(2, calls);
        EventBus.StopListening("test", count);
        EventBus.StopListening("test", count);
        // Two stops remove both registrations, and stopping or triggering an unknown name does
        // nothing.
        EventBus.StopListening("unknown", count);
        EventBus.TriggerEvent("test");
        EventBus.TriggerEvent("unknown");
        Assert.Equal(2, calls);
    }
}
