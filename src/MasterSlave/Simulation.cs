/*
 * Simulates a two-stage latch, a master pair and a slave pair of cross-coupled gates fed by data
 * and clock, and also draws it. SimulationStep takes one data and clock sample, runs it through
 * the gate objects a fixed number of times, and stores each wire level in the sim fields and in QM
 * and QS. DrawMasterSlave reads those same fields to colour each wire, so the picture shows
 * whatever the last step left. SetClockNots configures the two clock gates.
 */
using System.Drawing;

namespace MasterSlave
{
    /// <summary>
    /// Each instance keeps its latch state between steps, because the feedback fields are never
    /// reset.
    /// </summary>
    class Simulation
    {
        /// <summary>
        /// Left edge of the circuit. Every gate x constant below is an offset from it, so changing
        /// it shifts the whole drawing.
        /// </summary>
        public const int XOrg = 100;
        /// <summary>
        /// mDnot is placed 22 pixels above the YmR2 row (205), which carries its input. The clock
        /// gates use the same offset over Yclock (280 - 22 = 258).
        /// </summary>
        private DNot mDnot = new DNot(X1not, YmR2 - 22);
        private DNot cNot1 = new DNot(X1not, YcNotOrg);
        private DNand mS = new DNand(X2mSR, 0);
        private DNand mR = new DNand(X2mSR, YmROrg);
        private DNand mSN = new DNand(X3mSRN, YmS1);
        private DNand mRN = new DNand(X3mSRN, YmRNOrg);
        private DNot cNot2 = new DNot(X4cNot2, YcNotOrg);
        /// <summary>
        /// The slave gates reuse the master's y constants and change only x, so both stages sit at
        /// the same heights, 270 pixels apart (520 - 250 and 620 - 350).
        /// </summary>
        private DNand sS = new DNand(X6sSR, 0);
        private DNand sR = new DNand(X6sSR, YmROrg);
        private DNand sSN = new DNand(X7sSRN, YmS1);
        private DNand sRN = new DNand(X7sSRN, YmRNOrg);

        /// <summary>
        /// With XOrg = 100 these are 150, 250, 350, 400, 520 and 620. As constants they can be used
        /// in the field initializers above.
        /// </summary>
        private const int X1not = XOrg + 50;
        private const int X2mSR = XOrg + 150; 
        private const int X3mSRN = XOrg + 250;
        private const int X4cNot2 = XOrg + 300;
        private const int X5cNot2End = X4cNot2 + DNot.WIDTH2;
        private const int X6sSR =  XOrg + 420;
        private const int X7sSRN =  XOrg + 520;
        /// <summary>
        /// End of the slave output wires, 730 with XOrg = 100, and readable outside the class.
        /// </summary>
        public const int X_QSlaveWireEnd = X7sSRN + 100 + 10;
        public const int X_QmText = X3mSRN + DNand.WIDTH3;
   
        /// <summary>
        /// GetWirePen picks one of these for each wire: blue for false, dark red for true.
        /// </summary>
        private Pen penwireF = new Pen(Brushes.Blue, 3);
        private Pen penwireT = new Pen(Brushes.DarkRed, 3);
        /// <summary>
        /// Delay is static and shared by every Simulation. The setter clamps negative values to 0
        /// and scales the rest by Geometry.DATA_DELAY, so 3 is stored as 12.
        /// </summary>
        private static int _delay;
        public static int Delay //  in between bits delay for sliding code when on fast draw (Paint drawing is fast)
        {
            get { return _delay; }
            set { if (value < 0) _delay = 0; else _delay = value*Geometry.DATA_DELAY; }
        }

        /// <summary>
        /// At the end of each SimulationStep these copy the master and slave outputs, simMSN and
        /// simSSN.
        /// </summary>
        public bool QM;
        public bool QS;

