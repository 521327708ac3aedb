using System.Windows.Forms;
using System.Drawing;
using PaintFramework.Views;
using ESBasic.Geometry;

namespace JMgJYnEv0L64NlHvYB // Triangle
{
    internal class TriangleTool : T0WcJ06EuXuWdNHMYU.ShapeToolBase
    {
        public TriangleTool(IPage mgr, Control ctrl) : base(mgr, ctrl)
        {
        }

        public override void DrawPreview(Graphics g)
        {
            if (!isDrawing)
            {
                return;
            }

            Point[] points = this.CreateTrianglePoints(startPoint, endPoint);

            g.DrawPolygon(this.GetPen(), points);       
        }

        public override void OnMouseUp(Point point)
        {
            base.OnMouseUp(point);

            Point[] points = this.CreateTrianglePoints(startPoint, point);
            TriangleView view = new TriangleView(points);
            view.LineColor = this.LineColor;
            view.LineWidth = this.LineWidth;
            view.FilledColor = this.FilledColor;
            view.LineDash = this.LineDash;

            manager.NewView(view);
            panel.Refresh();
            this.Reset();
        }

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
            points[2] = new Point((p.X + q.X) / 2, yUp);

            return points;
        }
    }
}
