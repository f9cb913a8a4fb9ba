using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the game in a console. It does the part of the game scene and of Unity: it creates the
/// scene's objects, wires every public field of GameMaster, runs the frames, turns each typed line
/// into button presses and prints the screen that is shown.
/// </summary>
public class ConsoleHost
{
    private const string GameScene = "GameScene";
    private static readonly string[] choiceButtons = { "a", "b", "c", "d" };

    /// <summary>
    /// One screen of GameMaster: the fields under one [Header], its game object and its texts.
    /// </summary>
    private class Screen
    {
        public string title;
        public GameObject root;
        public List<Text> texts = new List<Text>();
    }

    public readonly GameMaster gameMaster;
    private readonly List<Screen> screens = new List<Screen>();
    private string printedScreen;

    public static void Main()
    {
        new ConsoleHost().Play(Console.In);
    }

    /// <summary>
    /// Sets up the scene: GameInfoContainer wakes first, then TextManager and MusicManager, then
    /// GameMaster with every public field filled.
    /// </summary>
    public ConsoleHost()
    {
        SceneManager.LoadScene(GameScene);
        new GameObject("GameInfoContainer").AddComponent<GameInfoContainer>();
        new GameObject("TextManager").AddComponent<TextManager>();
        GameObject music = new GameObject("MusicManager");
        MusicManager musicManager = music.AddComponent<MusicManager>();
        musicManager.audioSource = music.AddComponent<AudioSource>();
        musicManager.buttonSoundPositive = new AudioClip { name = "button_positive" };

        gameMaster = new GameObject("GameMaster").AddComponent<GameMaster>();
        Screen screen = null;
        foreach (FieldInfo field in typeof(GameMaster).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            HeaderAttribute header = field.GetCustomAttribute<HeaderAttribute>();
            if (header != null)
            {
                screen = new Screen { title = header.header };
                screens.Add(screen);
            }
            if (field.FieldType == typeof(GameObject))
            {
                screen.root = new GameObject(field.Name);
                field.SetValue(gameMaster, screen.root);
            }
            else if (field.FieldType == typeof(Text))
            {
                Text text = NewText(field.Name);
                field.SetValue(gameMaster, text);
                screen.texts.Add(text);
            }
        }

        QuestionScreen questionScreen = new GameObject("questionScreen").AddComponent<QuestionScreen>();
        questionScreen.messageBox = new GameObject("message box");
        questionScreen.messageText = NewText("messageText");
        questionScreen.rouletteBox = new GameObject("roulette box");
        questionScreen.tableTurnBox = new GameObject("table-turn box");
        gameMaster.questionScreen = questionScreen;

        PortraitManager portraitManager = new GameObject("portraitManager").AddComponent<PortraitManager>();
        portraitManager.portraitImage = new GameObject("portrait").AddComponent<Image>();
        foreach (Player player in GameInfoContainer.instance.GetSortedPlayers())
        {
            portraitManager.portraits.Add(new Sprite { name = player.name });
        }
        gameMaster.portraitManager = portraitManager;
    }

    private static Text NewText(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    /// <summary>
    /// Runs the first frame, then one frame per line, until the input ends or a scene is loaded.
    /// </summary>
    public void Play(TextReader input)
    {
        RunFrame();
        string line;
        while (SceneManager.loadedScene == GameScene && (line = input.ReadLine()) != null)
        {
            Step(line);
        }
    }

    /// <summary>
    /// Presses the buttons named in the line, all within one frame, then runs that frame. An empty
    /// line presses next.
    /// </summary>
    public void Step(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        foreach (string word in words.Length == 0 ? new[] { "next" } : words)
        {
            Press(word);
        }
        RunFrame();
        Input.SetKey(KeyCode.Escape, false);
    }

    private void Press(string word)
    {
        if (word == "esc")
        {
            Input.SetKey(KeyCode.Escape, true);
            return;
        }

        Screen screen = ShownScreen();
        Action[] choices = { gameMaster.ChooseA, gameMaster.ChooseB, gameMaster.ChooseC, gameMaster.ChooseD };
        int choice = Array.IndexOf(choiceButtons, word);
        Action button = IsChoiceScreen(screen) ? (choice >= 0 && choice < screen.texts.Count ? choices[choice] : null)
                                               : (word == "next" ? gameMaster.Advance : null);
        if (button == null)
        {
            Console.WriteLine("There is no button \"" + word + "\" here.");
            return;
        }
        gameMaster.PlayButtonSoundPositive();
        button();
    }

    private void RunFrame()
    {
        MonoBehaviour.RunFrame();
        string shown = Render(ShownScreen());
        if (shown != printedScreen)
        {
            printedScreen = shown;
            Console.Write(shown);
        }
        if (SceneManager.loadedScene != GameScene)
        {
            Console.WriteLine("Scene loaded: " + SceneManager.loadedScene);
        }
    }

    private Screen ShownScreen()
    {
        return screens.First(screen => screen.root != null && screen.root.activeSelf);
    }

    private bool IsChoiceScreen(Screen screen)
    {
        return screen.root == gameMaster.twoChoiceScreen || screen.root == gameMaster.threeChoiceScreen || screen.root == gameMaster.fourChoiceScreen;
    }

    private string Render(Screen screen)
    {
        StringWriter output = new StringWriter();
        output.WriteLine();
        output.WriteLine("== " + screen.title + " ==");
        if (IsChoiceScreen(screen))
        {
            QuestionScreen question = gameMaster.questionScreen;
            GameObject box = new[] { question.messageBox, question.rouletteBox, question.tableTurnBox }.First(b => b.activeSelf);
            output.WriteLine(box == question.messageBox ? question.messageText.text : "[" + box.name + "]");
            for (int i = 0; i < screen.texts.Count; i++)
            {
                output.WriteLine("  " + choiceButtons[i] + ") " + Describe(screen.texts[i]));
            }
            return output.ToString();
        }

        foreach (Text text in screen.texts.Where(text => !string.IsNullOrEmpty(text.text)))
        {
            output.WriteLine("  " + Describe(text));
        }
        if (screen.root == gameMaster.passThePhoneScreen)
        {
            output.WriteLine("  [portrait: " + gameMaster.portraitManager.portraitImage.sprite.name + "]");
        }
        return output.ToString();
    }

    /// <summary>
    /// A text, with its colour where it is not the default.
    /// </summary>
    private static string Describe(Text text)
    {
        Color color = text.color;
        return color == TextManager.defaultTextColor ? text.text
            : text.text + "  (#" + ToHex(color.r) + ToHex(color.g) + ToHex(color.b) + ")";
    }

    private static string ToHex(float channel)
    {
        return ((int)Math.Round(channel * 255)).ToString("X2");
    }
}
