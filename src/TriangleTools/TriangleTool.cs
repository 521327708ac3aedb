/*
 * Triangle drawing tool on top of ToolBase. It turns the dragged box into a triangle with a
 * horizontal base and an apex centred above or below it. It uses this for both the live preview
 * and the view it adds to the page on mouse release, before repainting and resetting.
 */
using System.Windows.Forms;
using System.Drawing;
using PaintFramework.Views;
using ESBasic.Geometry;

namespace TriangleTools
{
    internal class TriangleTool : ToolBase
    {
        public TriangleTool(IPage mgr, Control ctrl) : base(mgr, ctrl)
        {
        }

        public override void DrawPreview(Graphics g)
        {
            // No preview is drawn unless the enable flag is set.
            if (!enable)
            {
                return;
            }

            Point[] points = this.CreateTrianglePoints(tpMouseDown, tpMove);

            g.DrawPolygon(this.GetPenTemplate(), points);       
        }

        public override void OnMouseUp(Point point)
        {
            base.OnMouseUp(point);

            Point[] points = this.CreateTrianglePoints(tpMouseDown, point);
            TriangleView view = new TriangleView(points);
            view.LineColor = this.LineColor;
            view.LineWidth = this.LineWidth;
            view.FilledColor = this.FilledColor;
            view.LineDash = this.LineDash;

            PaintPage.NewView(view);
            thePanel.Refresh();
            this.Reset();
        }

        /// <summary>
        /// The base lies on the larger y, which is lower on screen, and the apex on the smaller y.
        /// For p=(10,50) and q=(30,20), yUp is 20 and yDown is 50, giving (10,50), (30,50) and
        /// (20,20). Equal y values give a flat triangle.
        /// </summary>
        private Point[] CreateTrianglePoints(Point p, Point q)
        {
            int yUp = p.Y;
            int yDown = p.Y;
            if (q.Y < yUp)
            {
                yUp = q.Y;
            }
            else
            {
                yDown = q.Y;
            }

            Point[] points = new Point[3];
            points[0] = new Point(p.X, yDown);
            points[1] = new Point(q.X, yDown);
            // Integer division truncates, so x values 10 and 31 put the apex at x 20.
            points[2] = new Point((p.X + q.X) / 2, yUp);

            return points;
        }
    }
}
