using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ApacheLogsView;

// The window tests share static state of the program and one display: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace HttpLogsViewer.Tests
{
    /// <summary>
    /// Runs before any test: the settings folder (application data, "apachelogsview") of this test
    /// run is a fresh temporary folder, never the user's own.
    /// </summary>
    internal static class TestEnv
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "hlv-tests-" + Guid.NewGuid().ToString("N"));

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Root);
        }

        /// <summary>The program's settings folder for this run.</summary>
        public static string ConfigDir
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "apachelogsview"); }
        }

        /// <summary>A field (private or static too) of an object or of one of its base classes.</summary>
        public static object Field(object o, string name)
        {
            const BindingFlags any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
            Type t = o.GetType();
            while (t.GetField(name, any) == null) t = t.BaseType;
            return t.GetField(name, any).GetValue(o);
        }

        public static T Field<T>(object o, string name)
        {
            return (T)Field(o, name);
        }

        /// <summary>A string of the program's resources.</summary>
        public static string Resource(string name)
        {
            return new System.Resources.ResourceManager("ApacheLogsView.Properties.Resources", typeof(MainForm).Assembly).GetString(name);
        }

        /// <summary>Writes a file under a fresh temporary folder and returns its path.</summary>
        public static string WriteFile(string name, params string[] lines)
        {
            string path = Path.Combine(NewDir(), name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>A fresh temporary folder.</summary>
        public static string NewDir()
        {
            return Directory.CreateDirectory(Path.Combine(Root, Guid.NewGuid().ToString("N"))).FullName;
        }
    }

    /// <summary>
    /// The main window as the program starts it (Program.Main's steps), on its own STA thread.
    /// Dialogs and message boxes that the window opens are handed to Answer when set, else
    /// message boxes are recorded in Messages and closed, and other windows are recorded in
    /// Windows and left open for the test.
    /// </summary>
    public sealed class MainFormHarness : IDisposable
    {
        private readonly Thread thread;
        private readonly Thread watcher;
        private readonly ManualResetEvent shown = new ManualResetEvent(false);
        private volatile bool stopping;
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private Exception startError;

        public MainForm Form { get; private set; }

        /// <summary>Texts of the message boxes that were shown, in order.</summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>Exceptions that reached the window's message loop unhandled.</summary>
        public readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Windows other than message boxes that were opened, in order.</summary>
        public readonly List<Form> Windows = new List<Form>();

        /// <summary>
        /// Keep the settings the window saves on close (for a test that starts the window again or
        /// reads them); otherwise they are removed, so the next test's window starts fresh.
        /// </summary>
        public bool KeepSettings;

        /// <summary>
        /// Called on a new window's own thread; returns true when it handled (and closed) it.
        /// </summary>
        public Func<Form, bool> Answer;

        /// <summary>Starts the window; files are opened as if named on the command line.</summary>
        public MainFormHarness(params string[] files)
        {
            SetProgramField("filesToOpen", files.Length > 0 ? files.ToList() : null);
            thread = new Thread(() =>
            {
                try
                {
                    Application.ThreadException += (s, e) => { lock (Errors) Errors.Add(e.Exception); };
                    GARVEDEX.Parser.Prefs.CreateDataFolder();
                    Form = new MainForm();
                    Form.Shown += (s, e) => shown.Set();
                    Application.Run(Form);
                }
                catch (Exception ex)
                {
                    startError = ex;
                    shown.Set();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            watcher = new Thread(Watch) { IsBackground = true };
            watcher.Start();
            if (!shown.WaitOne(60000))
            {
                throw new TimeoutException("MainForm did not show");
            }
            if (startError != null)
            {
                throw new Exception("MainForm failed to start", startError);
            }
        }

        public static void SetProgramField(string name, object value)
        {
            typeof(MainForm).Assembly.GetType("ApacheLogsView.Program")
                .GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(null, value);
        }

        /// <summary>Runs code on the window's thread and waits for it.</summary>
        public T Run<T>(Func<MainForm, T> f)
        {
            return (T)Form.Invoke(new Func<T>(() => f(Form)));
        }

        public void Run(Action<MainForm> a)
        {
            Form.Invoke(new Action(() => a(Form)));
        }

        /// <summary>Calls a member of MainForm (private ones too) on the window's thread.</summary>
        public object Call(string method, params object[] args)
        {
            MethodInfo m = typeof(MainForm).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Single(x => x.Name == method && x.GetParameters().Length == args.Length &&
                             x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i]) || p.ParameterType.IsByRef).All(ok => ok));
            return Run(f =>
            {
                try
                {
                    return m.Invoke(f, args);
                }
                catch (TargetInvocationException ex)
                {
                    throw ex.InnerException;
                }
            });
        }

        /// <summary>Reads a field of MainForm (the designer's controls too).</summary>
        public T Field<T>(string name)
        {
            return TestEnv.Field<T>(Form, name);
        }

        /// <summary>
        /// Clicks a menu item or button as the user does, by its field name. The click runs on
        /// the window's thread; the call returns when the click's handler has returned, or when
        /// the handler waits in a dialog that Answer or the recorder dealt with.
        /// </summary>
        public void Click(string item)
        {
            ToolStripItem tsi = Field<ToolStripItem>(item);
            Run(f =>
            {
                if (!tsi.Enabled)
                {
                    throw new InvalidOperationException(item + " is disabled");
                }
                tsi.PerformClick();
            });
        }

        /// <summary>
        /// With the filter "Status include 200" applied, what measure gives from the filtered lines,
        /// then with the data source item clicked (unticked: all lines); the item and the filter are
        /// put back after.
        /// </summary>
        public T[] FilteredThenAll<T>(string sourceItem, Func<T> measure)
        {
            Click("includeToolStripMenuItem1");
            Run(f => Field<ToolStripItem>("toolStripComboBox2").Text = "200");
            Click("toolStripBtnApplyFilter2");
            try
            {
                T filtered = measure();
                Click(sourceItem);
                return new[] { filtered, measure() };
            }
            finally
            {
                Click(sourceItem);
                Click("toolStripButton2");
            }
        }

        /// <summary>Clicks the item and returns the window it opens (the next one recorded in Windows).</summary>
        public Form ClickForWindow(string item)
        {
            int n;
            lock (Windows) n = Windows.Count;
            Click(item);
            WaitFor(() => { lock (Windows) return Windows.Count > n; }, "the window of " + item);
            lock (Windows) return Windows[n];
        }

        /// <summary>Answers LoadFileOptions with a custom LogFormat (and more settings), then OK.</summary>
        public static bool CustomFormat(Form f, string format, Action<Form> more = null)
        {
            if (!(f is LoadFileOptions))
            {
                return false;
            }
            TestEnv.Field<RadioButton>(f, "rb_Custom").Checked = true;
            TestEnv.Field<ComboBox>(f, "cBoxFormatCustom").Text = format;
            more?.Invoke(f);
            TestEnv.Field<Button>(f, "button1").PerformClick();
            return true;
        }

        /// <summary>Answers a file dialog (Mono's dialog window) with the given files, then OK.</summary>
        public static bool FileDialog(Form f, params string[] files)
        {
            FieldInfo owner = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
            var dialog = owner == null ? null : owner.GetValue(f) as System.Windows.Forms.FileDialog;
            if (dialog == null)
            {
                return false;
            }
            Type t = typeof(System.Windows.Forms.FileDialog);
            t.GetField("fileNames", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, files);
            // Closed as its Open button does (else the close counts as Cancel).
            t.GetField("disable_form_closed_event", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, true);
            f.DialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>Waits until the condition holds (checked on the test's thread).</summary>
        public void WaitFor(Func<bool> condition, string what, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("Waited for " + what + "; messages: " + string.Join(" | ", Messages));
                }
                Thread.Sleep(50);
            }
        }

        private void Watch()
        {
            FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                .GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            while (!stopping)
            {
                Thread.Sleep(50);
                Form[] open;
                try
                {
                    open = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    continue;
                }
                foreach (Form f in open)
                {
                    if (f == Form || f.GetType().Name == "LoadForm" || seen.Contains(f) || !f.IsHandleCreated || !f.Visible)
                    {
                        continue;
                    }
                    seen.Add(f);
                    Form form = f;
                    try
                    {
                        // Not waited for: an answer may itself open a dialog, which the next round
                        // of this loop then handles.
                        form.BeginInvoke(new Action(() =>
                        {
                            if (Answer != null && Answer(form))
                            {
                                return;
                            }
                            if (text.DeclaringType.IsInstanceOfType(form))
                            {
                                lock (Messages) Messages.Add((string)text.GetValue(form));
                                form.DialogResult = DialogResult.OK;
                                form.Close();
                                return;
                            }
                            lock (Windows) Windows.Add(form);
                        }));
                    }
                    catch (Exception)
                    {
                        // The window closed before it could be looked at.
                    }
                }
            }
        }

        public void Dispose()
        {
            try
            {
                Answer = null;
                // Dialogs a failed test left open go first, so the window can close.
                for (int round = 0; round < 5; round++)
                {
                    Form[] others = Application.OpenForms.Cast<Form>().Where(f => f != Form).ToArray();
                    if (others.Length == 0) break;
                    foreach (Form other in others)
                    {
                        try { other.BeginInvoke(new Action(other.Close)); } catch (Exception) { }
                    }
                    Thread.Sleep(300);
                }
                if (Form != null && Form.IsHandleCreated)
                {
                    Form.BeginInvoke(new Action(() => Form.Close()));
                    if (!thread.Join(15000))
                    {
                        // The window refused to close: end its message loop.
                        Form.BeginInvoke(new Action(() => Application.ExitThread()));
                        thread.Join(5000);
                    }
                }
            }
            finally
            {
                stopping = true;
                watcher.Join(5000);
                SetProgramField("filesToOpen", null);
                if (!KeepSettings)
                {
                    File.Delete(GARVEDEX.Parser.Prefs.Filename);
                }
            }
            if (Errors.Count > 0)
            {
                throw new Exception("The window raised " + Errors.Count + " unhandled exception(s)", Errors[0]);
            }
        }
    }
}
