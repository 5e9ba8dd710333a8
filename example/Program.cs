using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

/// <summary>
/// Starts the game: builds the boot scene and runs the frame loop at 30 frames a second, for the
/// number of seconds given as the first argument, or until stopped.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        double seconds = args.Length > 0 ? double.Parse(args[0]) : double.MaxValue;
        Scenes.BuildBoot();
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0;
        while (clock.Elapsed.TotalSeconds < seconds)
        {
            Thread.Sleep(33);
            double now = clock.Elapsed.TotalSeconds;
            FrameLoop.Step((float)(now - last));
            last = now;
        }
        FrameLoop.Quit();
    }
}
