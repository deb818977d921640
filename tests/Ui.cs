/*
 * Test helpers that show a Form1, find its controls by name, read private fields by reflection,
 * send shortcut keys, close modal dialogs and pump the message loop. They rely on the tests
 * running one at a time, which the assembly attribute below sets, since forms, timers and static
 * simulation settings are shared.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MasterSlave.Tests {
    // Drives a shown Form1 through its controls, menu items and shortcut keys.
    static class Ui {
        /// <summary>
        /// Covers public and non-public, instance and static members, so Field can read private
        /// fields and Key can reach ToolStripManager's non-public static ProcessCmdKey.
        /// </summary>
        const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static Form1 Open() {
            Form1 f = new Form1();
            f.Show();
            // DoEvents lets the form finish showing and handle its queued messages before a test
            // reads it.
            Application.DoEvents();
            return f;
        }

        public static T Field<T>(object o, string name) {
            // An unknown name makes GetField return null, and the call then fails.
            return (T)o.GetType().GetField(name, ANY).GetValue(o);
        }

        public static T Find<T>(Form f, string name) where T : Control {
            // Searches all nested controls; an unknown name throws on the empty result's [0].
            return (T)f.Controls.Find(name, true)[0];
        }

        public static void Click(Form f, string name) {
            Find<Button>(f, name).PerformClick();
        }

        // A shortcut key as Mono's message loop hands it to the menu strips.
        public static void Key(Form f, Keys key) {
            object[] args = { Message.Create(f.Handle, 0x100, (IntPtr)key, IntPtr.Zero), key };
            // The assert fails when ProcessCmdKey returns false, naming the key that no menu item
            // handled.
            Assert.True((bool)typeof(ToolStripManager).GetMethod("ProcessCmdKey", ANY).Invoke(null, args), key + " not handled");
        }

        // Opens a modal dialog, closes it from a timer and returns its type and texts.
        public static string Dialog(Action open) {
            string seen = null;
            // The timer ticks on the UI thread while the modal dialog runs its own loop, so it can
            // close the dialog that open() is blocked on.
            using(Timer t = new Timer() { Interval = 300 }) {
                t.Tick += (s, e) => {
                    // Copies OpenForms first, because closing a form changes that collection
                    // during the loop; the main form is skipped.
                    foreach(Form d in new System.Collections.ArrayList(Application.OpenForms)) {
                        if(d is Form1) continue;
                        t.Stop();
                        seen = d.GetType().Name + Texts(d);
                        d.Close();
                    }
                };
                t.Start();
                open();
            }
            // Stays null if no form other than Form1 opened while the timer lived.
            return seen;
        }

        /// <summary>
        /// Joins the control's text and, depth first, every descendant's text, each after a
        /// newline.
        /// </summary>
        static string Texts(Control c) {
            string s = "\n" + c.Text;
            foreach(Control child in c.Controls) s += Texts(child);
            return s;
        }

        public static int Time(Form f) {
            return int.Parse(Find<TextBox>(f, "txbSimulationTime").Text);
        }

        public static bool Running(Form1 f) {
            return Field<Timer>(f, "timer1").Enabled;
        }

        public static void Pump(int ms, Func<bool> until = null) {
            Stopwatch sw = Stopwatch.StartNew();
            // Runs the message loop every 5 ms until ms have passed or until returns true; callers
            // check their condition again, because a timeout ends the loop the same way.
            while(sw.ElapsedMilliseconds < ms && (until == null || !until())) {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        // Stops the animation and performs single steps with the "1" button.
        public static void Steps(Form1 f, int n) {
            // Clicking btnRun while running stops the timer, so the steps are never mixed with
            // timer ticks.
            if(Running(f)) Click(f, "btnRun");
            for(int i = 0; i < n; ++i) Click(f, "btnSingleStep");
        }
    }
}
