using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelvaRa.Tests
{
    /// <summary>
    /// Runs the program's code as if started from the SelvaRa.exe in the test output folder, where the build lays
    /// the settings file and the data: the program finds both through Application.ExecutablePath, which Mono takes
    /// from the process's first command-line argument.
    /// </summary>
    static class App
    {
        /// <summary>
        /// "__Internal" binds to the running Mono process itself, so this call sets the command
        /// line the runtime reports.
        /// </summary>
        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        /// <summary>
        /// BaseDirectory ends with a '/'; it is trimmed so Dir is a folder path without the
        /// separator, and Program.ExeDir is set to that same form.
        /// </summary>
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
        static bool loaded;

        /// <summary>
        /// A static constructor runs before any member of App is used, so the first argument is in
        /// place before the program first reads Application.ExecutablePath.
        /// </summary>
        static App()
        {
            mono_runtime_set_main_args(1, new[] { Path.Combine(Dir, "SelvaRa.exe") });
            // An exception on the UI thread reaches the test instead of raising the
            // ThreadException dialog, which would wait for a click.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        /// <summary>The program's settings and globals as Program.Main loads them (without its window).</summary>
        public static void Load()
        {
            // Globals are process-wide, so they are loaded once per run; the assembly turns off
            // test parallelization because of this shared state.
            if (loaded)
                return;
            // The flag is set before loading, so a load that throws is not retried by later calls.
            loaded = true;
            Program.ExeDir = Dir;
            PubFuncs.LoadPubVars();
            Scanner.Common.LoadCommonParams();
        }

        /// <summary>A new exam with an empty database copied from the template, made the current exam.</summary>
        public static string NewExam()
        {
            Load();
            // "T" and 7 upper-case hex digits, for example "T3F9A0C1". Every call gets its own
            // folder and database, so tests never see each other's rows.
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 7).ToUpper();
            Directory.CreateDirectory(Path.Combine(Dir, "Data", code));
            File.Copy(Path.Combine(Dir, "SampleData.dat"), Path.Combine(Dir, "Data", code, "Data.dat"));
            // The exam row goes into the main database; only after that does CurExam switch to the
            // new exam.
            DbConnect.ExecSql("Insert Into Exam(ExamID, ExamNbr, Descr) Values(" + PubFuncs.GetNewGUID() + ", '" + code + "', 'Test')", DbConnect.CnMain);
            PublicVars.CurExam = code;
            // The reset comes after CurExam changes, so the next connection is made with the new
            // exam already current.
            DbConnect.ResetConnecttion();
            return code;
        }

        /// <summary>A new subject of the current exam, made the current subject.</summary>
        public static string NewSubject(string nbr, int questions)
        {
            // No connection is given, so this goes to the current exam's database. nbr is spliced
            // in as a quoted literal and must hold no quote.
            DbConnect.ExecSql("Insert Into Subject(SubjectID, SubjectNbr, Descr, NoOfQuestions, TemplateID, HeaderID, FooterID) Values(" +
                PubFuncs.GetNewGUID() + ", '" + nbr + "', 'Môn " + nbr + "', " + questions + ", " +
                PublicVars.DefaultTemplate + ", " + PublicVars.DefaultHeader + ", " + PublicVars.DefaultFooter + ")");
            // ExamDir may hold '\' separators, which Mono on Unix does not treat as separators.
            Directory.CreateDirectory(Path.Combine(PublicVars.ExamDir.Replace('\\', '/'), nbr));
            PublicVars.CurSubject = nbr;
            return nbr;
        }

        /// <summary>Waits for an open form (shown by the program, e.g. a modal dialog or a message box).</summary>
        public static Form WaitForm(Func<Form, bool> match, int seconds = 30)
        {
            // 30 seconds by default means 300 polls of 100 ms.
            for (int i = 0; i < seconds * 10; i++)
            {
                // ToArray snapshots OpenForms, which the UI thread may change while this thread
                // enumerates it.
                Form f = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(match);
                // A form is listed before its handle exists or it shows, and BeginInvoke needs the
                // handle.
                if (f != null && f.IsHandleCreated && f.Visible)
                    return f;
                Thread.Sleep(100);
            }
            throw new TimeoutException("form not shown");
        }

        /// <summary>
        /// Runs, on a thread of its own, what the user does when a modal form of the kind matched is shown: the
        /// action gets the form on the form's own thread (posted, so it runs once the program waits on the form).
        /// Returns the thread; Join it to be sure the form came (a form that never comes fails the test, not the run).
        /// </summary>
        public static Thread When(Func<Form, bool> match, Action<Form> act)
        {
            // The wait runs on its own thread because the test thread is blocked inside ShowDialog
            // or MessageBox.Show until the form closes.
            Thread t = new Thread(() =>
            {
                try
                {
                    Form f = WaitForm(match);
                    // BeginInvoke posts the action, so it runs once the modal loop pumps messages;
                    // EndInvoke waits until it has finished.
                    f.EndInvoke(f.BeginInvoke(new Action(() => act(f))));
                }
                catch (TimeoutException)
                {
                }
            });
            // A thread still waiting for a form that never came does not keep the process alive.
            t.IsBackground = true;
            t.Start();
            return t;
        }

        /// <summary>Answers the next message box; the returned function gives its text once it came.</summary>
        public static Func<string> Answer(DialogResult answer = DialogResult.OK)
        {
            string text = null;
            // The message box form is found by its type name and read through reflection.
            Thread t = When(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                text = Field<string>(f, "msgbox_text");
                // Setting DialogResult on a modal form closes it, and MessageBox.Show returns that
                // value.
                f.DialogResult = answer;
            });
            // text is written on the UI thread, and it is read only after Join has shown the
            // action finished.
            return () => { Assert.True(t.Join(30000), "no message box"); return text; };
        }

        /// <summary>A field of the object (of its class or a base class), as the form's own code sees it.</summary>
        public static T Field<T>(object o, string name)
        {
            // GetField does not return private fields declared in a base class, so each class in
            // the chain is asked in turn.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Clicks the form's button held in the named field.</summary>
        public static void Click(object form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Depth-first, each parent before its children; c itself is not included.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Control> AllControls(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control grand in AllControls(child))
                    yield return grand;
            }
        }

        /// <summary>
        /// Invoke runs f on the control's thread and waits for its result.
        /// </summary>
        public static T On<T>(Control c, Func<T> f)
        {
            return (T)c.Invoke(f);
        }

        public static void On(Control c, Action a)
        {
            c.Invoke(a);
        }
    }
}
