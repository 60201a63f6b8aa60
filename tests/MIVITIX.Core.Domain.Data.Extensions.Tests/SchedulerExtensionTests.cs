using System;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Extensions;
using Xunit;

namespace MIVITIX.Core.Domain.Data.Extensions.Tests
{
    public class SchedulerExtensionTests
    {
        private static Scheduler EverySixHours(DateTime? endDate = null)
        {
            return new Scheduler
            {
                Type = SchedulerType.Hourly,
                StartDate = new DateTime(2026, 1, 1, 8, 0, 0),
                Repeat = 6,
                IsMinute = false,
                EndDate = endDate
            };
        }

        [Fact]
        public void TheNextRunIsTheFirstStepFromTheStartAfterTheGivenTime()
        {
            var next = EverySixHours().GetNextOccurency(new DateTime(2026, 3, 10, 10, 0, 0));

            Assert.Equal(new DateTime(2026, 3, 10, 14, 0, 0), next);
        }

        [Fact]
        public void AnHourlyNoticeMovesTheRunsEarlierByThatManyHours()
        {
            var scheduler = EverySixHours();
            scheduler.BeforeNotificationValue = 2;

            Assert.Equal(new DateTime(2026, 3, 10, 12, 0, 0), scheduler.GetNextOccurency(new DateTime(2026, 3, 10, 10, 0, 0)));
        }

        [Fact]
        public void AScheduleWithoutRunsBeforeItsEndDateHasNoNextRun()
        {
            var next = EverySixHours(endDate: new DateTime(2026, 3, 10, 12, 0, 0)).GetNextOccurency(new DateTime(2026, 3, 10, 10, 0, 0));

            Assert.Null(next);
        }

        [Fact]
        public void AZeroRepeatYieldsNoOccurrences()
        {
            var scheduler = EverySixHours();
            scheduler.Repeat = 0;

            Assert.Empty(scheduler.GetOccurrencies(new DateTime(2026, 3, 10), new DateTime(2026, 3, 11)));
        }
    }
}
