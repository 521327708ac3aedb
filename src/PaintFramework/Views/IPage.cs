using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PaintFramework.Views
{
    /// <summary>
    /// The page the tools draw on: its views, in the order they were added, and their selection.
    /// </summary>
    public interface IPage
    {
        void NewView(IView view);

        /// <summary>
        /// The topmost view at the point, or null.
        /// </summary>
        IView HitTest(Point p);

        /// <summary>
        /// The resize action for a handle of a selected view at the point, or null.
        /// </summary>
        IResizeAction HotPointTest(Point p);

        /// <summary>
        /// Changes the selection for a press at the point.
        /// </summary>
        void ClickAt(Control panel, Point p, bool ctrlDown, CoordinateTransformatter transformatter);

        /// <summary>
        /// The selected views, in a new list on each call.
        /// </summary>
        List<IView> SelectedViewList { get; }

        void ResizeView(IResizeAction action, Point p, bool keepSelected);

        void MoveSlectedViews(int dx, int dy);

        /// <summary>
        /// Selects the views inside the rectangle; without Ctrl, the others are deselected.
        /// </summary>
        void GroupChoose(Rectangle rect, bool ctrlDown);
    }
}
