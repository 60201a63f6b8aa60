/*
 * Turns a report's order tests and per-test toxicology items into one flat list of preview rows,
 * each tagged with a group name and id. Tests without an order are dropped first, and a lookup
 * from medication to its medication-order Ids is shared by the medication rows. Rows are appended
 * in a fixed sequence: order medications for PatMdz and DrzMdz tests, confirmatory owners for
 * AddMdz tests, rows from ToxicologyReportHelpers keyed by medication, rows joining tests to
 * items, previews from BuildToxicologyPreviews, then test comments. The out parameter reports the
 * result type of the item-joined rows.
 */
namespace MIVITIX.LIS.Reports.Local.Data
{
    using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
    using MIVITIX.Core.BusinessLogic.Enums;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Extensions;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Reports.Local.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static partial class LaboratoryReportHelpers
    {
        /// <summary>
        /// Returns rows in the order they were appended; resultTypeParam is always assigned and is
        /// empty when no test matched an item.
        /// </summary>
        public static List<LaboratoryResultViewModelPreview> GetToxicologyResultss(IList<M2MOrderTest> tests, IList<ToxicologyByTestViewModel> items, out string resultTypeParam)
        {
            var noteEntries = new List<LaboratoryResultViewModelPreview>();
            // Null tests and tests whose Order is null are left out of every step below except
            // BuildToxicologyPreviews, which gets the unfiltered list.
            var selectedTests = tests.Where(x => x != null).Where(x => x.Order != null).ToList();

            // The medication-order Ids of every entry whose MedicationId equals id are joined with ",
            // ", for example "12, 15". The result is an empty string when nothing matches.
            var medicationOrderIds = selectedTests.SelectMany(x => x.Order.Medications).ToLookup(m => m.MedicationId, m => m.Id);
            Func<int, string> GetMedicationOrderIDs = id => string.Join(", ", medicationOrderIds[id].Distinct());

            // Items are matched to tests by M2MOrderTestId; a test named by several PatMdz items
            // still yields its rows once, since Contains only checks membership.
            var patIDs = items.Where(e => e.ToxicologyResultType == ToxicologyResultType.PatMdz).Select(e => e.M2MOrderTestId).ToArray();
            // Every medication on a matching test's order becomes a row marked POS with OrderId 0,
            // so an order with three medications gives three rows.
            var patientMedications = selectedTests.Where(e => patIDs.Contains(e.Id))
                .SelectMany(x => x.Order.Medications.Select(m => m.Medication), (t, x) => new LaboratoryResultViewModelPreview
                {
                    Description = x.RewriteScreen ?? x.Name,
                    TestMemo = x.ReportComment,
                    ResultForPrinting = "POS",
                    OrderId = default,
                    Notes = GetMedicationOrderIDs(x.Id),
                    GroupName = ReportToxicologyResultType.PatMdz.GetDescription(),
                    GroupId = (int)ReportToxicologyResultType.PatMdz
                }).ToList();

            noteEntries.AddRange(patientMedications);

            // Same shape as the PatMdz block, but for DrzMdz items and grouped under DrzMdz.
            var drzIDs = items.Where(e => e.ToxicologyResultType == ToxicologyResultType.DrzMdz).Select(e => e.M2MOrderTestId).ToArray();
            var drawZeroMedications = selectedTests.Where(e => drzIDs.Contains(e.Id))
                .SelectMany(x => x.Order.Medications.Select(m => m.Medication), (t, x) => new LaboratoryResultViewModelPreview
                {
                    Description = x.RewriteScreen ?? x.Name,
                    TestMemo = x.ReportComment,
                    ResultForPrinting = "POS",
                    OrderId = default,
                    Notes = GetMedicationOrderIDs(x.Id),
                    GroupName = ReportToxicologyResultType.DrzMdz.GetDescription(),
                    GroupId = (int)ReportToxicologyResultType.DrzMdz
                }).ToList();

            noteEntries.AddRange(drawZeroMedications);

            var addIDs = items.Where(e => e.ToxicologyResultType == ToxicologyResultType.AddMdz).Select(e => e.M2MOrderTestId).ToArray();
            // One row per matching test, built from its confirmatory medication owner; such tests
            // need a ConfirmatoryMedicationOwnerId, since Value throws on a null one.
            var otherMedications = selectedTests.Where(e => addIDs.Contains(e.Id))
                .Select(x => new LaboratoryResultViewModelPreview
                {
                    Description = x.ConfirmatoryMedicationOwner.RewriteScreen ?? x.ConfirmatoryMedicationOwner.Name,
                    TestMemo = x.ConfirmatoryMedicationOwner.ReportComment,
                    ResultForPrinting = x.ResultFormatted(),
                    OrderId = default,
                    Notes = GetMedicationOrderIDs(x.ConfirmatoryMedicationOwnerId.Value),
                    GroupName = ReportToxicologyResultType.AddMdz.GetDescription(),
                    GroupId = (int)ReportToxicologyResultType.AddMdz
                }).ToList();

            noteEntries.AddRange(otherMedications);

            // Receives the list holding the three groups built so far, so those blocks must stay
            // ahead of this call.
            var otherMedications1 = ToxicologyReportHelpers.GetOtherMedications1(noteEntries, selectedTests, true);
            // LINQ Join never matches null keys, so tests with no ConfirmatoryMedicationOwnerId
            // produce no row here.
            var patMdzs = selectedTests.Join(otherMedications1, x => x.ConfirmatoryMedicationOwnerId, x => x.MedId,
                (m, o) => new LaboratoryResultViewModelPreview
                {
                    Description = m.ConfirmatoryMedicationOwner.RewriteScreen ?? m.ConfirmatoryMedicationOwner.Name,
                    TestMemo = m.ConfirmatoryMedicationOwner.ReportComment,
                    ResultForPrinting = m.ResultFormatted(),
                    OrderId = m.OrderId,
                    GroupName = ReportToxicologyResultType.PatMdz.GetDescription(),
                    GroupId = (int)ReportToxicologyResultType.PatMdz
                });
            // patMdzs is a deferred query; AddRange runs the join here, and each otherMedications1
            // entry sharing a test's MedId adds another row.
            noteEntries.AddRange(patMdzs);

            // Inner join on test Id: a test with two items gives two rows, a test with none gives
            // none, and every row is grouped as AddMdz whatever the item's type. ResultIndication
            // is the upper-cased SolvingResults for types whose enum value is above PatMdz,
            // otherwise DilutedResult.
            var joinedAddMdzs = selectedTests.Join(items, x => x.Id, x => x.M2MOrderTestId,
                (original, total) => new LaboratoryResultViewModelPreview
                {
                    Description = total.ScreenOrTestName,
                    TestMemo = total.Memo ?? original.ConfirmatoryMedicationOwner.ReportComment,
                    ResultForPrinting = original.ResultFormatted(),
                    ResultIndication = total.ToxicologyResultType > ToxicologyResultType.PatMdz ? total.SolvingResults.ToUpper() : total.DilutedResult,
                    OrderId = original.OrderId,
                    GroupName = ReportToxicologyResultType.AddMdz.GetDescription(),
                    GroupId = (int)ReportToxicologyResultType.AddMdz
                }).ToList();
            noteEntries.AddRange(joinedAddMdzs);

            // Built from the original tests argument, including entries the filter above removed.
            noteEntries.AddRange(BuildToxicologyPreviews(tests));

            // Test comments
            var commentEntries = selectedTests.Where(e => !e.ConfirmatoryMedicationOwnerId.HasValue).LgetCommentLinesP(items, ReportToxicologyResultType.TestCom);
            noteEntries.AddRange(commentEntries);
            resultTypeParam = string.Empty;
            // Every joined row carries the AddMdz group id, so this list holds one value when the
            // join produced any row and none otherwise; that id is cast to ResultType before
            // conversion to text.
            var list = joinedAddMdzs.GroupBy(x => (ResultType)x.GroupId).Select(x => x.Key).ToList();
            if (list.Count == 1)
            {
                resultTypeParam = EnumHelper.ValueToString(typeof(ResultType), list.First(), true);
            }
            return noteEntries;
        }
    }
}
