using System;
using MIVITIX.LIS.Messaging.Entities;
using MIVITIX.LIS.Messaging.ValueObjects;
using Xunit;

namespace MIVITIX.LIS.Messaging.Tests
{
    public class MessageTests
    {
        [Fact]
        public void MailMessageKeepsItsOwnCopyOfTheRecipients()
        {
            var to = new[] { new MailAddress("lab@example.org") };

            var message = new MailMessage(Guid.NewGuid(), null, "Report attached", to);
            to[0] = new MailAddress("other@example.org");

            Assert.Equal("lab@example.org", Assert.Single(message.To).Address);
            Assert.Equal(string.Empty, message.Subject);
            Assert.True(message.IsHtmlBody);
            Assert.Null(message.Cc);
        }
    }

    public class RetryMessageTests
    {
        [Fact]
        public void IncrementStopsAfterMaxRetriesAndTheWaitDoublesPerRetry()
        {
            var retry = new RetryMessage(Guid.NewGuid(), 3);
            retry.Increment();
            retry.Increment();
            retry.Increment();

            TimeSpan wait = retry.GetWaitTime();
            Assert.InRange(wait.TotalSeconds, 8, 15);
            Assert.Throws<OperationCanceledException>(() => retry.Increment());
            Assert.Throws<ArgumentOutOfRangeException>(() => new RetryMessage(Guid.NewGuid(), 0));
        }
    }
}
