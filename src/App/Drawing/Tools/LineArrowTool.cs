using System.Drawing;
using PaintFramework.Views;

namespace App.Drawing.Tools
{
    class LineArrowTool : ShapeTool
    {
        public LineArrowTool(IPage mgr, System.Windows.Forms.Control ctrl,  LineArrowStyle _lineArrowStyle)
            :base(mgr,ctrl)
        {
            this.lineArrowStyle = _lineArrowStyle;
        }

        /// <summary>
        /// The constructor always overwrites this None default with the style it is given.
        /// </summary>
        private LineArrowStyle lineArrowStyle = LineArrowStyle.None;


        public override void FinishLine(Point g)
        {
            base.FinishLine(g);


            // Colour, width and dash are read on release, so the finished line takes the settings
            // current at that moment.
            LineView line = new LineView(this.o,g,this.lineArrowStyle);
            line.LineColor = this.LineColor;
            line.LineWidth = this.LineWidth;
            line.LineDash = this.LineDash;
            this.cJFpaTYrc.NewView(line);
            this.p.Refresh();
            this.uZvJWP6P6();
        }

        public override void DrawPreview(Graphics g)
        {
            if (!this.s)
            {
                return;
            }

            ViewHelper.DrawLine(g, GsH2VlRKG(), this.o, this.q, this.lineArrowStyle);
        }
    }
}
