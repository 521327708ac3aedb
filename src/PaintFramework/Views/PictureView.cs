/*
 * Draws its image stretched to the rectangle of its two corner points, so dragging either point
 * rescales it.
 */
using System.Drawing;

namespace PaintFramework.Views
{
    public class PictureView : ViewBase
    {
        private Image image;

        public PictureView(Rectangle rect, Image image)
            : base(rect.Location, new Point(rect.Right, rect.Bottom))
        {
            this.image = image;
        }

        public override void Draw(Graphics g)
        {
            g.DrawImage(this.image, this.Bounds);
        }
    }
}
