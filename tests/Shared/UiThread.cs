/*
 * Runs a Windows Forms message loop for a test on its own STA background thread. A hidden control
 * made on that thread carries Invoke calls there. A 100 ms timer on the same loop calls Watch,
 * which records each new balloon's text and each visible message box's text. Watch then clicks the
 * box's button named by the next queued answer, or else the box's first button. Tests queue
 * answers before the action that opens a box, and poll with Until before reading the lists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Selsato.Tests
{
    /// <summary>
    /// A Windows Forms thread for a test: runs <c>main</c> (or a plain message loop) on an STA
    /// thread, runs test code on it through Invoke, and answers the message boxes it opens
    /// (pressing the button named in Answers, else the first) while recording their texts and the
    /// tray balloons shown.
    /// </summary>
    public sealed class UiThread : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public readonly List<string> Balloons = new List<string>();
        public readonly Queue<string> Answers = new Queue<string>();
        public Exception Error { get; private set; }

        readonly Thread _thread;
        readonly HashSet<Form> _seen = new HashSet<Form>();
        Control _invoker;

        public UiThread(Action main = null)
        {
            // The constructor waits for this until the invoker and timer exist, so Invoke works as
            // soon as it returns.
            var ready = new ManualResetEvent(false);
            _thread = new Thread(() =>
            {
                _invoker = new Control();
                // CreateControl gives the control a handle on this thread, which Invoke needs in
                // order to reach the thread.
                _invoker.CreateControl();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => Watch();
                timer.Start();
                ready.Set();
                try
                {
                    // The timer and Invoke are served only while a message loop runs here. A given
                    // main must run one; otherwise an empty loop runs until ExitThread.
                    if (main != null) main(); else Application.Run();
                }
                catch (Exception ex)
                {
                    // An exception from main is kept for the test to check, instead of escaping
                    // the thread.
                    Error = ex;
                }
                timer.Stop();
            });
            _thread.SetApartmentState(ApartmentState.STA);
            // A background thread cannot keep the test process alive if its loop never ends.
            _thread.IsBackground = true;
            _thread.Start();
            ready.WaitOne();
        }

        public bool IsAlive => _thread.IsAlive;

        void Watch()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                // _seen makes each balloon or box handled only once. Forms owned by other threads
                // are skipped, because this runs only on this thread.
                if (_seen.Contains(form) || form.InvokeRequired)
                    continue;
                string kind = form.GetType().Name;
                if (kind == "BalloonWindow")
                {
                    _seen.Add(form);
                    lock (Balloons) Balloons.Add(form.Text);
                }
                else if (kind == "MessageBoxForm" && form.Visible)
                {
                    _seen.Add(form);
                    // msgbox_text is a private field of Mono's MessageBoxForm, read by reflection.
                    lock (Messages) Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    var buttons = form.Controls.OfType<Button>().ToList();
                    // One answer is used per box. With none queued, or no button bearing that
                    // text, the first button is pressed.
                    string answer = Answers.Count > 0 ? Answers.Dequeue() : null;
                    (buttons.FirstOrDefault(b => b.Text == answer) ?? buttons.First()).PerformClick();
                }
            }
        }

        public void Invoke(Action action)
        {
            _invoker.Invoke(action);
        }

        public T Invoke<T>(Func<T> func)
        {
            // Blocks until the function has run on the UI thread, and returns its result cast to
            // T.
            return (T)_invoker.Invoke(func);
        }

        public bool Join(int milliseconds = 20000)
        {
            return _thread.Join(milliseconds);
        }

        /// <summary>Waits until the condition holds, polling; false on timeout.</summary>
        public static bool Until(Func<bool> condition, int milliseconds = 20000)
        {
            var watch = Stopwatch.StartNew();
            // The condition is checked before each timeout test, at 100 ms intervals.
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                Thread.Sleep(100);
            }
            return true;
        }

        public void Dispose()
        {
            if (_thread.IsAlive)
            {
                // Posted rather than sent, so Dispose never blocks on a busy loop. Any error in
                // posting is ignored, and the join still bounds the wait at five seconds.
                try { _invoker.BeginInvoke(new Action(Application.ExitThread)); } catch (Exception) { }
                _thread.Join(5000);
            }
        }
    }
}
