/*
 * Rectangle drawing tool on top of ToolBase, which keeps ToolBase's preview. On mouse release it
 * builds a rectangle view from the dragged box with the current line and fill settings, adds it to
 * the page, repaints and resets.
 */
using System.Windows.Forms;
using System.Drawing;
using PaintFramework.Views;
using ESBasic.Geometry;

namespace RectangleTools
{
    internal class RectangleTool : ToolBase
    {
        public RectangleTool(IPage mgr, Control ctrl) : base(mgr, ctrl)
        {
        }

        public override void OnMouseUp(Point point)
        {
            base.OnMouseUp(point);

            // The press and release points may come in any order.
            Rectangle clipRect = GeometryHelper.CreateRectangle(tpMouseDown, point);
            RectangleView view = new RectangleView(clipRect);
            view.LineColor = this.LineColor;
            view.LineWidth = this.LineWidth;
            view.FilledColor = this.FilledColor;
            view.LineDash = this.LineDash;

            PaintPage.NewView(view);
            thePanel.Refresh();
            this.Reset();
        }
    }
}
