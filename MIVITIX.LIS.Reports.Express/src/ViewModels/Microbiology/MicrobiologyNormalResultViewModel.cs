/*
 * Builds a report-ready summary of one microbiology order test, with a status string, comments,
 * display text and child organism and source view models. The first constructor reads the stored
 * order test and its preliminary and final results, filtering to released entries unless in
 * preview. The second takes findings, comments, organisms and sources from a preview configuration
 * and derives the status from what that configuration contains. In both, a cancelled test takes
 * priority over every other status.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;

using System;
using System.Linq;
using System.Collections.Generic;

using static MIVITIX.LIS.Reports.Express.ReportConfig.Preview.MicrobiologyPreviewResultConfig;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Microbiology
{
	public class MicrobiologyNormalResultViewModel
    {
        private const string StatusCanceled = "CANCELED";
        private const string StatusPreliminary = "PRELIMINARY";
        private const string StatusPending = "PENDING";
        private const string StatusFinal = "FINAL";


        /// <summary>
        /// Preview, Released and Canceled must be assigned before Status, because UsesDerivedStatus
        /// reads them.
        /// </summary>
        public MicrobiologyNormalResultViewModel(M2MOrderTest ot, bool preview = false )
        {
            Preview = preview;
            OrderId = ot.OrderId;
            TestId = ot.TestId;
            TestShortName = ot.Test.ShortName;
            Canceled = ot.Order.Status == OrderStatus.Canceled;
            Released = ot.Released;
            TestCancelled = ot.Cancelled;
            PreliminaryReleased = ot.PreliminaryReleased;

            // Status precedence is test cancelled, then preliminary released, then derived
            // pending, then the order test's status name in upper case. For example, a non-preview
            // test that is neither cancelled nor preliminary released and has Released false
            // becomes PENDING.
            Status = ot.Cancelled
                ? StatusCanceled
                : PreliminaryReleased
                    ? StatusPreliminary
                    : UsesDerivedStatus
                        ? StatusPending
                        : ot.Status.ToString().ToUpper();

            Finding = GetMicroSourcesDisplayText(ot.M2MSourceM2MOrderTests);
            MicroCollectionSitesDisplayText = GetCollectionSitesDisplayText(ot.CollectionSites);

            MicroFlag = ot.MicroFlag;
            ResultReportComment = ot.Cancelled ? ot.CanceledComments : ot.Test.ResultReportComments;

            PreliminaryResultComment = ot.MicrobiologyPreliminaryResult?.Comment ?? string.Empty;
            ClinicalRangeComment = ot.ClinicalRangeComment ?? string.Empty;
            FinalResultComment = ot.MicrobiologyFinalResult?.Comment ?? string.Empty;
            StillPending = ot.MicrobiologyFinalResult?.SlowGrowth ?? false;

            // With no final result, Organisms stays null rather than empty. Outside preview, only
            // organisms with Released status are kept.
            Organisms = ot.MicrobiologyFinalResult?.Organisms
                .Where(c => Preview || c.Status == MicrobiologyResultStatus.Released)
                .Select(o => new MicrobiologyOrganismViewModel(o)).ToList();

            // Null when there is no preliminary result or it has no finding links. The same
            // released-only filter applies outside preview.
            Sources = ot.MicrobiologyPreliminaryResult?.M2MFindingMicrobiologyPreliminaryResults
                ?.Where(c => Preview || c.Status == MicrobiologyResultStatus.Released)
                .Select(o => new MicrobiologySourceViewModel(o)).ToList();
        }

        /// <summary>
        /// Released, Canceled, TestCancelled and Preview are left at their default of false here,
        /// so UsesDerivedStatus is true for any object built this way.
        /// </summary>
        public MicrobiologyNormalResultViewModel(M2MOrderTest ot, MicrobiologyPreviewResultConfig previewResult)
        {
            OrderId = ot.OrderId;
            TestId = ot.TestId;
            TestShortName = ot.Test.ShortName;
            PreliminaryReleased = ot.PreliminaryReleased;
            StillPending = previewResult.StillPending;

            // Preliminary when already preliminary released, when there are sources but no
            // organisms, or when growth is still pending but organisms exist. For example, two
            // sources and zero organisms give PRELIMINARY even if the test is released.
            var statusPreliminary = PreliminaryReleased ||
                (previewResult.Sources.Any() && !previewResult.Organims.Any()) ||
                (StillPending && previewResult.Organims.Any());

            // Checked only after preliminary, so FINAL requires a released test with at least one
            // organism, not still pending and not preliminary released. No sources and no
            // organisms gives PENDING.
            var statusPending = !ot.Released || !previewResult.Organims.Any();

            Status = ot.Cancelled
                ? StatusCanceled
                : statusPreliminary
                    ? StatusPreliminary
                    : statusPending
                        ? StatusPending
                        : StatusFinal;

            Finding = previewResult.Findings;
            MicroCollectionSitesDisplayText = previewResult.CollectionSites;
            MicroFlag = previewResult.MicroFlag;
            ResultReportComment = ot.Cancelled ? ot.CanceledComments : ot.Test.ResultReportComments;

            PreliminaryResultComment = previewResult.PreliminaryComment;
            ClinicalRangeComment = previewResult.ClinicalRangeComment;
            FinalResultComment = previewResult.FinalResultComment;

            Organisms = previewResult.Organims
                .Select(o => new MicrobiologyOrganismViewModel(o)).ToList();

            Sources = previewResult.Sources
                .Select(o => new MicrobiologySourceViewModel(o)).ToList();
        }

        public int OrderId { get; set; }
        public int TestId { get; set; }
        public string TestShortName { get; set; }
        public string Status { get; set; }
        public string ResultReportComment { get; set; }
        public string PreliminaryResultComment { get; set; }
        public string FinalResultComment { get; set; }
        public string Finding { get; set; }
        public string MicroFlag { get; set; }
        public string MicroCollectionSitesDisplayText { get; set; }
        public bool Released { get; set; }
        public bool Canceled { get; set; }
        public bool TestCancelled { get; set; }
        /// <summary>
        /// Get-only, so it can be set only by the constructors.
        /// </summary>
        public bool PreliminaryReleased { get; }
        public bool Preview { get; set; }
        public string ClinicalRangeComment { get; set; }

        /// <summary>
        /// True only outside preview, when the test is unreleased or its order is canceled.
        /// </summary>
        internal bool UsesDerivedStatus => !Preview && (!Released || Canceled);
        public bool StillPending { get; set; }

        public IList<MicrobiologyOrganismViewModel> Organisms { get; set; }
        public IList<MicrobiologySourceViewModel> Sources { get; set; }

        #region private methods

        /// <summary>
        /// Joins source short names with a trailing comma and space after each, then trims the last
        /// pair. For example, names A and B give "A, B, ", which becomes "A, B".
        /// </summary>
        private string GetMicroSourcesDisplayText(ICollection<M2MSourceM2MOrderTest> list)
        {
            if (list == null || list.Count == 0) return string.Empty;

            var result = list.Aggregate("", (a, c) => $"{a}{c.Source.ShortName}, ");
            if (result.Length > 1)
                result = result.Substring(0, result.Length - 2);
            return result;
        }

        /// <summary>
        /// Same joining as the sources text, using each collection site's Name. Null or empty input
        /// gives an empty string.
        /// </summary>
        private string GetCollectionSitesDisplayText(ICollection<MicrobiologyOrderCollectionSite> list)
        {
            if (list == null || list.Count == 0) return "";

            var result = list.Aggregate("", (a, c) => $"{a}{c.CollectionSite.Name}, ");
            if (result.Length > 1)
                result = result.Substring(0, result.Length - 2);
            return result;
        }
        #endregion
    }

}
