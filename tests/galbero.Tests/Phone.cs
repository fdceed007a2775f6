using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace galbero.Tests
{
    /// <summary>
    /// Starts the app through the Android head's launcher, as the start command does, types the
    /// commands into its text screen and returns what the screen printed.
    /// </summary>
    static class Phone
    {
        public static readonly string[] LogIn = { "type entryUser agent@example.com", "type entryPassword agent123", "tap Log In" };

        // Global as the app process starts with it: each run is a new start of the app.
        static Dictionary<FieldInfo, object> freshGlobal;

        [ModuleInitializer]
        internal static void KeepFreshGlobal()
        {
            freshGlobal = typeof(Global).GetFields(BindingFlags.Public | BindingFlags.Static).ToDictionary(f => f, f => f.GetValue(null));
        }

        public static string Run(params string[] commands)
        {
            foreach (var field in freshGlobal)
                field.Key.SetValue(null, field.Value);
            App.NotiSeq = 0;

            // Standard output too, as the start command shows it (the Notification Hubs stand-in prints there).
            var text = new StringWriter();
            var output = TextWriter.Synchronized(text);
            var console = System.Console.Out;
            var input = new StringReader(string.Join("\n", commands.Append("quit")) + "\n");
            System.Console.SetOut(output);
            try
            {
                Android.App.Launcher.Run(input, output, typeof(galbero.Droid.MainActivity).Assembly);
            }
            finally
            {
                System.Console.SetOut(console);
            }
            return text.ToString();
        }

        public static string SignedIn(params string[] commands)
        {
            return Run(LogIn.Concat(commands).ToArray());
        }

        // What the screen showed after the last command.
        public static string Last(string output)
        {
            var screens = output.Split("\n> ");
            return screens[screens.Length - 2];
        }
    }
}
