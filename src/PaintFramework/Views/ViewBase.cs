/*
 * Base for the shape views. Each view keeps its shape only as an array of points, from which
 * bounds, hit testing, moving and resizing are all derived, while subclasses supply the drawing.
 * Previews during a move or resize draw a changed clone, so the view itself changes only when the
 * move or resize is applied.
 */
using System;
using System.Drawing;

namespace PaintFramework.Views
{
    /// <summary>
    /// A view kept as its hot points: moving the view moves them all, resizing it moves one.
    /// </summary>
    public abstract class ViewBase : IView
    {
        /// <summary>
        /// Also returned as HotPoints, so the handle index of a resize action is an index into this
        /// array.
        /// </summary>
        protected Point[] points;

        protected ViewBase(params Point[] points)
        {
            this.points = points;
            this.LineColor = Color.Black;
            this.LineWidth = 1;
        }

        public bool Selected { get; set; }

        public Color LineColor { get; set; }

        public float LineWidth { get; set; }

        public bool LineDash { get; set; }

        public Color FilledColor { get; set; }

        public Point[] HotPoints
        {
            get { return this.points; }
        }

        public Rectangle Bounds
        {
            get
            {
                // Start values that any point replaces; for example, points (5,8) and (2,3) give
                // left 2, top 3, right 5 and bottom 8.
                int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
                foreach (Point p in this.points)
                {
                    left = Math.Min(left, p.X);
                    top = Math.Min(top, p.Y);
                    right = Math.Max(right, p.X);
                    bottom = Math.Max(bottom, p.Y);
                }

                return Rectangle.FromLTRB(left, top, right, bottom);
            }
        }

        public virtual bool Contains(Point p)
        {
            Rectangle rect = this.Bounds;
            // Two pixels of slack on each side, so a shape that is thin or has zero width can
            // still be hit.
            rect.Inflate(2, 2);
            return rect.Contains(p);
        }

        public abstract void Draw(Graphics g);

        public void Move(int dx, int dy)
        {
            for (int i = 0; i < this.points.Length; i++)
            {
                // Offsets the array element in place: Point is a struct, so offsetting a copy in a
                // foreach would change nothing.
                this.points[i].Offset(dx, dy);
            }
        }

        public void MoveHotPoint(int index, Point p)
        {
            this.points[index] = p;
        }

        public void DrawOnMoving(Graphics g, Point from, Point to)
        {
            // The clone has its own points, so this view stays where it is.
            IView copy = (IView)this.Clone();
            copy.Move(to.X - from.X, to.Y - from.Y);
            copy.Draw(g);
        }

        public void DrawOnResizing(IResizeAction action, Graphics g, Point p)
        {
            IView copy = (IView)this.Clone();
            copy.MoveHotPoint(action.HotPointIndex, p);
            copy.Draw(g);
        }

        /// <summary>
        /// A copy with its own points, so that it moves alone.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone alone would share the point array, and moving the copy would then
            // move the original too.
            ViewBase copy = (ViewBase)this.MemberwiseClone();
            copy.points = (Point[])this.points.Clone();
            return copy;
        }

        protected Pen CreatePen()
        {
            return ViewHelper.CreatePen(this.LineColor, this.LineWidth, this.LineDash);
        }
    }
}
