// Part of the stand-in for the Xamarin.Forms Android platform: where the device's output goes
// (toasts, notifications, opened URIs) and the running screen and main-thread loop, for one
// Launcher.Run at a time. Also counts the HTTP requests in flight, process-wide.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    internal static class Screen
    {
        static TextWriter s_out;

        public static TextScreen Current { get; private set; }
        public static Looper Looper { get; private set; }

        public static TextWriter Out => s_out ?? Console.Out;

        /// <summary>One line on the screen (toast, notification, open, alert...).</summary>
        public static void Line(string text)
        {
            var o = Out;
            lock (o) o.WriteLine(text);
        }

        public static void Begin(TextScreen screen, Looper looper, TextWriter output)
        {
            Current = screen;
            Looper = looper;
            s_out = output;
            HttpWatch.Start();
        }

        public static void End()
        {
            Current = null;
            Looper = null;
            s_out = null;
        }

        /// <summary>Forms.Init outside Launcher.Run: a loop on the calling thread that nobody pumps
        /// until a screen runs (posted work waits).</summary>
        public static Looper StartWithoutScreen() => Looper = new Looper();
    }

    /// <summary>Counts HTTP requests in flight (HttpClient's diagnostic events), so that the screen
    /// waits for network calls that no async void method is waiting on.</summary>
    internal sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        static int s_inFlight;
        static IDisposable s_subscription;

        public static int InFlight => Math.Max(0, Volatile.Read(ref s_inFlight));

        public static void Start()
        {
            if (s_subscription == null)
                s_subscription = DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
        }

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe(this, name => name.StartsWith("System.Net.Http.HttpRequestOut", StringComparison.Ordinal));
        }

        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref s_inFlight);
            else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref s_inFlight);
        }

        public void OnCompleted() { }
        public void OnError(Exception error) { }
    }
}
