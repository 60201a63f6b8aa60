/*
 * Projects requisitions into phlebotomist view models and exposes them as a non-generic IList.
 * Each model bundles the collecting employee, the client and patient info from ClientInfoManager
 * and PatientInfoManager, the requisition details and its top-level non-cancelled tests. The outer
 * projection runs once, in the constructor.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.LIS.Reports.Express.ViewModels.Phelotomist;

namespace Aoe
{
    internal class PhlebotomistRequisitionList
    {
        private readonly IEnumerable<PhlebotomistRequisitionViewModel> data;

        /// <summary>
        /// When no internal collector is linked, Id becomes 0 and Name falls back to
        /// ExternalCollectedBy, or to "Unknown" if that is null or empty. Tests keeps only
        /// non-cancelled tests with Level 0.
        /// </summary>
        public PhlebotomistRequisitionList(IList<Requisition> requisitions, IUnitOfWork context)
        {
            // ToList materializes the outer projection immediately and makes data a List, which
            // the cast in AsNonGenericList relies on. The nested Tests sequence stays deferred and
            // is rebuilt from the requisition each time it is enumerated.
            data = requisitions.Select(r =>
                new PhlebotomistRequisitionViewModel
                {
                    Employee = new EmployeeViewModel
                    {
                        Id = r.CollectedBy?.Id ?? 0,
                        Code = r.CollectedBy?.Code,
                        Name = r.CollectedBy == null
                            ? string.IsNullOrEmpty(r.ExternalCollectedBy)
                                ? "Unknown"
                                : r.ExternalCollectedBy
                            : r.CollectedBy.GetFullName()
                    },
                    Client = ClientInfoManager.Get(r.PatientClient),
                    Patient = PatientInfoManager.Get(r.Patient),
                    Requisition = new RequisitionViewModel
                    {
                        Id = r.Id,
                        Code = r.CodeValue,
                        CollectionDate = r.CollectionDate,
                        RequisitionComments = r.RequisitionComments,
                        Physician = r.PatientPrimaryPhysicianName(),
                        Alert = r.OrderEntryAlert
                    },
                    Tests = r.NotCancelledTests().Where(d => d.Level == 0)
                        .Select(t => new PhlebotomistTestViewModel
                                {
                                    Test = new TestBaseViewModel
                                    {
                                        TestCode = t.Test.Code,
                                        TestShortName = t.Test.ShortName,
                                        TestSort = t.TestSort()
                                    },
                                    RequisitionId = r.Id
                                }
                        )
                }).ToList();
        }

        public IList AsNonGenericList()
        {
            // The cast succeeds because data holds the List built by ToList, and callers receive
            // that same list instance.
            return (IList)data;
        }
    }
}
