/*
 * Static helpers that shape data for toxicology reports. Two methods find medications ordered on
 * an order but absent from that order's results, and turn those orders into "other medication"
 * rows. A third maps test runs to by-test view models, and a fourth builds an HTML block naming
 * the lab directors of the single active location.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Local.ViewModels;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.LIS.Reports.Local.Data
{
    public static class ToxicologyReportHelpers
    {
        /// <summary>
        /// Yields one OtherMedicationViewModel, built with no arguments, for each order that has at
        /// least one unmatched medication.
        /// </summary>
        public static IEnumerable<OtherMedicationViewModel> GetOtherMedications1(IEnumerable<LaboratoryResultViewModel> results, IEnumerable<M2MOrderTest> restrictedTests, bool preview)
        {
            // Distinct (order, medication) pairs from the restricted tests' orders. Preview admits
            // orders of any status; otherwise only completed orders count.
            var ordermedications = restrictedTests.Where(x => (x.Order.Status == OrderStatus.Completed || preview))
                .SelectMany(z => z.Order.Medications, (t, u) => new {t.OrderId, MedicationID = u.MedicationId})
                .GroupBy(x => new {x.OrderId, x.MedicationID})
                .Select(g => new {g.Key.OrderId, g.Key.MedicationID});

            // Medication ids that appear in the results, gathered per order.
            var testMedications = results.GroupBy(x => new {x.OrderId})
                .Select(x => new {x.Key.OrderId, MedicationIds = x.Select(y => y.MedicationID).ToArray()}).ToList();

            // Keeps pairs whose medication is missing from the same order's results. An order with
            // no results keeps all its pairs. For example, if order 5 ordered medications 1 and 2
            // and has a result only for 1, the pair (5,2) survives.
            var Ds = (from om in ordermedications
                        where testMedications.Where(x => x.OrderId == om.OrderId).SelectMany((x) => x.MedicationIds).Contains(om.MedicationID) == false
                        select om).ToList()
                          .GroupBy(x => x.OrderId)
                          .Select(x => new OtherMedicationViewModel());

            return Ds;
        } // end method GetOtherMedications1

        public static IEnumerable<ToxicologyViewModel> GetOtherMedications(IEnumerable<ToxicologyViewModel> results, List<M2MOrderTest> restrictedTests, bool preview)
        {
            // Same pair building and status rule as GetOtherMedications1.
            var ordermedications = restrictedTests.Where(x => x.Order.Status == OrderStatus.Completed || preview)
                .SelectMany(z => z.Order.Medications, (t, u) => new { t.OrderId, MedicationID = u.MedicationId })
                .GroupBy(x => new { x.OrderId, x.MedicationID })
                .Select(g => new { g.Key.OrderId, g.Key.MedicationID });

            var testMedications = results.GroupBy(x => new { x.OrderId })
                .Select(x => new { x.Key.OrderId, MedicationIds = x.Select(y => y.MedicationID).ToArray() })
                .ToList();

            var oms1 = from om in ordermedications
                           where testMedications.Where(x => x.OrderId == om.OrderId).SelectMany(x => x.MedicationIds).Contains(om.MedicationID) == false
                           select om;

            // Materializes the unmatched pairs, then groups them so each affected order id appears
            // once.
            var oms = oms1
                .ToList()
                .GroupBy(x => x.OrderId)
                .Select(x => new { OrderId = x.Key });

            // The join emits one row per restricted test whose order has unmatched medications, so
            // an order with three such tests yields three OtherMedicationResult rows.
            var Ds = restrictedTests.Join(oms, o => o.OrderId, l => l.OrderId, (o, l) => new ToxicologyViewModel(o, ReportToxicologyResultType.OtherMedicationResult, null, false, null));
            return Ds;
        } // end method GetOtherMedications

        /// <summary>
        /// For qualitative ganged runs the Flag is reported in place of the toxicology verification
        /// value.
        /// </summary>
        public static IEnumerable<ToxicologyByTestViewModel> GetTestViewModel(IEnumerable<TestRun> tests) => tests.Select(u => new ToxicologyByTestViewModel
        {
            Id = u.Id,
            CutOff = u.Cutoff,
            ReportAs = u.ReportAs,
            ToxicologyVerificationValue = u.GetResultType() != ResultType.QualitativeGanged ? u.ToxicologyVerificationValue : u.Flag,
            SpecialResult = u.SpecialResult,
            Comment = u.Comments,
            ClinicalRangeComment = u.GetClinicalRangeComment()
        });

        /// <summary>
        /// Returns an HTML fragment, or an empty string when there is not exactly one active
        /// location.
        /// </summary>
        public static string GetLabDirector(IUnitOfWork context)
        {
            var retVal = string.Empty;
            var locationRepo = context.GetRepository<Location>();
            // With zero or several active locations no single location can be chosen, so nothing
            // is shown.
            if (locationRepo.GetActives().Count() != 1)
                return retVal;

            var location = locationRepo.GetActives().FirstOrDefault();
            // Physician names joined by HTML line breaks, or empty when the collection is null.
            var labDirPhysicians = location?.LabDirectorPhysicians == null
                ? string.Empty
                : string.Join(@"<br />",
                    location.LabDirectorPhysicians.Select(x => x.FullNamePrint()));

            var labDirEmployees = location?.LabDirectors == null
                ? string.Empty
                : string.Join(@"<br />",
                    location.LabDirectors.Select(x => x.GetFullNamePrint()));

            // The separator break is added only when employee directors exist, so physicians come
            // first and there is no trailing break.
            retVal = string.Format(
                "<div>The physicians(s) listed below is responsible for the prestation of laboratory services and personnel management in the laboratory.</div><br />{0}{1}{2}",
                labDirPhysicians, labDirEmployees.Length > 0 ? @"<br />" : string.Empty, labDirEmployees);

            return retVal;
        }
    } // end class ToxicologyReportHelpers
} // end namespace MIVITIX.LIS.Reports.Local.Data
