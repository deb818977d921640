/*
 * Animates a timing diagram of two latches chained master to slave, driven by a clock and a data
 * signal that scroll through fixed-length sample arrays. Each timer tick advances the clock phase,
 * regenerates or shifts the clock, and shifts the data and both latch traces left by one sample.
 * It then passes the data and clock at the middle column to the Simulation object and stores its
 * master and slave outputs back at that column. The paint handler turns the arrays into step
 * polylines under a Y-flipped transform and draws the gate diagram and labels over them. Buttons
 * and menu items share one step counter that decides how many more ticks run. Load must fill the
 * clock arrays before the data array is derived from them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace MasterSlave {
    /// <summary>
    /// The sample windows are parallel arrays indexed by column. SHIFT_MIDDLE is the current
    /// column, which the simulation reads and writes, and columns to its right already hold
    /// generated clock and data.
    /// </summary>
    public class Form1 : Form {
        const string WINDOW_TITLE = "Master-Slave Flip-Flop Animation";

        Cursor defaultGraphCursor;

        /// <summary>
        /// Gate model stepped once per tick; DrawFrame also has it draw the gate diagram.
        /// </summary>
        Simulation simul;

        /// <summary>
        /// SetClock rewrites this from clock_t on each tick unless the clock is manual; a manual
        /// clock is shifted instead and fed at SHIFT_MIDDLE.
        /// </summary>
        int[] clock = new int[Geometry.SHIFT_LENGHT];
        /// <summary>
        /// Reference square wave with twice the clock period; InitilizeData reads it to place the
        /// startup data changes.
        /// </summary>
        int[] clockdata = new int[Geometry.SHIFT_LENGHT];
        /// <summary>
        /// Clock phase in samples, incremented every tick and wrapped into one period by SetClock,
        /// so the regenerated window moves by one column per tick.
        /// </summary>
        int clock_t;
        int clock_t_data;
        /// <summary>
        /// Cyclic sequence of settled data levels; ixDataEdge advances through it, wrapping at its
        /// length, each time a new data change is placed.
        /// </summary>
        int[] dataEdgeValues = new int[]{ 0, 1, 0, 1, 1, 0, 1, 0, 0, 1, 0, 1, 1, 0, 1, 1 };
        int[] data = new int[Geometry.SHIFT_LENGHT];
        int ixDataEdge;
        /// <summary>
        /// Entries right of SHIFT_MIDDLE hold -1, which Signal2Points treats as the end of a trace,
        /// so latch outputs are drawn only up to the current column.
        /// </summary>
        int[] latch1 = new int[Geometry.SHIFT_LENGHT];
        int[] latch2 = new int[Geometry.SHIFT_LENGHT];
        /// <summary>
        /// Samples per clock period: CLOCK_PERIOD divided by the data-rate setting.
        /// </summary>
        int ClockPeriod = Geometry.CLOCK_PERIOD;

        /// <summary>
        /// Level the generated data settles to after the glitch window; only UpdateData's edge case
        /// replaces it.
        /// </summary>
        int d0UpdateData;
        /// <summary>
        /// When set, the tick's finally block clears it and zeroes the step counter once data or
        /// clock at the middle column differs from the previous column.
        /// </summary>
        bool runUntilChange;
        private IContainer components;
        private Timer timer1;
        private ToolTip toolTip1;
        private Panel panel1;
        private PanelDoubleBuffer panelGraph;
        private GroupBox groupBoxMaster;
        private RadioButton rbL1ClockN;
        private RadioButton rbL1Clock;
        private GroupBox groupBoxSlave;
        private RadioButton rbL2ClockN;
        private RadioButton rbL2Clock;
        private GroupBox groupBoxDataChange;
        private NumericUpDown nudHazards;
        private RadioButton rbHazardsBoth;
        private RadioButton rbHazardsFalling;
        private RadioButton rbHazardsRising;
        private NumericUpDown nudSpeed;
        private NumericUpDown nudLatchDelay;
        private Label label3;
        private NumericUpDown nudRateOfData;
        private GroupBox groupBoxGates;
        private Label label2;
        private GroupBox groupBoxData;
        private RadioButton rbDataGenerated;
        private RadioButton rbDataManual;
        private Label label4;
        private GroupBox groupBoxClock;
        private RadioButton rbClockGenerated;
        private RadioButton rbClockManual;
        private GroupBox groupBox1;
        private Button btnRun;
        private Button btnSingleStep;
        private Label label1;
        private ImageList imageListPlay;
        private CheckBox cbData;
        private CheckBox cbClock;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem animationToolStripMenuItem;
        private ToolStripMenuItem runStopToolStripMenuItem;
        private ToolStripMenuItem singleStepToolStripMenuItem;
        private ToolStripMenuItem menuManualClockOnOff;
        private ToolStripMenuItem menuManualDataOnOff;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutMasterSlaveToolStripMenuItem;
        private Button btnRunToChange;
        private Button btn4SingleSteps;
        private ToolStripMenuItem single4StepsToolStripMenuItem;
        private ToolStripMenuItem runToChangeToolStripMenuItem;
        private TextBox txbSimulationTime;
        private Label label5;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem zeroizeSimulationTimeToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem1;
        Random rdata = new Random();

        /// <summary>
        /// Ticks still to run. Each tick decrements it and the timer stays enabled only while it is
        /// positive, so int.MaxValue means free running.
        /// </summary>
        int singleStepCounter = int.MaxValue;
        /// <summary>
        /// Timer intervals in milliseconds, indexed by nudSpeed minus one: speed 1 gives 2000 ms
        /// and speed 20 gives 5 ms.
        /// </summary>
        int[] time = new int[] { 2000, 1400, 1000, 800, 565, 400, 280, 200, 180, 141, 100, 80, 56, 40, 28, 20, 14, 10, 8, 5 };
        bool animationRun = true;

        public Form1() {
            InitializeComponent();
            this.Text = WINDOW_TITLE;
            this.defaultGraphCursor = this.panelGraph.Cursor;

            this.DoubleBuffered = true;
            this.simul = new Simulation();

            // These ranges override the designer values. Setting nudLatchDelay to 5 raises its
            // ValueChanged, which stores the delay in Simulation.Delay.
            this.nudHazards.Minimum = 0;
            this.nudHazards.Maximum = 100;
            this.nudHazards.Value = 0;

            this.nudLatchDelay.Minimum = 0;
            this.nudLatchDelay.Maximum = 100;
            this.nudLatchDelay.Value = 5;

            // Called with a null sender so the enabled states of the clock and data controls match
            // the initial radio selections.
            this.rbClockManual_CheckedChanged(null, EventArgs.Empty);
            this.rbDataManual_CheckedChanged(null, EventArgs.Empty);

            this.nudSpeed.Minimum = 1;
            // Lets the speed control reach every entry of the time table.
            this.nudSpeed.Maximum = this.time.Length;
        }

        /// <summary>
        /// InitilizeData derives data from clockdata, which SetClock fills, so this order is
        /// required, and the timer starts only after both have run.
        /// </summary>
        void Form1_Load(object sender, EventArgs e) {
            this.SetClock(true);
            this.InitilizeData();
            timer1.Enabled = true;
        }

        void Form1_Resize(object sender, EventArgs e) {
            this.panelGraph.Invalidate();
        }

        void panelGraph_Paint(object sender, PaintEventArgs e) {
            this.DrawFrame(e.Graphics);
        }

        /// <summary>
        /// Rebuilds clockdata, and also clock when wrClock is true, from the phase counters. For
        /// example, with ClockPeriod 10, clock reads 0 for phases 0-4 and 1 for 5-9, while
        /// clockdata, with period 20, reads 0 for 0-9 and 1 for 10-19.
        /// </summary>
        void SetClock(bool wrClock) {
            int rateOfData = (int)this.nudRateOfData.Value;
            if(rateOfData < 1) rateOfData = 1;
            if(rateOfData > 16) rateOfData = 16;
            this.ClockPeriod = Geometry.CLOCK_PERIOD / rateOfData;
            // DATA_HAZARDS is a percentage of ClockPeriod, so it must follow every period change.
            this.nudHazards_ValueChanged(this, EventArgs.Empty);
            // The phases are wrapped first so a shorter period does not leave them past its end.
            this.clock_t %= this.ClockPeriod;
            int clockDataPeriod = 2 * this.ClockPeriod;
            this.clock_t_data %= (2 * this.ClockPeriod);
            int tclock = this.clock_t;
            int tclockData = this.clock_t_data;
            for(int i = 0; i < Geometry.SHIFT_LENGHT; ++i) {
                if(wrClock) {
                    if(tclock < this.ClockPeriod / 2) {
                        this.clock[i] = 0;
                    } else {
                        this.clock[i] = 1;
                    }
                }
                if(tclockData < clockDataPeriod / 2) {
                    this.clockdata[i] = 0;
                } else {
                    this.clockdata[i] = 1;
                }
                ++tclock;
                ++tclockData;
                // For rates 1 and 2, a data phase that reaches its end is held at its last sample
                // until the clock period also ends, and then both restart. At rate 2 it also
                // restarts at every clock period end. Above 2 it simply wraps.
                if(tclockData >= clockDataPeriod) {
                    if(rateOfData > 2) {
                        tclockData = 0;
                    } else {
                        if(tclock >= this.ClockPeriod) {
                            tclockData = 0;
                            tclock = 0;
                        } else {
                            tclockData = clockDataPeriod - 1;
                        }
                    }
                }
                if(tclock >= this.ClockPeriod) {
                    tclock = 0;
                    if(rateOfData == 2) {
                        tclockData = 0;
                    }
                }

            }
        }

        /// <summary>
        /// Fills the whole data window at startup by walking clockdata. Four samples after each
        /// change of clockdata, the next dataEdgeValues entry is placed. Until DATA_HAZARDS samples
        /// have passed, every fourth sample after that draws a random glitch level, which the next
        /// three samples repeat.
        /// </summary>
        void InitilizeData() {
            int dataM1 = 0;
            int dataM0 = 0;
            int clkcyc = 0;
            // The loop reads clockdata[i + 1], so it stops before index 399, which is set after
            // the loop; the arrays need at least 400 entries.
            for(int i = 0; i < 399; ++i) {
                if(this.clockdata[i] != this.clockdata[i + 1]) {
                    dataM1 = -4;
                    this.data[i] = dataM0;
                    continue;
                }
                if(dataM1 < 0) {
                    this.data[i] = dataM0;
                    dataM1++;
                    continue;
                }
                if(dataM1 == 0) {
                    int d = this.dataEdgeValues[this.ixDataEdge];
                    clkcyc = d;
                    dataM0 = d;
                    this.data[i] = d;
                    this.ixDataEdge++;
                    this.ixDataEdge %= this.dataEdgeValues.Length;
                    dataM1++;
                    continue;
                }
                if(dataM1 < 0 || (dataM1 % 4) != 0) {
                    this.data[i] = clkcyc;
                    dataM1++;
                    continue;
                }
                // Once dataM1 reaches a multiple of four at or past DATA_HAZARDS it stops
                // counting, so every later sample up to the next edge gets dataM0.
                if(dataM1 >= 0 && dataM1 < Geometry.DATA_HAZARDS) {
                    clkcyc = this.rdata.Next(2);
                    dataM1++;
                    continue;
                }
                this.data[i] = dataM0;
            }
            // The last sample becomes the settled level that UpdateData continues from.
            this.data[399] = this.d0UpdateData = dataM0;
            // Latch traces start as zero up to the current column and -1 (not yet simulated) after
            // it.
            for(int i = 0; i < Geometry.SHIFT_LENGHT; ++i) {
                if(i <= Geometry.SHIFT_MIDDLE) {
                    this.latch1[i] = 0;
                    this.latch2[i] = 0;
                } else {
                    this.latch1[i] = -1;
                    this.latch2[i] = -1;
                }
            }
        }

        /// <summary>
        /// Drops index 0 and leaves the last element unchanged, so an unwritten last sample repeats
        /// the previous level.
        /// </summary>
        void Shift(int[] pole) {
            for(int i = 0; i < pole.Length - 1; ++i) {
                pole[i] = pole[i + 1];
            }
        }

        /// <summary>
        /// Drops the last element and leaves index 0 unchanged.
        /// </summary>
        void ShiftRight(int[] pole) {
            for(int i = pole.Length - 1; i > 0; --i) {
                pole[i] = pole[i - 1];
            }
        }

        /// <summary>
        /// Picks the newest data sample from its distance to the latest clock edge of the selected
        /// polarity. With DATA_HAZARDS 12, distances 0-3 repeat the previous sample and 4 takes the
        /// next dataEdgeValues entry. Distances 5-7 and 9-11 repeat, 8 is random, and 12 or more
        /// give d0UpdateData. With DATA_HAZARDS 0, distances 0-3 give the old settled level.
        /// </summary>
        void UpdateData() {
            int ixClockEdge = -1;
            // Scanning from the right makes the first match the newest edge; the value after the
            // edge tells rising (1) from falling (0).
            for(int i = this.clock.Length - 1; i > 0; --i) {
                if(this.clock[i] != this.clock[i - 1]) {
                    if((clock[i] == 1 && (rbHazardsRising.Checked || rbHazardsBoth.Checked)) ||
                        (clock[i] == 0 && (rbHazardsFalling.Checked || rbHazardsBoth.Checked))) {
                        ixClockEdge = i;
                        break;
                    }
                }
            }
            // No qualifying edge in the window: the last sample keeps what Shift left there.
            if(ixClockEdge < 0) return;
            int delay = this.data.Length - 1 - ixClockEdge;
            // This check precedes the DATA_HAZARDS check, so the new value lands four samples
            // after the edge even when the glitch window is shorter.
            if(delay == 4) {
                this.data[this.data.Length - 1] = d0UpdateData = this.dataEdgeValues[this.ixDataEdge];
                ixDataEdge++;
                ixDataEdge %= this.dataEdgeValues.Length;
                return;
            }
            if(delay >= Geometry.DATA_HAZARDS) {
                this.data[this.data.Length - 1] = d0UpdateData;
                return;
            }
            if(delay < 4 || (delay % 4) != 0) {
                this.data[this.data.Length - 1] = this.data[this.data.Length - 2];
                return;
            }
            this.data[this.data.Length - 1] = this.rdata.Next(2);
            return;
        }

        private Point[] Signal2Points(int[] signal, int ybase, int yheight, int ixMiddle, out ValuePoint vpt) {
            return Signal2Points(signal, ybase, yheight, ixMiddle, signal.Length, out vpt);
        }

        /// <summary>
        /// Builds a step polyline: x grows by STEP_LENGHT per sample and y is ybase plus value
        /// times yheight. Each level change adds two points at one x, and a negative sample ends
        /// the trace. vpt stays null if ixMiddle is not reached. For example, {0,0,1} with step 2,
        /// ybase 100 and height 20 yields (0,100), (4,100), (4,120) and (4,120).
        /// </summary>
        private Point[] Signal2Points(int[] signal, int ybase, int yheight, int ixMiddle,
            int length, out ValuePoint vpt) {
            int x = 0;
            int t0 = signal[0];
            int t1 = x;
            int t = -1;
            vpt = null;
            // The manual modes pass SHIFT_MIDDLE + 1 to stop the trace at the current column.
            if(length > signal.Length) length = signal.Length;
            List<Point> points = new List<Point>(length);
            points.Add(new Point(x, ybase + t0 * yheight));
            for(int i = 1; i < length; ++i) {
                t = signal[i];
                if(t < 0) break;
                t1 += Geometry.STEP_LENGHT;
                if(i == ixMiddle) {
                    vpt = new ValuePoint(t, new Point(t1, ybase + t * yheight));
                }
                if(t != t0) {
                    points.Add(new Point(t1, ybase + t0 * yheight));
                    t0 = t;
                    points.Add(new Point(t1, ybase + t * yheight));
                }
            }
            // After a break on a negative sample, t1 and t0 still hold the last valid x and level.
            if(t1 > x) {
                if(t >= 0) {
                    points.Add(new Point(t1, ybase + t * yheight));
                } else {
                    points.Add(new Point(t1, ybase + t0 * yheight));
                }
            }
            return points.ToArray();
        }

        /// <summary>
        /// Places the gate block at offset 45 with height 20 when the clock value is 1, and at
        /// offset 15 with height 30 otherwise. xMiddle returns the output marker's x, 110 right of
        /// org.
        /// </summary>
        private void DrawLatch(Graphics g, Point org, Brush brushGate, Pen penLine, ValuePoint vpt, out int xMiddle) {
            g.FillRectangle(Brushes.Gray, org.X, org.Y + 5, 120, 10);
            g.FillRectangle(Brushes.Gray, org.X, org.Y + 25 + 20, 120, 10);
            Point loc = new Point(org.X - 10, org.Y + (vpt.Value == 1 ? 45 : 15));
            int h = 20 + (vpt.Value == 1 ? 0 : 10);
            g.FillRectangle(brushGate, org.X - 5, loc.Y, 5, h);
            // if present draw the output of gate independently on g
            if(!vpt.Disabled) g.DrawLine(penLine, loc.X + 5, loc.Y + h, vpt.Pt.X, vpt.Pt.Y);
            xMiddle = org.X + 120-10;
        }

        /// <summary>
        /// Draws everything in logical coordinates, then resets the transform and writes the labels
        /// in pixels. Any exception is caught and discarded, which silently ends the frame.
        /// </summary>
        private void DrawFrame(Graphics g) {
            try {
                Rectangle rectWindow = this.panelGraph.ClientRectangle;
                this.SetupTransformation(g, Geometry.intervalEcg, rectWindow);
                ValuePoint vptDcl;
                Point[] points = this.Signal2Points(this.clock, Geometry.Y_CLOCK, 20, Geometry.SHIFT_MIDDLE, this.rbClockManual.Checked ? Geometry.SHIFT_MIDDLE + 1 : this.clock.Length,
                    out vptDcl);
                g.DrawLines(Pens.White, points);
                ValuePoint vptDclN;
                // With ybase 580 and height -20 the trace is inverted, but its ValuePoint holds
                // the raw value, which NegateValue flips to the not-clock level.
                points = this.Signal2Points(this.clock, 580, -20, Geometry.SHIFT_MIDDLE,
                    this.rbClockManual.Checked ? Geometry.SHIFT_MIDDLE + 1 : this.clock.Length,
                    out vptDclN);
                if(this.rbL1ClockN.Checked || this.rbL2ClockN.Checked)
                    g.DrawLines(Pens.Cyan, points);
                vptDclN.NegateValue();

                // shaded clock impulses
                int cv = this.clock[0];
                Pen shdLow50 = new Pen(Brushes.Gray, 2);
                shdLow50.DashPattern = new float[] { 2, 4 };
                Pen shdHi50 = new Pen(Brushes.Gray, 2);
                shdHi50.DashPattern = new float[] { 1, 2 };
                for(int i = 1; i < this.clock.Length; ++i) {
                    if(this.clock[i] != cv) {
                        int xPos = i * Geometry.STEP_LENGHT;
                        int lenV = 100 + Geometry.Y_QSLAVE;
                        // An edge into 1 uses the sparser dash pattern; an edge into 0 uses the
                        // denser one.
                        g.DrawLine(this.clock[i] == 1 ? shdLow50 : shdHi50, xPos, lenV, xPos, Geometry.Y_QSLAVE);
                        cv = this.clock[i];
                    }
                }
                Pen penData = new Pen(Brushes.White, 3);
                Point[] pt2 = Signal2Points(this.data, Geometry.Y_DATA, 20, Geometry.SHIFT_MIDDLE, this.rbDataManual.Checked ? Geometry.SHIFT_MIDDLE + 1 : this.data.Length,
                    out ValuePoint vptData);
                g.DrawLines(penData, pt2);
                vptData.Triangle(g, Brushes.Red, true);

                Point ptInput = new Point(200, 500 + vptData.Value * 20);
                Rectangle rect = new Rectangle(ptInput.X, ptInput.Y, 10, 10);
                g.FillRectangle(Brushes.Red, rect);
                Pen penUnmasked = new Pen(Brushes.Red, 3);
                g.DrawLines(
                    penUnmasked,
                    new Point[] { 
                        new Point(ptInput.X + 5, ptInput.Y),
                        new Point(ptInput.X + 5, vptData.Pt.Y + 25 + 5),
                        new Point (vptData.Pt.X, vptData.Pt.Y + 25 + 5),
                        new Point(vptData.Pt.X, vptData.Pt.Y + 10)
                    });

                Pen penUnmaskedL1Q = new Pen(Brushes.LightBlue, 3);

                // ptInput.Y is 520 for data 1 and 500 for data 0, so this is 500 either way. The
                // marker row then depends only on the latch output: 500 for 0, 520 for 1.
                int vpTrigDataL1Q = vptData.Value == 1 ? ptInput.Y - 20 : ptInput.Y;
                // The trigger follows the clock unless clockN is chosen; then it takes the negated
                // value and position of the inverted trace.
                ValuePoint vptClkTrig1 = new ValuePoint(vptDcl.Value, vptDcl.Pt);
                if(this.rbL1ClockN.Checked) {
                    vptClkTrig1 = new ValuePoint(vptDclN.Value, vptDclN.Pt);
                }
                vptClkTrig1.Triangle(g, Brushes.Blue, true);
                int xMiddle1;
                this.DrawLatch(g, new Point(300, 485), Brushes.Blue, penUnmaskedL1Q, vptClkTrig1, out xMiddle1);

                int latchQ1_vert = vpTrigDataL1Q + (this.latch1[Geometry.SHIFT_MIDDLE] != 0 ? 20 : 0);
                g.FillRectangle(Brushes.Blue, xMiddle1 - 5, latchQ1_vert, 10, 10);

                // A trigger value of 1 draws a line from the input marker to the master output
                // marker.
                if(vptClkTrig1.Value == 1) {
                    g.DrawLine(penUnmaskedL1Q, ptInput.X, ptInput.Y + 5, xMiddle1, latchQ1_vert + 5);
                }

                Point[] pt3s = Signal2Points(this.latch1, Geometry.Y_QMASTER, 20, Geometry.SHIFT_MIDDLE, out ValuePoint vptLatchOut1);
                // The guide line runs through the low level: Pt.Y for 0, Pt.Y minus 20 for 1.
                int latch1_vert = vptLatchOut1.Value == 0 ? vptLatchOut1.Pt.Y : (vptLatchOut1.Pt.Y - 20);
                g.DrawLine(Pens.Gray, Geometry.TEXT_LENGTH, latch1_vert, Geometry.XLENGTH, latch1_vert);
                g.DrawLines(penUnmaskedL1Q, pt3s);
                vptLatchOut1.Triangle90(g, Brushes.Blue, true);

                Pen penUnmaskedL2Q = new Pen(Brushes.LightGreen, 3);
                ValuePoint vptClkTrig2 = new ValuePoint(vptDcl.Value, vptDcl.Pt);
                if(this.rbL2ClockN.Checked) {
                    vptClkTrig2 = new ValuePoint(vptDclN.Value, vptDclN.Pt);
                }
                vptClkTrig2.Triangle(g, Brushes.Green, false);
                int xMiddle2;
                this.DrawLatch(g, new Point(550, 485), Brushes.Green, penUnmaskedL2Q, vptClkTrig2, out xMiddle2);

                int latchQ2_vert = vpTrigDataL1Q + (this.latch2[Geometry.SHIFT_MIDDLE] != 0 ? 20 : 0);
                g.FillRectangle(Brushes.Green, xMiddle2 - 5, latchQ2_vert, 10, 10);

                // This line starts at the master output marker, linking Qm to the slave.
                if(vptClkTrig2.Value == 1) {
                    g.DrawLine(penUnmaskedL2Q, xMiddle1, latchQ1_vert + 5, xMiddle2, latchQ2_vert + 5);
                }

                Point[] pt3 = Signal2Points(this.latch2, Geometry.Y_QSLAVE, 20, Geometry.SHIFT_MIDDLE, out ValuePoint vptLatchOut2);
                int latch2_vert = vptLatchOut2.Value == 0 ? vptLatchOut2.Pt.Y : vptLatchOut2.Pt.Y - 20;
                g.DrawLine(Pens.Gray, Geometry.TEXT_LENGTH, latch2_vert, Geometry.XLENGTH, latch2_vert);
                g.DrawLines(penUnmaskedL2Q, pt3);
                vptLatchOut2.Triangle90(g, Brushes.Green, true);

                this.simul.DrawMasterSlave(g, 0, 0);
                // Blacks out the label column before the labels are written.
                g.FillRectangle(Brushes.Black, 0, Geometry.Y_WHITE, Geometry.TEXT_LENGTH, 320);

                // After this, positions are in pixels. Fonts and x positions scale with panel
                // width divided by 800, and rows with panel height divided by ZONE_COUNT.
                g.ResetTransform();

                double ratio = rectWindow.Width / 800d;
                Font font = new Font("Arial", (int)(12 * ratio));
                int step = rectWindow.Height / Geometry.ZONE_COUNT;
                StringFormat format = new StringFormat() {
                    Alignment = StringAlignment.Far
                };

                int xName = (int)(Geometry.TEXT_LENGTH * ratio) - 10;
                g.DrawString("CLOCK", font, Brushes.White, new Point(xName, step / 2), format);
                if(this.rbL1ClockN.Checked || this.rbL2ClockN.Checked)
                    g.DrawString("not CLOCK", font, Brushes.Cyan, new Point(xName, 3 * step / 2), format);
                g.DrawString("Data", font, Brushes.Red, new Point(xName, 9 * step / 2), format);

                int xCheckBoxes = (int)(ratio * Simulation.XOrg);
                g.DrawString("Data ", font, Brushes.Red, new Point(xCheckBoxes, 33 * step / 4), format);
                g.DrawString("CLOCK ", font, Brushes.Black, new Point(xCheckBoxes, 60 * step / 4), format);

                int xQm = (int)(ratio * Simulation.X_QmText);
                g.DrawString("Qm", font, Brushes.Blue, new Point(xQm, 33 * step / 4));

                int xQs = (int)(ratio * Simulation.X_QSlaveWireEnd);
                g.DrawString(" Qs", font, Brushes.Green, new Point(xQs, 36 * step / 4));

                g.DrawString("Master-Qm", font, Brushes.Blue, new Point(xName, 11 * step / 2), format);
                g.DrawString("Slave-Qs", font, Brushes.Green, new Point(xName, 13 * step / 2), format);
                shdLow50.Dispose();
                shdHi50.Dispose();
                penData.Dispose();
                penUnmasked.Dispose();
                penUnmaskedL1Q.Dispose();
                penUnmaskedL2Q.Dispose();
                font.Dispose();
                format.Dispose();
            } catch(Exception) {
            }
        }

        /// <summary>
        /// Logical y equal to rectBitmap.Height maps to the top pixel row and y 0 to the bottom
        /// edge, since the translation is applied before the scale. rectBitmap.Y is not used.
        /// </summary>
        void SetupTransformation(Graphics g, Rectangle rectBitmap, Rectangle rectWindow) {
            float scaleWindowX = (float)(rectWindow.Width) / (float)(rectBitmap.Width);
            float scaleWindowY = (float)(rectWindow.Height) / (float)(rectBitmap.Height);
            int scale_h = rectBitmap.Height;
            g.ScaleTransform(scaleWindowX, -scaleWindowY);// Y - inverce Y
            g.TranslateTransform(-rectBitmap.X, -scale_h);
        }

        /// <summary>
        /// The timer is switched off first so a slow step or a direct call from a button cannot
        /// overlap another tick; the finally block decides whether it runs again.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e) {
            try {
                timer1.Enabled = false;

                timeCounter++;
                txbSimulationTime.Text = timeCounter.ToString();

                this.simul.SetClockNots(this.rbL1Clock.Checked, this.rbL2Clock.Checked);
                clock_t++;
                clock_t_data++;
                // A manual clock rebuilds only clockdata, then shifts the clock and writes the
                // check box level at the middle column.
                if(!this.rbClockManual.Checked) {
                    this.SetClock(true);
                } else {
                    this.SetClock(false);
                    this.Shift(this.clock);
                    this.clock[Geometry.SHIFT_MIDDLE] = this.cbClock.Checked ? 1 : 0;
                }

                // Generated data enters at the right end through UpdateData; manual data goes
                // straight into the middle column, the last one drawn in manual mode.
                this.Shift(this.data);
                if(!this.rbDataManual.Checked) {
                    this.UpdateData();
                } else {
                    this.data[Geometry.SHIFT_MIDDLE] = this.cbData.Checked ? 1 : 0;
                }

                // Shifting copies the -1 entries leftwards, so the right side stays -1 while the
                // middle is overwritten below.
                this.Shift(this.latch1);
                this.Shift(this.latch2);

                this.simul.SimulationStep(this.data[Geometry.SHIFT_MIDDLE] != 0, this.clock[Geometry.SHIFT_MIDDLE] != 0);

                this.latch1[Geometry.SHIFT_MIDDLE] = (this.simul.QM ? 1 : 0);
                this.latch2[Geometry.SHIFT_MIDDLE] = (this.simul.QS ? 1 : 0);

                panelGraph.Invalidate();
            } finally {
                int speedIdxTime = (int)(nudSpeed.Value - 1);
                // Run-to-change stops on the first tick where data or clock at the middle column
                // differs from the column before it.
                if(runUntilChange) {
                    if(data[Geometry.SHIFT_MIDDLE] != data[Geometry.SHIFT_MIDDLE - 1] ||
                        clock[Geometry.SHIFT_MIDDLE] != clock[Geometry.SHIFT_MIDDLE - 1]) {
                        singleStepCounter = 0;
                        runUntilChange = false;
                    }
                }
                // Because of the pre-decrement, a counter of 1 reaches 0 here, so a single step
                // runs only the tick that was called directly.
                if(--singleStepCounter > 0) {
                    this.timer1.Interval = time[speedIdxTime % time.Length];
                }
                this.setupAnimationTimer();
            }
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e) {
            FormHelp f = new FormHelp();
            f.ShowDialog();
        }

        /// <summary>
        /// Integer percentage of ClockPeriod; for example, a period of 40 at 25% gives 10 samples.
        /// The static field is read directly by UpdateData and InitilizeData.
        /// </summary>
        private void nudHazards_ValueChanged(object sender, EventArgs e) {
            Geometry.DATA_HAZARDS = this.ClockPeriod * (int)nudHazards.Value / 100;
        }

        /// <summary>
        /// Nothing is needed here: the tick rereads nudSpeed each time it reschedules.
        /// </summary>
        private void nudSpeed_ValueChanged(object sender, EventArgs e) {
        }

        private void nudLatchDelay_ValueChanged(object sender, EventArgs e) {
            Simulation.Delay = (int)this.nudLatchDelay.Value;
        }

        private void label1_Click(object sender, EventArgs e) {

        }

        private void btnAbout_Click(object sender, EventArgs e) {
            FormHelp f = new FormHelp();
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// With the imageListPlay keys, a running animation shows the pause image and a stopped one
        /// the play image. The timer is enabled only while steps remain.
        /// </summary>
        void setupAnimationTimer() {
            this.btnRun.ImageIndex = this.animationRun ? 0 : 1;
            this.btnRunToChange.ImageIndex = this.runUntilChange ? 3 : 2;
            this.timer1.Enabled = (this.singleStepCounter> 0);
        }

        /// <summary>
        /// Also bound to Run/Stop. Running sets the counter to int.MaxValue and stopping sets it to
        /// 0; no tick runs immediately.
        /// </summary>
        void btnRun_Click(object sender, EventArgs e) {
            this.animationRun = !this.animationRun;
            this.runUntilChange = false;
            if(this.animationRun) this.singleStepCounter = int.MaxValue;
            else this.singleStepCounter = 0;
            setupAnimationTimer();
        }

        /// <summary>
        /// Runs as many ticks as the sender's Tag says, defaulting to 1. ToolStripMenuItem is not a
        /// Control, so menu senders need the second cast. Tag 4 runs one tick now and three on the
        /// timer.
        /// </summary>
        void btnSingleStep_Click(object sender, EventArgs e) {
            this.animationRun = false;
            this.runUntilChange = false;
            string tag = string.Empty;
            Control ctr = sender as Control;
            if(ctr != null) {
                tag = ctr.Tag as string;
            } else {
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                if(menuItem != null) {
                    tag = menuItem.Tag as string;
                }
            }
            int steps;
            if(string.IsNullOrEmpty(tag) || !int.TryParse(tag, out steps)) {
                steps = 1;
            }
            singleStepCounter = steps;
            this.setupAnimationTimer();
            this.timer1_Tick(sender, e);
        }

        void menuManualClockOnOff_Click(object sender, EventArgs e) {
            this.cbClock.Checked = !this.cbClock.Checked;
        }

        void menuManualDataOnOff_Click(object sender, EventArgs e) {
            this.cbData.Checked = !this.cbData.Checked;
        }

        int timeCounter;
        /// <summary>
        /// Resets only the displayed tick count; the arrays and simulation state are left as they
        /// are.
        /// </summary>
        void zeroizeSimulationTimeToolStripMenuItem_Click(object sender, EventArgs e) {
            this.timeCounter = 0;
            this.txbSimulationTime.Text = "0";
        }

       /// <summary>
       /// A manual clock forces manual data and disables the generated-data choice and the glitch
       /// options. Leaving manual mode re-enables them but leaves data manual.
       /// </summary>
       void rbClockManual_CheckedChanged(object sender, EventArgs e) {
            if(this.rbClockManual.Checked) {
                this.rbDataGenerated.Enabled = false;
                this.rbDataManual.Checked = true;
                this.groupBoxDataChange.Enabled = false;
                this.cbClock.Enabled = true;
            } else {
                this.rbDataGenerated.Enabled = true;
                this.groupBoxDataChange.Enabled = true;
                this.cbClock.Enabled = false;
            }
        }

        /// <summary>
        /// The check box is preset from the middle sample, so the trace continues at the same
        /// level.
        /// </summary>
        void rbDataManual_CheckedChanged(object sender, EventArgs e) {
            if(this.rbDataManual.Checked) {
                this.cbData.Enabled = true;
                this.cbData.Checked = this.data[Geometry.SHIFT_MIDDLE] > 0;
            } else {
                this.cbData.Enabled = false;
            }

        }

        private void aboutMasterSlaveToolStripMenuItem_Click(object sender, EventArgs e) {
            FormAbout about = new FormAbout() { StartPosition = FormStartPosition.CenterParent };
            about.ShowDialog(this);
            about.Dispose();
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e) {
            FormHelp f = new FormHelp() { StartPosition = FormStartPosition.CenterParent };
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// The immediate tick may already meet the change condition and stop the run.
        /// </summary>
        void btnRunToChange_Click(object sender, EventArgs e) {
            this.animationRun = false;
            this.runUntilChange = true;
            this.singleStepCounter = int.MaxValue;
            this.setupAnimationTimer();
            this.timer1_Tick(sender, e);
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The constructor overrides the nudHazards, nudLatchDelay and nudSpeed ranges afterwards.
        /// The Tags 1 and 4 are the step counts that btnSingleStep_Click reads.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rbL1Clock = new System.Windows.Forms.RadioButton();
            this.rbL1ClockN = new System.Windows.Forms.RadioButton();
            this.rbHazardsBoth = new System.Windows.Forms.RadioButton();
            this.rbHazardsFalling = new System.Windows.Forms.RadioButton();
            this.rbHazardsRising = new System.Windows.Forms.RadioButton();
            this.nudLatchDelay = new System.Windows.Forms.NumericUpDown();
            this.rbL2ClockN = new System.Windows.Forms.RadioButton();
            this.rbL2Clock = new System.Windows.Forms.RadioButton();
            this.nudHazards = new System.Windows.Forms.NumericUpDown();
            this.nudSpeed = new System.Windows.Forms.NumericUpDown();
            this.nudRateOfData = new System.Windows.Forms.NumericUpDown();
            this.btnRun = new System.Windows.Forms.Button();
            this.imageListPlay = new System.Windows.Forms.ImageList(this.components);
            this.btnSingleStep = new System.Windows.Forms.Button();
            this.btn4SingleSteps = new System.Windows.Forms.Button();
            this.btnRunToChange = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txbSimulationTime = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxData = new System.Windows.Forms.GroupBox();
            this.cbData = new System.Windows.Forms.CheckBox();
            this.rbDataGenerated = new System.Windows.Forms.RadioButton();
            this.rbDataManual = new System.Windows.Forms.RadioButton();
            this.groupBoxDataChange = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBoxClock = new System.Windows.Forms.GroupBox();
            this.cbClock = new System.Windows.Forms.CheckBox();
            this.rbClockGenerated = new System.Windows.Forms.RadioButton();
            this.rbClockManual = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxGates = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxSlave = new System.Windows.Forms.GroupBox();
            this.groupBoxMaster = new System.Windows.Forms.GroupBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.animationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runStopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.singleStepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.single4StepsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runToChangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuManualClockOnOff = new System.Windows.Forms.ToolStripMenuItem();
            this.menuManualDataOnOff = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.zeroizeSimulationTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMasterSlaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelGraph = new MasterSlave.PanelDoubleBuffer();
            ((System.ComponentModel.ISupportInitialize)(this.nudLatchDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHazards)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRateOfData)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            this.groupBoxDataChange.SuspendLayout();
            this.groupBoxClock.SuspendLayout();
            this.groupBoxGates.SuspendLayout();
            this.groupBoxSlave.SuspendLayout();
            this.groupBoxMaster.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // rbL1Clock
            // 
            this.rbL1Clock.AutoSize = true;
            this.rbL1Clock.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.rbL1Clock.Location = new System.Drawing.Point(12, 19);
            this.rbL1Clock.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbL1Clock.Name = "rbL1Clock";
            this.rbL1Clock.Size = new System.Drawing.Size(66, 21);
            this.rbL1Clock.TabIndex = 0;
            this.rbL1Clock.Tag = "2";
            this.rbL1Clock.Text = "clock";
            this.toolTip1.SetToolTip(this.rbL1Clock, "Connected to clock");
            this.rbL1Clock.UseVisualStyleBackColor = true;
            // 
            // rbL1ClockN
            // 
            this.rbL1ClockN.AutoSize = true;
            this.rbL1ClockN.Checked = true;
            this.rbL1ClockN.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.rbL1ClockN.Location = new System.Drawing.Point(90, 19);
            this.rbL1ClockN.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbL1ClockN.Name = "rbL1ClockN";
            this.rbL1ClockN.Size = new System.Drawing.Size(77, 21);
            this.rbL1ClockN.TabIndex = 0;
            this.rbL1ClockN.TabStop = true;
            this.rbL1ClockN.Tag = "3";
            this.rbL1ClockN.Text = "clockN";
            this.toolTip1.SetToolTip(this.rbL1ClockN, "Connected to negative clock");
            this.rbL1ClockN.UseVisualStyleBackColor = true;
            // 
            // rbHazardsBoth
            // 
            this.rbHazardsBoth.AutoSize = true;
            this.rbHazardsBoth.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbHazardsBoth.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbHazardsBoth.Location = new System.Drawing.Point(12, 69);
            this.rbHazardsBoth.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbHazardsBoth.Name = "rbHazardsBoth";
            this.rbHazardsBoth.Size = new System.Drawing.Size(100, 21);
            this.rbHazardsBoth.TabIndex = 0;
            this.rbHazardsBoth.Tag = "1";
            this.rbHazardsBoth.Text = "both edges";
            this.toolTip1.SetToolTip(this.rbHazardsBoth, "Data signal is changing on any edge of clock\r\n");
            this.rbHazardsBoth.UseVisualStyleBackColor = true;
            // 
            // rbHazardsFalling
            // 
            this.rbHazardsFalling.AutoSize = true;
            this.rbHazardsFalling.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbHazardsFalling.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbHazardsFalling.Location = new System.Drawing.Point(12, 45);
            this.rbHazardsFalling.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbHazardsFalling.Name = "rbHazardsFalling";
            this.rbHazardsFalling.Size = new System.Drawing.Size(102, 21);
            this.rbHazardsFalling.TabIndex = 0;
            this.rbHazardsFalling.Tag = "0";
            this.rbHazardsFalling.Text = "falling edge";
            this.toolTip1.SetToolTip(this.rbHazardsFalling, "Data signal is changing with falling edge of clock");
            this.rbHazardsFalling.UseVisualStyleBackColor = true;
            // 
            // rbHazardsRising
            // 
            this.rbHazardsRising.AutoSize = true;
            this.rbHazardsRising.Checked = true;
            this.rbHazardsRising.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbHazardsRising.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbHazardsRising.Location = new System.Drawing.Point(12, 21);
            this.rbHazardsRising.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbHazardsRising.Name = "rbHazardsRising";
            this.rbHazardsRising.Size = new System.Drawing.Size(99, 21);
            this.rbHazardsRising.TabIndex = 0;
            this.rbHazardsRising.TabStop = true;
            this.rbHazardsRising.Tag = "-1";
            this.rbHazardsRising.Text = "rising edge";
            this.toolTip1.SetToolTip(this.rbHazardsRising, "Data signal is changing with rising edge of the clock");
            this.rbHazardsRising.UseVisualStyleBackColor = true;
            // 
            // nudLatchDelay
            // 
            this.nudLatchDelay.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudLatchDelay.Location = new System.Drawing.Point(12, 20);
            this.nudLatchDelay.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudLatchDelay.Name = "nudLatchDelay";
            this.nudLatchDelay.Size = new System.Drawing.Size(69, 22);
            this.nudLatchDelay.TabIndex = 3;
            this.toolTip1.SetToolTip(this.nudLatchDelay, "Animation transport delay of latch output ");
            this.nudLatchDelay.ValueChanged += new System.EventHandler(this.nudLatchDelay_ValueChanged);
            // 
            // rbL2ClockN
            // 
            this.rbL2ClockN.AutoSize = true;
            this.rbL2ClockN.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.rbL2ClockN.Location = new System.Drawing.Point(90, 22);
            this.rbL2ClockN.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbL2ClockN.Name = "rbL2ClockN";
            this.rbL2ClockN.Size = new System.Drawing.Size(77, 21);
            this.rbL2ClockN.TabIndex = 0;
            this.rbL2ClockN.Tag = "3";
            this.rbL2ClockN.Text = "clockN";
            this.toolTip1.SetToolTip(this.rbL2ClockN, "Connected to negative clock");
            this.rbL2ClockN.UseVisualStyleBackColor = true;
            // 
            // rbL2Clock
            // 
            this.rbL2Clock.AutoSize = true;
            this.rbL2Clock.Checked = true;
            this.rbL2Clock.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.rbL2Clock.Location = new System.Drawing.Point(12, 22);
            this.rbL2Clock.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbL2Clock.Name = "rbL2Clock";
            this.rbL2Clock.Size = new System.Drawing.Size(66, 21);
            this.rbL2Clock.TabIndex = 0;
            this.rbL2Clock.TabStop = true;
            this.rbL2Clock.Tag = "2";
            this.rbL2Clock.Text = "clock";
            this.toolTip1.SetToolTip(this.rbL2Clock, "Connected to clock");
            this.rbL2Clock.UseVisualStyleBackColor = true;
            // 
            // nudHazards
            // 
            this.nudHazards.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudHazards.Location = new System.Drawing.Point(12, 94);
            this.nudHazards.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudHazards.Name = "nudHazards";
            this.nudHazards.Size = new System.Drawing.Size(57, 22);
            this.nudHazards.TabIndex = 1;
            this.nudHazards.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.nudHazards, "Percentage of clock period when data are unstable due to hazard glitches");
            this.nudHazards.ValueChanged += new System.EventHandler(this.nudHazards_ValueChanged);
            // 
            // nudSpeed
            // 
            this.nudSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nudSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nudSpeed.Location = new System.Drawing.Point(111, 16);
            this.nudSpeed.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudSpeed.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSpeed.Name = "nudSpeed";
            this.nudSpeed.Size = new System.Drawing.Size(69, 22);
            this.nudSpeed.TabIndex = 1;
            this.toolTip1.SetToolTip(this.nudSpeed, "Speed of animation");
            this.nudSpeed.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSpeed.ValueChanged += new System.EventHandler(this.nudSpeed_ValueChanged);
            // 
            // nudRateOfData
            // 
            this.nudRateOfData.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nudRateOfData.Location = new System.Drawing.Point(135, 51);
            this.nudRateOfData.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudRateOfData.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.nudRateOfData.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRateOfData.Name = "nudRateOfData";
            this.nudRateOfData.Size = new System.Drawing.Size(48, 22);
            this.nudRateOfData.TabIndex = 3;
            this.toolTip1.SetToolTip(this.nudRateOfData, "Multiplier of data rate changes ");
            this.nudRateOfData.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // btnRun
            // 
            this.btnRun.ImageIndex = 0;
            this.btnRun.ImageList = this.imageListPlay;
            this.btnRun.Location = new System.Drawing.Point(9, 70);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(33, 27);
            this.btnRun.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnRun, "Continuos Run / Stop");
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // imageListPlay
            // 
            this.imageListPlay.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPlay.ImageStream")));
            this.imageListPlay.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPlay.Images.SetKeyName(0, "PauseHS.png");
            this.imageListPlay.Images.SetKeyName(1, "PlayHS.png");
            this.imageListPlay.Images.SetKeyName(2, "updown.png");
            this.imageListPlay.Images.SetKeyName(3, "updownProgress.png");
            // 
            // btnSingleStep
            // 
            this.btnSingleStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSingleStep.Location = new System.Drawing.Point(52, 70);
            this.btnSingleStep.Name = "btnSingleStep";
            this.btnSingleStep.Size = new System.Drawing.Size(33, 27);
            this.btnSingleStep.TabIndex = 0;
            this.btnSingleStep.Tag = "1";
            this.btnSingleStep.Text = "1";
            this.toolTip1.SetToolTip(this.btnSingleStep, "1 single step ");
            this.btnSingleStep.UseVisualStyleBackColor = true;
            this.btnSingleStep.Click += new System.EventHandler(this.btnSingleStep_Click);
            // 
            // btn4SingleSteps
            // 
            this.btn4SingleSteps.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btn4SingleSteps.Location = new System.Drawing.Point(95, 70);
            this.btn4SingleSteps.Name = "btn4SingleSteps";
            this.btn4SingleSteps.Size = new System.Drawing.Size(33, 27);
            this.btn4SingleSteps.TabIndex = 0;
            this.btn4SingleSteps.Tag = "4";
            this.btn4SingleSteps.Text = "4";
            this.toolTip1.SetToolTip(this.btn4SingleSteps, "4 single steps ");
            this.btn4SingleSteps.UseVisualStyleBackColor = true;
            this.btn4SingleSteps.Click += new System.EventHandler(this.btnSingleStep_Click);
            // 
            // btnRunToChange
            // 
            this.btnRunToChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnRunToChange.ImageIndex = 2;
            this.btnRunToChange.ImageList = this.imageListPlay;
            this.btnRunToChange.Location = new System.Drawing.Point(138, 70);
            this.btnRunToChange.Name = "btnRunToChange";
            this.btnRunToChange.Size = new System.Drawing.Size(33, 27);
            this.btnRunToChange.TabIndex = 0;
            this.btnRunToChange.Tag = "16";
            this.toolTip1.SetToolTip(this.btnRunToChange, "run until change of data or clock");
            this.btnRunToChange.UseVisualStyleBackColor = true;
            this.btnRunToChange.Click += new System.EventHandler(this.btnRunToChange_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBoxData);
            this.panel1.Controls.Add(this.groupBoxClock);
            this.panel1.Controls.Add(this.groupBoxGates);
            this.panel1.Controls.Add(this.groupBoxSlave);
            this.panel1.Controls.Add(this.groupBoxMaster);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(794, 28);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(194, 528);
            this.panel1.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txbSimulationTime);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnRun);
            this.groupBox1.Controls.Add(this.btnRunToChange);
            this.groupBox1.Controls.Add(this.btn4SingleSteps);
            this.groupBox1.Controls.Add(this.btnSingleStep);
            this.groupBox1.Controls.Add(this.nudSpeed);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBox1.Location = new System.Drawing.Point(0, 426);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(194, 102);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Animation";
            // 
            // txbSimulationTime
            // 
            this.txbSimulationTime.Font = new System.Drawing.Font("Courier New", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txbSimulationTime.Location = new System.Drawing.Point(55, 41);
            this.txbSimulationTime.Name = "txbSimulationTime";
            this.txbSimulationTime.ReadOnly = true;
            this.txbSimulationTime.Size = new System.Drawing.Size(125, 22);
            this.txbSimulationTime.TabIndex = 3;
            this.txbSimulationTime.Text = "0";
            this.txbSimulationTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(9, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 17);
            this.label5.TabIndex = 2;
            this.label5.Text = "Time ";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(9, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Run speed x ";
            // 
            // groupBoxData
            // 
            this.groupBoxData.Controls.Add(this.cbData);
            this.groupBoxData.Controls.Add(this.rbDataGenerated);
            this.groupBoxData.Controls.Add(this.rbDataManual);
            this.groupBoxData.Controls.Add(this.groupBoxDataChange);
            this.groupBoxData.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxData.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxData.Location = new System.Drawing.Point(0, 228);
            this.groupBoxData.Name = "groupBoxData";
            this.groupBoxData.Size = new System.Drawing.Size(194, 196);
            this.groupBoxData.TabIndex = 6;
            this.groupBoxData.TabStop = false;
            this.groupBoxData.Text = "Data";
            // 
            // cbData
            // 
            this.cbData.AutoSize = true;
            this.cbData.Location = new System.Drawing.Point(149, 25);
            this.cbData.Name = "cbData";
            this.cbData.Size = new System.Drawing.Size(18, 17);
            this.cbData.TabIndex = 1;
            this.cbData.UseVisualStyleBackColor = true;
            // 
            // rbDataGenerated
            // 
            this.rbDataGenerated.AutoSize = true;
            this.rbDataGenerated.Checked = true;
            this.rbDataGenerated.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbDataGenerated.ForeColor = System.Drawing.Color.SaddleBrown;
            this.rbDataGenerated.Location = new System.Drawing.Point(12, 44);
            this.rbDataGenerated.Name = "rbDataGenerated";
            this.rbDataGenerated.Size = new System.Drawing.Size(148, 21);
            this.rbDataGenerated.TabIndex = 0;
            this.rbDataGenerated.TabStop = true;
            this.rbDataGenerated.Text = "Random generator";
            this.rbDataGenerated.UseVisualStyleBackColor = true;
            // 
            // rbDataManual
            // 
            this.rbDataManual.AutoSize = true;
            this.rbDataManual.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbDataManual.Location = new System.Drawing.Point(12, 21);
            this.rbDataManual.Name = "rbDataManual";
            this.rbDataManual.Size = new System.Drawing.Size(132, 21);
            this.rbDataManual.TabIndex = 0;
            this.rbDataManual.Text = "Manual by clicks";
            this.rbDataManual.UseVisualStyleBackColor = true;
            this.rbDataManual.CheckedChanged += new System.EventHandler(this.rbDataManual_CheckedChanged);
            // 
            // groupBoxDataChange
            // 
            this.groupBoxDataChange.Controls.Add(this.label4);
            this.groupBoxDataChange.Controls.Add(this.nudHazards);
            this.groupBoxDataChange.Controls.Add(this.rbHazardsBoth);
            this.groupBoxDataChange.Controls.Add(this.rbHazardsFalling);
            this.groupBoxDataChange.Controls.Add(this.rbHazardsRising);
            this.groupBoxDataChange.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxDataChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxDataChange.ForeColor = System.Drawing.Color.SaddleBrown;
            this.groupBoxDataChange.Location = new System.Drawing.Point(3, 70);
            this.groupBoxDataChange.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxDataChange.Name = "groupBoxDataChange";
            this.groupBoxDataChange.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxDataChange.Size = new System.Drawing.Size(188, 123);
            this.groupBoxDataChange.TabIndex = 0;
            this.groupBoxDataChange.TabStop = false;
            this.groupBoxDataChange.Text = "- change on after clock";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(72, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 17);
            this.label4.TabIndex = 2;
            this.label4.Text = "% glitches";
            // 
            // groupBoxClock
            // 
            this.groupBoxClock.Controls.Add(this.cbClock);
            this.groupBoxClock.Controls.Add(this.rbClockGenerated);
            this.groupBoxClock.Controls.Add(this.rbClockManual);
            this.groupBoxClock.Controls.Add(this.nudRateOfData);
            this.groupBoxClock.Controls.Add(this.label3);
            this.groupBoxClock.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxClock.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxClock.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.groupBoxClock.Location = new System.Drawing.Point(0, 147);
            this.groupBoxClock.Name = "groupBoxClock";
            this.groupBoxClock.Size = new System.Drawing.Size(194, 81);
            this.groupBoxClock.TabIndex = 7;
            this.groupBoxClock.TabStop = false;
            this.groupBoxClock.Text = "Clock";
            // 
            // cbClock
            // 
            this.cbClock.AutoSize = true;
            this.cbClock.Location = new System.Drawing.Point(149, 25);
            this.cbClock.Name = "cbClock";
            this.cbClock.Size = new System.Drawing.Size(18, 17);
            this.cbClock.TabIndex = 1;
            this.cbClock.UseVisualStyleBackColor = true;
            // 
            // rbClockGenerated
            // 
            this.rbClockGenerated.AutoSize = true;
            this.rbClockGenerated.Checked = true;
            this.rbClockGenerated.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbClockGenerated.ForeColor = System.Drawing.Color.SaddleBrown;
            this.rbClockGenerated.Location = new System.Drawing.Point(13, 51);
            this.rbClockGenerated.Name = "rbClockGenerated";
            this.rbClockGenerated.Size = new System.Drawing.Size(97, 21);
            this.rbClockGenerated.TabIndex = 0;
            this.rbClockGenerated.TabStop = true;
            this.rbClockGenerated.Text = "Generated";
            this.rbClockGenerated.UseVisualStyleBackColor = true;
            // 
            // rbClockManual
            // 
            this.rbClockManual.AutoSize = true;
            this.rbClockManual.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbClockManual.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbClockManual.Location = new System.Drawing.Point(12, 25);
            this.rbClockManual.Name = "rbClockManual";
            this.rbClockManual.Size = new System.Drawing.Size(132, 21);
            this.rbClockManual.TabIndex = 0;
            this.rbClockManual.Text = "Manual by clicks";
            this.rbClockManual.UseVisualStyleBackColor = true;
            this.rbClockManual.CheckedChanged += new System.EventHandler(this.rbClockManual_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(108, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = " x ";
            this.label3.Click += new System.EventHandler(this.label1_Click);
            // 
            // groupBoxGates
            // 
            this.groupBoxGates.Controls.Add(this.label2);
            this.groupBoxGates.Controls.Add(this.nudLatchDelay);
            this.groupBoxGates.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxGates.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxGates.Location = new System.Drawing.Point(0, 98);
            this.groupBoxGates.Name = "groupBoxGates";
            this.groupBoxGates.Size = new System.Drawing.Size(194, 49);
            this.groupBoxGates.TabIndex = 8;
            this.groupBoxGates.TabStop = false;
            this.groupBoxGates.Text = "Delay of gates";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(89, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "time units";
            // 
            // groupBoxSlave
            // 
            this.groupBoxSlave.Controls.Add(this.rbL2ClockN);
            this.groupBoxSlave.Controls.Add(this.rbL2Clock);
            this.groupBoxSlave.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSlave.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxSlave.ForeColor = System.Drawing.Color.Green;
            this.groupBoxSlave.Location = new System.Drawing.Point(0, 49);
            this.groupBoxSlave.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxSlave.Name = "groupBoxSlave";
            this.groupBoxSlave.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxSlave.Size = new System.Drawing.Size(194, 49);
            this.groupBoxSlave.TabIndex = 0;
            this.groupBoxSlave.TabStop = false;
            this.groupBoxSlave.Text = "Slave Latch";
            // 
            // groupBoxMaster
            // 
            this.groupBoxMaster.Controls.Add(this.rbL1ClockN);
            this.groupBoxMaster.Controls.Add(this.rbL1Clock);
            this.groupBoxMaster.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxMaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxMaster.ForeColor = System.Drawing.Color.Blue;
            this.groupBoxMaster.Location = new System.Drawing.Point(0, 0);
            this.groupBoxMaster.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxMaster.Name = "groupBoxMaster";
            this.groupBoxMaster.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxMaster.Size = new System.Drawing.Size(194, 49);
            this.groupBoxMaster.TabIndex = 0;
            this.groupBoxMaster.TabStop = false;
            this.groupBoxMaster.Text = "Master Latch";
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.animationToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(988, 28);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // animationToolStripMenuItem
            // 
            this.animationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runStopToolStripMenuItem,
            this.singleStepToolStripMenuItem,
            this.single4StepsToolStripMenuItem,
            this.runToChangeToolStripMenuItem,
            this.menuManualClockOnOff,
            this.menuManualDataOnOff,
            this.toolStripMenuItem1,
            this.zeroizeSimulationTimeToolStripMenuItem});
            this.animationToolStripMenuItem.Name = "animationToolStripMenuItem";
            this.animationToolStripMenuItem.Size = new System.Drawing.Size(90, 24);
            this.animationToolStripMenuItem.Text = "Animation";
            // 
            // runStopToolStripMenuItem
            // 
            this.runStopToolStripMenuItem.Name = "runStopToolStripMenuItem";
            this.runStopToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.runStopToolStripMenuItem.Size = new System.Drawing.Size(277, 26);
            this.runStopToolStripMenuItem.Text = "Run/Stop";
            this.runStopToolStripMenuItem.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // singleStepToolStripMenuItem
            // 
            this.singleStepToolStripMenuItem.Name = "singleStepToolStripMenuItem";
            this.singleStepToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.singleStepToolStripMenuItem.Size = new System.Drawing.Size(277, 26);
            this.singleStepToolStripMenuItem.Tag = "1";
            this.singleStepToolStripMenuItem.Text = "1 single step";
            this.singleStepToolStripMenuItem.Click += new System.EventHandler(this.btnSingleStep_Click);
            // 
            // single4StepsToolStripMenuItem
            // 
            this.single4StepsToolStripMenuItem.Name = "single4StepsToolStripMenuItem";
            this.single4StepsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.single4StepsToolStripMenuItem.Size = new System.Drawing.Size(277, 26);
            this.single4StepsToolStripMenuItem.Tag = "4";
            this.single4StepsToolStripMenuItem.Text = "4 single steps";
            this.single4StepsToolStripMenuItem.Click += new System.EventHandler(this.btnSingleStep_Click);
            // 
            // runToChangeToolStripMenuItem
            // 
            this.runToChangeToolStripMenuItem.Name = "runToChangeToolStripMenuItem";
            this.runToChangeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.runToChangeToolStripMenuItem.Size = new System.Drawing.Size(277, 26);
            this.runToChangeToolStripMenuItem.Tag = "16";
            this.runToChangeToolStripMenuItem.Text = "Run to data/clock change";
            this.runToChangeToolStripMenuItem.Click += new System.EventHandler(this.btnRunToChange_Click);
            // 
            // menuManualClockOnOff
            // 
            this.menuManualClockOnOff.Name = "menuManualClockOnOff";
            this.menuManualClockOnOff.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.menuManualClockOnOff.Size = new System.Drawing.Size(277, 26);
            this.menuManualClockOnOff.Text = "Manual clock toggle";
            this.menuManualClockOnOff.Click += new System.EventHandler(this.menuManualClockOnOff_Click);
            // 
            // menuManualDataOnOff
            // 
            this.menuManualDataOnOff.Name = "menuManualDataOnOff";
            this.menuManualDataOnOff.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.menuManualDataOnOff.Size = new System.Drawing.Size(277, 26);
            this.menuManualDataOnOff.Text = "Manual data toggle";
            this.menuManualDataOnOff.Click += new System.EventHandler(this.menuManualDataOnOff_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(274, 6);
            // 
            // zeroizeSimulationTimeToolStripMenuItem
            // 
            this.zeroizeSimulationTimeToolStripMenuItem.Name = "zeroizeSimulationTimeToolStripMenuItem";
            this.zeroizeSimulationTimeToolStripMenuItem.Size = new System.Drawing.Size(277, 26);
            this.zeroizeSimulationTimeToolStripMenuItem.Text = "Zeroize simulation time";
            this.zeroizeSimulationTimeToolStripMenuItem.Click += new System.EventHandler(this.zeroizeSimulationTimeToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutMasterSlaveToolStripMenuItem,
            this.helpToolStripMenuItem1});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutMasterSlaveToolStripMenuItem
            // 
            this.aboutMasterSlaveToolStripMenuItem.Name = "aboutMasterSlaveToolStripMenuItem";
            this.aboutMasterSlaveToolStripMenuItem.Size = new System.Drawing.Size(206, 26);
            this.aboutMasterSlaveToolStripMenuItem.Text = "About Application";
            this.aboutMasterSlaveToolStripMenuItem.Click += new System.EventHandler(this.aboutMasterSlaveToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(206, 26);
            this.helpToolStripMenuItem1.Text = "Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // panelGraph
            // 
            this.panelGraph.BackColor = System.Drawing.Color.Black;
            this.panelGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGraph.Location = new System.Drawing.Point(0, 28);
            this.panelGraph.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelGraph.Name = "panelGraph";
            this.panelGraph.Size = new System.Drawing.Size(794, 528);
            this.panelGraph.TabIndex = 4;
            this.panelGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.panelGraph_Paint);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(988, 556);
            this.Controls.Add(this.panelGraph);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "Form1";
            this.Text = "Master-Slave Latches Animation";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.nudLatchDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHazards)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRateOfData)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxData.ResumeLayout(false);
            this.groupBoxData.PerformLayout();
            this.groupBoxDataChange.ResumeLayout(false);
            this.groupBoxDataChange.PerformLayout();
            this.groupBoxClock.ResumeLayout(false);
            this.groupBoxClock.PerformLayout();
            this.groupBoxGates.ResumeLayout(false);
            this.groupBoxGates.PerformLayout();
            this.groupBoxSlave.ResumeLayout(false);
            this.groupBoxSlave.PerformLayout();
            this.groupBoxMaster.ResumeLayout(false);
            this.groupBoxMaster.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Level and position of one trace at the current column, as captured by Signal2Points.
        /// </summary>
        class ValuePoint {
            public ValuePoint(int value, Point pt) {
                this.Value = value;
                this.Pt = pt;
            }

            public Point Pt;
            public bool Disabled;
            public int Value = -1;

            /// <summary>
            /// The apex is on Pt and the base is 10 units toward larger y when isUp is true, which
            /// is upward on screen under the flipped transform.
            /// </summary>
            public void Triangle(Graphics g, Brush brush, bool isUp) {
                if(this.Disabled) return;
                int shift = isUp ? 10 : -10;
                Point pt1 = new Point(Pt.X - 5, Pt.Y + shift);
                Point pt2 = new Point(Pt.X + 5, Pt.Y + shift);
                g.FillPolygon(brush, new Point[] { pt1, pt2, this.Pt });
            }

            /// <summary>
            /// The apex is on Pt and the 20-unit base is 10 units to the right when isLeft is true.
            /// Both triangle methods draw nothing when Disabled is set.
            /// </summary>
            public void Triangle90(Graphics g, Brush brush, bool isLeft) {
                if(this.Disabled) return;
                int shift = isLeft ? 10 : -10;
                Point pt1 = new Point(Pt.X + shift, Pt.Y + 10);
                Point pt2 = new Point(Pt.X + shift, Pt.Y - 10);
                g.FillPolygon(brush, new Point[] { pt1, pt2, this.Pt });
            }

            /// <summary>
            /// Only 0 and 1 are swapped; any other value is left unchanged.
            /// </summary>
            internal void NegateValue() {
                if(this.Value == 1) {
                    this.Value = 0;
                } else if(this.Value == 0) {
                    this.Value = 1;
                }
            }
        }
    }
}
