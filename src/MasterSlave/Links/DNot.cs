/*
 * Draws a one-input gate that acts as an inverter, or as a buffer when IsBuffer is set, and
 * simulates its output with the same counter-based delay as the NAND gate. The constructor builds
 * a triangle and a bubble in picture coordinates. Simulate advances the counter each step and
 * stores the output, and Draw uses that stored output for the colours and the delay bar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MasterSlave
{
    class DNot
    {
        public readonly int X;
        public readonly int Y;
        public const int HEIGHT = 44; // y1-y2
        public const int WIDTH2 = 33; // dx
        public const int WIDTH3 = 49;

        PointF[] points;
        PointF[] bubblePoints;
        Rectangle delayRectangle;

        int simulateCounter; // for å implementere delay
        bool lastSimulateResult;
        /// <summary>
        /// Swaps the output levels in Simulate. In Draw it drops the bubble and fills the triangle
        /// with the output colour.
        /// </summary>
        public bool IsBuffer;

        public DNot(int x, int y)
        {
            X = x;
            Y = Geometry.Y_PICTURE - y;
            List<PointF> list = new List<PointF>();
            list.Add(new PointF(X, Y));
            list.Add(new PointF(X + WIDTH2, Y - 22));
            list.Add(new PointF(X, Y - HEIGHT));
            this.points = list.ToArray();

            list.Clear();
            double radius3 = 8;
            for (int deg = 0; deg < 360; deg += 30)
            {
                double angle = Math.PI / 180 * deg;
                double x1 = radius3 * Math.Cos(angle) + WIDTH2 + radius3 + X;
                // A twelve-point circle of radius 8 centred at X + 41, Y - 22, so it touches the
                // triangle's tip at X + 33.
                double y1 = -(radius3 * Math.Sin(angle) + 22) + Y;
                list.Add(new PointF((float)x1, (float)y1));
            }
            this.bubblePoints = list.ToArray();

            this.delayRectangle = new Rectangle(X + 1, Y - 27, WIDTH2, 11);
        }

        public void Draw(Graphics g, Pen penline)
        {
            Brush bd;
            if (!IsBuffer)
            {
                g.FillPolygon(Simulation.GetBrush(!lastSimulateResult), points);
                g.DrawPolygon(penline, points);
                g.FillPolygon(bd = Simulation.GetBrush(lastSimulateResult), bubblePoints);
                g.DrawPolygon(penline, bubblePoints);
            }
            else
            {
                g.FillPolygon(Simulation.GetBrush(lastSimulateResult), points);
                bd = Simulation.GetBrush(lastSimulateResult);
                g.DrawPolygon(penline, points);
            }
            if (Simulation.Delay > 0 && simulateCounter > 0 && simulateCounter < Simulation.Delay)
            {
                var s0 = simulateCounter;
                // When this holds, the bar is measured from the other end. For an inverter that
                // matches the NAND gate; for a buffer the swap happens while the output is true.
                if (lastSimulateResult == IsBuffer)
                    s0 = Simulation.Delay - simulateCounter;
                var x1 = s0 * delayRectangle.Width / Simulation.Delay;
                g.FillRectangle(bd, delayRectangle.X, delayRectangle.Y, x1, delayRectangle.Height);
            }

        }

        /// <summary>
        /// The counter rises while the input is true and falls otherwise, within 0..Delay. A full
        /// counter yields IsBuffer and an empty one yields !IsBuffer, so an inverter returns false
        /// once its input has stayed true long enough.
        /// </summary>
        public bool Simulate(bool x1)
        {
            if (x1)
                this.simulateCounter++;
            else
                this.simulateCounter--;
            if (this.simulateCounter >= Simulation.Delay)
            {
                this.simulateCounter = Simulation.Delay;
                return lastSimulateResult = IsBuffer;
            }
            else if (this.simulateCounter <= 0)
            {
                this.simulateCounter = 0;
                return lastSimulateResult = !IsBuffer;
            }
            else
                return lastSimulateResult;
        }
    }

}
