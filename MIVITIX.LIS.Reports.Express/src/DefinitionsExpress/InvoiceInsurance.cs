/*
 * Builds an insurance billing invoice report and stamps each printed page with a watermark that
 * reflects the invoice status. A status label's print-on-page handler records a text and colour
 * for each page whose status is Cancelled, Pending or Paid, in a dictionary keyed by page index.
 * Once pages exist, a document-level handler walks the printing system's pages, assigns a
 * watermark to every recorded page and empties the dictionary. A separate page counter is zeroed,
 * raised and then checked by three cancellable handlers, and the check cancels printing once the
 * counter is above one. SetLogo places an externally supplied logo image, aligned by a report
 * parameter.
 */
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Aoe;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System.Drawing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    [ReportArea(ReportArea.Billing, true, "Purchase Module")]
    public partial class InvoiceInsurance : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        /// <summary>
        /// Page index to watermark text and colour, filled while pages print and read once all
        /// pages exist.
        /// </summary>
        private Dictionary<int, WatermarkValues> watermarks;
        /// <summary>
        /// Shared by the reset, increment and cancel handlers, so it only means something when
        /// reset comes before the increments it is meant to count.
        /// </summary>
        private int pageCounter;
        /// <summary>
        /// Disposed together with the report in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        private DetailBand detailBand;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private XRLabel invoiceNumberLabel;
        private XRLabel invoiceTotalLabel;
        private XRPictureBox logoPictureBox;
        private Parameter invoiceIdParameter;
        private Parameter companyNameParameter;
        private Parameter policyNumberParameter;
        private Parameter printDateParameter;
        private XRLabel footerLabel;
        private XRPageInfo pageNumberInfo;
        private XRPageInfo pageCountInfo;
        private XRLabel reportTitleLabel;
        private GroupHeaderBand invoiceGroupHeader;
        private XRLabel groupHeaderLabel;
        private DetailReportBand insuranceDetailReport;
        private DetailBand insuranceDetailBand;
        private DetailReportBand coverageDetailReport;
        private DetailBand coverageDetailBand;
        private XRTable coverageTable;
        private XRTableRow coverageHeaderRow;
        private XRTableCell coverageCell1;
        private XRTableCell coverageCell2;
        private XRTableCell coverageCell3;
        private XRTableCell coverageCell4;
        private GroupHeaderBand premiumGroupHeader;
        private XRTable premiumTable;
        private XRTableRow premiumRow;
        private XRTableCell premiumCell1;
        private XRTableCell premiumCell2;
        private XRTableCell premiumCell3;
        private XRTableCell premiumCell4;
        private XRLabel premiumLabel;
        private GroupHeaderBand taxGroupHeader;
        private GroupFooterBand taxGroupFooter;
        private XRBarCode invoiceBarCode;
        private XRTable totalsTable;
        private XRTableRow totalsRow;
        private XRTableCell totalsCell1;
        private XRTableCell totalsCell2;
        private XRTableCell totalsCell3;
        private XRTableRow discountRow;
        private XRTableCell discountCell1;
        private XRTableCell discountCell2;
        private XRTableCell discountCell3;
        private XRTableRow taxRow;
        private XRTableCell taxCell;
        private XRTable feesTable;
        private XRTableRow feesHeaderRow;
        private XRTableCell feesHeaderCell;
        private XRTableRow feesRow;
        private XRTableCell feesCell;
        private XRTable claimsTable;
        private XRTableRow claimsHeaderRow;
        private XRTableCell claimsCell1;
        private XRTableCell claimsCell2;
        private XRTableCell claimsCell3;
        private XRTableCell claimsCell4;
        private XRTableRow claimsRow;
        private XRTableCell claimsRowCell1;
        private XRTableCell claimsRowCell2;
        private XRTableRow adjustmentRow;
        private XRTableCell adjustmentCell1;
        private XRTableCell adjustmentCell2;
        private XRTableRow balanceRow;
        private XRTableCell balanceCell1;
        private XRTableCell balanceCell2;
        private XRLabel balanceLabel;
        private XRShape balanceShape;
        private SubBand adjustmentSubBand;
        private XRTable adjustmentTable;
        private XRTableRow adjustmentDetailRow;
        private XRTableCell adjustmentDetailCell1;
        private XRTableCell adjustmentDetailCell2;
        private XRTableCell adjustmentDetailCell3;
        private XRTableCell adjustmentDetailCell4;
        private XRTableCell adjustmentDetailCell5;
        private XRTableCell adjustmentDetailCell6;
        private SubBand lineItemSubBand;
        private XRTableRow lineItemRow;
        private XRTableCell lineItemCell;
        private GroupFooterBand invoiceGroupFooter;
        private XRLabel invoiceFooterLabel;
        private GroupHeaderBand summaryGroupHeader;
        private GroupFooterBand summaryGroupFooter;
        private XRLabel summaryLabel;
        private XRShape summaryShapeTop;
        private XRShape summaryShapeMiddle;
        private XRShape summaryShapeBottom;
        private Parameter statementDateParameter;
        private Parameter accountNumberParameter;
        private XRPictureBox signaturePictureBox;
        private XRLabel signatureLabel;
        private XRLabel dueDateLabel;
        private XRPictureBox watermarkPictureBox;
        private XRPictureBox footerPictureBox;
        private XRPictureBox sealPictureBox;
        private CalculatedField amountDueField;
        private XRRichText notesRichText;
        private XRTable remarksTable;
        private XRTableRow remarksRow;
        private XRTableCell remarksCell1;
        private XRLabel remarksLabel;
        private XRLabel remarksTitleLabel;
        private XRTableCell remarksValueCell;
        private XRTableCell remarksCell2;
        private XRTableCell remarksCell3;
        private XRTableCell remarksCell4;
        private XRTableCell remarksCell5;
        private GroupHeaderBand remarksGroupHeader;
        private GroupHeaderBand paymentGroupHeader;
        private SubBand paymentSubBand;
        private XRLabel paymentLabel;
        private ObjectDataSource invoiceDataSource;
        private Parameter invoiceNumberParameter;
        private XRRichText termsRichText;

        public InvoiceInsurance()
        {
            InitializeComponent();
            // Created after InitializeComponent and emptied once its entries have been applied,
            // so each build of the same instance starts with no entries.
            watermarks = new Dictionary<int, WatermarkValues>();
        }

        /// <summary>
        /// Shows the given image in the logo box and picks its horizontal alignment from the
        /// param_LogoAlignment report parameter.
        /// </summary>
        public void SetLogo(DevExpress.Drawing.DXImage image)
        {

            logoPictureBox.Image = (Image)image;

            // A missing parameter or a null value gives a null string here, which the next line
            // treats as centred.
            string a = Parameters["param_LogoAlignment"]?.Value?.ToString();
            // The comparison is case-sensitive: "Left" gives MiddleLeft and "Right" gives
            // MiddleRight, while "left", an empty string or null all fall through to MiddleCenter.
            logoPictureBox.ImageAlignment = a == "Left" ? ImageAlignment.MiddleLeft : (a == "Right" ? ImageAlignment.MiddleRight : ImageAlignment.MiddleCenter);
        }

        /// <summary>
        /// Lets the element it handles print while the counter is 0 or 1 and cancels it from the
        /// second increment on.
        /// </summary>
        private void CancelRepeatedPrint(object sender, CancelEventArgs e)
        {
            // For example, after one increment the counter is 1 and printing goes ahead; after two
            // it is 2, so it is cancelled until ResetPageCounter sets it back to 0.
            if (pageCounter > 1)
                e.Cancel = true;

        }

        /// <summary>
        /// Needs the full page collection, so it only has an effect after the document has been
        /// built and the status labels have filled the dictionary.
        /// </summary>
        private void ApplyWatermarks(object sender, EventArgs e)
        {
            foreach (Page page in this.PrintingSystem.Pages)
            {
                // Page.Index is zero-based, the same numbering that e.PageIndex supplies when the
                // entries are recorded, so the keys line up. Pages with no entry keep whatever
                // watermark they already had.
                if (watermarks.ContainsKey(page.Index))
                {
                    string value = watermarks[page.Index].Text;
                    // The watermark text and colour both come from the entry recorded for this
                    // page.
                    page.AssignWatermark((PageWatermark)ReportHelper.CreateWatermark(value, watermarks[page.Index].color));
                }
            }
            watermarks.Clear();
        }

        /// <summary>
        /// Records a watermark for the page the status label lands on, based on the status stored
        /// in that label's Tag.
        /// </summary>
        private void ApplyStatusWatermark(object sender, PrintOnPageEventArgs e)
        {
            XRLabel xTemp = sender as XRLabel;
            // A sender that is not an XRLabel records nothing.
            if (xTemp == null)
                return;

            BillingInvoiceStatus status;

            // A null Tag, or a Tag of any other type, also records nothing for the page.
            if (xTemp.Tag is BillingInvoiceStatus)
            {
                status = (BillingInvoiceStatus)xTemp.Tag;
                // Cancelled and Pending both use red, and the watermark text is the status name
                // itself.
                if (status == BillingInvoiceStatus.Cancelled || status == BillingInvoiceStatus.Pending)
                {
                    var values = new WatermarkValues()
                    {
                        Page = e.PageIndex,
                        Text = status.ToString(),
                        color = System.Drawing.Color.Red
                    };
                    // A later status label printed on the same page replaces the earlier entry.
                    watermarks[e.PageIndex] = values;
                }
                else
              if (status == BillingInvoiceStatus.Paid)
                {
                    // Paid uses green, and its text is taken from the Paid member of
                    // InvoiceBillingStatus rather than from the label's status. Any other status
                    // adds nothing and leaves an earlier entry for the page in place.
                    var values = new WatermarkValues()
                    {
                        Page = e.PageIndex,
                        Text = InvoiceBillingStatus.Paid.ToString(),
                        color = System.Drawing.Color.Green,

                    };
                    watermarks[e.PageIndex] = values;
                }
            }
        }

        /// <summary>
        /// Adds one each time it is raised, so the count is the number of times it has fired since
        /// the last reset.
        /// </summary>
        private void IncrementPageCounter(object sender, CancelEventArgs e)
        {
            pageCounter = pageCounter + 1;
        }

        /// <summary>
        /// Sets the counter back to 0, which lets CancelRepeatedPrint allow printing again.
        /// </summary>
        private void ResetPageCounter(object sender, CancelEventArgs e)
        {
            pageCounter = 0;
        }

        /// <summary>
        /// Frees the designer component container before the base report releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
