/*
 * Draws a wire as a polyline through the given points, converting each y to a picture coordinate,
 * with an optional small filled dot at the first point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MasterSlave
{
    class DWire
    {
        Point[] points;
        PointF[] bubblePoints;

        /// <summary>
        /// Vanlig wire uten bubble
        /// </summary>
        public DWire(int[] x, int[] y) : this(false, x, y) { }
        /// <summary>
        ///  Wire med evt. bubble i front
        /// </summary>
        public DWire(bool isStartBubble, int[] x, int[] y)
        {
            List<Point> list = new List<Point>();
            // At least two points are needed and both arrays must have the same length; otherwise
            // the constructor throws.
            if (x.Length < 2 || y.Length < 2 || x.Length != y.Length)
                throw new Exception("Wrong length of x/y-point arrays");
            for (int i = 0; i < x.Length; i++)
            {
                list.Add(new Point(x[i], Geometry.Y_PICTURE - y[i]));
            }
            points = list.ToArray();
            if (isStartBubble)
            {
                List<PointF> listBubble = new List<PointF>();
                double radius3 = 4;
                // Eight points, 45 degrees apart, form a radius-4 circle around the first
                // converted point.
                for (int deg = 0; deg < 360; deg += 45)
                {
                    double angle = Math.PI / 180 * deg;
                    double x1 = radius3 * Math.Cos(angle) + points[0].X;
                    double y1 = radius3 * Math.Sin(angle) + points[0].Y;
                    listBubble.Add(new PointF((float)x1, (float)y1));
                }
                this.bubblePoints = listBubble.ToArray();
            }
        }
        public void Draw(Graphics g, Pen penline)
        {
            g.DrawLines(penline, points);
            // Only the constructor sets this, and only when isStartBubble is true, so plain wires
            // draw just their lines.
            if (bubblePoints != null)
            {
                g.FillPolygon(penline.Brush, bubblePoints);
            }
        }

    }
}
