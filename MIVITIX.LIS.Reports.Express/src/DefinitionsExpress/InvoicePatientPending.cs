/*
 * Defines a DevExpress billing report for patient invoices, marked for the Billing report area
 * through its ReportArea attribute. The constructor builds the layout and then creates an empty
 * status map. SetLogo places a supplied image and aligns it from a report parameter. Three print
 * handlers share pageCounter: ResetPageCounter sets it to zero, IncrementPageCounter adds one, and
 * CancelRepeatedPage suppresses a band once the count passes one, so they depend on the reset
 * running before any increments. Dispose releases the component container before base disposal.
 */
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    [ReportArea(Enums.ReportArea.Billing, true, "Purchase Module")]
    public partial class InvoicePatientPending : DevExpress.XtraReports.UI.XtraReport, Aoe.ILogoSettable
    {
        /// <summary>
        /// Keyed by int and created empty in the constructor, so it is non-null once construction
        /// finishes.
        /// </summary>
        private Dictionary<int, InvoiceBillingStatus> billingStatuses;
        /// <summary>
        /// Shared by ResetPageCounter, IncrementPageCounter and CancelRepeatedPage, and changed
        /// only by the first two. Its value only means something relative to the last reset.
        /// </summary>
        private int pageCounter;
        /// <summary>
        /// Holds designer-created components. It is released only in Dispose, which first checks it
        /// for null.
        /// </summary>
        private IContainer components;
        private DetailBand detailBand;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private XRLabel titleLabel;
        private XRLabel subtitleLabel;
        private XRPictureBox logoPictureBox;
        private Parameter startDateParameter;
        private Parameter endDateParameter;
        private Parameter patientIdParameter;
        private Parameter statusParameter;
        private XRLabel footerLabel;
        private XRPageInfo pageInfoFooter;
        private XRPageInfo pageNumberInfo;
        private XRLabel reportTitleLabel;
        private GroupHeaderBand invoiceGroupHeader;
        private XRLabel invoiceGroupLabel;
        private DetailReportBand patientDetailReport;
        private DetailBand patientDetailBand;
        private DetailReportBand invoiceDetailReport;
        private DetailBand invoiceDetailBand;
        private DetailReportBand lineDetailReport;
        private DetailBand lineDetailBand;
        private XRTable lineItemsTable;
        private XRTableRow lineItemsRow;
        private XRTableCell lineItemCell1;
        private XRTableCell lineItemCell2;
        private XRTableCell lineItemCell3;
        private XRTableCell lineItemCell4;
        private GroupHeaderBand lineGroupHeader;
        private XRTable summaryTable;
        private XRTableRow summaryRow;
        private XRTableCell summaryCell1;
        private XRTableCell summaryCell2;
        private XRTableCell summaryCell3;
        private XRTableCell summaryCell4;
        private XRLabel summaryLabel;
        private GroupHeaderBand summaryGroupHeader;
        private GroupFooterBand summaryGroupFooter;
        private XRBarCode barCode;
        private XRTable barCodeTable;
        private XRTableRow barCodeRow;
        private XRTableCell barCodeCell1;
        private XRTableCell barCodeCell2;
        private XRTableCell barCodeCell3;
        private XRTableRow barCodeSecondRow;
        private XRTableCell barCodeSecondRowCell1;
        private XRTableCell barCodeSecondRowCell2;
        private XRTableCell barCodeSecondRowCell3;
        private XRTableRow barCodeThirdRow;
        private XRTableCell barCodeThirdRowCell1;
        private XRTable addressTable;
        private XRTableRow addressRow1;
        private XRTableCell addressRow1Cell1;
        private XRTableRow addressRow2;
        private XRTableCell addressRow2Cell1;
        private XRTable totalsTable;
        private XRTableRow totalsRow;
        private XRTableCell totalsCell1;
        private XRTableCell totalsCell2;
        private XRTableCell totalsCell3;
        private XRTableCell totalsCell4;
        private XRTableRow totalsSecondRow;
        private XRTableCell totalsSecondRowCell1;
        private XRTableCell totalsSecondRowCell2;
        private XRTableRow totalsThirdRow;
        private XRTableCell totalsThirdRowCell1;
        private XRTableCell totalsThirdRowCell2;
        private XRTableRow totalsFourthRow;
        private XRTableCell totalsFourthRowCell1;
        private XRTableCell totalsFourthRowCell2;
        private XRTable footerTable;
        private XRTableRow footerRow;
        private XRTableCell footerCell;
        private XRLabel footerNoteLabel;
        private XRLabel footerAmountLabel;
        private XRTableCell footerCell1;
        private XRTableCell footerCell2;
        private XRTableCell footerCell3;
        private XRTableCell footerCell4;
        private XRTableCell footerCell5;
        private XRLabel signatureLabel;
        private XRShape signatureShape;
        private SubBand signatureSubBand;
        private GroupHeaderBand headerGroupHeader;
        private XRTable headerTable;
        private XRTableRow headerRow;
        private XRTableCell headerCell1;
        private XRTableCell headerCell2;
        private XRTableCell headerCell3;
        private XRTableCell headerCell4;
        private XRTableCell headerCell5;
        private XRTableCell headerCell6;
        private SubBand headerSubBand;
        private XRTableRow headerSubRow;
        private XRTableCell headerSubCell;
        private GroupFooterBand headerGroupFooter;
        private XRLabel headerFooterLabel;
        private GroupHeaderBand detailGroupHeader;
        private GroupFooterBand detailGroupFooter;
        private XRLabel detailGroupLabel;
        private XRShape detailShape1;
        private XRShape detailShape2;
        private XRShape detailShape3;
        private Parameter reportDateParameter;
        private Parameter reportUserParameter;
        private XRPictureBox secondaryPictureBox;
        private XRLabel amountDueLabel;
        private XRLabel balanceLabel;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource invoiceDataSource;
        private XRPictureBox paymentPictureBox1;
        private XRPictureBox paymentPictureBox2;
        private XRPictureBox paymentPictureBox3;
        private XRLabel dueDateLabel;
        private CalculatedField statusCalculatedField;
        private SubBand richTextSubBand;
        private XRRichText noteRichText;
        private Parameter fromDateParameter;
        private Parameter toDateParameter;
        private Parameter providerParameter;
        private Parameter facilityParameter;
        private SubBand notesSubBand;
        private XRRichText notesRichText;
        private SubBand termsSubBand;
        private XRRichText termsRichText;
        private XRLabel termsLabel;
        private XRRichText termsContentRichText;
        private XRRichText balanceRichText;
        private XRLabel remittanceLabel;
        private Parameter includeZeroBalanceParameter;

        public InvoicePatientPending()
        {
            // Runs before the dictionary is assigned, so every layout field is populated by the
            // time any other constructor line runs.
            InitializeComponent();
            this.billingStatuses = new Dictionary<int, InvoiceBillingStatus>();
        }
        /// <summary>
        /// Called by the logo setter interface to place an image in the header picture box and set
        /// its alignment.
        /// </summary>
        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
            this.logoPictureBox.Image = image;
            // Any null along the lookup chain yields null here. That covers a lookup that returns
            // null, a parameter with no value, or a value whose ToString gives null, and each of
            // these falls through to left alignment below.
            var logoAlignment = Parameters[ReportParameterExpress.ReportLogoLocation]?.Value?.ToString();
            // The match is exact and case-sensitive. "Center" gives MiddleCenter and "Right" gives
            // MiddleRight. Anything else, such as "center", "Left" or null, gives MiddleLeft.
            this.logoPictureBox.ImageAlignment = logoAlignment == "Center" ? DevExpress.XtraPrinting.ImageAlignment.MiddleCenter :
                logoAlignment == "Right" ? DevExpress.XtraPrinting.ImageAlignment.MiddleRight :
                DevExpress.XtraPrinting.ImageAlignment.MiddleLeft;
        }
        private void OnBeforeDetailPrint(object sender, CancelEventArgs e)
        {

        }
        /// <summary>
        /// Zeroes the shared counter so that the next run of increments starts counting from the
        /// beginning again.
        /// </summary>
        private void ResetPageCounter(object sender, CancelEventArgs e)
        {
            this.pageCounter = 0;
        }
        /// <summary>
        /// Cancels printing only while the counter is above one. In the sequence reset to 0,
        /// increment to 1, check, the band still prints because 1 &gt; 1 is false. After a second
        /// increment the counter is 2, and the band is suppressed from then until the next reset.
        /// </summary>
        private void CancelRepeatedPage(object sender, CancelEventArgs e)
        {
            {
                // The result depends on whether IncrementPageCounter has run before this check for
                // the current occurrence. If this check runs first, the cut-off moves by one
                // occurrence.
                if (this.pageCounter > 1)
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Each call adds exactly one. Without a reset, the counter keeps growing across the whole
        /// report.
        /// </summary>
        private void IncrementPageCounter(object sender, CancelEventArgs e)
        {
            this.pageCounter++;
        }
        private void OnPrintOnPage(object sender, PrintOnPageEventArgs e)
        {
        }
        private void OnDataBeforeBind(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Follows the standard dispose pattern. Managed components are released only when
        /// disposing is true, and the base class is always called so the report's own resources are
        /// freed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check keeps disposal from failing when no component container was
                // created.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
