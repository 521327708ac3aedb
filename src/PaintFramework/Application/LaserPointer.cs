/*
 * Draws a local and a remote laser-pointer dot on a control's Paint event and reports local
 * movement. The constructor hooks Paint and starts FreshThread asynchronously. That loop repaints
 * every 100 ms while the local pointer is visible or a remote position is set, reaching the UI
 * thread through Fresh. Each paint draws the remote dot first, then the local dot at the cursor,
 * whose translated position is raised through PositionChanged once it has moved far enough.
 * Dispose stops the loop, unhooks Paint and releases the brushes and pen.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PaintFramework.Views;
using ESBasic;
using ESBasic.Helpers;
using ESBasic.Loggers;

namespace PaintFramework.Application
{
    /// <summary>
    /// 红色激光笔。
    /// </summary>
    public class LaserPointer : IDisposable
    {
        private Control control;
        private CoordinateTransformatter formatter;

        /// <summary>
        /// Volatile so the background loop sees the false written by Dispose.
        /// </summary>
        private volatile bool isAlive = true;
        private bool localIsVisible = false;//本地激光笔是否可见。
        private Point lastPos = new Point(0, 0);//上一次本地激光笔位置。
        /// <summary>
        /// Null means no remote pointer; while it is non-null the loop keeps repainting.
        /// </summary>
        private Point? remoteLaserPos = null;

        /// <summary>
        /// 本地激光笔的位置。
        /// </summary>
        public event CbGeneric<Point> PositionChanged;

        /// <summary>
        /// 本地激光笔是否显示的改变。
        /// </summary>
        public event CbGeneric<bool> VisibleChanged;

        private Brush brushLocal = new SolidBrush(Color.Red);
        private Brush brushRemote = new SolidBrush(Color.Green);
        private Pen penBorder = new Pen(Color.Blue, 3);
        private EventSafeTrigger trigger = new EventSafeTrigger(new EmptyAgileLogger(), "PaintFramework.Application.LaserPointer");

        /// <param name="_panel">绘图控件</param>
        public LaserPointer(Control _panel, CoordinateTransformatter formatter)
        {
            this.formatter = formatter;
            this.control = _panel;
            this.control.Paint += new PaintEventHandler(control_Paint);

            CbGeneric cb = new CbGeneric(FreshThread);
            cb.BeginInvoke(null, null);
        }

        public bool Visible
        {
            get
            {
                return this.localIsVisible;
            }
            set
            {
                // Compared before assigning so VisibleChanged is raised only on a real change;
                // setting true twice raises it once.
                bool isChanged = (value != this.localIsVisible);
                this.localIsVisible = value;

                if (isChanged)
                {
                    trigger.ActionAsyn<bool>("VisibleChanged", this.VisibleChanged, value);
                }
            }
        }

        private void FreshThread()
        {
            while (isAlive)
            {
                if (this.localIsVisible || this.remoteLaserPos != null)
                {
                    this.Fresh();
                }

                Thread.Sleep(100);                
            }
        }

        private void Fresh()
        {
            // Called from the background loop and from the remote-position setter; off the UI
            // thread it re-enters itself through Invoke, which waits for the refresh.
            if (control.InvokeRequired)
            {
                control.Invoke(new CbGeneric(this.Fresh));
                return;
            }

            control.Refresh();
        }

        private void control_Paint(object sender, PaintEventArgs e)
        {
            if (this.remoteLaserPos != null)
            {
                // The 20x20 box starts 15 left of and above the point; for (100,100) it spans
                // (85,85) to (105,105).
                Rectangle rect = new Rectangle(new Point(this.remoteLaserPos.Value.X - 15, this.remoteLaserPos.Value.Y - 15), new Size(20, 20));
                e.Graphics.FillEllipse(this.brushRemote, rect);
                e.Graphics.DrawEllipse(this.penBorder, rect);
            }

            if (!this.localIsVisible)
            {
                return;
            }
            // The cursor is turned into client coordinates, and the local dot is skipped when it
            // lies outside the area being repainted.
            Point mousePoint = control.PointToClient(Cursor.Position);
            if (!e.ClipRectangle.Contains(mousePoint))
            {
                return;
            }
            // The translated point is used both for the event and for drawing the dot.
            mousePoint = formatter.Translate(mousePoint);

            // Manhattan distance from the last reported point. Moving from (10,10) to (14,13)
            // gives 7, which exceeds 6 and raises PositionChanged. Smaller moves only redraw, and
            // since lastPos is left unchanged they add up until the threshold is passed.
            int distance = Math.Abs(mousePoint.X - lastPos.X) + Math.Abs(mousePoint.Y - lastPos.Y);
            if (distance > 6)
            {
                trigger.ActionAsyn<Point>("PositionChanged", this.PositionChanged, mousePoint);
                lastPos = mousePoint;
            }

            Rectangle rect2 = new Rectangle(new Point(mousePoint.X - 15, mousePoint.Y - 15), new Size(20, 20));
            e.Graphics.FillEllipse(this.brushLocal, rect2);
            e.Graphics.DrawEllipse(this.penBorder, rect2);
        }

        /// <summary>
        /// 其它客户端激光笔的位置。
        /// </summary>
        public Point? RemoteLaserPointerPosition
        {
            get
            {
                return this.remoteLaserPos;
            }
            set
            {
                this.remoteLaserPos = value;
                // Repaints at once, so a cleared position is erased even though the loop stops
                // repainting once nothing is shown.
                this.Fresh();
            }
        }

        public void ClearEvent()
        {
            // Drops every subscriber of both events.
            this.PositionChanged = null;
            this.VisibleChanged = null;
        }

        public void Dispose()
        {
            // The loop exits after its current sleep.
            this.isAlive = false;
            this.control.Paint -= new PaintEventHandler(control_Paint);
            this.brushLocal.Dispose();
            this.brushRemote.Dispose();
            this.penBorder.Dispose();
        }
    }
}
