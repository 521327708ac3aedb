/*
 * Draws an ellipse inside the rectangle spanned by its two corner points, fill first so that the
 * outline stays on top; both brush and pen are released after drawing.
 */
using System.Drawing;

namespace PaintFramework.Views
{
    public class EllipseView : ViewBase
    {
        public EllipseView(Rectangle rect)
            : base(rect.Location, new Point(rect.Right, rect.Bottom))
        {
        }

        public override void Draw(Graphics g)
        {
            using (Brush brush = new SolidBrush(this.FilledColor))
            using (Pen pen = this.CreatePen())
            {
                g.FillEllipse(brush, this.Bounds);
                g.DrawEllipse(pen, this.Bounds);
            }
        }
    }
}
