// The Android host stand-in's console: the screen on standard output, the user's commands from standard input.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The screen is standard output; what the app writes to the console goes to the log (standard error), as on a device.
            var screen = Console.Out;
            Console.SetOut(Console.Error);
            var host = new Host();
            string shown;
            try
            {
                shown = host.Start(args);
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }
            screen.Write(shown);
            screen.Flush();
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();
            bool echo = Console.IsInputRedirected;
            long looked = host.LastActivity;
            while (!host.Finished)
            {
                if (lines.TryTake(out string command))
                {
                    if (echo)
                        screen.WriteLine("> " + command);
                    shown = host.Send(command);
                    if (command.Trim() != "quit")
                        screen.Write("\n" + shown);
                    screen.Flush();
                    continue;
                }
                if (lines.IsCompleted)
                    break;
                // Between commands the UI thread keeps running; a screen changed by it is shown once it settles.
                host.Idle(50);
                if (host.Settled && host.LastActivity != looked)
                {
                    looked = host.LastActivity;
                    string now = host.Screen();
                    if (now != shown)
                    {
                        shown = now;
                        screen.Write("\n" + shown);
                        screen.Flush();
                    }
                }
            }
            return 0;
        }
    }
}
