/*
 * A filled, outlined polygon through its points, each of which is a hot point that can be dragged
 * on its own.
 */
using System.Drawing;

namespace PaintFramework.Views
{
    public class TriangleView : ViewBase
    {
        public TriangleView(Point[] points)
            : base(points)
        {
        }

        public override void Draw(Graphics g)
        {
            using (Brush brush = new SolidBrush(this.FilledColor))
            using (Pen pen = this.CreatePen())
            {
                g.FillPolygon(brush, this.points);
                g.DrawPolygon(pen, this.points);
            }
        }
    }
}
