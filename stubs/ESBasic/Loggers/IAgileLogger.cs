// Stand-in for the ESBasic library, which no package registry serves: only what this program calls.

namespace ESBasic.Loggers
{
    /// <summary>
    /// Where EventSafeTrigger sends the exceptions of event handlers.
    /// </summary>
    public interface IAgileLogger
    {
        void Log(string message);
    }
}
