using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

/// <summary>
/// Starts the game: builds the boot scene and runs the frame loop at 30 frames a second. The
/// player's commands (see Commands) are read from standard input, one a frame, and the run ends
/// when the input ends; with no input it runs for the number of seconds given as the first
/// argument, or until stopped.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        double seconds = args.Length > 0 ? double.Parse(args[0]) : double.MaxValue;
        Queue<string> input = new Queue<string>();
        bool inputEnded = false;     //set after the last line is queued
        Thread reader = new Thread(delegate ()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                lock (input)
                    input.Enqueue(line);
            }
            inputEnded = true;
        });
        reader.IsBackground = true;
        reader.Start();

        Scenes.BuildBoot();
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        bool played = false;
        while (played || clock.Elapsed.TotalSeconds < seconds)
        {
            Thread.Sleep(33);
            double now = clock.Elapsed.TotalSeconds;
            FrameLoop.Step((float)(now - last));
            last = now;
            if (now < waitUntil)
                continue;
            bool ended = inputEnded;
            string command = null;
            lock (input)
            {
                if (input.Count > 0)
                    command = input.Dequeue();
            }
            if (command != null)
            {
                played = true;
                waitUntil = now + Commands.Run(command);
            }
            else if (played && ended)
            {
                break;
            }
        }
        FrameLoop.Quit();
    }
}
