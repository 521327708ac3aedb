/*
 * Ellipse drawing tool on top of ToolBase. On mouse release it turns the drag from the press point
 * to the release point into a bounding rectangle. It builds an ellipse view with the tool's
 * current line and fill settings, adds it to the page, repaints the panel and resets. While
 * dragging it previews the outline.
 */
using System.Windows.Forms;
using System.Drawing;
using PaintFramework.Views;
using ESBasic.Geometry;

namespace EllipseTools
{
    internal class EllipseTool : ToolBase
    {
        public EllipseTool(IPage mgr, Control ctrl) : base(mgr, ctrl)
        {
        }

        public override void OnMouseDown(Point point)
        {
            base.OnMouseDown(point);
        }

        public override void OnMouseUp(Point point)
        {
            base.OnMouseUp(point);

            // CreateRectangle gets the press and release points in either order, so a drag in any
            // direction gives the box.
            Rectangle clipRect = GeometryHelper.CreateRectangle(tpMouseDown, point);
            EllipseView view = new EllipseView(clipRect);
            view.LineColor = this.LineColor;
            view.LineWidth = this.LineWidth;
            view.FilledColor = this.FilledColor;
            view.LineDash = this.LineDash;

            PaintPage.NewView(view);
            thePanel.Refresh();
            this.Reset();
        }

        public override void DrawPreview(Graphics g)
        {
            // No preview is drawn unless the enable flag inherited from ToolBase is set.
            if (!enable)
            {
                return;
            }

            g.DrawEllipse(this.GetPenTemplate(), GeometryHelper.CreateRectangle(tpMouseDown, tpMove));
        }
    }
}
