using System;
using System.IO;
using System.Linq;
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
        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');

        static App()
        {
            mono_runtime_set_main_args(1, new[] { Path.Combine(Dir, "SelvaRa.exe") });
        }

        public static void UseProgramFolder()
        {
        }

        /// <summary>Waits for an open form that the test thread did not open itself.</summary>
        public static Form WaitForm(Func<Form, bool> match, int seconds = 30)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                Form f = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(match);
                if (f != null && f.IsHandleCreated)
                    return f;
                Thread.Sleep(100);
            }
            throw new TimeoutException("form not shown");
        }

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
