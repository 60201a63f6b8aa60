/*
 * Turns order-test rows into one combined list of view models for a laboratory results report, and
 * registers the sub-report, data source and parameters that the report needs. ConfigureForGeneric
 * restricts the rows and emits one header per order. It then appends the normal/abnormal,
 * microbiology, toxicology and cancelled-test sections from shared helpers.
 * FilterReportDataGeneric decides which rows reach that step, and Path picks the template, with a
 * suffix for HTML output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;
using MIVITIX.LIS.Reports.Local.ViewModels;
using MIVITIX.Core.BusinessLogic.Utils;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class LaboratoryResultsPreview2 : ReportBuilder<M2MOrderTest>
    {

        private readonly string _toxicologyResultType;
        private readonly Func<M2MOrderTest, bool> _filter;
        
        public LaboratoryResultsPreview2(IReportProxy report, ReportTypeEnum type, ReportFormat format) 
            : base(report, type, format)
        {
            _toxicologyResultType = EnumHelper.ValueToString(ResultType.Toxicology, true);
            _filter = t => t.Test.Type != TestType.MicrobiologyGramStain
                        && t.Test.Type != TestType.MicrobiologySensitivity;

            // Only the six laboratory-results types listed are accepted; any other type throws
            // InvalidOperationException when the builder is constructed.
            switch (type)
            {
                case ReportTypeEnum.LaboratoryResultsPreview:
                case ReportTypeEnum.LaboratoryResultsHtmlPreview:
                case ReportTypeEnum.LaboratoryResultsAfterResult:
                case ReportTypeEnum.LaboratoryResultsAfterVerification:
                case ReportTypeEnum.LaboratoryResultsAfterRelease:
                case ReportTypeEnum.LaboratoryResultsHtmlAfterRelease:
                    break;
                default:
                    throw new InvalidOperationException();
            }

            // For the after-release type the filter also requires the test's result type to be
            // Toxicology, and it replaces the default filter assigned above.
            if (type == ReportTypeEnum.LaboratoryResultsAfterRelease)
                _filter = t => t.Test.Type != TestType.MicrobiologyGramStain
                               && t.Test.Type != TestType.MicrobiologySensitivity
                               && t.Test.ResultType == ResultType.Toxicology;
        }
        
        public override void ConfigureForGeneric(IList<M2MOrderTest> items, IUnitOfWork context)
        {
            var viewModels = new List<LaboratoryResultViewModelPreview>();
            // Rows passed to the section helpers go through the domain restrictions, and the
            // header grouping uses the same restricted rows.
            var rows = ApplyDomainRestrinctions(items).ToList();
            var labDirector = ToxicologyReportHelpers.GetLabDirector(context);
            // Grouping by order gives one header view model per distinct order, and each header
            // carries the same lab director. For example, three rows from two orders produce two
            // headers.
            var viewmodel = rows.GroupBy(t => t.Order)
                .Select(t => new LaboratoryResultViewModelPreview(t.Key, labDirector));
            viewModels.AddRange(viewmodel);

            viewModels.AddRange(LaboratoryReportHelpers.GetNormalandAbnormalsResultsPreview(rows));
            viewModels.AddRange(LaboratoryReportHelpers.GetMicrobiologyResultsPreview(rows));

            // Toxicology rows come from the full items list and keep only Toxicology or
            // NubboLIS2A2 tests on non-preliminary orders. Confirmation results show the flag, and
            // all other result types show the toxicology verification value.
            var toxRows = items
                .Where(t => t.Test.Type != TestType.MicrobiologyGramStain
                            && t.Test.Type != TestType.MicrobiologySensitivity
                            && (t.Test.Type == TestType.NubboLIS2A2 || t.Test.Type == TestType.Toxicology)
                            && t.Order.Status != OrderStatus.Preliminary)
                .Select(t => new ToxicologyByTestViewModel
                {
                    Id = t.Id,
                    CutOff = t.GetCutoff(),
                    ReportAs = t.GetReportAs(),
                    ToxicologyVerificationValue = t.Test.ResultType != ResultType.Confirmation ? t.GetToxicologyVerification() : t.GetFlag(),
                    SpecialResult = t.GetSpecialResult(),
                    Comment = t.Comments,
                    ClinicalRangeComment = t.ClinicalRangeComment,
                }).ToList();
            
            string abnomalsInterpretations;
            // The helper fills abnomalsInterpretations through the out argument, so the parameter
            // below can only be added after the toxicology section is built.
            viewModels.AddRange(LaboratoryReportHelpers.GetToxicologyResultss(rows, toxRows, out abnomalsInterpretations));
            AddParameter(10615.ToSpanish(), abnomalsInterpretations);
            // These are distinct order ids, not test ids, and they drive the cancelled-test
            // lookup.
            var testsIds = rows.Select(t => t.OrderId).Distinct().ToArray();
            viewModels.AddRange(LaboratoryReportHelpers.GetTestCanceledPreview(context, testsIds));
            var path = Format == ReportFormat.Html
                ? 10709.ToSpanish()
                : 10656.ToSpanish();
            AddSubReport(path);
            AddDataSource(10412.ToSpanish(), viewModels);
            AddParameter(10202.ToSpanish(), Setting.GetValue(10225.ToSpanish()));
            AddParameter(10260.ToSpanish(), Setting.GetValue(10293.ToSpanish()));
            AddParameter(10336.ToSpanish(), Setting.GetValue(10373.ToSpanish()));
        }
        /// <summary>
        /// A row passes whenever its order is preliminary, whatever its test type or release state.
        /// Otherwise it must be neither a Gram stain nor a sensitivity test, and it must be
        /// released or preliminary-released.
        /// </summary>
        public override IEnumerable<M2MOrderTest> FilterReportDataGeneric(IEnumerable<M2MOrderTest> items)
        {
            return items
                .Where(t =>
                    t.Order.Status == OrderStatus.Preliminary ||
                    (t.Test.Type != TestType.MicrobiologyGramStain &&
                    t.Test.Type != TestType.MicrobiologySensitivity
                     && (t.Released || t.PreliminaryReleased)));
        }

        /// <summary>
        /// The default laboratory result path gets the string form of the HTML format appended for
        /// HTML output, and nothing for other formats.
        /// </summary>
        public override string Path => Setting.GetLaboratoryResultDefault() + (Format == ReportFormat.Html ? EnumHelper.ValueToString(ReportFormat.Html, true) : string.Empty);
    }
}
