// The start: does the engine's part. It builds the three scenes as the engine's editor would have
// set them up, loads level 0 and runs frames and typed input, one command a line.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Runs the game without the engine's editor or player. It builds the three scenes (splash, menu,
/// game) by hand and loads level 0. It then turns typed lines into frames, clicks, touches, drags,
/// trigger hits and state dumps.
/// </summary>
public static class Program
{
    /// <summary>
    /// Nothing advances between commands. Frames run only when a frames command asks for them, so
    /// each line acts on the state the last frame left. Input stops at end of stream or at a line
    /// that trims to quit.
    /// </summary>
    public static void Main()
    {
        Begin();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Command(line);
    }

    /// <summary>
    /// Scene builders are indexed by level: 0 is the splash, 1 the menu and 2 the game. Load(0)
    /// first destroys every listed object, so calling Begin again restarts from the splash, as the
    /// tests do.
    /// </summary>
    public static void Begin()
    {
        Engine.scenes = new Action[] { Splash, Menu, Game };
        Engine.Load(0);
    }

    public static void Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        float x = 0, y = 0;
        // point holds only for exactly three words whose last two parse as invariant-culture
        // floats. "click 240 360" gives x 240 and y 360, while "click 240" leaves point false and
        // falls through to the unknown-command message.
        bool point = w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
            && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
        GameObject player = GameObject.Find("player");
        // The name is everything after the first word, so a spaced name such as Main Camera works.
        // Only active objects are found, and a one-word line leaves target null.
        GameObject target = w.Length > 1 ? GameObject.Find(line.Trim().Substring(w[0].Length).Trim()) : null;
        // A negative or non-integer count is rejected. A click is only stored here; the next
        // frame's OnGUI calls see it, and Engine.Frame then clears it.
        if (w[0] == "frames" && w.Length == 2 && int.TryParse(w[1], out int n) && n >= 0)
            for (int i = 0; i < n; i++) Engine.Frame();
        else if (w[0] == "click" && point) GUI.click = new Vector3(x, y, 0);
        else if ((w[0] == "touch" || w[0] == "drag") && point && player != null)
        {
            // Typed y counts down from the top, while mousePosition counts up from the bottom. On
            // the 800-pixel-high screen, "touch 250 560" gives (250, 240).
            Input.mousePosition = new Vector3(x, Screen.height - y, 0);
            // touchCount is set on touch and never cleared by any command, so later drags still
            // find 1.
            if (w[0] == "touch") Input.touchCount = 1;
            player.SendMessage(w[0] == "touch" ? "OnMouseDown" : "OnMouseDrag");
        }
        else if (w[0] == "hit" && target != null && player != null) target.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        else if (w[0] == "show" && w.Length == 1) Show();
        else Console.WriteLine("unknown or malformed command, or nothing to act on: " + line);
    }

    /// <summary>
    /// GUI.drawn holds what the last frame's OnGUI drew, because Frame clears it before OnGUI.
    /// Inactive objects such as cloud templates are skipped.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("level " + Engine.level + ", timeScale " + Time.timeScale);
        foreach (string drawn in GUI.drawn) Console.WriteLine("  gui " + drawn);
        foreach (GameObject o in Engine.objects)
        {
            if (!o.activeSelf) continue;
            Renderer r = o.GetComponent<Renderer>();
            AudioSource a = o.GetComponent<AudioSource>();
            Console.WriteLine("  " + o.name + " at " + o.transform.position + " turned " + o.transform.rotation.eulerAngles
                + (r == null ? "" : r.enabled ? ", renderer on" : ", renderer off") + (a != null && a.mute ? ", muted" : ""));
        }
    }

    /// <summary>
    /// The GameObject constructor puts the object in Engine.objects, so it belongs to the scene
    /// being built and goes on the next Load.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z = 0)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static void Splash()
    {
        Make("Splash", 0, 0).AddComponent<splash>();
    }

    static void Menu()
    {
        GameObject on = Make("on", 2.5f, -4);
        on.AddComponent<Renderer>();
        GameObject off = Make("off", 2.5f, -4);
        off.AddComponent<Renderer>();
        GameObject cam = Make("Main Camera", 0, 0, -10);
        cam.AddComponent<AudioSource>();
        // The AudioSource is added first because AddComponent sends Awake at once. Anything
        // MainMenu looks up in Awake must already be on the camera.
        MainMenu menu = cam.AddComponent<MainMenu>();
        menu.on = on;
        menu.off = off;
        menu.playButton_X = 0.15f;
        menu.playButton_Y = 0.4f;
        menu.rateButton_X = 0.25f;
        menu.rateButton_Y = 0.55f;
        menu.facebookButton_X = 0.1f;
        menu.facebookButton_Y = 0.8f;
        menu.sound_X = 0.75f;
        menu.sound_Y = 0.8f;
        menu.sound_W = 0.15f;
        menu.sound_H = 0.1f;
        menu.music_X1 = 0.05f;
        menu.music_Y1 = 0.9f;
        menu.music_X2 = 0.05f;
        menu.music_Y2 = 0.94f;
        MenuCloudScroll cloud = Make("Menu Cloud", -2, 3).AddComponent<MenuCloudScroll>();
        cloud.speed = 1.5f;
        cloud.pointB = new Vector3(2, 3, 0);
        Make("Logo", 0, 1).AddComponent<rotation>();
    }

    static void Game()
    {
        GameObject pointer = Make("Tutorial Pointer", 0, -3);
        dragPointMove pointerMove = pointer.AddComponent<dragPointMove>();
        pointerMove.speed = 3;
        pointerMove.pointB = new Vector3(0, -1, 0);
        GameObject player = Make("player", 0, -2);
        player.tag = "Player";
        player.AddComponent<Collider2D>();
        MovePlayer move = player.AddComponent<MovePlayer>();
        move.tut1 = pointer;
        move.tut2 = Make("Tutorial Text", 0, 1);
        move.getReady = Make("Get Ready", 0, 2);
        GameObject destroyer = Make("Destroyer", 0, -6);
        destroyer.AddComponent<Destroyer_Scroll>().smoothFactor = 0.0005f;
        destroyer.AddComponent<Collider2D>();
        // The Destroyer and every cloud get the same game-over setup, so a hit on either one is
        // handled alike.
        GameOver(destroyer);
        // The camera starts 6 above the Destroyer at -6. The camera test checks that same gap
        // after both have moved.
        GameObject cam = Make("Main Camera", 0, 0, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        Camera_Scroll follow = cam.AddComponent<Camera_Scroll>();
        follow.target = destroyer;
        follow.player = player;
        follow.speed = 1;
        HS score = cam.AddComponent<HS>();
        score.score_X = 0.5f;
        score.score_Y = 0.08f;
        cam.AddComponent<Sound>();
        GameObject spawner = new GameObject("Cloud Spawner");
        // Parent is set before position, so the setter stores the offset (0, 6, 10) from the
        // camera at (0, 0, -10). The spawner therefore stays 6 above the camera as the camera
        // moves.
        spawner.transform.parent = cam.transform;
        spawner.transform.position = new Vector3(0, 6, 0);
        spawner.AddComponent<objectPooling>().pooledObject = new[] { Cloud("cloud1", -2), Cloud("cloud2", 2) };
        Spawner spawn = spawner.AddComponent<Spawner>();
        spawn.spawnTime = 3;
        spawn.spawnDelay = 1;
        Make("Play Again", 0, -1).AddComponent<Renderer>();
        Make("Ads", 0, 0).AddComponent<GamePlayAds>();
    }

    // A cloud template: inactive until the pool hands out a copy.
    static GameObject Cloud(string name, float swayTo)
    {
        GameObject cloud = Make(name, 0, 0);
        // The template is deactivated before its components are added. Engine.Frame never starts
        // them and Find cannot see the template, though the stub still sends Awake as each
        // component is added.
        cloud.SetActive(false);
        cloud.AddComponent<Renderer>();
        cloud.AddComponent<Collider2D>();
        CloudHorizontal sway = cloud.AddComponent<CloudHorizontal>();
        sway.pointB = new Vector3(swayTo, 0, 0);
        sway.diagonal = 0.5f;
        cloud.AddComponent<CloudDestory>().destoryTime = 20;
        GameOver(cloud);
        return cloud;
    }

    static void GameOver(GameObject o)
    {
        PlayerDestroy end = o.AddComponent<PlayerDestroy>();
        end.clip = new AudioClip { name = "hit" };
        end.gameSignFontSize = 0.08f;
        end.gameOverSignX = 0.1f;
        end.gameOverSignW = 0.8f;
        end.gameOverSignH = 0.1f;
        end.scoreX = 0.1f;
        end.scoreY = 0.45f;
        end.scoreW = 0.8f;
        end.scoreH = 0.05f;
        end.scoreX2 = 0.1f;
        end.scoreY2 = 0.5f;
        end.scoreW2 = 0.8f;
        end.scoreH2 = 0.05f;
        end.playX = 0.3f;
        end.playY = 0.6f;
        end.playW = 0.4f;
        end.playH = 0.08f;
    }
}
