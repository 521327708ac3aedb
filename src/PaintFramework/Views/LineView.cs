/*
 * A straight line between two hot points, drawn through ViewHelper with an optional arrow head,
 * and hit only near the stroke.
 */
using System;
using System.Drawing;

namespace PaintFramework.Views
{
    public class LineView : ViewBase
    {
        private LineArrowStyle arrowStyle;

        public LineView(Point from, Point to, LineArrowStyle arrowStyle)
            : base(from, to)
        {
            this.arrowStyle = arrowStyle;
        }

        /// <summary>
        /// Near the line itself, not anywhere in its bounds.
        /// </summary>
        public override bool Contains(Point p)
        {
            Point a = this.points[0];
            double dx = this.points[1].X - a.X, dy = this.points[1].Y - a.Y;
            double length2 = dx * dx + dy * dy;
            // t is p projected onto the segment and clamped to 0..1, so the closest point never
            // lies past an end; a zero-length line uses its start. For example, from (0,0) to
            // (10,0), p=(15,2) gives t=1 and a distance of sqrt(29)≈5.4, a miss at width 1, whose
            // limit is 3.5.
            double t = length2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / length2));
            double ex = a.X + t * dx - p.X, ey = a.Y + t * dy - p.Y;
            return Math.Sqrt(ex * ex + ey * ey) <= this.LineWidth / 2 + 3;
        }

        public override void Draw(Graphics g)
        {
            using (Pen pen = this.CreatePen())
            {
                ViewHelper.DrawLine(g, pen, this.points[0], this.points[1], this.arrowStyle);
            }
        }
    }
}
