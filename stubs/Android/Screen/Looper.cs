// Part of the stand-in for the Xamarin.Forms Android platform: the phone's main thread. One loop
// thread runs every posted callback (a SynchronizationContext of its own, so awaits come back to
// it) and the Device.StartTimer timers; it counts the operations of running async void methods and
// the HTTP requests in flight, so the screen knows when the app has settled.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class Looper : SynchronizationContext
    {
        readonly object _gate = new object();
        readonly Queue<(SendOrPostCallback callback, object state, bool fromTimer)> _queue = new Queue<(SendOrPostCallback, object, bool)>();
        readonly List<Timer> _timers = new List<Timer>();
        readonly Stopwatch _clock = Stopwatch.StartNew();
        int _operations;
        bool _inTimer;
        TimeSpan _lastActivity;

        public Looper() { Thread = Thread.CurrentThread; }

        public Thread Thread { get; }

        /// <summary>Called with every exception a posted callback or timer lets out.</summary>
        public Action<Exception> OnCrash;

        /// <summary>Called after each callback that ran (the screen syncs Appearing/Disappearing).</summary>
        public Action AfterEach;

        public int Operations => Volatile.Read(ref _operations);

        public override SynchronizationContext CreateCopy() => this;

        public override void OperationStarted() => Interlocked.Increment(ref _operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref _operations);

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (_gate)
            {
                bool fromTimer = _inTimer && Thread.CurrentThread == Thread;
                _queue.Enqueue((d, state, fromTimer));
                if (!fromTimer) _lastActivity = _clock.Elapsed;
                Monitor.PulseAll(_gate);
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == Thread) { d(state); return; }
            using var done = new ManualResetEventSlim();
            Exception error = null;
            Post(s => { try { d(s); } catch (Exception e) { error = e; } finally { done.Set(); } }, state);
            done.Wait();
            if (error != null) throw error;
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            lock (_gate)
            {
                _timers.Add(new Timer { Interval = interval, Callback = callback, Due = _clock.Elapsed + interval });
                Monitor.PulseAll(_gate);
            }
        }

        /// <summary>Runs what is queued now (and due timers), without waiting.</summary>
        public void RunPending()
        {
            while (RunOne() || RunDueTimer()) { }
        }

        bool RunOne()
        {
            (SendOrPostCallback callback, object state, bool fromTimer) item;
            lock (_gate)
            {
                if (_queue.Count == 0) return false;
                item = _queue.Dequeue();
                if (!item.fromTimer) _lastActivity = _clock.Elapsed;
            }
            bool wasInTimer = _inTimer;
            _inTimer = item.fromTimer;
            try { item.callback(item.state); }
            catch (Exception e) { OnCrash?.Invoke(e); }
            finally { _inTimer = wasInTimer; }
            Safe(AfterEach);
            return true;
        }

        bool RunDueTimer()
        {
            Timer due = null;
            lock (_gate)
            {
                var now = _clock.Elapsed;
                foreach (var t in _timers)
                    if (t.Due <= now && (due == null || t.Due < due.Due)) due = t;
                if (due == null) return false;
                _timers.Remove(due);
            }
            bool again = false;
            _inTimer = true;
            try { again = due.Callback(); }
            catch (Exception e) { OnCrash?.Invoke(e); }
            finally { _inTimer = false; }
            if (again)
                lock (_gate)
                {
                    due.Due = _clock.Elapsed + due.Interval;
                    _timers.Add(due);
                }
            Safe(AfterEach);
            return true;
        }

        void Safe(Action action)
        {
            try { action?.Invoke(); }
            catch (Exception e) { OnCrash?.Invoke(e); }
        }

        /// <summary>Pumps until nothing is queued, <paramref name="busy"/> says no, and nothing was
        /// posted for <paramref name="quiet"/>; false if <paramref name="cap"/> passed first.</summary>
        public bool Settle(Func<bool> busy, TimeSpan quiet, TimeSpan cap)
        {
            var deadline = _clock.Elapsed + cap;
            lock (_gate) _lastActivity = _clock.Elapsed;
            while (true)
            {
                if (RunOne() || RunDueTimer()) continue;
                TimeSpan wait;
                lock (_gate)
                {
                    if (_queue.Count > 0) continue;
                    var now = _clock.Elapsed;
                    bool isBusy = busy();
                    if (!isBusy && now - _lastActivity >= quiet) return true;
                    if (now >= deadline) return false;
                    wait = isBusy ? TimeSpan.FromMilliseconds(20) : quiet - (now - _lastActivity);
                    foreach (var t in _timers)
                        if (t.Due - now < wait) wait = t.Due - now;
                    if (deadline - now < wait) wait = deadline - now;
                    if (wait < TimeSpan.FromMilliseconds(1)) wait = TimeSpan.FromMilliseconds(1);
                    Monitor.Wait(_gate, wait);
                }
            }
        }

        sealed class Timer
        {
            public TimeSpan Interval;
            public TimeSpan Due;
            public Func<bool> Callback;
        }
    }
}
