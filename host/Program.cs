// The example that does Unity's part: it builds the scenes "menu", "1" and "credits" in code, as the editor
// would wire them, and runs the game a frame at a time from the presses typed on standard input.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Begin has to run before the loop so that the menu scene exists. The loop ends at the end of
    /// input, or once Application.Quit has set Engine.quit; each line read is played and then the
    /// resulting state is printed.
    /// </summary>
    public static void Main()
    {
        Begin();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Play(line);
    }

    // Hands the scene builders to the stand-in and loads the first scene.
    public static void Begin()
    {
        // These keys are the names that Engine.Load takes. Load clears every object and then calls
        // the builder, so each load starts from freshly built objects.
        Engine.scenes["menu"] = Menu;
        Engine.scenes["1"] = Game;
        Engine.scenes["credits"] = Credits;
        // Loading only builds the menu; no Start or Update runs until the first RunFrame.
        Engine.Load("menu");
    }

    // A number runs that many frames with nothing pressed; a button or key name runs one frame with it pressed.
    public static void Play(string line)
    {
        // RemoveEmptyEntries drops runs of spaces, so an empty line plays nothing but still prints
        // the state.
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // For example, "89 Fire1" runs 89 frames with nothing pressed and then a 90th frame
            // with Fire1 pressed. Zero or a negative number runs no frames, and the count stops
            // early once quit is set.
            if (int.TryParse(word, out int frames))
                for (int i = 0; i < frames && !Engine.quit; i++) Engine.RunFrame();
            else if (word == "Fire1" || word == "Minus" || word == "RightBracket")
            {
                // Once quit is set, a press name is skipped without a frame and without a message.
                if (!Engine.quit) Engine.RunFrame(word);
            }
            else Console.WriteLine("unknown " + word);
        }
        // The state is printed once per line, after all its words, not once per frame.
        Show();
    }

    static void Show()
    {
        Console.WriteLine($"frame {Engine.frame} scene {Engine.scene}");
        // Active keeps only objects that are active themselves and under active parents, so labels
        // parented to an inactive object are not printed.
        foreach (var o in Engine.Active)
        {
            var p = o.transform.position;
            // Invariant formatting keeps '.' as the decimal point in any culture, with two
            // decimals.
            var screen = FormattableString.Invariant($"{o.name} x={p.x:0.00} y={p.y:0.00} rot={o.transform.eulerAngles.z:0.00}");
            var text = o.GetComponent<Text>();
            if (text != null) screen += $" \"{text.text}\"";
            var line = o.GetComponent<LineRenderer>();
            // Only startColor's alpha is printed; endColor is not shown.
            if (line != null) screen += FormattableString.Invariant($" width={line.widthMultiplier:0.00} alpha={line.startColor.a:0.00}");
            Console.WriteLine(screen);
        }
    }

    /// <summary>
    /// References are assigned by hand before any frame runs, so Start already sees them; the intro
    /// clip is 2 s long and the loop clip 8 s.
    /// </summary>
    static void Menu()
    {
        new GameObject("menu").AddComponent<Menu_Manager>();
        var music = new GameObject("music");
        var source = music.AddComponent<AudioSource>();
        var controller = music.AddComponent<Music_Controller>();
        controller.source = source;
        controller.start = new AudioClip("start", 2f);
        controller.loop = new AudioClip("loop", 8f);
    }

    /// <summary>
    /// Every object and component is created first and wired afterwards, because the wiring needs
    /// components from several objects.
    /// </summary>
    static void Game()
    {
        var player = new GameObject("player");
        var movement = player.AddComponent<Test_Movement_Script>();
        var counter = player.AddComponent<Point_Counter>();

        var camera = new GameObject("camera");
        // The camera starts 20 units ahead of the player on x.
        camera.transform.position = new Vector3(20f, 0f, 0f);
        camera.AddComponent<Camera_Control>().player = player;

        var line = new GameObject("line");
        var effects = line.AddComponent<Line_Effects_Script>();
        effects.line = line.AddComponent<LineRenderer>();

        var sounds = new GameObject("sounds");
        var management = sounds.AddComponent<Sound_Management>();
        management.source = sounds.AddComponent<AudioSource>();
        management.bad = Clip("bad");
        management.good1 = Clip("good1");
        management.good2 = Clip("good2");
        management.good3 = Clip("good3");
        management.great1 = Clip("great1");
        management.great2 = Clip("great2");
        management.great3 = Clip("great3");

        var formula = new GameObject("formula");
        var calcs = formula.AddComponent<Calculations_Script>();
        calcs.text = formula.AddComponent<Text>();

        var canvas = new GameObject("canvas");
        // The canvas starts inactive, so the endpoints and bestscore labels parented to it stay
        // hidden from Active until something activates it.
        canvas.SetActive(false);

        movement.counter = counter;
        movement.calcs = calcs;
        movement.difficulty = 1;
        movement.speed = 1f;

        counter.sounds = management;
        counter.player = player;
        // The points and lives labels have no parent, so they always show; their starting texts
        // match lives = 3.
        counter.points_text = Label("points", "0", null);
        counter.lives_text = Label("lives", "3", null);
        counter.endpoints_text = Label("endpoints", "", canvas);
        counter.bestscore_text = Label("bestscore", "", canvas);
        counter.effects = effects;
        counter.movement = movement;
        counter.canvas = canvas;
        counter.lives = 3;
    }

    static void Credits()
    {
        new GameObject("credits").AddComponent<space_to_menu_script>();
    }

    // Art is a blank placeholder: a clip is a name and a length, no sound.
    static AudioClip Clip(string name) => new AudioClip(name, 1f);

    /// <summary>
    /// With a null parent the label is a root object; otherwise it is shown or hidden together with
    /// its parent.
    /// </summary>
    static Text Label(string name, string text, GameObject parent)
    {
        var label = new GameObject(name);
        if (parent != null) label.transform.parent = parent.transform;
        var component = label.AddComponent<Text>();
        component.text = text;
        return component;
    }
}