        /// <summary>
        /// Rows of gate inputs and outputs. The input rows sit 16 and 17 pixels either side of the
        /// output row, for example 16, 33 and 49 for mS.
        /// </summary>
        const int YmS1 = 16;
        const int YmSQ = YmS1 + 17; // 33
        const int YmS2 = YmSQ + 16; // 49
        const int YmSN2 = YmS2 + 17; // 66
        const int YmROrg = 156;
        const int YmR1 = YmROrg + 16; // 172
        const int YmRQ = YmR1 + 17; // 189
        const int YmR2 = YmRQ + 16; // 205
        const int YmRNOrg = 140;
        const int Yclock = 280;      
        const int YcNotOrg = Yclock - 22 ;      
        const int XW = 20;

        /// <summary>
        /// cNot2 is fed from simC1, which cNot1 has already shaped, so its setting depends on
        /// whether the two polarities match. For example, master positive and slave negative gives
        /// cNot1.IsBuffer true and cNot2.IsBuffer false.
        /// </summary>
        public void SetClockNots(bool masterPositive, bool slavePositive)
        {
            if(masterPositive) cNot1.IsBuffer = true;
            else cNot1.IsBuffer = false; 

            if(slavePositive == masterPositive) cNot2.IsBuffer = true;
            else cNot2.IsBuffer = false; 
        }

        /// <summary>
        /// Level of every wire after the last step. simMRN and simSRN also carry the feedback from
        /// one call into the next.
        /// </summary>
        private bool simD;
        private bool simDnot;
        private bool simC0;
        private bool simC1;
        private bool simC2;
        private bool simMS;
        private bool simMR;
        private bool simMSN;
        private bool simMRN;
        private bool simSS;
        private bool simSR;
        private bool simSSN;
        private bool simSRN;
        

        private Pen GetWirePen(bool result)
        {
            if (!result) return penwireF;
            return penwireT; 
        }

        /// <summary>
        /// Static fill that matches the wire colours: light blue for false, light pink for true.
        /// </summary>
        public static Brush GetBrush(bool result)
        {
            if (!result) return Brushes.LightBlue;
            return Brushes.LightPink;
        }

        private DWire wD1 = new DWire(new int[] { XOrg, X2mSR }, new int[] { YmS1, YmS1 });
        /// <summary>
        /// wD2 leaves wD1's row at x = 130 and drops to row 205, the input row of mDnot.
        /// </summary>
        private DWire wD2 = new DWire(true, new int[] { XOrg + 30, XOrg + 30, X1not },
                                    new int[] { YmS1, YmR2, YmR2 });
        private DWire wD2N = new DWire(new int[] { X1not + DNot.WIDTH3, X2mSR },
                                            new int[] { YmR2, YmR2 });
        private DWire wSmQ1 = new DWire(new int[] { X2mSR + DNand.WIDTH3, X3mSRN }, new int[] { YmSQ, YmSQ });
        
