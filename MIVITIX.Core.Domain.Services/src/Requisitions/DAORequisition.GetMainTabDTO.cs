/*
 * Builds the main-tab view of one requisition. A single query copies the requisition's own fields,
 * id lists of related records, its specimens and a set of values for each test into an anonymous
 * shape. Each test's values include fields from its test definition and the name of its reference
 * lab. That shape is then copied into a RequisitionMainTabDTO, and specimen and test DTOs are
 * built through their constructors. A second lookup, keyed by the requisition id and the test
 * definition ids, then sets each test DTO's HasAOEs flag.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Projections.LabManagement;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Attributes;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public partial class DAORequisition : DAO<Requisition>, IDAORequisition
    {
        /// <summary>
        /// Filters the requisitions to the given id, takes the first match, and returns the DTO
        /// built from it.
        /// </summary>
        public RequisitionMainTabDTO GetMainTabDTO(int id)
        {
            // The anonymous projection makes the query fetch only the listed values and related
            // ids, not whole entities. Nested members such as rt.Test.Code or
            // rt.Test.ReferenceLab.Name are read inside the same query, so each test row arrives
            // with its definition's type, code, name, alert and lab name without separate loads.
            // Physicians, cancellation reasons, collection sites and test documents come back only
            // as sequences of ids.
            var result = GetAll(false)
                .Where(r => r.Id == id)
                .Include(x => x.Specimens).Include(x => x.Tests)
                .Include(x => x.Tests.Select(t => t.Test)).Include(x => x.Tests.Select(t => t.Test.ReferenceLab))
                .Include(x => x.Tests.Select(t => t.Documents)).Include(x => x.Answers)
                .Include(x => x.Physicians).Include(x => x.CancellationReasons)
                .Select(x => new
                {
                    x.Id,
                    x.Active,
                    x.PatientClientId,
                    x.CodeValue,
                    x.CollectionDate,
                    x.Fasting,
                    x.PatientFirstName,
                    x.PatientId,
                    x.PatientLastName,
                    x.PrintedLabels,
                    x.SendNotification,
                    x.PatientPrimaryPhysicianId,
                    PhysiciansIds = x.Physicians.Select(p => p.Id),
                    x.Priority,
                    x.Status,
                    RequisitionBillingType = x.BillingInfoType,
                    x.RequisitionStatusJob,
                    CancellationReasonIds = x.CancellationReasons.Select(p => p.Id),
                    CollectionSiteIds = x.CollectionSites.Select(p => p.Id),
                    x.Specimens,
                    x.ScheduleTimes,
                    x.ReactivationRuleApplied,
                    TestScalars = x.Tests.Select(rt => new
                    {
                        rt.Id,
                        rt.Status,
                        rt.ReferenceLabBillingType,
                        rt.CanceledComments,
                        rt.EnteredManually,
                        rt.Cancelled,
                        rt.CancelledDate,
                        rt.Level,
                        rt.Active,
                        rt.PhysicianId,
                        rt.RequisitionId,
                        rt.TestId,
                        rt.ParentTestId,
                        rt.ConfirmatoryMedicationOwnerId,
                        TestType = rt.Test.Type,
                        TestCode = rt.Test.Code,
                        TestName = rt.Test.Name,
                        ReferenceLabName = rt.Test.ReferenceLab.Name,
                        OrderEntryAlert = rt.Test.OrderEntryAlert,
                        rt.Test.FrequencyLimitations,
                        rt.Test.ResearchOnly,
                        Documents = rt.Documents.Select(d => d.Id),
                        rt.PlacerOrderNumber,
                        TestActive = rt.Test.Active
                    }),
                })
                .FirstOrDefault();

            // Some values are renamed on the way: PatientClientId becomes ClientId, CodeValue
            // becomes Code, and BillingInfoType, carried as RequisitionBillingType, becomes
            // BillingType. Each specimen entity and each test's value set is passed as is to the
            // RequisitionSpecimenDTO or RequisitionTestDTO constructor.
            var mainTab = new RequisitionMainTabDTO
            {
                Id = result.Id,
                Active = result.Active,
                ClientId = result.PatientClientId,
                Code = result.CodeValue,
                CollectionDate = result.CollectionDate,
                Fasting = result.Fasting,
                PatientFirstName = result.PatientFirstName,
                PatientId = result.PatientId,
                PatientLastName = result.PatientLastName,
                PrintedLabels = result.PrintedLabels,
                SendNotification = result.SendNotification,
                PatientPrimaryPhysicianId = result.PatientPrimaryPhysicianId,
                Physicians = result.PhysiciansIds.ToList() ?? new List<int>(),
                Priority = result.Priority,
                SpecimensDto = result.Specimens?.Select(x => new RequisitionSpecimenDTO(x)).ToList(),
                Status = result.Status,
                BillingType = result.RequisitionBillingType,
                TestsDto = result.TestScalars?.Select(x => new RequisitionTestDTO(x)).ToList(),
                CancellationReasons = result.CancellationReasonIds.ToList() ?? new List<int>(),
                CollectionSitesIds = result.CollectionSiteIds.ToList() ?? new List<int>(),
                RequisitionStatusJob = result.RequisitionStatusJob,
                ReactivationRuleApplied = result.ReactivationRuleApplied,
                ScheduleTimes = result.ScheduleTimes
            };

            // HasAOEs is worked out only when the test list exists; otherwise the DTO is returned
            // with TestsDto left null.
            if (mainTab.TestsDto != null)
            {
                // These are the test definition ids (TestId), not the ids of the requisition-test
                // rows, so the lookup below matches on definitions.
                var testsIds = mainTab.TestsDto.Select(t => t.TestId).ToList();
                // One call fetches the answer data for all of the requisition's tests at once,
                // rather than one lookup per test.
                var m2mReqTestWithAnswerData = GetM2MRequisitionTestWithAnswers(id, testsIds);
                // A test is flagged when its definition id is in the returned TestIds or its test
                // type is in TestTypes. For example, a test whose id is absent but whose type is
                // listed still gets true, and a test matching neither gets false.
                foreach (var t in mainTab.TestsDto)
                    t.HasAOEs = m2mReqTestWithAnswerData.TestIds.Contains(t.TestId) ||
                                m2mReqTestWithAnswerData.TestTypes.Contains(t.TestType);
            }


            // The returned DTO holds plain values and id lists taken from the query result, with
            // HasAOEs already set on each test.
            return mainTab;
        }
    }
}
