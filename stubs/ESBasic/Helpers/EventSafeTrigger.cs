// Stand-in for the ESBasic library, which no package registry serves: only what this program calls.

using System;
using System.Threading;
using ESBasic.Loggers;

namespace ESBasic.Helpers
{
    /// <summary>
    /// Raises events so that a failing handler neither stops the other handlers nor reaches the
    /// caller: its exception goes to the logger.
    /// </summary>
    public class EventSafeTrigger
    {
        private IAgileLogger logger;
        private string sourceName;

        public EventSafeTrigger(IAgileLogger logger, string sourceName)
        {
            this.logger = logger;
            this.sourceName = sourceName;
        }

        /// <summary>
        /// Calls each handler of the event on a thread-pool thread; a null event does nothing.
        /// </summary>
        public void ActionAsyn<T>(string eventName, CbGeneric<T> handler, T arg)
        {
            if (handler == null)
            {
                return;
            }

            foreach (CbGeneric<T> one in handler.GetInvocationList())
            {
                ThreadPool.QueueUserWorkItem(delegate
                {
                    try
                    {
                        one(arg);
                    }
                    catch (Exception ex)
                    {
                        this.logger.Log(string.Format("{0}.{1}: {2}", this.sourceName, eventName, ex));
                    }
                });
            }
        }
    }
}
