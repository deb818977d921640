/*
 * Opens the help dialog with F1 and the about dialog from its menu item, lets Ui.Dialog close each
 * from a timer, and checks the returned string, which starts with the dialog's type name followed
 * by the texts of all its controls.
 */
using System.Windows.Forms;
using Xunit;

namespace MasterSlave.Tests {
    public class DialogTests {
        [Fact]
        public void F1OpensTheHelpDialogWithTheAnimationKeys() {
            using(Form1 f = Ui.Open()) {
                string shown = Ui.Dialog(() => Ui.Key(f, Keys.F1));
                Assert.StartsWith("FormHelp", shown);
                foreach(string key in new[] { "F5", "F6", "F7", "F8", "F9", "F10", "Delay of gates" })
                    Assert.Contains(key, shown);
            }
        }

        [Fact]
        public void AboutApplicationOpensTheAboutDialog() {
            using(Form1 f = Ui.Open()) {
                ToolStripMenuItem about = Ui.Field<ToolStripMenuItem>(f, "aboutMasterSlaveToolStripMenuItem");
                string shown = Ui.Dialog(() => about.PerformClick());
                Assert.StartsWith("FormAbout", shown);
                Assert.Contains("Master-Slave Flip-Flop Animation", shown);
                Assert.Contains("Version", shown);
            }
        }
    }
}
