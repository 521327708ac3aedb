using Draw2D;
using Draw2D.ViewControler;
using PaintFramework.IManager;
using PaintFramework.Views;
using System.Drawing;
using System.Windows.Forms;

namespace Drawing.Lines {
    internal class LineTool : ToolBase {
        private PaintFramework.Views.LineArrowStyle _arrowStyle = PaintFramework.Views.LineArrowStyle.None;
        public LineTool(PaintFramework.Views.IPage mgr, System.Windows.Forms.Control ctrl, PaintFramework.Views.LineArrowStyle _lineArrowStyle) : base(mgr, ctrl) {
            _arrowStyle = _lineArrowStyle;
        }

        public override void CompleteLine(Point p) {
            base.CompleteLine(p);
            PaintFramework.Views.LineView line = new PaintFramework.Views.LineView(_Page, p, _arrowStyle);
            // The line takes the tool's colour, width and dash as they are when it is completed.
            line.LineColor = LineColor;
            line.LineWidth = LineWidth;
            line.LineDash = LineDash;
            ExeCommand.NewView(line);
            // Repaint only after the line has been added to the page, so the refresh shows it.
            ctrl.Refresh();
            NextState();
        }

        public override void DrawPreview(Graphics g) {
            // Nothing is previewed unless the mouse button is held down.
            if (!_mouseDowned) {
                return;
            }
            PaintFramework.Views.ViewHelper.DrawLine(g, MouseDownPoint(), this._Page, this.Cursor, _arrowStyle);
        }
    }
}
