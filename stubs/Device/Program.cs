// Stands in for the device's user: runs the app on the Android stand-in and feeds it commands read from standard input, printing the screen after each.
using System;
using System.Linq;

namespace Bellanex.Device
{
    public static class Program
    {
        const string Usage = "commands: screen | tap ID|TEXT | longtap ID|TEXT | type ID TEXT | submit ID | item LIST N [ID] | longitem LIST N | pull LIST | menu ID | back | open URL | broadcast ACTION [KEY=VALUE...] | notifications | notification N [dismiss] | proximity near|far | quit";

        // Device [-data DIR] [-host NAME=ADDRESS:PORT] [-files ADDRESS:PORT]
        public static int Main(string[] args)
        {
            string Option(string name, string otherwise)
            {
                var i = Array.IndexOf(args, name);
                return i >= 0 && i + 1 < args.Length ? args[i + 1] : otherwise;
            }
            var device = new Android.Host.Device(typeof(Bellanex.Client.AndroidClient.Main).Assembly, Option("-data", "device-data"));
            var host = Option("-host", "chat.updates.example=127.0.0.1:5080").Split('=', 2);
            device.Hosts[host[0]] = host[1];
            // the library's file and media links name chat.example: point them at the server stand-in
            var files = Option("-files", "127.0.0.1:5080");
            Bellanex.ChatClient.Helpers.UserFileStorage = $"http://{files}/api/file/";
            Bellanex.ChatClient.Helpers.UserMediaFileStorage = $"http://{files}/api/media/";
            try
            {
                device.Launch();
                Console.Write(device.Screen());
            }
            catch (Exception e)
            {
                Console.WriteLine("crash: " + e);
                return 1;
            }
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                var rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : null;
                Console.WriteLine("> " + line.Trim());
                if (rest == null && words[0] != "screen" && words[0] != "back" && words[0] != "notifications" && words[0] != "quit")
                {
                    Console.WriteLine(Usage);
                    continue;
                }
                try
                {
                    switch (words[0])
                    {
                        case "quit": return 0;
                        case "screen": device.Idle(); break;
                        case "tap": device.Tap(rest); break;
                        case "longtap": device.LongTap(rest); break;
                        case "type": device.Type(words[1], rest.Substring(words[1].Length).Trim()); break;
                        case "submit": device.Submit(rest); break;
                        case "item" when words.Length > 3: device.TapItem(words[1], int.Parse(words[2]), words[3]); break;
                        case "item": device.TapItem(words[1], int.Parse(words[2])); break;
                        case "longitem": device.LongTapItem(words[1], int.Parse(words[2])); break;
                        case "pull": device.Pull(rest); break;
                        case "menu": device.Menu(rest); break;
                        case "back": device.Back(); break;
                        case "open": device.Open(rest); break;
                        case "broadcast": device.Broadcast(words[1], words.Skip(2).Select(w => w.Split('=', 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "")); break;
                        case "notifications":
                            device.Idle();
                            var shown = device.Notifications;
                            for (var i = 0; i < shown.Count; i++) Console.WriteLine($"{i}: {shown[i].Title}: {shown[i].Text}");
                            if (shown.Count == 0) Console.WriteLine("(no notifications)");
                            continue;
                        case "notification":
                            if (words.Length > 2 && words[2] == "dismiss") device.DismissNotification(int.Parse(words[1]));
                            else device.TapNotification(int.Parse(words[1]));
                            break;
                        case "proximity" when rest == "near" || rest == "far": device.Proximity(rest == "near"); break;
                        default: Console.WriteLine(Usage); continue;
                    }
                    Console.Write(device.Screen());
                }
                catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is IndexOutOfRangeException || e is FormatException)
                {
                    Console.WriteLine(e.Message);
                    continue;
                }
                catch (Exception e)
                {
                    Console.WriteLine("crash: " + e);
                    return 1;
                }
            }
            return 0;
        }
    }
}
