/*
 * Flattens an order's tests into ordered lists of laboratory report rows. Toxicology tests of the
 * Unexpected or Expected type and all chemistry tests are picked by the test type on each order
 * test. They are turned into result rows, followed by comment rows built by OrderReportHelpers.
 * Microbiology tests expand into antibiotic, organism, test and preliminary-finding rows. Apart
 * from the read-only type filter and labels, the class holds no state, and each builder returns a
 * new list whose row order is the order in which rows are added.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using System;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Local.ViewModels;

namespace MIVITIX.LIS.Reports.Local.Data
{
    public static partial class LaboratoryReportHelpers
    {
        private const string AbnormalText = "ABNORMAL";
        private const string NormalText = "NORMAL";
        private const string UnexpectedText = "UNEXPECTED";
        private const string ExpectedText = "EXPECTED";
        private const string LAmpLabel = "L-AMP";
        private const string DAmpLabel = "D-AMP";
        /// <summary>
        /// Labels for the two toxicology types in ToxicologyTypes, resolved once through EnumHelper
        /// when the class is first used rather than on every call.
        /// </summary>
        private static readonly string PrimaryToxicologyLabel = EnumHelper.ValueToString(typeof(ToxicologyType), ToxicologyType.Unexpected, true);
        private static readonly string SecondaryToxicologyLabel = EnumHelper.ValueToString(typeof(ToxicologyType), ToxicologyType.Expected, true);

        /// <summary>
        /// Only toxicology tests of these two types are reported. Every toxicology selection below
        /// filters on this array, so a test of any other toxicology type yields neither a row nor a
        /// comment line.
        /// </summary>
        private static readonly ToxicologyType[] ToxicologyTypes = new ToxicologyType[]
                                                                 {
                                                                     ToxicologyType.Unexpected,
                                                                     ToxicologyType.Expected
                                                                 };

        /// <summary>
        /// Returns three blocks in this order: one row for each selected test whatever its release
        /// state, then the rows from GetAbnormalTests, then the CommentTop comment lines. The
        /// release filter applies only to the last two blocks, and preview set to true lifts it.
        /// </summary>
        public static List<LaboratoryResultViewModel> GetNormalandAbnormalsResults(IEnumerable<M2MOrderTest> tests,
                                                                                   bool preview)
        {
            var m2MOrderTests = new List<LaboratoryResultViewModel>();
            // Reuses the input when it is already a list (arrays count) so the two scans below
            // don't enumerate a lazy sequence twice; otherwise it is materialised once here.
            IEnumerable<M2MOrderTest> orderTests = tests as IList<M2MOrderTest> ?? tests.ToList();
            var toxicologyOrderTests = orderTests.Where(x => x.GetToxicologyTest() != null &&
                                                             ToxicologyTypes.Contains(x.GetToxicologyTest().ToxicologyType))
                                                 .ToList();
            // Chemistry tests go after the toxicology ones, so their rows come later. Every
            // chemistry test is taken, since no type filter applies to them.
            toxicologyOrderTests.AddRange(orderTests.Where(x => x.GetChemistryTest() != null));

            var toxicologyResultsViewModels =
                toxicologyOrderTests.Select(x => new LaboratoryResultViewModel(x))
                                    .ToList();
            // AsQueryable lets the GetAbnormalTests query extension run over this in-memory list.
            // The release filter runs first, so unreleased tests are dropped before it unless
            // preview is set.
            var abnormals = toxicologyOrderTests.AsQueryable()
                                     .Where(m => m.Released || preview)
                                     .GetAbnormalTests()
                                     .AsEnumerable()
                                     .Select(x => new LaboratoryResultViewModel(x))
                                     .ToList();

            m2MOrderTests.AddRange(toxicologyResultsViewModels);
            m2MOrderTests.AddRange(abnormals);
            // Comment lines are built only from released tests, or from every selected test when
            // previewing.
            IEnumerable<LaboratoryResultViewModel> comments =
                OrderReportHelpers.LgetCommentLines(
                    toxicologyOrderTests.Where(
                        x => x.Released || preview),
                    ReportToxicologyResultType.CommentTop);
            m2MOrderTests.AddRange(comments);
            return m2MOrderTests;
        }

        /// <summary>
        /// Builds rows from the most detailed level each microbiology test has. Example: a test
        /// with two organisms, where the first has three antibiotic results and two of them are
        /// interpreted and the second has none interpreted, gives two antibiotic rows plus one
        /// organism row and no test row. Preliminary-finding rows follow after all of these.
        /// </summary>
        public static List<LaboratoryResultViewModel> GetMicrobiologyResults(IEnumerable<M2MOrderTest> tests)
        {
            var results = new List<LaboratoryResultViewModel>();
            IEnumerable<M2MOrderTest> microbiologyTests =
                tests.Where(m => m.GetMicrobiologyTest() != null && m.GetMicrobiologyTest() != null).ToList();
            foreach (M2MOrderTest m2MOrderTest in microbiologyTests)
            {
                // A test with no final result, a null organism collection or an empty one skips
                // both checks and falls through to a single test-level row.
                if (m2MOrderTest.MicrobiologyFinalResult?.Organisms != null)
                {
                    if (m2MOrderTest.MicrobiologyFinalResult.Organisms.Any())
                    {
                        foreach (
                            M2MOrganismMicrobiologyFinalResult s in
                                m2MOrderTest.MicrobiologyFinalResult.Organisms)
                        {
                            // A null antibiotic collection, or one in which every interpretation
                            // is None, leads to a single organism row with no antibiotic.
                            if (s.M2MAntibioticM2MOrganismMicrobiologyFinalResults != null)
                            {
                                if (
                                    s.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Any(
                                        q => q.InterpretationType != MicrobiologyInterpretationTypeEnum.None))
                                {
                                    results.AddRange(
                                        s.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Where(q => q.InterpretationType != MicrobiologyInterpretationTypeEnum.None)
                                         .Select(q => new LaboratoryResultViewModel(q)));
                                    // Skips the organism-level row, because the antibiotic rows
                                    // already stand for this organism.
                                    continue;
                                }
                            }
                            results.Add(new LaboratoryResultViewModel(s, null));
                        }
                        // Skips the test-level row once organism or antibiotic rows have been
                        // added.
                        continue;
                    }
                }
                results.Add(new LaboratoryResultViewModel(m2MOrderTest));
            }

            // Preliminary findings are appended after every final-result row rather than next to
            // their own test. Each finding yields one row paired with its test, and a test with no
            // preliminary result adds nothing.
            IEnumerable<LaboratoryResultViewModel> preliminaryResultViewModels =
                microbiologyTests.Where(x => x.GetMicrobiologyTest() != null).SelectMany(
                    t => t.MicrobiologyPreliminaryResult?.M2MFindingMicrobiologyPreliminaryResults ?? Enumerable.Empty<M2MFindingMicrobiologyPreliminaryResult>(), (t, p) => new LaboratoryResultViewModel(t, p));
            results.AddRange(preliminaryResultViewModels);

            return results;
        }

        /// <summary>
        /// Builds four blocks in a fixed order: toxicology rows, toxicology comment lines,
        /// chemistry rows, then chemistry comment lines. No release filter applies here, so
        /// unreleased tests still get rows.
        /// </summary>
        private static IEnumerable<LaboratoryResultViewModel> BuildToxicologyResults(IEnumerable<M2MOrderTest> tests)
        {
            var toxicologyTestViewModels = new List<LaboratoryResultViewModel>();
            List<M2MOrderTest> toxicologyTestResults =
                tests.Where(m => m.GetToxicologyTest() != null &&
                                 ToxicologyTypes.Contains(m.GetToxicologyTest().ToxicologyType))
                     .ToList();

            toxicologyTestViewModels.AddRange(toxicologyTestResults
                                                  .Select(x => new LaboratoryResultViewModel(x)));

            // Only toxicology tests with a non-null ResultReportComments are passed on, so tests
            // without comments add no comment lines.
            toxicologyTestViewModels.AddRange(
                OrderReportHelpers.LgetCommentLines(
                    toxicologyTestResults.Where(m => m.GetToxicologyTest().ResultReportComments != null),
                    ReportToxicologyResultType.ToxicCommentTop));

            List<M2MOrderTest> chemistryTestResults =
                tests.Where(m => m.GetChemistryTest() != null).ToList();

            toxicologyTestViewModels.AddRange(chemistryTestResults.Select(x => new LaboratoryResultViewModel(x)));

            // Only chemistry tests with at least one medication report comment feed the chemistry
            // comment block.
            toxicologyTestViewModels.AddRange(
                OrderReportHelpers.LgetCommentLines(
                    chemistryTestResults.Where(m => m.GetChemistryTest() != null && m.GetChemistryTest().HasDrugComments()),
                    ReportToxicologyResultType.ChemistryCommentTop));

            return toxicologyTestViewModels;
        }

        /// <summary>
        /// Mirrors BuildToxicologyResults but builds preview rows. Every selected toxicology and
        /// chemistry test is handed to LgetCommentLinesP, with null as its second argument, rather
        /// than only the tests that carry comments.
        /// </summary>
        private static IEnumerable<LaboratoryResultViewModelPreview> BuildToxicologyPreviews(
            IEnumerable<M2MOrderTest> tests)
        {
            var toxicologyTestViewModels = new List<LaboratoryResultViewModelPreview>();
            List<M2MOrderTest> toxicologyTestResults =
                tests.Where(m => m.GetToxicologyTest() != null &&
                                 ToxicologyTypes.Contains(m.GetToxicologyTest().ToxicologyType))
                     .ToList();
            toxicologyTestViewModels.AddRange(
                toxicologyTestResults.Select(x => new LaboratoryResultViewModelPreview(x)));
            toxicologyTestViewModels.AddRange(OrderReportHelpers.LgetCommentLinesP(toxicologyTestResults, null,
                                                               ReportToxicologyResultType.ToxicCommentTop));

            List<M2MOrderTest> chemistryTestResults =
                tests.Where(m => m.GetChemistryTest() != null).ToList();
            toxicologyTestViewModels.AddRange(chemistryTestResults.Select(x => new LaboratoryResultViewModelPreview(x)));
            toxicologyTestViewModels.AddRange(OrderReportHelpers.LgetCommentLinesP(chemistryTestResults, null,
                                                               ReportToxicologyResultType.ChemistryCommentTop));

            return toxicologyTestViewModels;
        }

        // The order test's own test when it is of that kind, else null: the helpers above ask an order
        // test for its toxicology, chemistry or microbiology test.
        private static Test GetToxicologyTest(this M2MOrderTest orderTest) => orderTest.Test.Type == TestType.Toxicology ? orderTest.Test : null;

        private static Test GetChemistryTest(this M2MOrderTest orderTest) => orderTest.Test.Type == TestType.Chemistry ? orderTest.Test : null;

        private static Test GetMicrobiologyTest(this M2MOrderTest orderTest) => orderTest.Test.Type == TestType.Microbiology ? orderTest.Test : null;

        // A chemistry test has drug comments when one of the medications it measures carries a report comment.
        private static bool HasDrugComments(this Test test) => test.Medications != null && test.Medications.Any(m => !string.IsNullOrEmpty(m.ReportComment));
    }
}
