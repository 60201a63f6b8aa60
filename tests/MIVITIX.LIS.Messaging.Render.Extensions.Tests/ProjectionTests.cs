using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Messaging.Email.Render.Extensions;
using Xunit;

namespace MIVITIX.LIS.Messaging.Email.Render.Extensions.Tests
{
    public class ProjectionTests
    {
        [Theory]
        [InlineData(DestinationType.Email, TransmissionStatus.Confirmed, "@ann@lab.test", true)]
        [InlineData(DestinationType.Fax, TransmissionStatus.Created, "5551234", false)]
        public void Transmission_MarksEmailDestinationsAndSucceedsOnlyWhenConfirmed(DestinationType type, TransmissionStatus status, string destination, bool success)
        {
            var value = type == DestinationType.Email ? "ann@lab.test" : "5551234";
            var transmission = new InstantTransmission(new TransmissionTarget(type, value))
            {
                LisOnlineSenderFirstName = "Ann",
                LisOnlineSenderLastName = "Lee",
                Status = status
            };

            var vm = transmission.Transmission2LisOnlineSendingViewModelProjection();

            Assert.Equal("Ann Lee", vm.FullName);
            Assert.Equal(destination, vm.Destination);
            Assert.Equal(success, vm.Success);
        }

        [Fact]
        public void Case_ListsInternalCommentsNewestFirstAndCountsThemAll()
        {
            var @case = new Case
            {
                Code = "C1",
                Assignee = new Employee { FirstName = "Jo", LastName = "Doc" },
                InternalComments = new List<CaseInternalComment>
                {
                    new CaseInternalComment { Text = "first", Date = new DateTime(2024, 1, 1) },
                    new CaseInternalComment { Text = "latest", Date = new DateTime(2024, 2, 1) }
                }
            };

            var vm = @case.Order2ReportRuleViewModelProjection();

            Assert.Equal(new[] { "latest", "first" }, vm.InternalComments.Select(c => c.Text));
            Assert.Equal(2, vm.Count);
        }
    }
}
