/*
 * Holds the view and the handle index found by a hot point test, fixed once built, for the resize
 * that follows.
 */
namespace PaintFramework.Views
{
    public class ResizeAction : IResizeAction
    {
        public ResizeAction(IView target, int hotPointIndex)
        {
            this.Target = target;
            this.HotPointIndex = hotPointIndex;
        }

        public IView Target { get; private set; }

        public int HotPointIndex { get; private set; }
    }
}
