using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using MIVITIX.LIS.Messaging.Commands;
using MIVITIX.LIS.Msmq;
using MIVITIX.LIS.Msmq.Enum;
using MIVITIX.LIS.Msmq.Rebus.Extensions;
using MIVITIX.LIS.Msmq.Rebus.Fluent;
using Rebus.Activation;
using Rebus.Messages;
using Rebus.Routing.TypeBased;
using Xunit;

namespace MIVITIX.LIS.Msmq.Rebus.Tests
{
    public class MsmqBusTests
    {
        [Fact]
        public async Task CommandSentByAOneWayBusArrivesAtTheHandlerOfItsQueue()
        {
            var queue = "hj-test-" + Guid.NewGuid().ToString("N");
            var queuePath = MsmqService.GetQueuePath(queue);
            MsmqService.EnsureMessageQueueExists(queuePath);
            MsmqService.EnsureMessageQueueIsTransactional(queuePath);
            var received = new TaskCompletionSource<int>();
            try
            {
                // The receiving side: a bus with the queue as input and a handler for the command.
                var activator = new BuiltinHandlerActivator();
                activator.Handle<ExecuteResendTransmissionCommand>(command =>
                {
                    received.TrySetResult(command.TransmissionId);
                    return Task.CompletedTask;
                });
                using (new MsmqBusFluentConfigurer(activator)
                           .Logging(l => l.NLog())
                           .Serialization(s => s.UseNewtonsoftJson())
                           .Transport(t => t.UseMsmq(queue))
                           .Start())
                // The sending side, configured as the Hangfire jobs configure theirs.
                using (var sender = new MsmqBusFluentConfigurer(new BuiltinHandlerActivator())
                           .Routing(r => r.TypeBased().Map<ExecuteResendTransmissionCommand>(queue))
                           .Logging(l => l.NLog())
                           .Serialization(s => s.UseNewtonsoftJson())
                           .Transport(t => t.UseMsmqAsOneWayClient())
                           .Start())
                {
                    await sender.Send(new ExecuteResendTransmissionCommand(42));

                    var arrived = await Task.WhenAny(received.Task, Task.Delay(TimeSpan.FromSeconds(20)));
                    Assert.Same(received.Task, arrived);
                    Assert.Equal(42, await received.Task);
                }
            }
            finally
            {
                Directory.Delete(queuePath, true);
            }
        }

        [Theory]
        [InlineData(null, MsmqMessagePriority.Normal)]
        [InlineData("5", MsmqMessagePriority.High)]
        [InlineData("urgent", MsmqMessagePriority.Normal)]
        public void PriorityIsReadFromItsHeaderAndFallsBackToNormal(string header, MsmqMessagePriority expected)
        {
            var headers = new Dictionary<string, string>();
            if (header != null)
            {
                headers[MsmqMessageHeaders.Rbs2MsgPriorityHeader] = header;
            }

            Assert.Equal(expected, new TransportMessage(headers, new byte[0]).GetMessagePriority());
        }
    }
}
