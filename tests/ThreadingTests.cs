using System.Threading.Tasks;
using Xunit;

namespace Utility.Tests
{
    public class ThreadingTests
    {
        [Fact]
        public void WaitWithZeroTimeoutReturnsAtOnce()
        {
            var waitPulse = new WaitPulse();
            var wait = Task.Run(() => waitPulse.Wait(0));
            Assert.True(wait.Wait(1000));
            Assert.False(wait.Result);
            waitPulse.Pulse();
            Assert.True(waitPulse.Wait(0));
        }
    }
}
