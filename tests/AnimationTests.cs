/*
 * Checks the animation controls of a shown Form1 through the Ui helpers. Run/Stop and F5 toggle
 * the timer. The four-step button, F6 and F7 advance the displayed time by exact counts.
 * Run-to-change, by button or F8, stops once data or clock differs at the middle sample. Zeroizing
 * resets the time, and the speed box picks the timer interval from the form's time table. Each
 * test reads state only through the time text box, timer1's Enabled flag and private fields
 * fetched by reflection.
 */
using System.Windows.Forms;
using Xunit;

namespace MasterSlave.Tests {
    public class AnimationTests {
        [Fact]
        public void RunStopButtonAndF5StopAndRestartTheTimer() {
            using(Form1 f = Ui.Open()) {
                // The form is animating when it opens, so this first click stops it and the time
                // then stays the same through a 400 ms pump.
                Ui.Click(f, "btnRun");
                Assert.False(Ui.Running(f));
                int t = Ui.Time(f);
                Ui.Pump(400);
                Assert.Equal(t, Ui.Time(f));
                Ui.Key(f, Keys.F5);
                Assert.True(Ui.Running(f));
                // Pumps until more than two ticks have passed, or three seconds at most, so a slow
                // machine still gets its ticks before the assert.
                Ui.Pump(3000, () => Ui.Time(f) > t + 2);
                Assert.True(Ui.Time(f) > t + 2);
                Ui.Key(f, Keys.F5);
                Assert.False(Ui.Running(f));
            }
        }

        [Fact]
        public void FourStepsButtonAndF6F7AdvanceExactlyThatManyTicks() {
            using(Form1 f = Ui.Open()) {
                Ui.Click(f, "btnRun");
                int t = Ui.Time(f);
                Ui.Click(f, "btn4SingleSteps");
                // The four-step run stops the timer itself after its fourth tick; the extra 300 ms
                // pump shows that no further tick follows.
                Ui.Pump(5000, () => !Ui.Running(f));
                Ui.Pump(300);
                Assert.Equal(t + 4, Ui.Time(f));
                // F6 is one single step, so the count goes from t + 4 to t + 5.
                Ui.Key(f, Keys.F6);
                Ui.Pump(300);
                Assert.Equal(t + 5, Ui.Time(f));
                // F7 repeats the four-step run: 5 + 4 gives t + 9 once the timer stops again.
                Ui.Key(f, Keys.F7);
                Ui.Pump(5000, () => !Ui.Running(f));
                Ui.Pump(300);
                Assert.Equal(t + 9, Ui.Time(f));
            }
        }

        [Fact]
        public void RunToChangeStopsWhereDataOrClockChanges() {
            using(Form1 f = Ui.Open()) {
                // Speed 20 sets the timer interval to time[19], as the last test checks.
                Ui.Find<NumericUpDown>(f, "nudSpeed").Value = 20;
                // The same check runs first with the button and then with F8 on the same form, so
                // the second pass starts from where the first one stopped.
                foreach(bool key in new[] { false, true }) {
                    Assert.True(Ui.Running(f));
                    int t = Ui.Time(f);
                    if(key) Ui.Key(f, Keys.F8);
                    else Ui.Click(f, "btnRunToChange");
                    Ui.Pump(20000, () => !Ui.Running(f));
                    Assert.False(Ui.Running(f));
                    int[] data = Ui.Field<int[]>(f, "data");
                    int[] clock = Ui.Field<int[]>(f, "clock");
                    // The stop point is where the middle sample of data or of clock differs from
                    // the sample just before it.
                    Assert.True(data[Geometry.SHIFT_MIDDLE] != data[Geometry.SHIFT_MIDDLE - 1] || clock[Geometry.SHIFT_MIDDLE] != clock[Geometry.SHIFT_MIDDLE - 1]);
                    Assert.True(Ui.Time(f) > t);
                    Ui.Key(f, Keys.F5); // started while running, stopped at the change: one Run/Stop runs again
                }
            }
        }

        [Fact]
        public void ZeroizeSetsTheTimeToZero() {
            using(Form1 f = Ui.Open()) {
                // Three steps first make the reset to zero visible; the step after it then counts
                // from zero to one.
                Ui.Steps(f, 3);
                Ui.Field<ToolStripMenuItem>(f, "zeroizeSimulationTimeToolStripMenuItem").PerformClick();
                Assert.Equal(0, Ui.Time(f));
                Ui.Steps(f, 1);
                Assert.Equal(1, Ui.Time(f));
            }
        }

        [Fact]
        public void RunSpeedPicksTheTimerIntervalFromTheTable() {
            using(Form1 f = Ui.Open()) {
                int[] time = Ui.Field<int[]>(f, "time");
                NumericUpDown speed = Ui.Find<NumericUpDown>(f, "nudSpeed");
                // The speed box runs from 1 to Maximum and indexes the table with v - 1, so its
                // maximum must equal the table length.
                Assert.Equal(time.Length, (int)speed.Maximum);
                foreach(int v in new[] { 1, 20 }) {
                    speed.Value = v;
                    // Pumps until timer1's Interval equals time[v - 1], for at most three seconds,
                    // and then asserts it.
                    Ui.Pump(3000, () => Ui.Field<Timer>(f, "timer1").Interval == time[v - 1]);
                    Assert.Equal(time[v - 1], Ui.Field<Timer>(f, "timer1").Interval);
                }
            }
        }
    }
}
