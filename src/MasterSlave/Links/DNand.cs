/*
 * Draws a two-input NAND gate and simulates its output with an optional delay taken from
 * Simulation.Delay. The constructor builds the outline and output-bubble polygons once, in picture
 * coordinates. Simulate must be called once per step so its counter moves toward the new output.
 * Draw paints the polygons in the colours of the last simulated output and, while a change is
 * pending, a progress bar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MasterSlave
{
    class DNand
    {
        public readonly int X;
        public readonly int Y;
        /// <summary>
        /// Total gate height in picture units; the arc below is centred at half of it, 33 units
        /// above the base.
        /// </summary>
        public const int HEIGHT = 44 + 22; // y1-y2
        public const int WIDTH1 = 20; // diamerter
        public const int WIDTH2 = 54; // dx
        public const int WIDTH3 = 70;

        PointF[] points;
        PointF[] bubblePoints;
        Rectangle delayRectangle;

        int simulateCounter; // for å implementere delay
        bool lastSimulateResult;

        public DNand(int x, int y)
        {
            X = x;
            // The input y is measured upward; subtracting it from Geometry.Y_PICTURE gives a
            // picture coordinate that grows downward.
            Y = Geometry.Y_PICTURE - y;
            List<PointF> list = new List<PointF>();
            list.Add(new PointF(X, Y));
            list.Add(new PointF(X + WIDTH1, Y));
            double radius = 33;
            double radius2 = 34;  // compensate for some dots
            // The arc runs from -80 to 80 degrees in 5-degree steps, 33 points. Because the sine
            // term is negated, -80 lands near the base line Y and 80 near Y - HEIGHT.
            for (int deg = -80; deg <= 80; deg += 5)
            {
                double angle = Math.PI / 180 * deg;
                double x1 = radius2 * Math.Cos(angle) + WIDTH1 + X;
                double y1 = -(radius * Math.Sin(angle) + 33) + Y;
                list.Add(new PointF((float)x1, (float)y1));
            }
            list.Add(new PointF(X + WIDTH1, Y - HEIGHT));
            list.Add(new PointF(X, Y - HEIGHT));
            this.points = list.ToArray();

            list.Clear();
            double radius3 = 8;
            // Twelve points, 30 degrees apart, approximate a radius-8 circle centred at X + 62, Y
            // - 33, just past the arc's rightmost point.
            for (int deg = 0; deg < 360; deg += 30)
            {
                double angle = Math.PI / 180 * deg;
                double x1 = radius3 * Math.Cos(angle) + WIDTH2 + radius3 + X;
                double y1 = -(radius3 * Math.Sin(angle) + 33) + Y;
                list.Add(new PointF((float)x1, (float)y1));
            }
            this.bubblePoints = list.ToArray();

            // The bar area spans the body width and is 16 units tall, centred on the gate's
            // vertical middle.
            this.delayRectangle = new Rectangle(X + 1, Y - 41, WIDTH2, 16);
        }

        public void Draw(Graphics g, Pen penline)
        {
            // The body is filled with the inverse of the output and the bubble with the output
            // itself.
            g.FillPolygon(Simulation.GetBrush(!lastSimulateResult), points);
            g.DrawPolygon(penline, points);
            Brush bd;
            g.FillPolygon(bd = Simulation.GetBrush(lastSimulateResult), bubblePoints);
            g.DrawPolygon(penline, bubblePoints);
            // Delay > 0 guards the division. For Delay 10 and counter 3 the bar is 3 * 54 / 10 =
            // 16 wide when the output is true, or 7 * 54 / 10 = 37 when it is false.
            if (Simulation.Delay > 0 && simulateCounter > 0 && simulateCounter < Simulation.Delay)
            {
                var s0 = simulateCounter;
                if (!lastSimulateResult)
                    s0 = Simulation.Delay - simulateCounter;
                var x1 = s0 * delayRectangle.Width / Simulation.Delay;
                g.FillRectangle(bd, delayRectangle.X, delayRectangle.Y, x1, delayRectangle.Height);
            }

        }

        /// <summary>
        /// The counter rises while both inputs are true and falls otherwise, clamped to 0..Delay.
        /// The output becomes false only at Delay and true only at 0, and holds its last value in
        /// between. With Delay 0 every call ends clamped at 0 with the plain NAND result.
        /// </summary>
        public bool Simulate(bool x1, bool x2)
        {
            if (x1 & x2)
                this.simulateCounter++;
            else
                this.simulateCounter--;
            if (this.simulateCounter >= Simulation.Delay)
            {
                this.simulateCounter = Simulation.Delay;
                return lastSimulateResult = false;
            }
            else if (this.simulateCounter <= 0)
            {
                this.simulateCounter = 0;
                return lastSimulateResult = true;
            }
            else
                return lastSimulateResult;
        }
    }

}