        private DWire wRmQ1 = new DWire(new int[] { X2mSR + DNand.WIDTH3, X3mSRN }, new int[] { YmRQ, YmRQ });
        private DWire wSsQ1 = new DWire(new int[] { X6sSR + DNand.WIDTH3, X7sSRN }, new int[] { YmSQ, YmSQ });
        private DWire wRsQ1 = new DWire(new int[] { X6sSR + DNand.WIDTH3, X7sSRN }, new int[] { YmRQ, YmRQ });
        
        
        /// <summary>
        /// Feedback wires, coloured by the output they carry. wSNQmRN runs from the mSN output
        /// column (x + 90) back to row 156 of mRN, and wRNQmSN runs to row 66 of mSN. The slave
        /// repeats this layout at X7sSRN.
        /// </summary>
        private DWire wSNQmRN = new DWire(true,
            new int[] { X3mSRN + 90, X3mSRN + 90, X3mSRN - XW, X3mSRN - XW, X3mSRN },
            new int[] { YmS2, 82, 124, YmROrg, YmROrg });
        private DWire wRNQmSN = new DWire(true,
            new int[] { X3mSRN + 90, X3mSRN + 90, X3mSRN - XW, X3mSRN - XW, X3mSRN },
            new int[] { YmR1, 139, 99, YmSN2, YmSN2 });
        private DWire wSNQsRN = new DWire(true,
            new int[] { X7sSRN + 90, X7sSRN + 90, X7sSRN - XW, X7sSRN - XW, X7sSRN },
            new int[] { YmS2, 82, 124, YmROrg, YmROrg });
        private DWire wRNQsSN = new DWire(true,
            new int[] { X7sSRN + 90, X7sSRN + 90, X7sSRN - XW, X7sSRN - XW, X7sSRN },
            new int[] { YmR1, 139, 99, YmSN2, YmSN2 });

                                            
        /// <summary>
        /// Master outputs end at x + 110. From there wmSN2sS and wmRN2sR take them to the slave
        /// input rows 16 and 205.
        /// </summary>
        private DWire wmSNQ = new DWire(new int[] { X_QmText, X3mSRN + 110 }, new int[] { YmS2, YmS2 });
        private DWire wsSNQ = new DWire(new int[] { X7sSRN + DNand.WIDTH3, X_QSlaveWireEnd }, new int[] { YmS2, YmS2 });
        private DWire wmRNQ = new DWire(new int[] { X_QmText, X3mSRN + 110 }, new int[] { YmR1, YmR1 });
        private DWire wsRNQ = new DWire(new int[] { X7sSRN + DNand.WIDTH3, X_QSlaveWireEnd }, new int[] { YmR1, YmR1 });
        
        private DWire wmSN2sS = new DWire(new int[] { X3mSRN + 110, X3mSRN + 130, X3mSRN + 130, X6sSR },
            new int[] { YmS2, YmS2, YmS1, YmS1 });
        private DWire wmRN2sR = new DWire(new int[] { X3mSRN + 110, X3mSRN + 130, X3mSRN + 130, X6sSR },
            new int[] { YmR1, YmR1, YmR2, YmR2 });
        /// <summary>
        /// wclock0 carries the raw clock into cNot1. The wclock1 pieces carry simC1 to cNot2 and to
        /// rows 49 and 172 of mS and mR. The wclock2 pieces carry simC2 to sS and sR.
        /// </summary>
        private DWire wclock0 = new DWire(new int[] { XOrg, X1not }, new int[] { Yclock, Yclock });
        private DWire wclock1a = new DWire(new int[] { X1not + DNot.WIDTH2, X4cNot2 },
                                                            new int[] { Yclock, Yclock });
        private DWire wclock1b = new DWire(true, new int[] { X2mSR - XW, X2mSR - XW, X2mSR },
                                                new int[] { Yclock, YmS2, YmS2 });
        private DWire wclock1c = new DWire(true, new int[] { X2mSR - XW, X2mSR },
                                                new int[] { YmR1, YmR1 });
        private DWire wclock2ab = new DWire(new int[] { X5cNot2End, X6sSR - XW, X6sSR - XW, X6sSR },
                                                    new int[] { Yclock, Yclock, YmS2, YmS2 });
        private DWire wclock2c = new DWire(true, new int[] { X6sSR - XW, X6sSR },
                                                    new int[] { YmR1, YmR1 });

        public Simulation()
        {
        }


