using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SelvaRa.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramMainOpensTheMcMixWindowAsTrial()
        {
            // Order matters here.
            App.Load();   // before the setting is written: writing it sets up the scanner's globals, which take the program folder then
            Config.WriteSetting("CurExam", "SAMPLE");   // as shipped: SAMPLE, which has no subjects
            // The program's Main runs on its own STA thread, as Windows Forms requires.
            Thread run = new Thread(() => typeof(MainFormMix).Assembly.EntryPoint.Invoke(null, null));
            run.SetApartmentState(ApartmentState.STA);
            run.Start();

            Form register = App.WaitForm(f => f is Register);
            // Forms are touched only on the thread that owns them.
            App.On(register, register.Close);
            Form main = App.WaitForm(f => f is MainFormMix && f.Text.EndsWith("*****Bản Chạy Thử*****"));
            string title = App.On(main, () => main.Text);
            bool[] subjectButtons = App.On(main, () => new[] { "bnSubEdit", "bnBank", "bnEditTask", "bnMarker" }.Select(b => App.Field<Button>(main, b).Enabled).ToArray());
            App.On(main, main.Close);

            // Main returns only after the main window closes.
            Assert.True(run.Join(20000));
            Assert.StartsWith("McMIX", title);
            // SAMPLE has no subjects, so the subject buttons stay disabled.
            Assert.Equal(new[] { false, false, false, false }, subjectButtons);
        }
    }
}
