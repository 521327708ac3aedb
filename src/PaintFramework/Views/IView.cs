using System;
using System.Drawing;

namespace PaintFramework.Views
{
    /// <summary>
    /// A shape on the page. Its hot points are the handles that resize it.
    /// </summary>
    public interface IView : ICloneable
    {
        bool Selected { get; set; }

        Rectangle Bounds { get; }

        Point[] HotPoints { get; }

        bool Contains(Point p);

        void Draw(Graphics g);

        void Move(int dx, int dy);

        void MoveHotPoint(int index, Point p);

        void DrawOnMoving(Graphics g, Point from, Point to);

        void DrawOnResizing(IResizeAction action, Graphics g, Point p);
    }
}
