/*
 * Defines a DevExpress invoice report that overlays a gray status watermark on each page where an
 * invoice status label prints. ShowStatusWatermark reads the status stored in a label's Tag and
 * records watermark text and colour for that page index in a shared dictionary.
 * ApplyPageWatermarks then walks the finished document's pages, assigns the recorded watermarks
 * and empties the dictionary, so recording must come before applying within each build. A separate
 * counter, with reset, increment and cancel handlers, lets a print event be cancelled once the
 * count passes one.
 */
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax {
    using DevExpress.XtraReports.UI;
    using MIVITIX.LIS.Reports.Express.Attributes;
    using MIVITIX.LIS.Reports.Express.Enums;
    using MIVITIX.LIS.Reports.Express.ViewModels.Base;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// InvoicePerDiemFax invoice report definition.
    /// </summary>
    [ReportArea(ReportArea.Billing, true, "Purchase Module")]
    [ReportTemplate(MIVITIX.Core.Shared.Enums.ReportTypeEnum.InvoicePerDiemFaxReport)]

    public partial class InvoicePerDiemFax : XtraReport, Aoe.ILogoSettable {

        /// <summary>
        /// Pending watermarks keyed by zero-based page index; filled while pages print and cleared
        /// after they are applied, so each document build starts empty.
        /// </summary>
        private Dictionary<int, WatermarkValues> watermarkByPage;
        /// <summary>
        /// Counter shared by the reset, increment and cancel handlers below; it only means
        /// something if reset runs before the increments it is compared against.
        /// </summary>
        private int printedPageCount;
        /// <summary>
        /// Owned components container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DetailBand detailBand;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private XRLabel titleLabel;
        private XRLabel subtitleLabel;
        private DevExpress.XtraReports.Parameters.Parameter firstParameter;
        private DevExpress.XtraReports.Parameters.Parameter secondParameter;
        private DevExpress.XtraReports.Parameters.Parameter thirdParameter;
        private DevExpress.XtraReports.Parameters.Parameter fourthParameter;
        private XRLabel footerLabel;
        private XRPageInfo pageNumberInfo;
        private XRPageInfo pageCountInfo;
        private XRLabel reportTitleLabel;
        private GroupHeaderBand invoiceGroupBandHeader;
        private XRBarCode barCode;
        private DevExpress.XtraReports.Parameters.Parameter fifthParameter;
        private DevExpress.XtraReports.Parameters.Parameter sixthParameter;
        private CalculatedField dueAmountField;
        private GroupHeaderBand lineGroupHeader;
        private XRTable headerTable;
        private XRTableRow headerRow;
        private XRTableCell headerCell;
        private XRTableRow detailRow;
        private XRTableCell detailCell;
        private XRTable detailTable;
        private XRTableRow detailTableRow;
        private XRTableCell detailTableCell;
        private XRPictureBox logoPicture;
        private XRShape logoShape;
        private XRTableCell logoCell;
        private XRPictureBox stampPicture;
        private XRShape stampShape;
        private XRTableCell stampCell;
        private XRPictureBox signaturePicture;
        private XRShape signatureShape;
        private XRTableCell signatureCell;
        private XRPictureBox badgePicture;
        private XRShape badgeShape;
        private XRTableRow totalsRow;
        private XRTableCell totalsLabelCell;
        private XRTableCell totalsValueCell;
        private XRTableRow taxRow;
        private XRTableCell taxLabelCell;
        private XRTableCell taxValueCell;
        private XRTableRow discountRow;
        private XRTableCell discountLabelCell;
        private XRTableCell discountValueCell;
        private XRLabel noteLabel;
        private XRLabel remitLabel;
        private XRLabel dueDateLabel;
        private XRLabel amountLabel;
        private XRTableCell itemDescriptionCell;
        private XRTableCell itemQuantityCell;
        private XRTableCell itemPriceCell;
        private XRTableCell itemTotalCell;
        private XRTableCell itemTaxCell;
        private XRTableRow itemRow;
        private XRTable itemsTable;
        private GroupHeaderBand itemsGroupHeader;
        private PageHeaderBand pageHeader;
        private XRTable pageHeaderTable;
        private XRTableRow pageHeaderRow;
        private XRTableCell invoiceNumberCell;
        private XRTableCell invoiceDateCell;
        private XRTableCell customerCell;
        private XRTableRow addressRow;
        private XRTableCell addressLineCell;
        private XRTableCell addressCityCell;
        private XRTableCell addressZipCell;
        private XRTableRow accountRow;
        private XRTableCell accountCell;
        private DetailReportBand nestedDetailReport;
        private DetailBand nestedDetail;
        private GroupHeaderBand nestedGroupHeader;
        private XRTable nestedTable;
        private XRTableRow nestedHeaderRow;
        private XRTableCell nestedHeaderCell;
        private XRTableRow nestedDataRow;
        private XRTableCell nestedLineCell;
        private XRTableCell nestedAmountCell;
        private XRTableCell nestedDateCell;
        private XRTableCell nestedStatusCell;
        private XRTable summaryTable;
        private XRTableRow summaryRow;
        private XRTableCell summaryLabelCell;
        private XRTableCell summaryValueCell;
        private XRTableCell summaryTotalCell;
        private XRTableCell summaryBalanceCell;
        private SubBand subBand;
        private DetailReportBand secondDetailReport;
        private DetailBand secondDetail;
        private XRTable secondTable;
        private XRTableRow secondRow;
        private XRTableCell secondFirstCell;
        private XRTableCell secondAmountCell;
        private XRTableCell secondDateCell;
        private XRTableCell secondStatusCell;
        private XRTableCell secondTotalCell;
        private GroupHeaderBand customerGroupHeader;
        private GroupFooterBand customerGroupFooter;
        private GroupHeaderBand invoiceGroupHeader;
        private GroupFooterBand invoiceGroupFooter;
        private XRLabel groupTotalLabel;
        private XRLabel groupCountLabel;
        private GroupFooterBand lineGroupFooter;
        private XRLabel footerNoteLabel;
        private XRControlStyle reportStyle;
        private XRRichText richTextNote;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource invoiceDataSource;
        private XRLabel signatureLabel;
        private XRLabel stampLabel;
        private XRLabel badgeLabel;
        private DevExpress.XtraReports.Parameters.Parameter seventhParameter;
        private DevExpress.XtraReports.Parameters.Parameter eighthParameter;

        /// <summary>
        /// Initializes a new instance of the <see cref="InvoicePerDiemFax"/> class.
        /// </summary>
        public InvoicePerDiemFax() {
            this.InitializeComponent();
            // Created after InitializeComponent; any handler that reads or writes the dictionary
            // would throw NullReferenceException if it ran before this line.
            watermarkByPage = new Dictionary<int, WatermarkValues>();
        }

        /// <summary>
        /// Sets the logo to use on this report.
        /// </summary>
        /// <param name="image">DXImage.</param>
        public void SetLogo(DevExpress.Drawing.DXImage image) {
        }

        private void HandlePrintOnPage(object sender, PrintOnPageEventArgs e) {
        }

        private void ApplyPageWatermarks(object sender, EventArgs e) {
            // Pages of the document already built by the printing system, so this must run after
            // every page has printed and ShowStatusWatermark has recorded its entries.
            foreach (DevExpress.XtraPrinting.Page p in base.PrintingSystem.Pages) {
                // Pages with no recorded status keep whatever watermark they already have; only
                // indexes present in the dictionary are changed.
                if (watermarkByPage.ContainsKey(p.Index)) {
                    var value = watermarkByPage[p.Index].Text;
                    p.AssignWatermark(Aoe.ReportHelper.CreateWatermark(value, watermarkByPage[p.Index].color));
                }
            }
            // Clearing lets a rebuilt document start fresh; stale entries would otherwise land on
            // new pages, and Dictionary.Add in ShowStatusWatermark would throw on an index that is
            // still present.
            watermarkByPage.Clear();
        }

        private void ShowStatusWatermark(object sender, PrintOnPageEventArgs e) {
            // Only label senders carry the status in Tag; any other control is ignored.
            XRLabel xrl = sender as XRLabel;
            if (xrl == null) return;
            // Unboxing cast: it throws if Tag is null or holds a value that is not a
            // BillingInvoiceStatus.
            var status = (MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus)xrl.Tag;

            // Pending and PendingApproval both use the status name itself as watermark text, e.g.
            // a pending invoice on page 0 records {Page 0, the Pending name, Gray}.
            if (status == MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Pending || status == MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.PendingApproval) {
                var value = new WatermarkValues() { Page = e.PageIndex, Text = status.ToString(), color = Color.Gray };
                // Add throws ArgumentException if this page index was already recorded, so the
                // label may record at most one status per page per build.
                watermarkByPage.Add(e.PageIndex, value);
            } else if (status == MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Closed) {
                // Closed invoices are marked with the Void name from InvoiceBillingStatus rather
                // than the Closed name; every other status records nothing and leaves the page
                // without a status watermark.
                var value = new WatermarkValues() { Page = e.PageIndex, Text = MIVITIX.Core.Shared.Enums.InvoiceBillingStatus.Void.ToString(), color = Color.Gray };
                watermarkByPage.Add(e.PageIndex, value);
            }
            return;
        }

        /// <summary>
        /// Counts each time this handler fires; CancelExtraPages compares against the total.
        /// </summary>
        private void IncrementPageCount(object sender, System.ComponentModel.CancelEventArgs e) {
            printedPageCount++;
        }

        /// <summary>
        /// Returns the counter to zero so counting restarts for the next cycle.
        /// </summary>
        private void ResetPageCount(object sender, System.ComponentModel.CancelEventArgs e) {
            printedPageCount = 0;
        }

        /// <summary>
        /// Cancels printing once more than one increment has occurred since the last reset: after
        /// reset and one increment the count is 1 and printing goes ahead, after a second increment
        /// it is 2 and e.Cancel is set.
        /// </summary>
        private void CancelExtraPages(object sender, System.ComponentModel.CancelEventArgs e) {
            if (printedPageCount > 1) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Releases the components container when disposing is true, then lets XtraReport release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
