/*
 * Drives the flip-flop through the form's controls and reads the signal traces, which are int
 * arrays fetched by reflection and sampled at Geometry.SHIFT_MIDDLE. The tests cover the manual
 * clock and data boxes with their F9 and F10 keys, and how the manual clock disables generated
 * data. They also cover where generated data changes lie after clock edges, how the data rate sets
 * the clock period, how the gate delay slows the master latch, and how the latch clock choices
 * give a rising or falling edge flip-flop.
 */
using System.Windows.Forms;
using Xunit;

namespace MasterSlave.Tests {
    public class SignalTests {
        /// <summary>
        /// Every assert in this class reads a signal at this one middle sample of its trace.
        /// </summary>
        static int At(Form1 f, string signal) {
            return Ui.Field<int[]>(f, signal)[Geometry.SHIFT_MIDDLE];
        }

        // Sets the manual clock and data check boxes and steps twice.
        static void Drive(Form1 f, int clock, int data) {
            Ui.Find<CheckBox>(f, "cbClock").Checked = clock == 1;
            Ui.Find<CheckBox>(f, "cbData").Checked = data == 1;
            Ui.Steps(f, 2);
        }

        /// <summary>
        /// One step first stops the animation, then the manual clock and the latch delay are set;
        /// the caller disposes the returned form.
        /// </summary>
        static Form1 OpenManual(int delay) {
            Form1 f = Ui.Open();
            Ui.Steps(f, 1);
            Ui.Find<RadioButton>(f, "rbClockManual").Checked = true;
            Ui.Find<NumericUpDown>(f, "nudLatchDelay").Value = delay;
            return f;
        }

        [Fact]
        public void ManualClockFollowsItsCheckBoxAndF9AndForcesManualData() {
            using(Form1 f = OpenManual(0)) {
                // Choosing the manual clock has already switched data to manual and disabled
                // generated data and its change options.
                Assert.True(Ui.Find<RadioButton>(f, "rbDataManual").Checked);
                Assert.False(Ui.Find<RadioButton>(f, "rbDataGenerated").Enabled);
                Assert.False(Ui.Find<GroupBox>(f, "groupBoxDataChange").Enabled);
                Assert.True(Ui.Find<CheckBox>(f, "cbClock").Enabled);
                Ui.Find<CheckBox>(f, "cbClock").Checked = true;
                Ui.Steps(f, 1);
                Assert.Equal(1, At(f, "clock"));
                // After F9 the next step samples clock 0, undoing the checked box.
                Ui.Key(f, Keys.F9);
                Ui.Steps(f, 1);
                Assert.Equal(0, At(f, "clock"));
                // Returning to the generated clock enables the data change options again and
                // disables the clock box.
                Ui.Find<RadioButton>(f, "rbClockGenerated").Checked = true;
                Assert.True(Ui.Find<GroupBox>(f, "groupBoxDataChange").Enabled);
                Assert.False(Ui.Find<CheckBox>(f, "cbClock").Enabled);
            }
        }

        [Fact]
        public void ManualDataFollowsItsCheckBoxAndF10() {
            using(Form1 f = Ui.Open()) {
                CheckBox cbData = Ui.Find<CheckBox>(f, "cbData");
                // Data starts as generated, so its box stays disabled until manual data is chosen.
                Assert.False(cbData.Enabled);
                Ui.Find<RadioButton>(f, "rbDataManual").Checked = true;
                Assert.True(cbData.Enabled);
                cbData.Checked = true;
                Ui.Steps(f, 1);
                Assert.Equal(1, At(f, "data"));
                // F10 clears the checked data box at once, before any step is taken.
                Ui.Key(f, Keys.F10);
                Assert.False(cbData.Checked);
                Ui.Steps(f, 1);
                Assert.Equal(0, At(f, "data"));
            }
        }

