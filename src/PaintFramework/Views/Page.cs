using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PaintFramework.Views
{
    /// <summary>
    /// The page: views drawn in the order they were added, the last one on top.
    /// </summary>
    public class Page : IPage
    {
        private List<IView> views = new List<IView>();

        public void NewView(IView view)
        {
            this.views.Add(view);
        }

        public IView HitTest(Point p)
        {
            for (int i = this.views.Count - 1; i >= 0; i--)
            {
                if (this.views[i].Contains(p))
                {
                    return this.views[i];
                }
            }

            return null;
        }

        public IResizeAction HotPointTest(Point p)
        {
            for (int i = this.views.Count - 1; i >= 0; i--)
            {
                if (!this.views[i].Selected)
                {
                    continue;
                }

                Point[] hotPoints = this.views[i].HotPoints;
                for (int k = 0; k < hotPoints.Length; k++)
                {
                    if (HotPointRect(hotPoints[k]).Contains(p))
                    {
                        return new ResizeAction(this.views[i], k);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A press on a view that is not selected selects it alone; on a selected view it keeps the
        /// selection, so that a drag moves all of it; with Ctrl it adds the view; on empty page it
        /// deselects all.
        /// </summary>
        public void ClickAt(Control panel, Point p, bool ctrlDown, CoordinateTransformatter transformatter)
        {
            IView view = this.HitTest(p);
            if (view == null || !(ctrlDown || view.Selected))
            {
                this.views.ForEach(v => v.Selected = false);
            }

            if (view != null)
            {
                view.Selected = true;
            }
        }

        public List<IView> SelectedViewList
        {
            get { return this.views.FindAll(v => v.Selected); }
        }

        public void ResizeView(IResizeAction action, Point p, bool keepSelected)
        {
            action.Target.MoveHotPoint(action.HotPointIndex, p);
            action.Target.Selected = keepSelected;
        }

        public void MoveSlectedViews(int dx, int dy)
        {
            this.SelectedViewList.ForEach(v => v.Move(dx, dy));
        }

        public void GroupChoose(Rectangle rect, bool ctrlDown)
        {
            foreach (IView v in this.views)
            {
                if (rect.Contains(v.Bounds))
                {
                    v.Selected = true;
                }
                else if (!ctrlDown)
                {
                    v.Selected = false;
                }
            }
        }

        /// <summary>
        /// Draws the views, and the handles of the selected ones.
        /// </summary>
        public void Draw(Graphics g)
        {
            foreach (IView v in this.views)
            {
                v.Draw(g);
                if (!v.Selected)
                {
                    continue;
                }

                foreach (Point p in v.HotPoints)
                {
                    g.FillRectangle(Brushes.Blue, HotPointRect(p));
                }
            }
        }

        private static Rectangle HotPointRect(Point p)
        {
            return new Rectangle(p.X - 3, p.Y - 3, 7, 7);
        }
    }
}
