// Stand-in for Android's start of the app (the launcher icon): creates the activity marked
// [Activity(MainLauncher = true)], runs OnCreate(null), OnStart and OnResume as Android does, and
// runs the text screen on this thread until "quit" or the end of the input.
using System.IO;
using System.Reflection;
using System.Threading;
using Xamarin.Forms.Platform.Android;

namespace Android.App
{
    public static class Launcher
    {
        static readonly object s_gate = new object();

        /// <summary>Starts the app of <paramref name="app"/> afresh (new activity, new App, empty
        /// Application.Properties), prints the screen after the start and after each command read
        /// from <paramref name="input"/>, and returns 0 (1 when the start failed, 2 when there is no
        /// launcher activity). One run at a time per process; runs on the calling thread, which
        /// serves as the main thread.</summary>
        public static int Run(TextReader input, TextWriter output, Assembly app)
        {
            lock (s_gate)
            {
                var previous = SynchronizationContext.Current;
                var writer = TextWriter.Synchronized(output);
                var looper = new Looper();
                var screen = new TextScreen(writer, looper, app);
                bool echo = !(ReferenceEquals(input, System.Console.In) && !System.Console.IsInputRedirected);
                SynchronizationContext.SetSynchronizationContext(looper);
                Screen.Begin(screen, looper, writer);
                MemoryDeserializer.Reset();
                try
                {
                    return screen.Run(input, echo);
                }
                finally
                {
                    screen.End();
                    Screen.End();
                    SynchronizationContext.SetSynchronizationContext(previous);
                    writer.Flush();
                }
            }
        }
    }
}
