/*
 * Opens the form, waits for the animation to reach time 3, then checks that a single step stops
 * the timer, adds exactly one to the time and adds nothing more over 500 ms.
 */
using System.Windows.Forms;
using Xunit;

namespace MasterSlave.Tests {
    public class StartTests {
        [Fact]
        public void AnimationAdvancesTimeThenSingleStepAdvancesByOne() {
            using(Form1 f = Ui.Open()) {
                Assert.Equal("Master-Slave Flip-Flop Animation", f.Text);
                Ui.Pump(5000, () => Ui.Time(f) >= 3);
                Assert.True(Ui.Time(f) >= 3);
                int t = Ui.Time(f);
                Ui.Click(f, "btnSingleStep");
                Assert.Equal(t + 1, Ui.Time(f));
                Assert.False(Ui.Running(f));
                Ui.Pump(500);
                Assert.Equal(t + 1, Ui.Time(f));
            }
        }
    }
}
