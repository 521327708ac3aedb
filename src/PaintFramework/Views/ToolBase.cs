using System.Drawing;
using System.Windows.Forms;
using ESBasic.Geometry;
using ShapeContracts;

namespace PaintFramework.Views
{
    /// <summary>
    /// The base of every tool: it keeps the page and panel the tool works on, the settings the new
    /// views take, and the state of the drag under way.
    /// </summary>
    public abstract class ToolBase : IShapeTool
    {
        protected IPage PaintPage;
        protected Control thePanel;

        protected Point tpMouseDown;//where the press on the panel was
        protected Point tpMove;//where the pointer is during the drag
        protected bool enable;//a press on the panel is held
        protected bool atMouseMove;//the pointer moved since that press

        public ToolBase(IPage page, Control panel)
        {
            this.PaintPage = page;
            this.thePanel = panel;
            this.LineColor = Color.Black;
            this.LineWidth = 1;
        }

        public Color LineColor { get; set; }

        public Color FilledColor { get; set; }

        public float LineWidth { get; set; }

        public bool LineDash { get; set; }

        public virtual void OnMouseDown(Point point)
        {
            this.enable = true;
            this.atMouseMove = false;
            this.tpMouseDown = point;
            this.tpMove = point;
        }

        public virtual void OnMouseMove(Point point)
        {
            if (this.enable)
            {
                this.tpMove = point;
                this.atMouseMove = true;
            }
        }

        public virtual void OnMouseUp(Point point)
        {
            this.Reset();
        }

        /// <summary>
        /// While a press is held, the dragged rectangle.
        /// </summary>
        public virtual void DrawPreview(Graphics g)
        {
            if (this.enable)
            {
                g.DrawRectangle(this.GetPenTemplate(), GeometryHelper.CreateRectangle(this.tpMouseDown, this.tpMove));
            }
        }

        public void SetPage(IPage page)
        {
            this.PaintPage = page;
        }

        protected Pen GetPenTemplate()
        {
            return ViewHelper.CreatePen(this.LineColor, this.LineWidth, this.LineDash);
        }

        /// <summary>
        /// Ends the drag.
        /// </summary>
        protected void Reset()
        {
            this.enable = false;
            this.atMouseMove = false;
        }
    }
}