        // Every change of the generated data lies 4 .. window steps after a clock edge of the chosen kind.
        [Fact]
        public void GeneratedDataChangesAfterTheChosenClockEdgesWithinTheGlitchWindow() {
            // The nudHazards changes below write the static Geometry.DATA_HAZARDS, which other
            // tests share, so finally sets it back to 0.
            try {
                using(Form1 f = Ui.Open()) {
                    foreach(string edge in new[] { "rbHazardsRising", "rbHazardsFalling", "rbHazardsBoth" }) {
                        foreach(int glitches in new[] { 0, 50 }) {
                            Ui.Find<RadioButton>(f, edge).Checked = true;
                            Ui.Find<NumericUpDown>(f, "nudHazards").Value = glitches;
                            int period = Ui.Field<int>(f, "ClockPeriod");
                            // The glitch window is that percentage of the clock period; for
                            // example a period of 64 at 50 % gives 64 * 50 / 100 = 32.
                            Assert.Equal(period * glitches / 100, Geometry.DATA_HAZARDS);
                            // Changes are searched from 4 steps after an edge, so the window is at
                            // least 4 even at 0 %.
                            int window = System.Math.Max(4, Geometry.DATA_HAZARDS);
                            Ui.Steps(f, edge == "rbHazardsRising" && glitches == 0 ? 300 : 400);
                            int[] clock = Ui.Field<int[]>(f, "clock");
                            int[] data = Ui.Field<int[]>(f, "data");
                            int changes = 0;
                            // from where the data made at the start ends
                            for(int i = System.Math.Max(window + 2, data.Length - 1 - Ui.Time(f)); i < data.Length; ++i) {
                                if(data[i] == data[i - 1]) continue;
                                changes++;
                                bool afterEdge = false;
                                // Looks back d = 4..window samples for an edge of the chosen kind,
                                // a rising edge being clock 0 at c - 1 and 1 at c. With window 32,
                                // a change at i = 100 accepts edges at c = 68..96.
                                for(int d = 4; d <= window; ++d) {
                                    int c = i - d;
                                    bool rising = clock[c] == 1 && clock[c - 1] == 0;
                                    bool falling = clock[c] == 0 && clock[c - 1] == 1;
                                    afterEdge |= edge == "rbHazardsRising" ? rising : edge == "rbHazardsFalling" ? falling : rising || falling;
                                }
                                Assert.True(afterEdge, edge + " " + glitches + "%: data change at " + i);
                            }
                            // At least one change must have been checked, so a scan that finds
                            // none cannot pass.
                            Assert.True(changes > 0);
                        }
                    }
                }
            } finally {
                Geometry.DATA_HAZARDS = 0;
            }
        }

        [Fact]
        public void ClockRateSetsThePeriodTo1024ByRate() {
            using(Form1 f = Ui.Open()) {
                Ui.Find<NumericUpDown>(f, "nudHazards").Value = 50;
                // Rate 16 gives a period of 1024 / 16 = 64, and the 50 % glitch setting then gives
                // 64 * 50 / 100 = 32.
                Ui.Find<NumericUpDown>(f, "nudRateOfData").Value = 16;
                Ui.Steps(f, 1);
                Assert.Equal(64, Ui.Field<int>(f, "ClockPeriod"));
                Assert.Equal(32, Geometry.DATA_HAZARDS); // the glitch window follows the new period
                int[] clock = Ui.Field<int[]>(f, "clock");
                int last = -1;
                // Each clock edge after the first must come 32 samples after the one before, half
                // the period of 64.
                for(int i = 1; i < clock.Length; ++i) {
                    if(clock[i] == clock[i - 1]) continue;
                    if(last >= 0) Assert.Equal(32, i - last);
                    last = i;
                }
            }
        }

        // Master on clockN and slave on clock: Qm takes the data through two gates, each the delay late.
        [Fact]
        public void GateDelayMakesEachGateSwitchThatManyStepsLate() {
            using(Form1 f = OpenManual(2)) {
                Assert.Equal(8, Simulation.Delay);
                Drive(f, 0, 0);
                // Ten more steps let the zero data settle through the master latch before the data
                // box is set.
                Ui.Steps(f, 10);
                Assert.Equal(0, At(f, "latch1"));
                Ui.Find<CheckBox>(f, "cbData").Checked = true;
                // Three steps after the data box is set are not yet enough; the fourth shows Qm at
                // 1.
                Ui.Steps(f, 3);
                Assert.Equal(0, At(f, "latch1"));
                Ui.Steps(f, 1);
                Assert.Equal(1, At(f, "latch1"));
            }
        }

        // Qs takes the data only at the rising edge (master clockN, slave clock) or the falling edge (master clock, slave clockN).
        [Fact]
        public void LatchClocksMakeARisingOrFallingEdgeFlipFlop() {
            foreach(bool falling in new[] { false, true }) {
                using(Form1 f = OpenManual(0)) {
                    Ui.Find<RadioButton>(f, falling ? "rbL1Clock" : "rbL1ClockN").Checked = true;
                    Ui.Find<RadioButton>(f, falling ? "rbL2ClockN" : "rbL2Clock").Checked = true;
                    int[,] steps = { // clock before the edge, data, Qs
                        { 0, 0, -1 }, { 1, 0, 0 }, { 0, 1, 0 }, { 1, 1, 1 }, { 1, 0, 1 }, { 0, 0, 1 }, { 1, 0, 0 } };
                    for(int i = 0; i < steps.GetLength(0); ++i) {
                        // A -1 in the Qs column skips the check. For the falling pair the clock
                        // column is inverted, so the same expected Qs column serves both. For
                        // example, row {1, 1, 1} makes an edge with data 1 and Qs becomes 1; the
                        // next row drops the data with no edge and Qs holds 1; the last row makes
                        // an edge with data 0 and Qs becomes 0.
                        Drive(f, falling ? 1 - steps[i, 0] : steps[i, 0], steps[i, 1]);
                        if(steps[i, 2] >= 0) Assert.Equal(steps[i, 2], At(f, "latch2"));
                    }
                }
            }
        }
    }
}
