// The console program that plays the Unity player's part: it sets the screen and the data folder, loads scene 0,
// then runs the commands it reads from standard input, one a line, until `quit` or the end of input.
using System;
using System.Globalization;
using System.IO;
using TMPro;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int dataAt = Array.IndexOf(args, "--data");
        string data = dataAt >= 0 && dataAt + 1 < args.Length
            ? args[dataAt + 1]
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "_ymbab");
        Application.persistentDataPath = Path.GetFullPath(data);
        Directory.CreateDirectory(Application.persistentDataPath);
        bool portrait = Array.IndexOf(args, "--portrait") >= 0;
        // As the Unity player does at its start, the window and display mode that the game last saved in PlayerPrefs,
        // else the game's own default window; portrait plays on a phone's screen.
        string prefs = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        string[] saved = File.Exists(prefs) ? File.ReadAllLines(prefs) : new string[0];
        Screen.width = portrait ? 720 : Saved(saved, "Screenmanager Resolution Width", 1120);
        Screen.height = portrait ? 1280 : Saved(saved, "Screenmanager Resolution Height", 700);
        Screen.fullScreen = Saved(saved, "Screenmanager Is Fullscreen mode", 0) == 1;

        GameStart.AddScenes();
        PlayerLoop.Boot(0);
        PlayerLoop.Frame();
        string line;
        while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "quit")
            {
                break;
            }
            try
            {
                Run(words);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("? " + line + " (" + e.Message + ")");
            }
        }
        return 0;
    }

    private static void Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                PlayerLoop.Run(Number(words[1]));
                break;
            case "tap":
                Touch(words[1], () => FingerGestures.Up(true, FingerGestures.SwipeDirection.None));
                break;
            case "drag":
                Touch(words[1], () =>
                {
                    Vector3 start = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    for (int i = 1; i <= 10; i++)
                    {
                        Vector3 at = start + new Vector3(Number(words[2]), Number(words[3]), 0f) * (i / 10f);
                        FingerGestures.Move(Camera.main.WorldToScreenPoint(at));
                        PlayerLoop.Frame();
                    }
                    FingerGestures.Up(false, FingerGestures.SwipeDirection.None);
                });
                break;
            case "swipe":
                FingerGestures.SwipeDirection direction = (FingerGestures.SwipeDirection)Enum.Parse(typeof(FingerGestures.SwipeDirection), words[2], true);
                Touch(words[1], () =>
                {
                    Vector2 step = direction == FingerGestures.SwipeDirection.Left ? new Vector2(-40f, 0f)
                        : direction == FingerGestures.SwipeDirection.Right ? new Vector2(40f, 0f)
                        : direction == FingerGestures.SwipeDirection.Up ? new Vector2(0f, 40f) : new Vector2(0f, -40f);
                    for (int i = 1; i <= 3; i++)
                    {
                        FingerGestures.Move((Vector2)Input.mousePosition + step);
                        PlayerLoop.Frame();
                    }
                    FingerGestures.Up(false, direction);
                });
                break;
            case "key":
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
                Input.PressKey(key);
                PlayerLoop.Frame();
                Input.ReleaseKey(key);
                PlayerLoop.Frame();
                break;
            case "wheel":
                Input.SetAxis("Mouse ScrollWheel", Number(words[1]));
                PlayerLoop.Frame();
                break;
            case "pinch":
                float part = Number(words[1]) / 3f;
                FingerGestures.Pinch(part, GestureRecognitionState.Started);
                PlayerLoop.Frame();
                FingerGestures.Pinch(part, GestureRecognitionState.InProgress);
                PlayerLoop.Frame();
                FingerGestures.Pinch(part, GestureRecognitionState.InProgress);
                PlayerLoop.Frame();
                FingerGestures.Pinch(0f, GestureRecognitionState.Ended);
                PlayerLoop.Frame();
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("? unknown command " + words[0]);
                break;
        }
    }

    // The finger goes down on the named object's collider (or its position), then the rest of the gesture runs.
    private static void Touch(string name, Action rest)
    {
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("no active object called " + name);
            return;
        }
        Collider collider = target.GetComponent<Collider>();
        Vector3 at = collider != null ? collider.bounds.center : target.transform.position;
        Vector3 screen = Camera.main.WorldToScreenPoint(at);
        if (screen.x < 0f || screen.x > Screen.width || screen.y < 0f || screen.y > Screen.height)
        {
            Console.WriteLine(name + " is off screen");
            return;
        }
        FingerGestures.Down(screen);
        PlayerLoop.Frame();
        rest();
        PlayerLoop.Frame();
    }

    private static void Show()
    {
        Camera camera = Camera.main;
        Console.WriteLine("scene: " + Application.loadedLevelName);
        if (camera != null)
        {
            tk2dCamera zoom = camera.GetComponent<tk2dCamera>();
            Console.WriteLine("camera: " + camera.transform.position + " zoom " + (zoom != null ? zoom.ZoomFactor : 1f).ToString("0.00", CultureInfo.InvariantCulture));
        }
        ShowTexts<TextMeshPro>(text => text.color.a > 0f ? text.text : "");
        ShowTexts<tk2dTextMesh>(mesh => mesh.text);
    }

    // Every active text of one kind whose renderer draws it, as `NAME: text`, oldest first.
    private static void ShowTexts<T>(Func<T, string> visibleText) where T : Component
    {
        T[] texts = UnityEngine.Object.FindObjectsOfType<T>();
        Array.Reverse(texts);
        foreach (T text in texts)
        {
            Renderer renderer = text.GetComponent<Renderer>();
            string shown = visibleText(text);
            if ((renderer == null || renderer.enabled) && shown != "")
            {
                Console.WriteLine(text.name + ": " + shown.Replace("\n", "\\n"));
            }
        }
    }

    private static int Saved(string[] saved, string key, int otherwise)
    {
        string line = Array.Find(saved, l => l.StartsWith(key + "="));
        return line != null ? int.Parse(line.Substring(key.Length + 1), CultureInfo.InvariantCulture) : otherwise;
    }

    private static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
