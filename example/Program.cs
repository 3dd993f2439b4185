// Plays the Unity engine's part for the scripts in src/: builds the two scenes as the editor would,
// then feeds the menu's buttons, keys, contacts and time from standard input, one command a line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Run and Show look objects up by the names given here, so these names are what commands and tests
/// refer to.
/// </summary>
public static class Program
{
    // The scenes in the build settings, each object set up as in the Inspector.
    public static void RegisterScenes()
    {
        // The menu scene holds a single object named "menu" that carries the meny script. Run
        // finds the script through that object, so start and quit work only while this scene is
        // loaded.
        Engine.scenes["meny"] = () => new GameObject("menu").AddComponent<meny>();
        Engine.scenes["gamjam"] = () =>
        {
            // Place takes a name, a tag, an x position, a trigger flag and an optional sprite. The
            // names are what Run's touch command and the tests pass to GameObject.Find.
            var player = Place("player", "Player", 0, false);
            player.AddComponent<Rigidbody2D>();
            var movment = player.AddComponent<Movment>();
            movment.moveSpeed = 5;
            movment.jumpHeight = 8;
            // Place puts every object at y 0, so the ground is moved down to (0, -1) afterwards.
            Place("ground", "ground", 0, false).transform.position = new Vector3(0, -1, 0);
            // The script only holds the checkpoint's second sprite; the tests expect the renderer
            // to show "flag-checked" once the player touches it.
            Place("checkpoint", "ChekPoint", 10, true, "flag").AddComponent<CheckPoint>().Checked = new Sprite { name = "flag-checked" };
            Place("spikes", "Spikes", 15, false);
            // Each Label is a separate object with an empty Text, so Show lists it only once a
            // script writes into it.
            Place("dog", "Untagged", 20, true, "dog").AddComponent<Dog>().bestFrind = Label("dogText");
            Place("obstacle", "Untagged", 30, false, "rock").AddComponent<obsticale>().leaving = Label("obstacleText");
            Place("bork", "Untagged", 40, true, "bork").AddComponent<Bork>().BORK = Label("borkText");
            Place("goal", "Untagged", 50, true, "goal").AddComponent<Goal>().endLable = Label("goalText");
        };
    }

    static GameObject Place(string name, string tag, float x, bool trigger, string sprite = null)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, 0, 0);
        // Engine.Touch reads isTrigger from the colliders of both objects, so every placed object
        // gets one.
        o.AddComponent<Collider2D>().isTrigger = trigger;
        if (sprite != null)
        {
            o.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
        }
        return o;
    }

    static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    public static void Main()
    {
        // The scenes must be registered first, or LoadScene only prints that the menu is not in
        // the build settings.
        RegisterScenes();
        SceneManager.LoadScene("meny");
        string line;
        // The loop ends at the end of input, or as soon as quitting from the menu sets
        // Engine.quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // Splitting drops empty entries, so extra spaces don't matter. A rejected command
            // prints "unknown" and calls nothing; any other prints the new state.
            Console.WriteLine(Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) ? Show() : "unknown");
        }
    }

    static bool Run(string[] words)
    {
        var menu = GameObject.Find("menu")?.GetComponent<meny>();
        var player = GameObject.Find("player");
        // Find skips inactive objects, so touching a removed or misnamed object is rejected.
        var target = words.Length == 2 ? GameObject.Find(words[1]) : null;
        KeyCode key = 0;
        // IsDefined is needed because TryParse also accepts numbers: "press 7" parses to 7, which
        // is no KeyCode, so it ends as unknown.
        bool isKey = words.Length == 2 && Enum.TryParse(words[1], out key) && Enum.IsDefined(key);
        switch (words.FirstOrDefault())
        {
            case "start" when menu != null:
                menu.startGame();
                return true;
            case "quit" when menu != null:
                menu.quitGame();
                return true;
            case "press" when isKey:
            case "release" when isKey:
                // One frame follows each key change so Update sees it. A release shows in GetKeyUp
                // for that frame only.
                Engine.SetKey(key, words[0] == "press");
                Engine.Frame();
                return true;
            case "touch" when player != null && target != null:
                Engine.Touch(player, target);
                return true;
            // Wait moves the clock on and resumes due coroutines, but sends no Update.
            case "wait" when words.Length == 2 && float.TryParse(words[1], out var seconds):
                Engine.Wait(seconds);
                return true;
        }
        return false;
    }

    // The scene, the player, each visible sprite and each Text now showing.
    static string Show()
    {
        var line = Engine.scene;
        var player = GameObject.Find("player");
        if (player != null)
        {
            line += $" player {(Vector2)player.transform.position} velocity {player.GetComponent<Rigidbody2D>().velocity} deaths {player.GetComponent<Movment>().Death}";
        }
        // Inactive objects, such as a removed obstacle, are left out.
        foreach (var o in Engine.objects.Where(o => o.activeSelf))
        {
            var sprite = o.GetComponent<SpriteRenderer>();
            var text = o.GetComponent<Text>();
            if (sprite != null && sprite.enabled && sprite.sprite != null)
            {
                line += " sprite " + sprite.sprite.name;
            }
            if (text != null && text.text != "")
            {
                line += $" text \"{text.text}\"";
            }
        }
        return line;
    }
}
