using System.Windows.Forms;
using System.Drawing;
using PaintFramework.Views;
using ESBasic.Geometry;

namespace RectangleTools
{
    internal class RectangleTool : T0WcJ06EuXuWdNHMYU.ShapeToolBase
    {
        public RectangleTool(IPage mgr, Control ctrl) : base(mgr, ctrl)
        {
        }

        public override void OnMouseUp(Point point)
        {
            base.OnMouseUp(point);

            Rectangle clipRect = GeometryHelper.CreateRectangle(startPoint, point);
            RectangleView view = new RectangleView(clipRect);
            view.LineColor = this.LineColor;
            view.LineWidth = this.LineWidth;
            view.FilledColor = this.FilledColor;
            view.LineDash = this.LineDash;

            manager.NewView(view);
            panel.Refresh();
            this.Reset();
        }
    }
}
