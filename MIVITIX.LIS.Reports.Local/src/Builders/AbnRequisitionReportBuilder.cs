/*
 * Collects, for each selected requisition, the non-cancelled tests that have frequency limitations
 * or are research-only, and turns each into a row of the "Abn" data source. SetIds loads the
 * requisitions, builds one shared header model per requisition with patient details and barcode,
 * and prices each test through GetTestModel. Build runs only after the data source and
 * configuration parameter are added, so the rows are in place when the report is produced.
 */
namespace MIVITIX.LIS.Reports.Local.Builders
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Billing;
    using Core;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Extensions;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.Abn;
    using MIVITIX.Core.BusinessLogic.Archive.PriceManagers;
    using MIVITIX.LIS.Reports.Local.Utils;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

    /// <summary>
    /// Builds the abn requisition report
    /// </summary>
    public class AbnRequisitionReportBuilder : ReportBuilder<Order>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AbnRequisitionReportBuilder"/> class.
        /// </summary>
        /// <param name="report">The report to build</param>
        public AbnRequisitionReportBuilder(IReportProxy report, ReportTypeEnum type = ReportTypeEnum.WordDocX, ReportFormat format = ReportFormat.Pdf)
            : base(report, type, format)
        {
        }

        /// <summary>
        /// Configures the selected entities
        /// </summary>
        /// <param name="orderIds">Order Ids.</param>
        public void SetIds(ICollection<int> orderIds)
        {
            var viewModels = new List<TestViewModel>();
            // ToList loads the matching requisitions before the projection, so NotCancelledTests
            // and the Patient birth date are read in memory on loaded entities, not inside the
            // query.
            var requisitions = Context.GetRepository<Requisition>().GetAll()
                .Where(x => orderIds.Contains(x.Id)).ToList().Select(x =>
                new
                {
                    x.CodeValue,
                    tests = x.NotCancelledTests(),
                    x.PatientFirstName,
                    x.PatientLastName,
                    x.PatientMiddleName,
                    x.PatientId,
                    x.Patient.BirthDate
                });
            foreach (var requisition in requisitions)
            {
                // Only frequency-limited or research-only tests qualify; a requisition with
                // neither kind adds no rows and skips the barcode lookup.
                var tests = requisition.tests.Where(x => x.Test.FrequencyLimitations || x.Test.ResearchOnly).ToList();
                if (tests.Count() > 0)
                {
                    var barCodeResolver = TypedBarCodeResolver.GetBarCode(requisition.CodeValue, Context);
                    // Every test row of this requisition points to this one header; a null birth
                    // date gives an empty string, otherwise the date is written with fixed label
                    // text, e.g. 5 March 1980 as 05.03.1980.
                    var model = new AbnViewModel()
                    {
                        OrderCode = requisition.CodeValue,
                        FirstName = requisition.PatientFirstName,
                        LastName = requisition.PatientLastName,
                        MiddleName = requisition.PatientMiddleName,
                        PatientBirthDate = requisition.BirthDate == null ? "" : "Дата рождения: " + ((DateTime)requisition.BirthDate).ToString("dd.MM.yyyy") + " г.",
                        BarCode = barCodeResolver
                    };
                    foreach (var test in tests)
                    {
                        var testModel = GetTestModel(test, model, requisition.PatientId);
                        viewModels.Add(testModel);
                    }
                }
            }

            // If no requisition has a qualifying test, the report is still built with an empty
            // list.
            AddDataSource("Abn", viewModels);
            AddConfigParameter(this.Context);
            Build();
        }
        private static TestViewModel GetTestModel(RequisitionTest item, AbnViewModel model, int patientId)
        {
            // The cash-billing price for the patient is rounded to two places with decimal.Round's
            // default midpoint-to-even rule, so 12.345 becomes 12.34.
            var price = PriceManager.GetVirtualPriceWithUnits(item.Test, BillingType.Cash, null,null, null, patientId);
            return new TestViewModel
            {
                Name = item.Test.Name,
                Reason = item.Test.AbnReason,
                Abn = model,
                Price = decimal.Round(price,2)
            };
        }

        /// <summary>
        /// Path to the Word Document
        /// </summary>
        public override string Path
        {
            get { return "Abn"; }
        }
    }
}
