// Stand-in for the trading client's framework: background work with stop flags and UI-thread callbacks.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace O.Common.Thread
{
    public partial class AsyncContext
    {
        public bool NeedStop { get; set; }
        internal Delegate Key;
    }

    public enum AutoRunGroup { 定时主线程 }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public partial class AutoRunGroupAttribute : Attribute
    {
        public AutoRunGroupAttribute(AutoRunGroup group) { }
    }

    /// <summary>
    /// Runs delegates on worker threads. Each run gets an AsyncContext whose NeedStop is set by
    /// StopInvoke; IsRunning tells whether a run of the same delegate is still going. CallView runs
    /// on the thread that built the manager (the UI thread); errors go to the handler there.
    /// </summary>
    public partial class AsyncManager
    {
        private readonly Action<Exception> _handler;
        private readonly SynchronizationContext _ui;
        private readonly System.Threading.Thread _uiThread;
        private readonly List<AsyncContext> _running = new List<AsyncContext>();

        public AsyncManager(Action<Exception> handler)
        {
            _handler = handler;
            _ui = SynchronizationContext.Current as WindowsFormsSynchronizationContext;
            _uiThread = System.Threading.Thread.CurrentThread;
        }

        public void BeginInvoke(Action<AsyncContext> action)
        {
            Start(action, c => action(c));
        }

        public void BeginInvoke<T>(Action<AsyncContext, T> action, T arg)
        {
            Start(action, c => action(c, arg));
        }

        public bool IsRunning(Action<AsyncContext> action) { return IsRunningKey(action); }

        public bool IsRunning<T>(Action<AsyncContext, T> action) { return IsRunningKey(action); }

        public void StopInvoke(Action<AsyncContext> action) { StopKey(action); }

        public void StopInvoke<T>(Action<AsyncContext, T> action) { StopKey(action); }

        public void CallView(Action action)
        {
            if (System.Threading.Thread.CurrentThread == _uiThread) { action(); return; }
            Exception error = null;
            SendOrPostCallback run = s => { try { action(); } catch (Exception ex) { error = ex; } };
            if (_ui != null)
            {
                _ui.Send(run, null);
            }
            else
            {
                Form form = null;
                try { if (Application.OpenForms.Count > 0) form = Application.OpenForms[0]; } catch (InvalidOperationException) { }
                if (form != null && form.IsHandleCreated && !form.IsDisposed && form.InvokeRequired)
                    form.Invoke(new Action(() => run(null)));
                else
                    run(null);
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public void CallView<T>(Action<T> action, T arg)
        {
            CallView(() => action(arg));
        }

        private void Start(Delegate key, Action<AsyncContext> run)
        {
            var context = new AsyncContext { Key = key };
            lock (_running) { _running.Add(context); }
            ThreadPool.QueueUserWorkItem(s =>
            {
                try { run(context); }
                catch (Exception ex) { Report(ex); }
                finally { lock (_running) { _running.Remove(context); } }
            });
        }

        private void Report(Exception ex)
        {
            try
            {
                if (_handler == null) throw ex;
                CallView(() => _handler(ex));
            }
            catch (Exception inner)
            {
                Console.Error.WriteLine("AsyncManager: unhandled error: " + inner);
            }
        }

        private bool IsRunningKey(Delegate key)
        {
            lock (_running) { return _running.Exists(c => c.Key.Equals(key)); }
        }

        private void StopKey(Delegate key)
        {
            lock (_running) { _running.ForEach(c => { if (c.Key.Equals(key)) c.NeedStop = true; }); }
        }
    }
}
