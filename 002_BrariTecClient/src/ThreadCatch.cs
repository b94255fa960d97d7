/*
 * Runs an action on a new thread and catches what escapes it. A thread abort is swallowed, and any
 * other exception goes to the application's handler instead of ending the thread unhandled.
 */
using System;
using System.Threading;

namespace BrariTec.Client
{
    public class ThreadCatch
    {
        public Thread Thread { get; set; }

        /// <summary>
        /// The thread is only built here; nothing runs until Start is called.
        /// </summary>
        public ThreadCatch(Action action)
        {
            Thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (ThreadAbortException)
                {
                    // CATCH ABORT...
                }
                catch (Exception ex)
                {
                    App.HandleException(ex);
                }
            });
        }

        public void Start()
        {
            Thread.Start();
        }

        public void Abort()
        {
            Thread.Abort();
        }
    }
}
