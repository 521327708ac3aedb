// Stand-in for the ESBasic library, which no package registry serves: only what this program calls.

namespace ESBasic.Loggers
{
    /// <summary>
    /// A logger that drops every message.
    /// </summary>
    public class EmptyAgileLogger : IAgileLogger
    {
        public void Log(string message)
        {
        }
    }
}
