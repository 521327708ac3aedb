/*
 * A text box on the page: the background is filled, then the text is drawn wrapped within the
 * bounds in its font and colour.
 */
using System.Drawing;

namespace PaintFramework.Views
{
    public class TextView : ViewBase
    {
        public TextView(Rectangle rect, string text)
            : base(rect.Location, new Point(rect.Right, rect.Bottom))
        {
            this.Text = text;
        }

        public string Text { get; private set; }

        /// <summary>
        /// The constructor leaves this null, so whoever creates the view assigns it before the
        /// first draw.
        /// </summary>
        public Font Font { get; set; }

        public Color TextColor { get; set; }

        public override void Draw(Graphics g)
        {
            using (Brush fill = new SolidBrush(this.FilledColor))
            using (Brush brush = new SolidBrush(this.TextColor))
            {
                g.FillRectangle(fill, this.Bounds);
                g.DrawString(this.Text, this.Font, brush, this.Bounds);
            }
        }
    }
}
