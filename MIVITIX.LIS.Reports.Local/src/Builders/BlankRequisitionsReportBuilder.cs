/*
 * Fills the blank requisition report for a single client: the client comes from the first selected
 * setting test, and the barcode comes from that client's most recently created blank requisition.
 * The lines are built from all items together with that barcode, while the client name and
 * department parameters come from settings. FilterReportDataGeneric passes items through
 * unchanged, so every item reaches ConfigureForGeneric.
 */
namespace MIVITIX.LIS.Reports.Local.Builders
{
    using System.Collections.Generic;
    using Core;
    using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
    using MIVITIX.Core.Shared.Enums;
    using Utils;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
    using MIVITIX.Core.Domain.Data.Extensions;
    using System.Linq;

    /// <summary>
    /// Builds the blank requisitions report
    /// </summary>
    public class BlankRequisitionsReportBuilder : ReportBuilder<M2MBlankRequisitionSettingTest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BlankRequisitionsReportBuilder" /> class.
        /// </summary>
        /// <param name="report">The report to build</param>
        /// <param name="type">The report type</param>
        /// <param name="format">The report format</param>
        public BlankRequisitionsReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, type, format)
        {
        }

        /// <summary>
        /// Configures for generic.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="context">The context.</param>
        public override void ConfigureForGeneric(IList<M2MBlankRequisitionSettingTest> items, IUnitOfWork context)
        {
            // First throws on an empty list, so at least one item is required; only the first
            // item's client is read, and all lines are built under it.
            var client = items.First().BlankRequisitionSetting.Client;
            string formId = null;
            byte[] barcode = null;
            // Ordering by CreationDate descending picks the newest blank requisition; when the
            // client has none, formId and barcode both stay null and the view model receives a
            // null barcode.
            var lastRecord = context.GetRepository<BlankRequisition>().GetAll().Where(x=>x.ClientId == client.Id).OrderByDescending(x=>x.CreationDate).FirstOrDefault();
            if (lastRecord != null)
                formId = lastRecord.FormId();
            // Also covers FormId returning null for an existing record, so GetBarCode is only
            // called with a form id.
            if (formId != null)               
                barcode = formId.GetBarCode(context);    
            var lines = new BlankRequistionViewModel(items, client, barcode).Lines.ToList();
            this.AddParameter("ClientName", Setting.GetValue("ClientName"));
            this.AddParameter("ClientDepartment", Setting.GetValue("ClientDepartment"));
            this.AddDataSource("Lines", lines);
        }

        /// <summary>
        /// Gets the items after filtering the data for the specified report
        /// </summary>
        /// <param name="items">The items.</param>
        /// <returns>The filtered items</returns>
        public override IEnumerable<M2MBlankRequisitionSettingTest> FilterReportDataGeneric(IEnumerable<M2MBlankRequisitionSettingTest> items)
        {
            // No filtering is applied; all items are kept in their given order.
            return items;
        }
    }
}