        /// <summary>
        /// Paints the stored state without changing it: wires first, then gates on top with fixed
        /// pens.
        /// </summary>
        public void DrawMasterSlave(Graphics g, int orgX, int orgY)
        {
            // The dark grey background covers the top 330 pixels (Geometry.Y_WHITE).
            g.FillRectangle(Brushes.DarkGray, new Rectangle(0, 0, Geometry.XLENGTH, Geometry.Y_WHITE));

            wD1.Draw(g, GetWirePen(simD));
            wD2.Draw(g, GetWirePen(simD));
            wD2N.Draw(g, GetWirePen(simDnot));

            wSmQ1.Draw(g, GetWirePen(simMS));
            wRmQ1.Draw(g, GetWirePen(simMR));
            wSNQmRN.Draw(g, GetWirePen(simMSN));
            wRNQmSN.Draw(g, GetWirePen(simMRN));
            wSNQsRN.Draw(g, GetWirePen(simSSN));
            wRNQsSN.Draw(g, GetWirePen(simSRN));
            wSsQ1.Draw(g, GetWirePen(simSS));
            wRsQ1.Draw(g, GetWirePen(simSR));
            wmSNQ.Draw(g, GetWirePen(simMSN));
            wsSNQ.Draw(g, GetWirePen(simSSN));
            wmRNQ.Draw(g, GetWirePen(simMRN));
            wsRNQ.Draw(g, GetWirePen(simSRN));
            wmSN2sS.Draw(g, GetWirePen(simMSN));
            wmRN2sR.Draw(g, GetWirePen(simMRN));
            wclock0.Draw(g, GetWirePen(simC0));
            wclock1a.Draw(g, GetWirePen(simC1));
            wclock1b.Draw(g, GetWirePen(simC1));
            wclock1c.Draw(g, GetWirePen(simC1));
            wclock2ab.Draw(g, GetWirePen(simC2));
            wclock2c.Draw(g, GetWirePen(simC2));
           
            Pen penblue = new Pen(Brushes.DarkBlue, 3);

            mS.Draw(g, penblue);
            mR.Draw(g, penblue);
            mSN.Draw(g, penblue);
            mRN.Draw(g, penblue);
            mDnot.Draw(g, penblue);

            Pen pengreen = new Pen(Brushes.DarkGreen, 3);

            sS.Draw(g, pengreen);
            sR.Draw(g, pengreen);
            sSN.Draw(g, pengreen);
            sRN.Draw(g, pengreen);

            Pen penBuffer = new Pen(Brushes.Black, 4);
            cNot1.Draw(g, penBuffer);
            cNot2.Draw(g, penBuffer);
            // The gate pens are created on every call and disposed here. The wire pens are fields
            // and stay alive.
            penblue.Dispose();
            pengreen.Dispose();
            penBuffer.Dispose();

        }
        
        

        /// <summary>
        /// Latches the two inputs and recomputes every wire, reading the feedback levels left by
        /// the previous call.
        /// </summary>
        public void SimulationStep(bool data, bool clock)
        {

            simD = data;
            simC0 = clock;
            
            // Each pass evaluates the gates in signal order. mSN reads simMRN from the previous
            // pass or call, while mRN already sees the new simMSN. Repeating the pass lets a
            // change travel around each cross-coupled pair and on into the slave.
            for (int j = 0; j < NUMBER_OF_ITERATIONS; j++)
            {
               
                simDnot= mDnot.Simulate(data);
                simC1 = cNot1.Simulate(simC0);

                simMS = mS.Simulate(simD, simC1);
                simMR = mR.Simulate(simDnot, simC1);
                QM = simMSN = mSN.Simulate(simMS, simMRN);
                simMRN = mRN.Simulate(simMR, simMSN);
                // simC2 comes from this pass's simC1, so the slave clock follows the master clock
                // within the same pass.
                simC2 = cNot2.Simulate(simC1);

                // The slave reads the master outputs computed earlier in this pass.
                simSS = sS.Simulate(simMSN, simC2);
                simSR = sR.Simulate(simMRN, simC2);
                QS = simSSN= sSN.Simulate(simSS, simSRN);
                simSRN = sRN.Simulate(simSR, simSSN);
                
            }
        }

        /// <summary>
        /// Number of passes per SimulationStep. Fewer passes could leave a feedback change only
        /// partly propagated when the circuit is drawn.
        /// </summary>
        private const int NUMBER_OF_ITERATIONS = 4;

    }

}
