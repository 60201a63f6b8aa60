using MIVITIX.LIS.Reports.Local.Properties;
using System.Collections.Generic;
using System.Linq;

using Billing;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;
using MIVITIX.LIS.Reports.Local.ViewModels;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    /// <summary>
    /// Represents a confirmation of nursing lab results report.
    /// </summary>
    public class RequisitionLabReportBuilder : ReportBuilder<Requisition>
    {
        /// <summary>
        /// Creates new builder instance with prepared types for saving nursing lab reports.
        /// </summary>
        /// <param name="report">A target report.</param>
        /// <param name="type">The type of the report.</param>
        /// <param name="format">The format in which to save generated file.</param>
        public RequisitionLabReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, ReportTypeEnum.NURSING_CONFIRMATION_OF_LAB_RESULTS_REPORT, format)
        {
        }

        /// <summary>
        /// Based on the type of the report, configures model and data source of the report.
        /// </summary>
        /// <param name="items">The source to be included.</param>
        public override void ConfigureForGeneric(IList<Requisition> items, IUnitOfWork context)
        {
            // Requisition rows, top-level test rows and comment rows all go into one data source,
            // told apart by the view model used to build each row.
            var data = new List<IRequisitionDetails>();
            var nodes = new List<RequisitionResultViewModel>();
            foreach (var requisition in items)
            {
                var requis = new RequisitionResultViewModel(requisition)
                {
                    codebar = TypedBarCodeResolver.GetBarCode(requisition.CodeValue, context)
                };

                // The filter keeps only images whose RequisitionId matches this requisition. With
                // none, ImageSignature and SignedBy stay unset and the report shows no signer.
                var list = requisition.SignatureImages.Where(i => i.RequisitionId == requisition.Id).ToList();
                if (list.Any())
                {
                    // Only the first matching image is used. A null SignatureImage leaves the user
                    // name empty, but the date and time text is still built.
                    var signedBy = list.First().SignatureImage?.UserName + @" " + Resources.T_SignedOn + list.First().SignedDateTime.ToShortDateString() + " at " + list.First().SignedDateTime.ToShortTimeString();

                    requis.ImageSignature = list.First().SignatureImage?.ImageSignature;
                    requis.SignedBy = signedBy;
                }

                nodes.Add(requis);
            }

            // Rows are added in a fixed order: requisitions, then tests, then comments.
            data.AddRange(nodes);

            // Top-level tests only
            var tests = items.SelectMany(r => r.Tests).Where(t => t.Level == 0)
                .Select(t => new RequisitionResultViewModel(t, context));
            // Tests with Level 0 are kept and nested tests are dropped. The query is lazy, so it
            // runs here when AddRange enumerates it.
            data.AddRange(tests);

            // Add, Global Test Comments
            var resultComments = OrderReportHelpers.GetRequisitionComments(items, ReportTypeEnum.NURSING_CONFIRMATION_OF_LAB_RESULTS_REPORT)
                .Select(x => new RequisitionResultViewModel()
                {
                    OrderId = x.Id,
                    HideComments = x.HideComments,
                    OrderEntryAlert = x.ResultComment,
                    RequisitionComments = x.TestReportComment,
                    LineComment = x.index,
                    ReportType = (int)ReportTypeEnum.REQUISITION_LAB_REPORT
                });
            // Comment rows are fetched for the nursing report type but tagged with the requisition
            // lab report type. The report reads this tag to tell them apart from the other rows.
            data.AddRange(resultComments);

            AddDataSource(data);
        }
    }
}
