/*
 * Tests WaitPulse waiting and pulsing across threads. It also tests the Threading helpers that run
 * delegates on a form's UI thread or on a new named thread.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Utility.Tests
{
    public class ThreadingTests
    {
        [Fact]
        public async Task WaitWithZeroTimeoutReturnsAtOnce()
        {
            var waitPulse = new WaitPulse();
            // Racing the zero-timeout wait against a one-second delay shows that it returns
            // without blocking. After Pulse, the same zero timeout returns true, so a pulse given
            // before the wait is kept.
            var wait = Task.Run(() => waitPulse.Wait(0));
            Assert.Same(wait, await Task.WhenAny(wait, Task.Delay(1000)));
            Assert.False(await wait);
            waitPulse.Pulse();
            Assert.True(waitPulse.Wait(0));
        }

        [Fact]
        public void PulseReleasesAWaitOnAnotherThread()
        {
            var waitPulse = new WaitPulse();
            Assert.False(waitPulse.Wait(100));
            var released = new ManualResetEventSlim();
            var waiter = new Thread(() => { waitPulse.Wait(); released.Set(); });
            waiter.Start();
            // The waiter must still be blocked after 200 ms, because no pulse has been given yet.
            Assert.False(released.Wait(200));
            waitPulse.Pulse();
            Assert.True(released.Wait(5000));
        }

        [Fact]
        public void ControlHelpersRunWhatTheyAreGiven()
        {
            Form form = null;
            var shown = new ManualResetEventSlim();
            // The form runs its message loop on its own STA thread, and Load signals that the loop
            // is up so calls can be marshalled onto it.
            var ui = new Thread(() =>
            {
                form = new Form();
                form.Load += (sender, e) => shown.Set();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.Wait(10000));
            try
            {
                var ran = 0;
                Threading.ExecuteAction(() => ran++, form);
                // ran is checked straight after the call, so ExecuteAction has finished the action
                // before it returns; only the async variant needs the event.
                Assert.Equal(1, ran);
                Assert.Equal(42, Threading.ExecuteActionWithReturn(() => 42, form));
                var done = new ManualResetEventSlim();
                Threading.ExecuteActionAsync(done.Set, form);
                Assert.True(done.Wait(5000));
            }
            finally
            {
                // Close is posted to the UI thread so that Application.Run returns and the thread
                // can be joined.
                form.BeginInvoke(new Action(form.Close));
                Assert.True(ui.Join(10000));
            }
        }

        [Fact]
        public void ThreadedExecutionRunsOnANamedThreadWithTheCallersCulture()
        {
            string name = null;
            CultureInfo culture = null;
            var done = new ManualResetEventSlim();
            var previous = Thread.CurrentThread.CurrentCulture;
            // The culture is restored right after the call but checked on the worker later, so the
            // worker must have the culture taken at the call.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                Threading.ThreadedExecution(() =>
                {
                    name = Thread.CurrentThread.Name;
                    culture = Thread.CurrentThread.CurrentCulture;
                    done.Set();
                }, "worker");
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
            Assert.True(done.Wait(5000));
            Assert.Equal("worker", name);
            Assert.Equal("fr-FR", culture.Name);
        }
    }
}
