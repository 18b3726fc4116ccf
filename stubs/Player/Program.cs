// Stand-in for the Unity player: a console program that loads the game's first scene through its
// own SceneManagers, runs the frame loop in real time and takes a player's input as commands on
// standard input. The game's log goes to standard output.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

static class Program
{
    const string Usage = "commands: click PATH | press PATH | drag PATH PATH | send PATH METHOD ARG | back | wait SECONDS | screen | quit";

    static int Main(string[] args)
    {
        // The data folder: the first argument, else the setting UNITY_DATA_PATH (the engine's default).
        if (args.Length > 0)
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", args[0]);
        // The server setting points at the server stand-in on this machine unless it is set.
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("TCG_SERVER_URL")))
            Environment.SetEnvironmentVariable("TCG_SERVER_URL", "http://127.0.0.1:20000");
        Console.WriteLine("data folder: " + Application.persistentDataPath);
        Console.WriteLine("server: " + Environment.GetEnvironmentVariable("TCG_SERVER_URL"));
        Console.WriteLine(Usage);

        var lines = new Queue<string>();
        bool inputEnded = false;
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
                lock (lines) lines.Enqueue(line);
            lock (lines) inputEnded = true;
        });
        reader.IsBackground = true;
        reader.Start();

        Host.SleepPerFrameMs = (int)(Host.FrameTime * 1000);
        Host.Post(() => SceneManagers.Instance.ChangeScene(SceneManagers.Scene.Title));

        while (!Host.QuitRequested)
        {
            string command = null;
            lock (lines)
            {
                if (lines.Count > 0)
                    command = lines.Dequeue();
                else if (inputEnded)
                    break;
            }
            if (command != null && !Run(command.Trim()))
                break;
            Host.Step();
        }
        Host.Reset();
        return 0;
    }

    static bool Run(string command)
    {
        string[] words = command.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        try
        {
            switch (words[0])
            {
                case "click": Host.Click(words[1]); break;
                case "press": Host.Press(words[1], true); Host.Step(); Host.Press(words[1], false); break;
                case "drag": Host.Drag(words[1], words[2]); break;
                case "send": Host.Send(words[1], words[2], words.Length > 3 ? words[3] : null); break;
                case "back": Host.Back(); break;
                case "wait": Host.Wait(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture)); break;
                case "screen": Console.WriteLine(Host.Screen()); break;
                case "quit": return false;
                default: Console.WriteLine(Usage); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is InvalidOperationException || e is FormatException)
        {
            Console.WriteLine("! " + e.Message);
        }
        return true;
    }
}
