/*
 * Draws a straight line by dragging: DrawPreview sketches it from tpMouseDown to tpMove, and on
 * release a LineView with the same arrow style and pen settings is added to the page.
 */
using PaintFramework.Views;
using System.Drawing;
using System.Windows.Forms;

namespace Drawing.Lines {
    internal class LineTool : ToolBase {
        /// <summary>
        /// Set once by the constructor and shared by the preview and the finished line.
        /// </summary>
        private PaintFramework.Views.LineArrowStyle _arrowStyle = PaintFramework.Views.LineArrowStyle.None;
        public LineTool(PaintFramework.Views.IPage mgr, System.Windows.Forms.Control ctrl, PaintFramework.Views.LineArrowStyle _lineArrowStyle) : base(mgr, ctrl) {
            _arrowStyle = _lineArrowStyle;
        }

        public override void OnMouseUp(Point p) {
            base.OnMouseUp(p);
            PaintFramework.Views.LineView line = new PaintFramework.Views.LineView(tpMouseDown, p, _arrowStyle);
            line.LineColor = LineColor;
            line.LineWidth = LineWidth;
            line.LineDash = LineDash;
            // Reset runs last, after tpMouseDown has been read for the new line.
            PaintPage.NewView(line);
            thePanel.Refresh();
            Reset();
        }

        public override void DrawPreview(Graphics g) {
            // No preview is drawn unless enable is true.
            if (!enable) {
                return;
            }
            PaintFramework.Views.ViewHelper.DrawLine(g, GetPenTemplate(), this.tpMouseDown, this.tpMove, _arrowStyle);
        }
    }
}
