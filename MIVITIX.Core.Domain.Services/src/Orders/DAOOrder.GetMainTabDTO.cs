/*
 * Builds the order-entry main tab view of one order. A single database query reads the order, its
 * patient code, physicians, cancellation reasons, collection sites, specimens and tests into an
 * anonymous shape. That shape is copied into OrderMainTabDTO, with specimen and test rows wrapped
 * by their own DTO constructors. A second lookup, GetM2MOrderTestWithAnswers, then decides which
 * test rows get HasAOEs set.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder : DAO<Data.Entities.OrderEntry.Order>, IDAOOrder
    {
        /// <summary>
        /// Gets a Main Data for Order Entry
        /// </summary>
        /// <param name="id">Order id</param>
        /// <returns></returns>
        public new OrderMainTabDTO GetMainTabDTO(int id)
        {
            // The Select projection decides which columns and related rows are read. Specimens
            // come back as whole entities for OrderSpecimenDTO. Each test is cut down to its own
            // scalar fields, a few fields of its catalog Test and reference lab, and its document
            // ids. FirstOrDefault returns at most this one order, matched by id.
            var order = GetAll(false).Where(r => r.Id == id).Include(x => x.Specimens).Include(x => x.Tests)
                .Include(x => x.Tests.Select(t => t.Test)).Include(x => x.Tests.Select(t => t.Test.ReferenceLab))
                .Include(x => x.Tests.Select(t => t.Documents)).Include(x => x.Answers).Include(x => x.Physicians)
                .Include(x => x.CancellationReasons).Select(x => new
                {
                    x.Id,
                    x.Active,
                    x.PatientClientId,
                    x.CodeValue,
                    x.CollectionDate,
                    x.OrderDate,
                    x.ReceivedDate,
                    x.Fasting,
                    x.PatientFirstName,
                    x.PatientId,
                    PatientCode = x.Patient.Code,
                    x.PatientLastName,
                    x.PatientPrimaryPhysicianId,
                    x.PrintedLabels,
                    Physicians = x.Physicians.Select(p => p.Id),
                    x.Priority,
                    x.Status,
                    x.BillingInfoType,
                    x.BillingStatus,
                    x.DftBillingStatus,
                    x.OrderStatusJob,
                    CancellationReasons = x.CancellationReasons.Select(p => p.Id),
                    CollectionSitesIds = x.CollectionSites.Select(p => p.Id),
                    CollectionSitesNames = x.CollectionSites.Select(p => p.Name),
                    x.Specimens,
                    x.ScheduleTimes,
                    x.ReactivationRuleApplied,
                    x.RelatedEntryId,
                    Tests = x.Tests.Select(rt => new
                    {
                        rt.Id,
                        rt.Status,
                        rt.ReferenceLabBillingType,
                        rt.CanceledComments,
                        rt.EnteredManually,
                        rt.Cancelled,
                        rt.CancelledDate,
                        rt.Released,
                        rt.Reviewed,
                        rt.PreliminaryReleased,
                        rt.MarkedForRerun,
                        rt.BillingLevel,
                        rt.Level,
                        rt.Active,
                        rt.PhysicianId,
                        rt.OrderId,
                        rt.TestId,
                        rt.PlacerOrderNumber,
                        rt.ParentTestId,
                        rt.ConfirmatoryMedicationOwnerId,
                        TestType = rt.Test.Type,
                        TestCode = rt.Test.Code,
                        TestName = rt.Test.Name,
                        ReferenceLabName = rt.Test.ReferenceLab.Name,
                        rt.Test.OrderEntryAlert,
                        rt.Test.FrequencyLimitations,
                        rt.Test.ResearchOnly,
                        Documents = rt.Documents.Select(d => d.Id)
                    })
                }).FirstOrDefault();

            // Most fields copy across unchanged, with a few reshaped. BillingStatus falls back to
            // DftBillingStatus when the order's own status is No_Info; otherwise the order's own
            // status is kept. Collection site names are joined into one string, so sites "North"
            // and "East" give "North, East", and no sites give an empty string. ClientId comes
            // from PatientClientId and Code from CodeValue.
            OrderMainTabDTO orderModel = new OrderMainTabDTO
            {
                Id = order.Id,
                Active = order.Active,
                ClientId = order.PatientClientId,
                Code = order.CodeValue,
                CollectionDate = order.CollectionDate,
                OrderDate = order.OrderDate,
                ReceivedDate = order.ReceivedDate,
                Fasting = order.Fasting,
                PatientFirstName = order.PatientFirstName,
                PatientId = order.PatientId,
                PatientCode = order.PatientCode,
                PatientLastName = order.PatientLastName,
                PrintedLabels = order.PrintedLabels,
                PatientPrimaryPhysicianId = order.PatientPrimaryPhysicianId,
                Physicians = order.Physicians.ToList() ?? new List<int>(),
                Priority = order.Priority,
                SpecimensDto = order.Specimens?.Select(x => new OrderSpecimenDTO(x)).ToList(),
                Status = order.Status,
                BillingType = order.BillingInfoType,
                BillingStatus = order.BillingStatus == Shared.Enums.BillingStatus.No_Info ? order.DftBillingStatus : order.BillingStatus,
                TestsDto = order?.Tests?.Select(x => new MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.M2MOrderTestDTO(x)).ToList(),
                CancellationReasons = order.CancellationReasons.ToList() ?? new List<int>(),
                CollectionSitesIds = order.CollectionSitesIds.ToList() ?? new List<int>(),
                CollectionSitesNames = order.CollectionSitesNames.Any() ? string.Join(", ", order.CollectionSitesNames) : "",
                OrderStatusJob = order.OrderStatusJob,
                ReactivationRuleApplied = order.ReactivationRuleApplied,
                ScheduleTimes = order.ScheduleTimes,
                RelatedEntryId = order.RelatedEntryId
            };

            // TestsDto is null only when the projected Tests was null. In that case the AOE lookup
            // is skipped and every HasAOEs keeps the DTO default.
            if (orderModel.TestsDto != null)
            {
                // These are catalog test ids (TestId), not the order-test row Id. If the same test
                // appears on two rows, its id is listed twice.
                List<int> testIds = orderModel.TestsDto.Select(t => t.TestId).ToList();
                (List<int> ownerIds, List<Shared.Enums.TestType> ownerTypes) = GetM2MOrderTestWithAnswers(id, testIds);
                // The flags are set on the DTO objects already in orderModel.TestsDto, so no list
                // is rebuilt.
                foreach (MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.M2MOrderTestDTO test in orderModel.TestsDto)
                {
                    // A test is flagged by either match. For example, a row with TestId 42 is
                    // flagged if ownerIds holds 42. If ownerIds does not hold 42, the row is still
                    // flagged when ownerTypes holds that row's TestType.
                    test.HasAOEs = ownerIds.Contains(test.TestId) || ownerTypes.Contains(test.TestType);
                }
            }

            // The returned DTO carries the projected order data plus the HasAOEs flags computed
            // above.
            return orderModel;
        }
    }
}
