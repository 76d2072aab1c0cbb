// Plays the Unity player's part: builds the scenes' objects, wires them, feeds keys, runs frames.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// How many entries of SceneManager.loads have already been printed, so each load is printed once.
int loadsShown = 0;

// Runs one frame of one second, then prints every load recorded since the last call and moves
// loadsShown past it.
void Frame()
{
    PlayerLoop.Frame(1f);
    for (; loadsShown < SceneManager.loads.Count; loadsShown++)
    {
        Console.WriteLine("Scene loaded: " + SceneManager.loads[loadsShown]);
    }
}

// LoadScene only records the load here; it is printed by the first Frame call below, and the
// menu's objects stay live.
Scenes.Menu().LoadScene("Room");
Console.WriteLine("Intro playing: " + GameObject.Find("Main Camera").GetComponent<UnityEngine.Video.VideoPlayer>().isPlaying);
MosquitoController mosquito = Scenes.Room();
// Nothing resets this axis, so it stays held for every later frame, the typing loop included.
Input.axes["Vertical"] = 1f;
// Each frame lasts one second, so the printed z shows how far the mosquito moves per second of
// flight.
for (int i = 0; i < 3; i++)
{
    Frame();
    Console.WriteLine("Mosquito flies to z = " + mosquito.transform.position.z);
}
// Physics: the mosquito touches the human.
mosquito.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("Human") });
// This frame prints the load that the landing triggers.
Frame();
// The code word comes from the first argument or defaults to "bite". The Character picks its words
// in its Start, which runs on the first frame.
GameController game = Scenes.Round(args.Length > 0 ? args[0] : "bite", "blood", "itch", "elbow");
string line;
// Until the input ends or a scene replaces the round.
while (SceneManager.loads[^1].mode == LoadSceneMode.Additive && (line = Console.ReadLine()) != null)
{
    Input.inputString = line;
    // An empty line runs a frame with no key down, which lets time pass for word emission without
    // typing.
    Input.anyKeyDown = line.Length > 0;
    Frame();
    // Shows the word being typed, the letters typed so far, the words on screen and the words left
    // for the code word.
    Console.WriteLine(game.activeWord.text + " | typed: " + game.typedWord.text + " | on screen: "
        + string.Join(" ", Scenes.WordsOnScreen()) + " | code words: " + game.codeWord.text.Replace('\n', ' '));
}

// The objects each scene holds, wired as the inspector would.
public static class Scenes
{
    /// <summary>
    /// The menu's intro object is created before the menu, so its Awake runs first.
    /// </summary>
    public static LoadOnClick Menu()
    {
        new GameObject("Main Camera");
        new GameObject("Intro").AddComponent<Video>();
        LoadOnClick menu = new GameObject("Menu").AddComponent<LoadOnClick>();
        menu.loadingImage = new GameObject("Loading");
        menu.loadingImage.SetActive(false);
        return menu;
    }

    public static MosquitoController Room()
    {
        GameObject human = new GameObject("Human") { tag = "Character" };
        human.AddComponent<Animator>();
        human.AddComponent<RandomAnimation>();
        GameObject mosquito = new GameObject("Mosquito");
        mosquito.AddComponent<Rigidbody>();
        mosquito.AddComponent<Animator>();
        MosquitoController controller = mosquito.AddComponent<MosquitoController>();
        controller.fireworks = mosquito.AddComponent<ParticleSystem>();
        controller.speed = 2f;
        return controller;
    }

    // The typing round, scene "GGJ".
    public static GameController Round(string codeWord, params string[] words)
    {
        // The prefab has no parent, so WordsOnScreen never lists it, only objects that get one.
        GameObject wordPrefab = new GameObject("Word");
        wordPrefab.AddComponent<Text>();
        wordPrefab.AddComponent<ToDelete>();
        GameObject hacked = new GameObject("Hacked");
        // Character.Start reads GetComponent<FailSafe>().words, so FailSafe has to be on the same
        // object when the first frame runs.
        hacked.AddComponent<FailSafe>();
        Character character = hacked.AddComponent<Character>();
        character.codeWord = codeWord;
        // words is a list only because Attach replaced the null public field with an empty one.
        character.words.AddRange(words);
        hacked.AddComponent<PlayerInput>().character = character;
        GameController game = hacked.AddComponent<GameController>();
        game.activeWord = new GameObject("Active").AddComponent<Text>();
        game.wordQueue = new GameObject("Queue").AddComponent<Text>();
        game.codeWord = new GameObject("Code").AddComponent<Text>();
        game.typedWord = new GameObject("Typed").AddComponent<Text>();
        game.textObject = wordPrefab;
        game.instPos = new GameObject("Canvas").transform;
        game.activeCharacter = character;
        return game;
    }

    /// <summary>
    /// Every live object whose transform has a parent counts, and its Text gives the word.
    /// </summary>
    public static string[] WordsOnScreen() => GameObject.live.Where(o => o.transform.parent != null).Select(o => o.GetComponent<Text>().text).ToArray();
}
