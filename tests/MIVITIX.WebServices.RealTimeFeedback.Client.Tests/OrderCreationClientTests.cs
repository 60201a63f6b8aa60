using System;
using System.Threading.Tasks;
using MIVITIX.WebServices.RealTimeFeedback.Client.OrderCreation;
using Xunit;

namespace MIVITIX.WebServices.RealTimeFeedback.Client.Tests
{
    public class OrderCreationClientTests
    {
        [Fact]
        public async Task ClientHearsFinishedJobsAndReportsItsOwnThroughTheHub()
        {
            using (var hub = new LoopbackHub("client-key"))
            {
                var client = new OrderCreationClient(hub.Url, "client-key");
                var heard = new TaskCompletionSource<int>();
                client.JobFinished += orderId =>
                {
                    heard.TrySetResult(orderId);
                    return Task.CompletedTask;
                };
                client.StartListeningForFinishedJobs();

                Assert.True(await client.StartConnection());

                hub.Send("OnJobFinished", 42);
                Assert.Same(heard.Task, await Task.WhenAny(heard.Task, Task.Delay(TimeSpan.FromSeconds(20))));
                Assert.Equal(42, await heard.Task);

                await client.SendJobFinished(7);
                Assert.True(hub.Invocations.TryTake(out var invocation, TimeSpan.FromSeconds(20)));
                Assert.Equal("JobFinished", invocation.Key);
                Assert.Equal(7, invocation.Value);

                client.Dispose();
            }
        }

        [Fact]
        public async Task ConnectionIsRefusedWhenTheServiceRejectsTheKey()
        {
            using (var hub = new LoopbackHub("client-key"))
            {
                var client = new OrderCreationClient(hub.Url, "wrong-key");

                Assert.False(await client.StartConnection());
            }
        }
    }
}
