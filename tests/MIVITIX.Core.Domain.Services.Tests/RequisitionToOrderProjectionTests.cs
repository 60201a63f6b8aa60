using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Services.Requisitions;
using MIVITIX.Core.Shared.Enums;
using Xunit;

namespace MIVITIX.Core.Domain.Services.Tests
{
    /// <summary>
    /// Turning a requisition into an order carries over its patient and only its level-100 tests, and flags the
    /// requisition while an active question of those tests has no answer. The projection is a LINQ Select, so it runs
    /// here over rows in memory; no database is opened.
    /// </summary>
    public class RequisitionToOrderProjectionTests
    {
        [Fact]
        public void ProjectionRequisitionToOrder_CarriesLevel100TestsAndFlagsUnansweredQuestions()
        {
            var question = new Question { Id = 7, Active = true };
            var panel = new Test { Id = 1, ShortName = "PANEL", Active = true, Questions = new List<Question> { question } };
            var analyte = new Test { Id = 2, ShortName = "NA", Active = true, Questions = new List<Question>() };
            var requisition = new Requisition
            {
                Id = 5,
                CodeValue = "R-5",
                ABNStatus = ABNStatus.None,
                PatientId = 9,
                Patient = new Patient { Id = 9, Code = "P1" },
                PatientClient = new Client { Name = "Clinic" },
                PatientUnit = new Unit(),
                PatientRoom = new Room(),
                CollectedBy = new Employee { FirstName = "Ann", LastName = "Lee" },
                Answers = new List<RequisitionAnswer>()
            };
            requisition.Tests.Add(new RequisitionTest { TestId = 1, Test = panel, Level = 100 });
            requisition.Tests.Add(new RequisitionTest { TestId = 2, Test = analyte, Level = 0 });

            var unanswered = DAORequisition.ProjectionRequisitionToOrder()(new[] { requisition }.AsQueryable()).Single();
            Assert.Equal(new[] { "PANEL" }, unanswered.Tests.ToArray());
            Assert.True(unanswered.HasUnansweredAoes);
            Assert.False(unanswered.HasABN);
            Assert.Equal(9, unanswered.PatientId);

            requisition.Answers.Add(new RequisitionAnswer { QuestionId = 7, TestId = 1, Text = "yes" });
            Assert.False(DAORequisition.ProjectionRequisitionToOrder()(new[] { requisition }.AsQueryable()).Single().HasUnansweredAoes);
        }
    }
}
