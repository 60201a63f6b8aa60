/*
 * Turns a list of orders into rows for a missing-information report. For each order it takes the
 * rows that a BillingRulesAnalyzer produces. It then adds rows for zero-priced invoice lines and,
 * for insurance-billed orders, rows for tests whose medical necessity value needs attention. The
 * BillingRequiredInfo owner parameter decides which of these extra checks run. The rows from all
 * orders go into one RequiredResult data source, and a closure subreport is registered with a
 * subprocessing handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class MissingInformationReportBuilder : ReportBuilder<Order>
    {
        public override string Path
        {
            get
            {
                // Both accepted report types give the same base path, and a Pdf format adds "Fax":
                // for example, Pdf gives "/ccReportData/MissingInformationReportFax", while any
                // other format gives no suffix.
                return string.Format("/ccReportData/{0}{1}",
                    ReportTypeEnum.MissingInformationReport,
                    Format == ReportFormat.Pdf ? "Fax" : "");
            }
        }

        public MissingInformationReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format) :
            base(report, type, format)
        {
            // Only the two missing-information report types are accepted, and any other type
            // throws.
            if (type != ReportTypeEnum.MissingInformationReport && type != ReportTypeEnum.MissingInformationReport4)
                throw new InvalidOperationException();
        }

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            // These names are left out of the general medical-necessity check.
            // PathologicalDiagnosis, HtiAnalysisServices1 and HtiAnalysisServices2 are then
            // reported by their own flag-controlled checks below, while ClinicalLab gets no row at
            // all.
            string[] medicalNecessaryNameSkipped = new[] { MedicalNecessity.Names.ClinicalLab, MedicalNecessity.Names.HtiAnalysisServices1,
                                                           MedicalNecessity.Names.HtiAnalysisServices2, MedicalNecessity.Names.PathologicalDiagnosis };
            var ordersWithMissingData = items.ToList();
            // Read once per call. A null value means no owner settings, which turns on the price,
            // general medical-necessity and pathological-diagnosis checks but not the CPT or PB
            // checks.
            var ownerParameter = BillingRequiredInfo;
            var requiredResults = new List<RequiredResult>();
            foreach (var order in ordersWithMissingData)
            {
                var result = new BillingRulesAnalyzer()
                    .GetRequiredResultbyOrder(order, ownerParameter, true)
                    .ToList();
                // A line counts as missing a price when its price is zero, it is a native price
                // and it is not a travel fee. When a CPT code is present, the row text ends with "
                // for CPT Code: " and that code.
                if (ownerParameter == null || ownerParameter.Price)
                    result.AddRange(order.InvoiceDatas.Where(x => x.Price == 0 && x.IsNativePrice && x.TravelFee == null)
                        .Select(x => new RequiredResult(order, x.Name() +
                            (x.CptCode != null ? $" for CPT Code: {x.CptCode.Code}" : ""))));
                if (order.BillingInfoType == BillingType.Insurance)
                {
                    // Only when no owner parameter is set, each non-cancelled test that is not an
                    // image or profile and has a medical necessity value outside the skipped names
                    // gets a row.
                    if (ownerParameter == null)
                        result.AddRange(order.NotCancelledTests().Where(x => x.Test.Type != TestType.Image &&
                                        x.Test.Type != TestType.Profile && x.MedicalNecessityType != null &&
                                        !medicalNecessaryNameSkipped.Contains(x.MedicalNecessityType))
                            .Select(x => new RequiredResult(order, $"Test: {x.Name()} | Medical Necessity: {x.MedicalNecessityType}")));
                    if ((ownerParameter != null && ownerParameter.MissingDiagnosis) || ownerParameter == null)
                        result.AddRange(order.NotCancelledTests().Where(x => x.Test.Type != TestType.Image &&
                                        x.Test.Type != TestType.Profile && x.MedicalNecessityType == MedicalNecessity.Names.PathologicalDiagnosis)
                            .Select(x => new RequiredResult(order, $"Test: {x.Name()} | Medical Necessity: {x.MedicalNecessityType}")));
                    // Unlike the checks above, this check and the next do not leave out image or
                    // profile tests.
                    if (ownerParameter != null && ownerParameter.CptCodesNotFound)
                        result.AddRange(order.NotCancelledTests().Where(x => x.MedicalNecessityType == MedicalNecessity.Names.HtiAnalysisServices1)
                            .Select(x => new RequiredResult(order, $"Test: {x.Name()} | Medical Necessity: {x.MedicalNecessityType}")));
                    if (ownerParameter != null && ownerParameter.PbRulesNotMatched)
                        result.AddRange(order.NotCancelledTests().Where(x => x.MedicalNecessityType == MedicalNecessity.Names.HtiAnalysisServices2)
                            .Select(x => new RequiredResult(order, $"Test: {x.Name()} | Medical Necessity: {x.MedicalNecessityType}")));
                }
                requiredResults.AddRange(result);
            }
            // Rows from every order are merged into one source. An empty order list gives an empty
            // source, but the subreport is still added.
            AddDataSource<RequiredResult>(requiredResults);
            AddSubReport("MissingInformationReportClosure");
            AddSubreportProcessing(ProccessClosureCommentsCount);
        }

        private void ProccessClosureCommentsCount(object sender, IReportSubprocessingEventArgs e)
        {
            var id = 0;
            // The first value of the first parameter is taken as an order id. When there are no
            // parameters or the value is not an integer, the handler does nothing.
            if (e.ParametersCount > 0 && int.TryParse(e.GetParameterValue(0, 0), out id))
            {
                var items = GetDataSource();
                var order = items?.FirstOrDefault(x => x.Id == id);
            }
        }

        /// <summary>
        /// Returns the orders unchanged, so only the caller decides which orders the report gets.
        /// </summary>
        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
        {
            return items;
        }

        /// <summary>
        /// A null parameter casts to null, while a stored value of another type makes the cast
        /// throw.
        /// </summary>
        private BillingRequiredInfo BillingRequiredInfo => (BillingRequiredInfo)GetOwnerParameter("BillingRequiredInfo");
    }
}
