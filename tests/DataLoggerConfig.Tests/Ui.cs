using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace 数据记录仪配置工具.Tests
{
    /// <summary>
    /// One STA thread with a running message loop for all WinForms work of the tests, so the main
    /// window's clock thread (which Invokes every second) and modal loops behave as in the program.
    /// </summary>
    static class Ui
    {
        static Control marshal;
        static readonly object gate = new object();

        static void EnsureStarted()
        {
            lock (gate)
            {
                if (marshal != null) return;
                var ready = new ManualResetEvent(false);
                Exception failed = null;
                var t = new Thread(() =>
                {
                    try
                    {
                        var c = new Control();
                        c.CreateControl();
                        marshal = c;
                    }
                    catch (Exception e) { failed = e; }
                    ready.Set();
                    if (failed == null) Application.Run();
                });
                t.IsBackground = true;
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
                ready.WaitOne();
                if (failed != null) throw new InvalidOperationException("no UI thread: " + failed.Message, failed);
            }
        }

        public static void Run(Action action)
        {
            Run<object>(() => { action(); return null; });
        }

        public static T Run<T>(Func<T> func)
        {
            EnsureStarted();
            Exception error = null;
            T result = default(T);
            IAsyncResult done = marshal.BeginInvoke(new MethodInvoker(() =>
            {
                try { result = func(); }
                catch (Exception e) { error = e; }
            }));
            // A dialog nobody answers would block for ever; the run fails instead.
            if (!done.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(120))) throw new TimeoutException("UI work did not finish in 120 s");
            if (error != null) ExceptionDispatchInfo.Capture(error is TargetInvocationException && error.InnerException != null ? error.InnerException : error).Throw();
            return result;
        }

        /// <summary>Waits (outside the UI thread) until the condition, read on the UI thread, holds.</summary>
        public static bool WaitFor(Func<bool> condition, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (Run(condition)) return true;
                Thread.Sleep(100);
            }
            return Run(condition);
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>A handler of the program called as its control would call it.</summary>
        public static void Click(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }

        public static T Get<T>(object target, string field)
        {
            Type type = target.GetType();
            while (type != null)
            {
                FieldInfo f = type.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return (T)f.GetValue(target);
                type = type.BaseType;
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }
    }

    /// <summary>
    /// Answers the program's message boxes and dialogs from a WinForms timer, which keeps ticking
    /// inside modal loops: message boxes get the next button of the list (OK when the list is used
    /// up) and their captions are recorded; other forms go to the handler given for their type.
    /// Create it on the UI thread.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Captions = new List<string>();
        public readonly List<Exception> Errors = new List<Exception>();
        readonly Queue<string> answers;
        readonly Dictionary<Type, Action<Form>> handlers = new Dictionary<Type, Action<Form>>();
        readonly HashSet<Form> done = new HashSet<Form>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public Dialogs(params string[] buttons)
        {
            answers = new Queue<string>(buttons);
            timer.Interval = 30;
            timer.Tick += Tick;
            timer.Start();
        }

        public Dialogs On<T>(Action<T> handler) where T : Form
        {
            handlers[typeof(T)] = f => handler((T)f);
            return this;
        }

        void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || done.Contains(f)) continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    done.Add(f);
                    Captions.Add(f.Text);
                    string answer = answers.Count > 0 ? answers.Dequeue() : "OK";
                    Button b = Buttons(f).FirstOrDefault(x => x.Text == answer);
                    if (b != null) b.PerformClick(); else f.Close();
                }
                else if (handlers.ContainsKey(f.GetType()))
                {
                    // Posted, not run inside Tick, so the timer keeps answering the message boxes
                    // that the handler's clicks open.
                    done.Add(f);
                    Form form = f;
                    form.BeginInvoke(new MethodInvoker(() =>
                    {
                        try { handlers[form.GetType()](form); }
                        catch (Exception x) { Errors.Add(x); }
                        finally { if (form.Visible) form.Close(); }
                    }));
                }
            }
        }

        static IEnumerable<Button> Buttons(Control c)
        {
            foreach (Control x in c.Controls)
            {
                if (x is Button) yield return (Button)x;
                foreach (Button y in Buttons(x)) yield return y;
            }
        }

        /// <summary>Stops answering; a failed assertion inside a dialog handler fails the test here.</summary>
        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            if (Errors.Count > 0) ExceptionDispatchInfo.Capture(Errors[0]).Throw();
        }
    }

    /// <summary>
    /// The main window as Program.Main opens it, for one test: created and shown on the UI thread;
    /// Dispose stops its clock thread and disposes it without the closing question.
    /// </summary>
    sealed class MainWindow : IDisposable
    {
        public readonly frmMain Form;

        public MainWindow()
        {
            Form = Ui.Run(() =>
            {
                var f = new frmMain();
                f.Show();
                Application.DoEvents();
                return f;
            });
        }

        public void Dispose()
        {
            Ui.Run(() =>
            {
                Thread t = Ui.Get<Thread>(Form, "showDateTimethread");
                if (t != null) t.Abort();
                if (cls_SetCOM.serialPort_设置串口 != null && cls_SetCOM.serialPort_设置串口.IsOpen) cls_SetCOM.serialPort_设置串口.Close();
                Form.Hide();
                Form.Dispose();
            });
        }
    }

    static class Files
    {
        public static string Temp(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "dlc-tests");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }
    }
}
