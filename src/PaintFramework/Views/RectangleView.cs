/*
 * A filled, outlined rectangle kept as two opposite corners; Bounds is rebuilt from them on each
 * draw, so dragging a corner past the other still draws it.
 */
using System.Drawing;

namespace PaintFramework.Views
{
    public class RectangleView : ViewBase
    {
        public RectangleView(Rectangle rect)
            : base(rect.Location, new Point(rect.Right, rect.Bottom))
        {
        }

        public override void Draw(Graphics g)
        {
            using (Brush brush = new SolidBrush(this.FilledColor))
            using (Pen pen = this.CreatePen())
            {
                g.FillRectangle(brush, this.Bounds);
                g.DrawRectangle(pen, this.Bounds);
            }
        }
    }
}
