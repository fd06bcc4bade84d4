// Stand-in for Android's UI thread (its looper): one thread running posted work in order under a
// SynchronizationContext. Run executes something there, then waits until the app is idle: nothing
// queued or running, no async void method begun there still going (unless a dialog now waits for
// the user), no HTTP request in flight, no StartTimer timer before its first tick, no work of the
// app's on the thread pool (an await that left the main thread, as ConfigureAwait(false) inside a
// library does, continues there before it posts back). Each of these signals a monitor when it
// changes; only work queued to the pool and not yet started is looked at again every millisecond.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;

namespace Xamarin.Forms.Platform.Android
{
    public static class MainThread
    {
        private static readonly object Gate = new object();
        private static readonly Queue<Action> Work = new Queue<Action>();
        private static readonly HashSet<Timer> Timers = new HashSet<Timer>();
        private static readonly Thread Thread = new Thread(Loop) { IsBackground = true, Name = "main" };
        private static bool _busy;
        private static int _operations, _requests, _firstTicks, _pooled;
        private static readonly Func<long> PoolQueue = (Func<long>)Delegate.CreateDelegate(typeof(Func<long>),
            typeof(ThreadPool).GetProperty("PendingWorkItemCount").GetGetMethod());

        // Code begun on the main thread carries this mark into its continuations; a pool thread
        // counts as the app's work while it runs such code.
        private static readonly AsyncLocal<object> Mark = new AsyncLocal<object>(change =>
        {
            if (!change.ThreadContextChanged || IsMainThread || (change.PreviousValue == null) == (change.CurrentValue == null))
                return;
            Change(ref _pooled, change.CurrentValue != null ? 1 : -1);
        });

        static MainThread()
        {
            HttpWatch.Start();
            UserDialogs.Model.Changed += () => Change(ref _operations, 0);
            Thread.Start();
        }

        public static SynchronizationContext Context { get; } = new MainContext();

        public static bool IsMainThread => Thread.CurrentThread == Thread;

        public static void Post(Action action)
        {
            lock (Gate)
            {
                Work.Enqueue(action);
                // A request that ended on this thread is over once what follows it is queued.
                _requests = Math.Max(0, _requests - HttpWatch.TakeEndedHere());
                Monitor.PulseAll(Gate);
            }
        }

        /// <summary>Runs the action on the main thread and waits until the app is idle; its exception is rethrown here.</summary>
        public static void Run(Action action) => Run<object>(() => { action(); return null; });

        public static T Run<T>(Func<T> func)
        {
            if (IsMainThread)
                return func();
            var result = default(T);
            ExceptionDispatchInfo error = null;
            Post(() =>
            {
                try { result = func(); }
                catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
            });
            WaitIdle();
            error?.Throw();
            return result;
        }

        /// <summary>Starts the asynchronous work on the main thread and waits until it has finished and the app is idle (or a dialog waits for the user).</summary>
        public static void Run(Func<Task> func)
        {
            var task = Run<Task>(() =>
            {
                var started = func();
                Context.OperationStarted();
                started.ContinueWith(_ => Context.OperationCompleted(), TaskContinuationOptions.ExecuteSynchronously);
                return started;
            });
            if (task.IsFaulted)
                ExceptionDispatchInfo.Capture(task.Exception.GetBaseException()).Throw();
        }

        /// <summary>How long WaitIdle waits before it gives up with a TimeoutException saying what is still going (a hung app fails, it is not taken as idle).</summary>
        public static TimeSpan IdleTimeout { get; set; } = TimeSpan.FromMinutes(2);

        public static void WaitIdle()
        {
            if (IsMainThread)
                throw new InvalidOperationException("The main thread cannot wait for itself.");
            var deadline = DateTime.UtcNow + IdleTimeout;
            lock (Gate)
                while (Work.Count > 0 || _busy || _requests > 0 || _firstTicks > 0 || (_operations > 0 && UserDialogs.Model.Top == null) || _pooled > 0 || PoolQueue() > 0)
                    if (!Monitor.Wait(Gate, TimeSpan.FromTicks(Math.Max(0, Math.Min(PoolQueue() > 0 ? TimeSpan.TicksPerMillisecond : long.MaxValue, (deadline - DateTime.UtcNow).Ticks)))) && DateTime.UtcNow >= deadline)
                        throw new TimeoutException($"The app is not idle after {IdleTimeout}: {Work.Count} queued, busy {_busy}, "
                            + $"{_operations} async operations, {_requests} HTTP requests, {_firstTicks} timers before their first tick, {_pooled} on the thread pool.");
        }

        private static void Change(ref int counter, int delta)
        {
            lock (Gate)
            {
                counter = Math.Max(0, counter + delta);
                Monitor.PulseAll(Gate);
            }
        }

        internal static void RequestStarted() => Change(ref _requests, 1);

        internal static void RequestsEnded(int count) => Change(ref _requests, -count);

        private static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(Context);
            Mark.Value = new object();
            while (true)
            {
                Action next;
                lock (Gate)
                {
                    while (Work.Count == 0)
                        Monitor.Wait(Gate);
                    next = Work.Dequeue();
                    _busy = true;
                }
                try { next(); }
                catch (Exception ex) { Console.Error.WriteLine($"[main] unhandled exception: {ex}"); }
                lock (Gate)
                {
                    _busy = false;
                    _requests = Math.Max(0, _requests - HttpWatch.TakeEndedHere());
                    Monitor.PulseAll(Gate);
                }
            }
        }

        /// <summary>Device.StartTimer: the callback runs on the main thread after each interval while it returns true.</summary>
        internal static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var first = true;
            Change(ref _firstTicks, 1);
            Timer timer = null;
            timer = new Timer(_ => Post(() =>
            {
                var again = false;
                try
                {
                    again = callback();
                }
                finally
                {
                    if (again)
                        timer.Change(interval, Timeout.InfiniteTimeSpan);
                    else
                        lock (Gate) Timers.Remove(timer);
                    if (first)
                        Change(ref _firstTicks, -1);
                    first = false;
                }
            }));
            lock (Gate)
                Timers.Add(timer); // a timer no one holds would be collected
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        private sealed class MainContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => MainThread.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread)
                    d(state);
                else
                    using (var done = new ManualResetEventSlim())
                    {
                        MainThread.Post(() => { try { d(state); } finally { done.Set(); } });
                        done.Wait();
                    }
            }

            public override void OperationStarted() => Change(ref _operations, 1);

            public override void OperationCompleted() => Change(ref _operations, -1);

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
