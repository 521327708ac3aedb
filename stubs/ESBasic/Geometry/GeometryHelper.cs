// Stand-in for the ESBasic library, which no package registry serves: only what this program calls.

using System;
using System.Drawing;

namespace ESBasic.Geometry
{
    public static class GeometryHelper
    {
        /// <summary>
        /// The rectangle that has the two points as opposite corners, in whatever order they come.
        /// </summary>
        public static Rectangle CreateRectangle(Point p, Point q)
        {
            return new Rectangle(Math.Min(p.X, q.X), Math.Min(p.Y, q.Y), Math.Abs(p.X - q.X), Math.Abs(p.Y - q.Y));
        }
    }
}
