/*
 * Turns mouse gestures on a paint page into selection changes, moves, copies, resizes and
 * rubber-band group selection. OnMouseDown picks the drag mode: a hot point found by HotPointTest
 * starts a resize; otherwise ClickAt updates the selection, and any selection left afterwards
 * starts a move. OnMouseMove records the current point and marks a real drag. DrawPreview renders
 * the move, resize or selection rectangle in progress from the press and current points, and
 * OnMouseUp commits the action. whatButtonUp, isMouseMoved and isSelected carry state from press
 * to release, so the handlers must run in press, move, release order.
 */
#region  using

using System;
using System.Drawing;

using PaintFramework.Views;
using PaintFramework.Widget;
using System.Windows.Forms;

#endregion

namespace SelectionTools
{
    class SelectTool : ToolBase
    {
        #region Ctor

        public SelectTool(IPage page, Control panel, CoordinateTransformatter transformatter)
            : base(page, panel)
        {
            isMouseMoved = false;
            isSelected = null;
            this.whatButtonUp = DragMode.None;
            this.transformatter = transformatter;
        }
        #endregion

        #region Override ToolBase

        public override void OnMouseDown(Point p)
        {
            base.OnMouseDown(p);

            isMouseMoved = false;
            // Reset on every press so the previous gesture's drag flag and remembered selection
            // state cannot leak into this one.
            isSelected = null;

            IResizeAction resizeAction = this.PaintPage.HotPointTest(p);
            if (resizeAction != null)
            {
                this.theResizeAction = resizeAction;
                this.whatButtonUp = DragMode.StartResize;
                Cursor.Current = Cursors.Cross;
            }
            else
            {
                IView v = this.PaintPage.HitTest(p);
                if (v != null)
                {
                    // Records the hit view's selection state before ClickAt changes it, for
                    // Ctrl-click toggling in OnMouseUp; it stays null when the press hit no view.
                    this.isSelected = v.Selected;
                }

                // The code to change the selected object list
                this.PaintPage.ClickAt(this.thePanel, p, (Control.ModifierKeys & Keys.Control) == Keys.Control, this.transformatter);

                //group and resize :
                // Any selection left after the click turns a drag into a move; with none, the drag
                // draws a selection rectangle.
                this.whatButtonUp = this.PaintPage.SelectedViewList.Count != 0 ? DragMode.StartMove : DragMode.None;
                if (whatButtonUp == DragMode.StartMove)
                {
                    // Holding Ctrl shows a cross because releasing with Ctrl copies the selection
                    // instead of moving it.
                    Cursor.Current = (Control.ModifierKeys & Keys.Control) == Keys.Control ? Cursors.Cross : Cursors.SizeAll;
                }
            }

            this.thePanel.Refresh();
        }

        public override void OnMouseMove(Point p)
        {
            if (!this.enable) return;

            base.OnMouseMove(p);
            this.atMouseMove = true;
            this.tpMove = p;
            // A move event at the exact press point does not count as dragging, so a click stays a
            // click; once set, isMouseMoved stays true until the next press.
            if (!this.isMouseMoved && this.tpMouseDown.Equals(p)) return;
            this.isMouseMoved = true;

            if (this.whatButtonUp == DragMode.StartResize)
            {
                Cursor.Current = Cursors.Cross;
            }
            else if (this.whatButtonUp == DragMode.StartMove)//MOVE grouped views
            {
                Cursor.Current = (Control.ModifierKeys & Keys.Control) == Keys.Control ? Cursors.Cross : Cursors.SizeAll;
            }

            this.thePanel.Refresh();
        }

        public override void OnMouseUp(Point p)
        {
            if (!this.enable) return;

            base.OnMouseUp(p);

            // A release without movement cancels any pending move or resize, so a plain click
            // never resizes or moves by zero and falls through to the click branch below.
            if (!this.isMouseMoved)
            {//没有发生鼠标移动
                this.whatButtonUp = DragMode.None;
            }

            if (this.whatButtonUp == DragMode.StartResize)
            {//改变某个图形的大小
                this.PaintPage.ResizeView(this.theResizeAction, p, true);
                Cursor.Current = Cursors.Default;
                this.theResizeAction = null;
            }
            else if (this.whatButtonUp == DragMode.StartMove)
            {//移动被选中的图形
                //group :
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    //copy selected views :
                    foreach (IView v in this.PaintPage.SelectedViewList)
                    {
                        IView newView = (IView)v.Clone();
                        // Each copy is offset by the drag distance: pressed at (10,20) and
                        // released at (35,50), every clone moves by (25,30), while the originals
                        // stay in place and are deselected.
                        newView.Move(p.X - this.tpMouseDown.X, p.Y - this.tpMouseDown.Y);
                        this.PaintPage.NewView(newView);
                        v.Selected = false;
                    }
                }
                else
                {
                    //move the views :
                    this.PaintPage.MoveSlectedViews(p.X - this.tpMouseDown.X, p.Y - this.tpMouseDown.Y);
                }
            }
            else
            {
                //group choose :
                if (this.isMouseMoved)
                {
                    Rectangle rect = ESBasic.Geometry.GeometryHelper.CreateRectangle(this.tpMouseDown, p);
                    // The selection rectangle spans the press and release points, and the Ctrl
                    // state is passed through to GroupChoose.
                    this.PaintPage.GroupChoose(rect, (Control.ModifierKeys & Keys.Control) == Keys.Control);
                }
                else
                {
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control && isSelected != null)
                    {
                        IView v = this.PaintPage.HitTest(p);
                        // Ctrl-click toggles against the state recorded at press time: a view that
                        // was selected before the press ends up deselected, whatever ClickAt did
                        // to it.
                        v.Selected = !(bool)isSelected;
                    }
                }
            }

            this.thePanel.Refresh();
        }

        public override void DrawPreview(Graphics g)
        {
            // Nothing is previewed until OnMouseMove has set atMouseMove.
            if (!this.atMouseMove) return;

            if (this.whatButtonUp == DragMode.StartMove)
            {//渲染被选中图形移动时的样子
                foreach (IView v in this.PaintPage.SelectedViewList)
                {
                    v.DrawOnMoving(g, this.tpMouseDown, this.tpMove);
                }
            }
            else if (this.whatButtonUp == DragMode.StartResize)
            {//渲染被选中图形resize时的样子
                this.theResizeAction.Target.DrawOnResizing(this.theResizeAction, g, this.tpMove);
            }
            else
            {//渲染多选矩形
                // With no move or resize pending, the preview is the rubber-band rectangle from
                // the press point to the current point.
                g.DrawRectangle(this.GetPenTemplate(), ESBasic.Geometry.GeometryHelper.CreateRectangle(this.tpMouseDown, this.tpMove));
            }
        }
        #endregion

        #region Fields

        private DragMode whatButtonUp;
        private CoordinateTransformatter transformatter;

        private bool isMouseMoved;
        private bool? isSelected;
        private enum DragMode
        {
            None,
            StartMove,
            StartResize
        }
        private IResizeAction theResizeAction;
        #endregion
    }
}
