/*
 * Chooses whether a line is drawn plain or with a filled head at its end.
 */
namespace PaintFramework.Views
{
    public enum LineArrowStyle
    {
        None,
        EndArrow
    }
}
