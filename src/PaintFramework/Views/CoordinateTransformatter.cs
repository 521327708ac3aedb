using System.Drawing;

namespace PaintFramework.Views
{
    /// <summary>
    /// Maps between panel and page coordinates. The page is shown 1:1.
    /// </summary>
    public class CoordinateTransformatter
    {
        /// <summary>
        /// A panel point to the page.
        /// </summary>
        public Point Translate(Point p)
        {
            return p;
        }

        /// <summary>
        /// A page rectangle to the panel.
        /// </summary>
        public Rectangle AntiTranslate(Rectangle rect)
        {
            return rect;
        }
    }
}
