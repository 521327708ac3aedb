namespace PaintFramework.Views
{
    /// <summary>
    /// A drag of one handle of a view.
    /// </summary>
    public interface IResizeAction
    {
        IView Target { get; }

        int HotPointIndex { get; }
    }
}
