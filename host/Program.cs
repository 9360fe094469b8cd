// The console host: does the engine's part for the game's scripts. It builds the two levels, runs
// the frames and reads one command a line: press NAME, swipe DX DY, key escape, wait SECONDS, show,
// quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
    static void Main()
    {
        Engine.levels[0] = Levels.MainMenu;
        Engine.levels[1] = Levels.Game;
        Engine.Load(0);
        Engine.Frame();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0) continue;
            if (word[0] == "quit") break;
            else if (word[0] == "press" && word.Length == 2) Press(word[1]);
            else if (word[0] == "swipe" && word.Length == 3) Swipe(new Vector3(Number(word[1]), Number(word[2]), 0f));
            else if (word[0] == "key" && line.EndsWith(" escape")) Key();
            else if (word[0] == "wait" && word.Length == 2) Run((int)(Number(word[1]) * 60f));
            else if (word[0] == "show") Show();
            else Console.WriteLine("unknown command: " + line);
        }
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
    }

    /// <summary>
    /// A click: the message goes to every active object that has the method, as tk2d buttons call
    /// their handlers by name. Two frames follow, so a level it loads has started.
    /// </summary>
    static void Press(string name)
    {
        bool handled = false;
        foreach (GameObject target in Engine.objects.Where(o => o.active).ToList())
        {
            handled |= target.active && target.Send(name);
        }
        if (!handled) Console.WriteLine("no button has " + name);
        Run(2);
    }

    static void Key()
    {
        Input.escape = true;
        Run(1);
        Input.escape = false;
    }

    /// <summary>
    /// A finger goes down, drags over four frames and lifts on the sixth.
    /// </summary>
    static void Swipe(Vector3 drag)
    {
        Vector3 start = new Vector3(240f, 100f, 0f);
        for (int i = 0; i <= 5; i++)
        {
            Input.mouse = start + drag * (i / 5f);
            Input.mouseDown = i == 0;
            Input.mouseHeld = i < 5;
            Input.mouseUp = i == 5;
            Run(1);
        }
        Input.mouseUp = false;
    }

    static void Show()
    {
        GameObject gui = GameObject.Find("GUI");
        foreach (Transform window in gui ? gui.transform.children.Where(c => c.gameObject.activeSelf) : Enumerable.Empty<Transform>())
        {
            Console.WriteLine("window " + window.gameObject.name);
        }
        foreach (TextMesh label in Engine.Active<TextMesh>())
        {
            Console.WriteLine("label " + label.gameObject.name + " = " + label.text);
        }
        if (Camera.main) Console.WriteLine("camera " + Camera.main.transform.position);
        GameObject player = GameObject.FindWithTag("BasketBallPlayer2");
        if (player) Console.WriteLine("player " + player.transform.position);
    }
}
