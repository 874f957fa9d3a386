/*
 * Reads commands from the console and runs the game one command at a time: Main calls Start once,
 * then passes each line of standard input to Do until input ends. Start must come first, since it
 * sets the prefs file, the 800x480 screen and the Android platform before Mainmenu loads, and
 * every command in Do acts on whatever scene Player then holds. OpenStore finds a loaded
 * Store_AirStrike and opens it the same way a store button does.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the Unity player's part: starts the game, then runs one typed command a line.
/// </summary>
public static class Host {

    public static void Main(string[] args) {
        // The first argument, if there is one, names the prefs file; otherwise PlayerPrefs.txt is
        // used, relative to the working directory.
        Start(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
        string line;
        while ((line = Console.ReadLine()) != null) Do(line);
    }

    /// <summary>800x480 on Android, settings in prefsPath, the audio objects made once, then Mainmenu.</summary>
    public static void Start(string prefsPath) {
        PlayerPrefs.path = prefsPath;
        Screen.SetResolution(800, 480, true);
        Application.platform = RuntimePlatform.Android;
        Scenes.Register();
        // The guard means a repeated Start finds the existing active __MusicGame and does not make
        // a second music and sound pair.
        if (GameObject.Find("__MusicGame") == null) {
            Scenes.Make<MusicGame>("__MusicGame", music => music.gameObject.AddComponent<AudioSource>());
            Scenes.Make<SoundsGame>("__SoundsGame", sounds => sounds.gameObject.AddComponent<AudioSource>());
        }
        Player.Load("Mainmenu");
    }

    public static void Do(string line) {
        // RemoveEmptyEntries lets words be separated by several spaces; a blank line gives an
        // empty array, which FirstOrDefault turns into null, so the null case does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Parsing uses the invariant culture so that 0.5 reads the same under any locale; a
        // missing word throws IndexOutOfRangeException, which the catch below reports.
        Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
        try {
            switch (words.FirstOrDefault()) {
                case null: break;
                case "load": Player.Load(words[1]); break;
                case "click": Player.Frame(new Vector2(number(1), number(2))); break;
                case "key": Player.Frame(null, Enum.Parse<KeyCode>(words[1])); break;
                // The count is truncated to an int, so "frames 2.9" runs 2 frames and a zero or
                // negative count runs none.
                case "frames": for (int i = (int)number(1); i > 0; i--) Player.Frame(); break;
                case "screen": Screen.SetResolution((int)number(1), (int)number(2), true); break;
                case "store": OpenStore(); break;
                case "fade":
                    // Each fade command makes a new PainFade that serves as its own painFadeObj;
                    // for example, "fade 1" fades red over one second.
                    Scenes.Make<PainFade>("PainFade", fade => fade.painFadeObj = fade.gameObject).FadeIn(Color.red, number(1));
                    break;
                case "draw": foreach (Drawn d in Player.drawn) Console.WriteLine(d); break;
                case "objects":
                    foreach (GameObject o in Player.objects)
                        Console.WriteLine(o.name + " " + o.transform.position + " " + o.transform.rotation + " ["
                            + string.Join(", ", o.GetComponents<Component>().Skip(1)) + "]" + (o.activeSelf ? "" : " inactive"));
                    break;
                default:
                    Console.WriteLine("commands: load SCENE | click X Y | key Escape | frames N | screen W H | store | fade SECONDS | draw | objects");
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
            // Only parse and lookup errors end up here (Enum.Parse throws ArgumentException for an
            // unknown key name); any other exception from the game propagates out of Main.
            Console.WriteLine("bad command: " + line);
        }
    }

    /// <summary>As the menu's or the pause screen's store button would.</summary>
    static void OpenStore() {
        // If several objects hold a store, the first in Player.objects order is used.
        Store_AirStrike store = Player.objects.Select(o => o.GetComponent<Store_AirStrike>()).FirstOrDefault(s => s != null);
        if (store == null) {
            Console.WriteLine("no store in " + Application.loadedLevelName);
            return;
        }
        // An activityPlayer means the store was opened during play, so time is paused by setting
        // timeScale to 0; otherwise the main menu owns the store and time keeps running.
        if (store.activityPlayer != null) {
            store.activityPlayer.isStoreActive = true;
            Time.timeScale = 0;
        }
        else store.mainmenu.isStoreActive = true;
        store.store_popup.SetActive(true);
    }
}
