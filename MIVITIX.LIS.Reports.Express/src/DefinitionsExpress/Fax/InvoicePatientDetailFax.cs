/*
 * Builds a patient invoice detail report for fax and stamps status watermarks onto the finished
 * pages. While pages print, status labels record a watermark entry keyed by page index in a shared
 * dictionary, and AssignWatermarksToPages later walks the generated pages, applies each recorded
 * watermark and empties the dictionary. A separate nestingDepth counter is raised by
 * IncrementNestingDepth, zeroed by ResetNestingDepth and read by CancelNestedDetailPrinting to
 * suppress details nested more than one level deep. The counter is only meaningful if the reset
 * runs before the increments it should count.
 */
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.DataAccess.ObjectBinding;
using Aoe;


namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    /// <summary>
    /// Fax report with the details of a patient's invoice.
    /// </summary>
    [ReportTemplate(MIVITIX.Core.Shared.Enums.ReportTypeEnum.BillingLabToClient)]
    [ReportArea(ReportArea.Billing, true, "Purchase Module")]
    public partial class InvoicePatientDetailFax : XtraReport, ILogoSettable
    {
        /// <summary>
        /// List of watermarks to apply, one per page.
        /// </summary>
        private Dictionary<int,WatermarkValues> watermarkByPage;

        /// <summary>
        /// Nesting depth of the detail being printed.
        /// </summary>
        private int nestingDepth;

        /// <summary>
        /// Container for design-time components; Dispose releases it along with the report.
        /// </summary>
        private IContainer components;
        private DetailBand invoiceDetailBand;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private XRLabel titleLabel;
        private XRLabel subtitleLabel;
        private Parameter invoiceIdParameter;
        private Parameter statusParameter;
        private Parameter startDateParameter;
        private Parameter endDateParameter;
        private XRLabel footerLabel;
        private XRPageInfo pageNumberInfo;
        private XRPageInfo pageCountInfo;
        private XRLabel headerLabel;
        private GroupHeaderBand patientGroupHeader;
        private XRLabel patientNameLabel;
        private XRLabel patientIdLabel;
        private DetailReportBand patientDetailReport;
        private DetailBand patientDetailBand;
        private DetailReportBand testDetailReport;
        private DetailBand testDetailBand;
        private XRTable testTable;
        private XRTableRow testHeaderRow;
        private XRTableCell testCodeCell;
        private XRTableCell testNameCell;
        private XRTableCell testResultCell;
        private XRTableCell testUnitCell;
        private GroupHeaderBand testGroupHeader;
        private XRTable chargeTable;
        private XRTableRow chargeHeaderRow;
        private XRTableCell chargeCodeCell;
        private XRTableCell chargeDescriptionCell;
        private XRTableCell chargeQuantityCell;
        private XRTableCell chargeAmountCell;
        private XRLabel chargeGroupLabel;
        private GroupHeaderBand chargeGroupHeader;
        private GroupFooterBand chargeGroupFooter;
        private XRBarCode barcode;
        private XRTable summaryTable;
        private XRTableRow summaryHeaderRow;
        private XRTableCell summaryLabelCell;
        private XRTableCell summaryValueCell;
        private XRTableCell summaryTaxCell;
        private XRTableRow summaryDetailRow;
        private XRTableCell summaryDiscountCell;
        private XRTableCell summaryTotalCell;
        private XRTableCell summaryBalanceCell;
        private XRTableRow paymentRow;
        private XRTableCell paymentCell;
        private XRLabel paymentLabel;
        private SubBand patientSubBand;
        private XRTable diagnosisTable;
        private XRTableRow diagnosisHeaderRow;
        private XRTableCell diagnosisCodeCell;
        private XRTableCell diagnosisNameCell;
        private XRTableCell diagnosisDateCell;
        private XRTableCell diagnosisStatusCell;
        private XRTableCell diagnosisNotesCell;
        private XRTableCell diagnosisFlagCell;
        private SubBand doctorSubBand;
        private XRTableRow doctorRow;
        private XRTableCell doctorNameCell;
        private GroupFooterBand doctorGroupFooter;
        private XRLabel doctorLabel;
        private GroupHeaderBand doctorGroupHeader;
        private GroupFooterBand patientGroupFooter;
        private XRLabel patientFooterLabel;
        private Parameter reportDateParameter;
        private Parameter reportTitleParameter;
        private XRLabel totalLabel;
        private XRLabel balanceLabel;
        private CalculatedField totalAmountField;
        private XRRichText notesRichText;
        private ObjectDataSource invoiceDataSource;
        private XRTable invoiceTable;
        private XRTableRow invoiceHeaderRow;
        private XRTableCell invoiceHeaderCell;
        private XRLabel invoiceNumberLabel;
        private XRLabel invoiceDateLabel;
        private XRTableCell invoiceTotalCell;
        private XRTableCell invoicePaidCell;
        private XRTableCell invoiceDueCell;
        private XRTableCell invoiceStatusCell;
        private XRTableCell invoiceNoteCell;
        private GroupHeaderBand invoiceGroupHeader;
        private GroupHeaderBand secondaryGroupHeader;
        private SubBand secondarySubBand;
        private XRLabel orderNumberLabel;
        private XRLabel collectedDateLabel;
        private XRLabel specimenLabel;
        private Parameter patientIdParameter;
        private Parameter visitIdParameter;
        private XRTable orderTable;
        private XRTableRow orderHeaderRow;
        private XRTableCell orderCodeCell;
        private XRTableCell orderNameCell;
        private XRTableRow orderDetailRow;
        private XRTableCell orderQuantityCell;
        private XRTableCell orderPriceCell;
        private XRTableRow orderFooterRow;
        private XRTableCell orderTotalCell;
        private XRTableCell orderDiscountCell;
        private XRTableRow resultRow;
        private XRTableCell resultCodeCell;
        private XRTableCell resultValueCell;

        /// <summary>
        /// Instantiate a Report based on the type
        /// </summary>
        public InvoicePatientDetailFax()
        {
            // The watermark dictionary is created here so that every later handler can index into
            // it without a null check.
            InitializeReport();
            watermarkByPage = new Dictionary<int, WatermarkValues>();
        }

        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
        }

        /// <summary>
        /// Cancels printing of a detail nested deeper than one level.
        /// </summary>
        private void CancelNestedDetailPrinting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Depths 0 and 1 print and anything above is cancelled, so after a reset to 0 followed
            // by two increments the depth is 2 and that detail is skipped.
            if (nestingDepth > 1)
            {
                // Setting Cancel skips this band's output for the current pass only, and the
                // counter stays as it is until a reset.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Draw watermark on all page
        /// </summary>
        private void AssignWatermarksToPages(object sender, EventArgs e)
        {
            // Runs over the generated pages and matches each page's Index against the PageIndex
            // keys stored by RecordStatusWatermark, so a watermark lands only on a page whose
            // index was recorded.
            foreach (DevExpress.XtraPrinting.Page pg in PrintingSystem.Pages)
                if (watermarkByPage.ContainsKey(pg.Index))
                {
                    // A page with no recorded entry is passed over and keeps whatever watermark it
                    // already had.
                    string? text = watermarkByPage[pg.Index].Text;
                    // Text and color both come from the stored entry, so the one page gets a
                    // single watermark built from the last status recorded for it.
                    pg.AssignWatermark(ReportHelper.CreateWatermark(text,watermarkByPage[pg.Index].color));
                }
            // Clearing after the pages are stamped keeps entries from one document build from
            // being applied to the pages of a later rebuild.
            watermarkByPage.Clear();
        }

        /// <summary>
        /// This method is used to set up the watermark page that will indicate the status of invoice.
        /// </summary>
        /// <param name="sender">component of visual studio</param>
        /// <param name="e">Event</param>
        private void RecordStatusWatermark(object? sender, PrintOnPageEventArgs e)
        {
            // Only XRLabel senders are handled, and any other control that raises this event
            // returns with no entry recorded.
            XRLabel? component = sender as XRLabel;

            if (component == null)
            {
                return;
            }

            // The invoice status is read from the label's Tag rather than its text, so the label
            // has to carry the enum value itself.
            object? objStatus = component.Tag;

            // A Tag holding a string, a number or null fails this pattern match and adds no
            // watermark.
            if (objStatus is MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus bis)
            {
                // Only the three statuses below record an entry, and any other status leaves the
                // page without one unless another label on that page recorded it.
                switch (bis)
                {
                    // Cancelled and Deleted invoices print their own enum name as the watermark
                    // text, for example "Cancelled", in dark gray.
                    case MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Cancelled:
                    case MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Deleted:
                        // A second status label that prints on a page which already has an entry,
                        // for example two invoices sharing one page, replaces that entry. The last
                        // status recorded for a page is the one whose watermark is kept.
                        watermarkByPage[e.PageIndex] = new WatermarkValues() { Page = e.PageIndex, Text=bis.ToString(), color = System.Drawing.Color.DarkGray };
                        break;
                    case MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Open:
                        // An Open invoice is labelled with the Preliminary name from a different
                        // enum, so the text on the page differs from the underlying status name.
                        watermarkByPage[e.PageIndex] = new WatermarkValues() { Page = e.PageIndex, Text = MIVITIX.Core.Shared.Enums.InvoiceBillingStatus.Preliminary.ToString(), color = System.Drawing.Color.DarkGray };
                        break;
                }
            }
        }

        /// <summary>
        /// Increases the nesting depth when a nested detail starts printing.
        /// </summary>
        private void IncrementNestingDepth(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The counter is never decremented, so each nested detail start keeps adding to it
            // until ResetNestingDepth sets it back to zero.
            nestingDepth++;
        }

        /// <summary>
        /// Resets the nesting depth to 0.
        /// </summary>
        private void ResetNestingDepth(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Zeroing the counter lets the next run of details print again after deeper levels
            // were cancelled.
            nestingDepth = 0;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container can be null when no design-time component needed one, which
            // is why it is checked before disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base report is disposed on every call, whether or not disposing is true and
            // whether or not a container exists.
            base.Dispose(disposing);
        }
    }
}
