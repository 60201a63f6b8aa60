/*
 * Builds a DevExpress billing invoice report that can stamp a status watermark on its pages and
 * can cancel printing of an element after a count. While the document is built, AddStatusWatermark
 * reads a BillingInvoiceStatus from a label's Tag and records a watermark for the page that label
 * lands on. ApplyPageWatermarks then walks the printing system's generated pages, assigns the
 * recorded watermarks and empties the map. A separate counter is set to zero by ResetPageCounter
 * and raised by IncrementPageCounter, and CancelExtraPages reads it to cancel printing once it
 * passes one. The map and the counter are instance state shared by these handlers, so recording
 * must come before applying, and the reset must come before the increments, for the results to
 * match the current build.
 */
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    using Aoe;
    using DevExpress.XtraReports.UI;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using MIVITIX.LIS.Reports.Express.Attributes;
    using MIVITIX.LIS.Reports.Express.Enums;
    using MIVITIX.LIS.Reports.Express.ViewModels.Base;

    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// InvoiceClientFax
    /// </summary>
    [ReportTemplate(ReportTypeEnum.InvoiceClientFax)]
    [ReportArea(Enums.ReportArea.Billing, true, "Purchase Module")]
    public partial class InvoiceClientFax : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {

        /// <summary>
        /// InitializeComponent runs first to build the bands and controls. The watermark map is
        /// then created empty, so each new instance starts with no recorded watermarks.
        /// </summary>
        public InvoiceClientFax()
        {
            this.InitializeComponent();
            pageWatermarks = new Dictionary<int, WatermarkValues>();
        }

        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
        }

        private void HandleBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Sets Cancel once the counter exceeds one. After ResetPageCounter sets 0 and
        /// IncrementPageCounter runs once, the value 1 lets the element print; a second increment
        /// makes it 2 and the element is suppressed. The check reads only the current count, so the
        /// increment must run before this handler for the count to include the current pass.
        /// </summary>
        private void CancelExtraPages(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (pageCounter > 1)
            {
                e.Cancel = true;
            }
        }

        private void HandlePrintOnPage(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e)
        {

        }

        private void ApplyPageWatermarks(object sender, EventArgs e)
        {

            // Pages with no entry in the map get no watermark here. Entries whose index matches no
            // page are skipped and then discarded by the Clear below.
            foreach (DevExpress.XtraPrinting.Page page in PrintingSystem.Pages)
            {
                if (pageWatermarks.ContainsKey(page.Index))
                {
                    var text = pageWatermarks[page.Index].Text;
                    // The text and colour come from the entry recorded for this page index.
                    // ReportHelper.CreateWatermark builds the watermark object that the page
                    // takes.
                    page.AssignWatermark(ReportHelper.CreateWatermark(text, pageWatermarks[page.Index].color));
                }
            }
            pageWatermarks.Clear();
        }

        private void AddStatusWatermark(object sender, PrintOnPageEventArgs e)
        {

            // Only labels are handled, and only when their Tag holds a BillingInvoiceStatus. Any
            // other sender or tag type leaves the map unchanged.
            if (sender is XRLabel xrLabel)
            {
                var tag = xrLabel.Tag;
                if (tag is BillingInvoiceStatus billingStatus)
                {
                    // Void and Cancelled use the status name itself as the gray watermark text.
                    if (billingStatus == BillingInvoiceStatus.Void || billingStatus == BillingInvoiceStatus.Cancelled)
                    {
                        var watermarkValue = new WatermarkValues
                        {
                            Page = e.PageIndex,
                            Text = billingStatus.ToString(),
                            color = Color.Gray

                        };
                        // Indexing by page replaces any earlier entry for that page, so if two
                        // tagged labels print on the same page, the one handled last decides its
                        // watermark.
                        pageWatermarks[e.PageIndex] = watermarkValue;
                    }
                    else if (billingStatus == BillingInvoiceStatus.Pending)
                    {
                        // Pending is shown with the Open value of InvoiceBillingStatus, a
                        // different enum, so the printed word differs from the stored status.
                        // Statuses other than Void, Cancelled and Pending add no entry.
                        var watermarkValue = new WatermarkValues
                        {
                            Page = e.PageIndex,
                            Text = InvoiceBillingStatus.Open.ToString(),
                            color = Color.Gray

                        };
                        pageWatermarks[e.PageIndex] = watermarkValue;
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Maps a page index to the watermark for that page. It is filled during printing and read
        /// in ApplyPageWatermarks, which empties it once applied, so entries from an earlier build
        /// do not carry over to a rebuild.
        /// </summary>
        private Dictionary<int, WatermarkValues> pageWatermarks;

        /// <summary>
        /// Adds one per call. Because ResetPageCounter sets the value to zero, it counts the calls
        /// since the last reset, which CancelExtraPages compares against one.
        /// </summary>
        private void IncrementPageCounter(object sender, System.ComponentModel.CancelEventArgs e)
        {
            pageCounter++;
        }


        /// <summary>
        /// Shared by the three counter handlers. It starts at zero, and in this class only
        /// ResetPageCounter returns it there.
        /// </summary>
        private int pageCounter = 0;

        private void HandleDetailBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void ResetPageCounter(object sender, System.ComponentModel.CancelEventArgs e)
        {
            pageCounter = 0;
        }

        /// <summary>
        /// Releases the component container only when disposing is true, and checks it for null
        /// first because it may never have been created. The base report is disposed afterwards in
        /// both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Holds the components that Dispose releases. It can stay null, which is why Dispose
        /// checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DetailBand detailBand;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private XRLabel reportTitleLabel;
        private XRLabel invoiceNumberLabel;
        private DevExpress.XtraReports.Parameters.Parameter clientIdParameter;
        private DevExpress.XtraReports.Parameters.Parameter invoiceDateParameter;
        private DevExpress.XtraReports.Parameters.Parameter invoiceTotalParameter;
        private DevExpress.XtraReports.Parameters.Parameter invoiceStatusParameter;
        private XRLabel pageNumberLabel;
        private XRPageInfo pageInfo;
        private XRPageInfo pageCountInfo;
        private XRLabel printDateLabel;
        private GroupHeaderBand clientGroupHeader;
        private XRLabel clientNameLabel;
        private XRLabel clientAddressLabel;
        private DetailReportBand lineItemsDetailReport;
        private DetailBand lineItemsDetail;
        private DetailReportBand taxSummaryDetailReport;
        private DetailBand taxSummaryDetail;
        private XRTable taxSummaryTable;
        private XRTableRow taxSummaryRow;
        private XRTableCell taxRateCell;
        private XRTableCell taxBaseCell;
        private XRTableCell taxAmountCell;
        private XRTableCell taxTotalCell;
        private GroupHeaderBand lineItemsGroupHeader;
        private XRTable lineItemsHeaderTable;
        private XRTableRow lineItemsHeaderRow;
        private XRTableCell descriptionHeaderCell;
        private XRTableCell quantityHeaderCell;
        private XRTableCell unitPriceHeaderCell;
        private XRTableCell amountHeaderCell;
        private XRLabel lineItemsTitleLabel;
        private GroupFooterBand lineItemsGroupFooter;
        private XRBarCode barcode;
        private XRTable totalsTable;
        private XRTableRow totalsRow;
        private XRTableCell totalsLabelCell;
        private XRTableCell totalsValueCell;
        private XRTableCell totalsExtraCell;
        private XRTableRow balanceRow;
        private XRTableCell balanceLabelCell;
        private XRTableCell balanceValueCell;
        private XRTableCell balanceExtraCell;
        private XRTableRow paymentRow;
        private XRTableCell paymentCell;
        private XRTable notesTable;
        private XRTableRow notesRow;
        private XRTableCell notesCell;
        private XRTableRow secondNotesRow;
        private XRTableCell secondNotesCell;
        private XRTable addressTable;
        private XRTableRow addressRow;
        private XRTableCell addressLine1Cell;
        private XRTableCell addressLine2Cell;
        private XRTableCell addressLine3Cell;
        private XRTableCell addressLine4Cell;
        private XRTableRow contactRow;
        private XRTableCell contactLabelCell;
        private XRTableCell contactValueCell;
        private XRTableRow vatRow;
        private XRTableCell vatLabelCell;
        private XRTableCell vatValueCell;
        private XRTableRow dueDateRow;
        private XRTableCell dueDateLabelCell;
        private XRTableCell dueDateValueCell;
        private XRLabel footerLabel;
        private XRShape footerShape;
        private XRTable itemsTable;
        private XRTableRow itemsRow;
        private XRTableCell itemCodeCell;
        private XRTableCell itemDescriptionCell;
        private XRTableCell itemQuantityCell;
        private XRTableCell itemUnitPriceCell;
        private XRTableCell itemDiscountCell;
        private XRTableCell itemTaxCell;
        private XRTableCell itemAmountCell;
        private SubBand itemsSubBand;
        private XRTableRow itemsNoteRow;
        private XRTableCell itemsNoteCell;
        private GroupFooterBand itemsGroupFooter;
        private XRLabel itemsTotalLabel;
        private GroupFooterBand summaryGroupFooter;
        private GroupFooterBand pageFooterGroup;
        private XRLabel bankDetailsLabel;
        private XRLabel termsLabel;
        private XRShape headerShape;
        private XRShape totalsShape;
        private XRShape paymentShape;
        private DevExpress.XtraReports.Parameters.Parameter reportParameterOne;
        private DevExpress.XtraReports.Parameters.Parameter reportParameterTwo;
        private XRLabel companyNameLabel;
        private XRPictureBox logoPictureBox;
        private XRPictureBox signaturePictureBox;
        private XRPictureBox stampPictureBox;
        private XRPictureBox qrPictureBox;
        private XRLabel companyAddressLabel;
        private XRLabel companyContactLabel;
        private CalculatedField amountInWordsField;
        private XRRichText termsRichText;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource invoiceDataSource;
        private GroupHeaderBand invoiceHeaderGroup;
        private SubBand headerSubBand;
        private GroupHeaderBand customerGroupHeader;
        private XRTable customerTable;
        private XRTableRow customerRow;
        private XRTableCell customerCell;
        private XRLabel customerNameLabel;
        private XRLabel customerTaxIdLabel;
        private XRTableCell customerCodeCell;
        private XRLabel customerPhoneLabel;
        private XRLabel customerEmailLabel;
        private XRTableCell customerAddressCell;
        private XRTableCell customerCityCell;
        private XRTableCell customerPostcodeCell;
        private XRTableCell customerCountryCell;
        private XRTableCell customerContactCell;
        private GroupHeaderBand invoiceGroupHeader;
        private GroupHeaderBand notesGroupHeader;
        private GroupHeaderBand summaryGroupHeader;
        private XRLabel summaryTitleLabel;
        private XRLabel summaryValueLabel;
        private XRLabel summaryNoteLabel;
        private DevExpress.XtraReports.Parameters.Parameter reportParameterThree;
        private DevExpress.XtraReports.Parameters.Parameter reportParameterFour;
    }
}
