using System;
using Microsoft.Win32.SafeHandles;
using System.Threading;
using System.Windows.Forms;

namespace Utility
{
    /// <summary>
    /// Static class Threading that allows multithreaded method execution
    /// </summary>
    public static class Threading
    {
        /// <summary>
        /// Executes an action on a given form control.
        /// </summary>
        /// <param name="action">Action to be executed.</param>
        /// <param name="control">Control containing or owning the action.</param>
        public static void ExecuteAction(Action action, Control control)
        {
            if (control.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread runs the action. Exceptions
                // thrown by the action come back to the caller.
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Legacy method change to a func. To be used where an action calls a func on a specific form control.
        /// </summary>
        /// <param name="action">Func to be executed.</param>
        /// <param name="control">Control containing/owning the action.</param>
        /// <returns>Generic object returned by the function.  This object must be cast when received.</returns>
        public static object ExecuteActionWithReturn(Func<object> action, Control control)
        {
            if (control.InvokeRequired)
            {
                // The Func runs on the UI thread, and its result is returned to the calling thread
                // as an object.
                return control.Invoke(action);
            }
            else
            {
                return action();
            }
        }

        /// <summary>
        /// Executes an action on a given form control.
        /// </summary>
        /// <param name="action">Action to be executed.</param>
        /// <param name="control">Control containing or owning the action.</param>
        public static void ExecuteActionAsync(Action action, Control control)
        {
            if (control.InvokeRequired)
            {
                // BeginInvoke queues the action and returns at once. Exceptions thrown by the
                // action occur on the UI thread, not here.
                control.BeginInvoke(action);
            }
            else
            {
                // On the UI thread the action runs synchronously, so this method only defers work
                // when it is called from another thread.
                action();
            }
        }

        /// <summary>
        /// Method to allow threading when executing an Action.
        /// </summary>
        /// <param name="a">Action to be executed on the thread.</param>
        /// <param name="threadName">Name of the thread to execute.</param>
        public static void ThreadedExecution(Action a, string threadName)
        {
            // Copies the caller's culture, because a new thread would otherwise start with the
            // system default.
            Thread thread = new Thread(new ThreadStart(a))
            {
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
                Name = threadName
            };
            // A foreground thread by default, so a running action keeps the process alive after
            // the forms close.
            thread.Start();
        }
    }
}
