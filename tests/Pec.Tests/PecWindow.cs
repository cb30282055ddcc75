/*
 * Runs the program's main window for tests on one background STA thread that takes work from a
 * static queue, so each test's steps run there one after another; parallel test runs are also
 * switched off for the whole assembly. The static constructor starts that thread, starts the
 * "almemo" helper process with a per-process temp path, and blocks until a file exists at that
 * path. Each window runs a timer that answers every other visible form. Message boxes have their
 * text added to Messages and are closed with Answer, and other forms get their accept button
 * clicked. Run rethrows a step's exception on the calling test thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Diplomka;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pec.Tests
{
    /// <summary>
    /// The PEC 2.0 window on one UI thread for all tests, driven through its own controls; each
    /// message box or dialog it opens is answered as a user would.
    /// </summary>
    public sealed class PecWindow : IDisposable
    {
        /// <summary>
        /// Drained forever by the UI thread; Run adds exactly one entry per test and waits for it.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        /// <summary>
        /// Resolved once by reflection on the private form that MessageBox shows; the timer reads
        /// each box's text through it.
        /// </summary>
        private static readonly FieldInfo messageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
            .GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
        private static Process logger;

        /// <summary>
        /// The process id keeps this path apart between test processes; it is passed to the helper
        /// and is the default port text in Initialise.
        /// </summary>
        public static readonly string LoggerPort = Path.Combine(Path.GetTempPath(), "pec-tests-almemo-" + Process.GetCurrentProcess().Id);

        public readonly pecMain Form = new pecMain();
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        private readonly System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 50 };

        static PecWindow()
        {
            // A background thread does not keep the process alive after the tests end, and Windows
            // Forms dialogs need a single-threaded apartment.
            var thread = new Thread(() => { foreach (var action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            logger = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "almemo"), LoggerPort) { UseShellExecute = false });
            // The helper process does not stop with the test process on its own.
            AppDomain.CurrentDomain.ProcessExit += (s, e) => logger.Kill();
            while (!File.Exists(LoggerPort)) Thread.Sleep(10);
        }

        /// <summary>Runs a test's steps on the UI thread, in a new window as the program opens it.</summary>
        public static void Run(Action<PecWindow> steps)
        {
            // Set inside the queued action and read here only after done is signalled, so the wait
            // orders the write before the read.
            Exception error = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try { using (var window = new PecWindow()) steps(window); }
                catch (Exception e) { error = e; }
                done.Set();
            });
            done.Wait();
            // ExceptionDispatchInfo keeps the original stack trace when the failure is rethrown
            // here.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        private PecWindow()
        {
            // Ticks run on the UI thread, also inside a modal dialog's message loop, so a click
            // that opens a dialog can still return.
            answerer.Tick += (s, e) =>
            {
                // ToList takes a snapshot because answering a dialog closes it and changes
                // OpenForms.
                foreach (var dialog in Application.OpenForms.OfType<Form>().Where(f => f != Form && f.Visible).ToList())
                {
                    // A message box form is nested in MessageBox; setting DialogResult ends its
                    // modal loop and hands Answer to the code that called Show. Any other form is
                    // expected to have a Button as its AcceptButton.
                    if (dialog.GetType().DeclaringType == typeof(MessageBox))
                    {
                        Messages.Add((string)messageText.GetValue(dialog));
                        dialog.DialogResult = Answer;
                    }
                    else
                    {
                        ((Button)dialog.AcceptButton).PerformClick();
                    }
                }
            };
            answerer.Start();
            Form.Show();
            // Pumps the queued show and load messages before the test steps touch controls.
            Application.DoEvents();
        }

        public T Get<T>(string name)
        {
            // Reads a private field of the window by name; an unknown name gives a null FieldInfo
            // and a NullReferenceException.
            return (T)typeof(pecMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
            // Handles messages posted by the click's handler before the next step.
            Application.DoEvents();
        }

        /// <summary>Opens both devices with the stand-ins' alias and port, as the program's first start would.</summary>
        public void Initialise(string alias = "UDAQ-1408E_0", string port = null)
        {
            // The port and its flag are static and outlive each window, so they are reset to let
            // every test initialise from scratch.
            if (TempAcquisition.ComPort != null && TempAcquisition.ComPort.IsOpen) TempAcquisition.ComPort.Close();
            typeof(TempAcquisition).GetField("portOpen", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
            Get<TextBox>("textBoxAlias").Text = alias;
            Get<TextBox>("textBoxCom").Text = port ?? LoggerPort;
            Click("tediaIniBtn");
        }

        /// <summary>
        /// Polls while pumping messages, so UI work that the condition waits on can advance;
        /// returns false once the limit passes, 15000 ms by default.
        /// </summary>
        public bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public void Dispose()
        {
            Form.Close();
            // The form is closed first so the timer is still answering if closing opens a dialog.
            answerer.Stop();
            Application.DoEvents();
        }
    }
}
