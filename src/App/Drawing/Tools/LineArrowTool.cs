/*
 * Tracks a mouse drag, previewing a line with the chosen arrow style from the press point to the
 * current point, and on release adds a LineView carrying the tool's color, width and dash to the
 * page.
 */
using System.Drawing;
using PaintFramework.Views;

namespace App.Drawing.Tools
{
    class LineArrowTool : ToolBase
    {
        public LineArrowTool(IPage mgr, System.Windows.Forms.Control ctrl,  LineArrowStyle _lineArrowStyle)
            :base(mgr,ctrl)
        {
            this.lineArrowStyle = _lineArrowStyle;
        }

        /// <summary>
        /// The None initializer runs before the constructor body, so the constructor's argument
        /// always replaces it.
        /// </summary>
        private LineArrowStyle lineArrowStyle = LineArrowStyle.None;


        public override void OnMouseUp(Point point)
        {
            base.OnMouseUp(point);


            LineView line = new LineView(this.tpMouseDown,point,this.lineArrowStyle);
            line.LineColor = this.LineColor;
            line.LineWidth = this.LineWidth;
            line.LineDash = this.LineDash;
            this.PaintPage.NewView(line);
            // Repaints the panel so the newly added view is drawn.
            this.thePanel.Refresh();
            this.Reset();
        }

        public override void DrawPreview(Graphics g)
        {
            // No preview is drawn while enable is false.
            if (!this.enable)
            {
                return;
            }

            ViewHelper.DrawLine(g, GetPenTemplate(), this.tpMouseDown, this.tpMove, this.lineArrowStyle);
        }
    }
}
