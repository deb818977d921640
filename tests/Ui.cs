using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using MasterSlave;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MasterSlave.Tests {
    // Drives a shown Form1 through its controls, menu items and shortcut keys.
    static class Ui {
        const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static Form1 Open() {
            Form1 f = new Form1();
            f.Show();
            Application.DoEvents();
            return f;
        }

        public static T Field<T>(object o, string name) {
            return (T)o.GetType().GetField(name, ANY).GetValue(o);
        }

        public static T Find<T>(Form f, string name) where T : Control {
            return (T)f.Controls.Find(name, true)[0];
        }

        public static void Click(Form f, string name) {
            Find<Button>(f, name).PerformClick();
        }

        public static void Key(Form f, Keys key) {
            Message msg = new Message();
            object[] args = { msg, key };
            Assert.True((bool)typeof(Form).GetMethod("ProcessCmdKey", ANY).Invoke(f, args), key + " not handled");
        }

        public static int Time(Form f) {
            return int.Parse(Find<TextBox>(f, "txbSimulationTime").Text);
        }

        public static bool Running(Form1 f) {
            return Field<Timer>(f, "timer1").Enabled;
        }

        public static void Pump(int ms, Func<bool> until = null) {
            Stopwatch sw = Stopwatch.StartNew();
            while(sw.ElapsedMilliseconds < ms && (until == null || !until())) {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        // Stops the animation and performs single steps with the "1" button.
        public static void Steps(Form1 f, int n) {
            if(Running(f)) Click(f, "btnRun");
            for(int i = 0; i < n; ++i) Click(f, "btnSingleStep");
        }
    }
}
