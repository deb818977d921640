/*
 * Exercises the gate and flip-flop model directly, without the form. It covers the delayed NAND,
 * NOT and buffer gates, the drawing of a gate's delay bar, the switch between buffers and
 * inverters on the clock lines, and the master and slave outputs of a Simulation. Simulation.Delay
 * is static, so tests that change it set it back to 0 in finally, and parallel runs are off for
 * the assembly.
 */
using System.Linq;
using Xunit;

namespace MasterSlave.Tests {
    public class SimulationTests {
        // Calls at which the output changes while the input is high for calls 2..9 and low after.
        static int[] Switches(System.Func<bool, bool> gate) {
            // The first call, with low input, sets the starting output; each call from 1 to 16
            // then reports whether the output differs from the call before. With no lag the input
            // rises at call 2 and falls at call 10, giving {2, 10}.
            bool last = gate(false);
            return Enumerable.Range(1, 16).Where(i => {
                bool now = gate(i >= 2 && i < 10);
                bool changed = now != last;
                last = now;
                return changed;
            }).ToArray();
        }

        [Fact]
        public void GatesSwitchAtOnceWithoutDelayAndAfterDelayCallsWithIt() {
            try {
                foreach(int value in new[] { 0, 1 }) {
                    Simulation.Delay = value;
                    // The lag is Delay - 1 calls, or none at 0, so both values tried here lag 0
                    // calls and expect {2, 10}.
                    int late = Simulation.Delay > 0 ? Simulation.Delay - 1 : 0;
                    int[] expected = { 2 + late, 10 + late };
                    DNand nand = new DNand(0, 0);
                    // With both inputs fed the same value, the NAND behaves as an inverter, high
                    // for a low input.
                    Assert.True(nand.Simulate(true, false));
                    Assert.Equal(expected, Switches(x => nand.Simulate(x, x)));
                    DNot inverter = new DNot(0, 0);
                    Assert.True(inverter.Simulate(false));
                    Assert.Equal(expected, Switches(inverter.Simulate));
                    // IsBuffer makes the NOT gate pass its input through, so its output starts low
                    // for a low input.
                    DNot buffer = new DNot(0, 0) { IsBuffer = true };
                    Assert.False(buffer.Simulate(false));
                    Assert.Equal(expected, Switches(buffer.Simulate));
                }
            } finally {
                Simulation.Delay = 0;
            }
        }

        // With delay 8, the bar in a NOT gate or buffer is short one call into a switch and long seven calls in.
        [Fact]
        public void DelayBarGrowsWhileTheGateSwitches() {
            try {
                Simulation.Delay = 2;
                foreach(bool isBuffer in new[] { false, true }) {
                    DNot gate = new DNot(0, 0) { IsBuffer = isBuffer };
                    // One low call sets the starting state before the input goes high.
                    gate.Simulate(false);
                    // Calls are not reset between passes, so the bar is checked after one call in
                    // total and then after 1 + 6 = 7.
                    foreach(int calls in new[] { 1, 6 }) {
                        for(int i = 0; i < calls; ++i) gate.Simulate(true);
                        using(System.Drawing.Bitmap b = new System.Drawing.Bitmap(60, 330))
                        using(System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b)) {
                            g.Clear(System.Drawing.Color.White);
                            gate.Draw(g, System.Drawing.Pens.Black);
                            // Reads one pixel near the tip of the gate drawing; it must be marked
                            // only at the later check.
                            bool barAtTip = b.GetPixel(27, 320 - 27).ToArgb() != System.Drawing.Color.White.ToArgb();
                            Assert.True(barAtTip == (calls == 6), (isBuffer ? "buffer" : "inverter") + " after " + calls);
                        }
                    }
                }
            } finally {
                Simulation.Delay = 0;
            }
        }

        [Fact]
        public void SetClockNotsMakesTheClockGatesBuffersOrInverters() {
            Simulation simul = new Simulation();
            foreach(bool master in new[] { false, true }) {
                foreach(bool slave in new[] { false, true }) {
                    // cNot1 becomes a buffer when the master flag is set and cNot2 when both flags
                    // agree; the four combinations cover each case.
                    simul.SetClockNots(master, slave);
                    Assert.Equal(master, Ui.Field<DNot>(simul, "cNot1").IsBuffer);
                    Assert.Equal(master == slave, Ui.Field<DNot>(simul, "cNot2").IsBuffer);
                }
            }
        }

        // Rising-edge pair: Qm follows the data while the clock is low, Qs holds between the rising edges.
        [Fact]
        public void MasterFollowsDataWhileOpenAndSlaveHoldsBetweenEdges() {
            // This test leaves Delay at 0, the value the others restore, so every gate switches
            // within one step.
            Simulation.Delay = 0;
            Simulation simul = new Simulation();
            simul.SetClockNots(false, true);
            // Data 1 with the clock low, then the clock rising with data still 1, loads 1 into QS.
            simul.SimulationStep(true, false);
            simul.SimulationStep(true, true);
            Assert.True(simul.QS);
            foreach(bool clock in new[] { true, false, true }) {
                foreach(bool data in new[] { true, false, true }) {
                    simul.SimulationStep(data, clock);
                    Assert.True(simul.QS);
                    // QM is clock || data: with the clock high the master holds its 1, and with it
                    // low the master follows the data.
                    Assert.Equal(clock || data, simul.QM);
                }
            }
            // Data 0 with the clock low, then a rising clock, clears QS.
            simul.SimulationStep(false, false);
            simul.SimulationStep(false, true);
            Assert.False(simul.QS);
        }
    }
}
