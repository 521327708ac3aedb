/*
 * Shared drawing helpers: pens built from a view's line settings, and lines drawn with an optional
 * filled arrow head at their end.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PaintFramework.Views
{
    public static class ViewHelper
    {
        public static Pen CreatePen(Color color, float width, bool dash)
        {
            Pen pen = new Pen(color, width);
            pen.DashStyle = dash ? DashStyle.Dash : DashStyle.Solid;
            return pen;
        }

        /// <summary>
        /// Draws the line and, for LineArrowStyle.EndArrow, a filled head at its end.
        /// </summary>
        public static void DrawLine(Graphics g, Pen pen, Point from, Point to, LineArrowStyle style)
        {
            g.DrawLine(pen, from, to);
            if (style != LineArrowStyle.EndArrow)
            {
                return;
            }

            double angle = Math.Atan2(to.Y - from.Y, to.X - from.X);
            // The head grows with the pen: width 1 gives 10 pixels per side.
            double size = 8 + 2 * pen.Width;
            PointF[] head = new PointF[3];
            head[0] = to;
            // Both wings run back from the tip, turned 0.4 radians to either side of the line. For
            // example, a line pointing right with size 10 puts them at about (to.X−9.2, to.Y±3.9).
            head[1] = new PointF((float)(to.X - size * Math.Cos(angle - 0.4)), (float)(to.Y - size * Math.Sin(angle - 0.4)));
            head[2] = new PointF((float)(to.X - size * Math.Cos(angle + 0.4)), (float)(to.Y - size * Math.Sin(angle + 0.4)));
            using (Brush brush = new SolidBrush(pen.Color))
            {
                g.FillPolygon(brush, head);
            }
        }
    }
}
