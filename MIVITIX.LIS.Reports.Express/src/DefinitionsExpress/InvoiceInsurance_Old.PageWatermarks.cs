/*
 * Defines a DevExpress invoice report that can take a logo image and can stamp status watermarks
 * onto individual pages after they are laid out. The work takes two steps over one shared
 * dictionary keyed by page index. AddPageWatermark runs as a label is placed on a page and records
 * the text and colour that the label's billing status calls for. ApplyPageWatermarks then walks
 * the finished pages, assigns a watermark to each recorded page and empties the dictionary. A
 * separate counter is reset, incremented and checked by three cancelable handlers, so a band can
 * be suppressed once the counter has passed one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using DevExpress.Drawing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    [ReportArea(ReportArea.Billing, true, "Purchase Module")]
    public partial class InvoiceInsurance_Old : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        /// <summary>
        /// Maps a zero-based page index to the watermark for that page. It holds at most one entry
        /// per page, because Dictionary.Add throws ArgumentException on a repeated key.
        /// </summary>
        private readonly Dictionary<int, WatermarkValues> pageWatermarks;
        /// <summary>
        /// Shared by ResetPageCount, IncrementPageCount and CancelExtraPages. Its value depends on
        /// the order in which the report raises those handlers.
        /// </summary>
        private int pageCount;
        /// <summary>
        /// Container whose components are released in Dispose. It may be null, and Dispose checks
        /// for that.
        /// </summary>
        private IContainer components;
        private DetailBand detailBand;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private XRLabel labelHeaderLeft;
        private XRLabel labelHeaderRight;
        private XRPictureBox pictureLogo;
        private Parameter parameterInvoiceId;
        private Parameter parameterPatientName;
        private Parameter parameterAmount;
        private Parameter parameterDueDate;
        private XRLabel labelSubtitle;
        private XRPageInfo pageInfoNumber;
        private XRPageInfo pageInfoDate;
        private XRLabel labelFooter;
        private GroupHeaderBand groupHeaderInvoice;
        private XRLabel labelGroupTitle;
        private XRLabel labelGroupNote;
        private DetailReportBand detailReportFirst;
        private DetailBand detailBandFirst;
        private DetailReportBand detailReportSecond;
        private DetailBand detailBandSecond;
        private DetailReportBand detailReportThird;
        private DetailBand detailBandThird;
        private XRTable tableInsurance;
        private XRTableRow rowInsurance;
        private XRTableCell cellInsuranceName;
        private XRTableCell cellInsuranceNumber;
        private XRTableCell cellInsuranceAmount;
        private XRTableCell cellInsuranceDate;
        private GroupHeaderBand groupHeaderPayer;
        private XRTable tablePayer;
        private XRTableRow rowPayer;
        private XRTableCell cellPayerName;
        private XRTableCell cellPayerCode;
        private XRTableCell cellPayerAmount;
        private XRTableCell cellPayerDate;
        private XRLabel labelPayerTitle;
        private GroupHeaderBand groupHeaderService;
        private GroupFooterBand groupFooterService;
        private XRBarCode barcodeInvoice;
        private XRTable tableServiceTotals;
        private XRTableRow rowServiceTotals;
        private XRTableCell cellServiceTotalOne;
        private XRTableCell cellServiceTotalTwo;
        private XRTableCell cellServiceTotalThree;
        private XRTableRow rowServiceSummary;
        private XRTableCell cellServiceSummaryOne;
        private XRTableCell cellServiceSummaryTwo;
        private XRTableCell cellServiceSummaryThree;
        private XRTableRow rowServiceDetail;
        private XRTableCell cellServiceDetail;
        private XRTable tableDiagnosis;
        private XRTableRow rowDiagnosis;
        private XRTableCell cellDiagnosisCode;
        private XRTableRow rowDiagnosisDescription;
        private XRTableCell cellDiagnosisText;
        private XRTable tableProcedure;
        private XRTableRow rowProcedure;
        private XRTableCell cellProcedureCode;
        private XRTableCell cellProcedureDate;
        private XRTableCell cellProcedureDoctor;
        private XRTableCell cellProcedureFee;
        private XRTableRow rowProcedureTotal;
        private XRTableCell cellProcedureTotalLabel;
        private XRTableCell cellProcedureTotalValue;
        private XRTableRow rowNotes;
        private XRTableCell cellNotesLabel;
        private XRTableCell cellNotesValue;
        private XRTableRow rowFooter;
        private XRTableCell cellFooterLabel;
        private XRTableCell cellFooterValue;
        private XRTable tableFooter;
        private XRTableRow rowFooterTotal;
        private XRTableCell cellFooterTotal;
        private XRLabel labelFooterLeft;
        private XRLabel labelFooterRight;
        private XRTableCell cellSummaryOne;
        private XRTableCell cellSummaryTwo;
        private XRTableCell cellSummaryThree;
        private XRTableCell cellSummaryFour;
        private XRTableCell cellSummaryFive;
        private XRLabel labelSummary;
        private XRShape shapeDivider;
        private SubBand subBandDetails;
        private GroupHeaderBand groupHeaderDetails;
        private XRTable tableDetails;
        private XRTableRow rowDetails;
        private XRTableCell cellDetailOne;
        private XRTableCell cellDetailTwo;
        private XRTableCell cellDetailThree;
        private XRTableCell cellDetailFour;
        private XRTableCell cellDetailFive;
        private XRTableCell cellDetailSix;
        private SubBand subBandExtra;
        private XRTableRow rowExtra;
        private XRTableCell cellExtra;
        private GroupFooterBand groupFooterDetails;
        private XRLabel labelDetailsFooter;
        private GroupHeaderBand groupHeaderExtra;
        private GroupFooterBand groupFooterExtra;
        private XRLabel labelExtraFooter;
        private XRShape shapeBorderTop;
        private XRShape shapeBorderMiddle;
        private XRShape shapeBorderBottom;
        private Parameter parameterReportDate;
        private Parameter parameterReportNumber;
        private XRPictureBox pictureSignature;
        private XRLabel labelSignature;
        private XRLabel labelSignatureName;
        private ObjectDataSource invoiceDataSource;
        private XRPictureBox pictureWatermarkOne;
        private XRPictureBox pictureWatermarkTwo;
        private XRPictureBox pictureWatermarkThree;
        private CalculatedField fieldDiscount;
        private XRLabel labelWatermarkText;
        private XRRichText richTextNotes;
        private XRRichText richTextTerms;

        public InvoiceInsurance_Old()
        {
            InitializeComponent();
            // Filled by AddPageWatermark and cleared by ApplyPageWatermarks once applied, so a
            // second CreateDocument on the same instance starts from an empty dictionary.
            pageWatermarks = new Dictionary<int, WatermarkValues>();
        }

        /// <summary>
        /// Implements ILogoSettable by handing the image straight to the logo picture box. The
        /// image appears in every later rendering of the report.
        /// </summary>
        public void SetLogo(DXImage image)
        {
            pictureLogo.Image = image;
        }

        private void IgnoreBeforePrint(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Returns the counter to zero, so the next increments are counted from a fresh start.
        /// </summary>
        private void ResetPageCount(object sender, CancelEventArgs e)
        {
            pageCount = 0;
        }

        /// <summary>
        /// Cancels the band only after two or more increments since the last reset. With pageCount
        /// at 0 or 1 the band prints; once the counter reaches 2 it is skipped.
        /// </summary>
        private void CancelExtraPages(object sender, CancelEventArgs e)
        {
            if (pageCount > 1)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Each call adds one. The counter never wraps in practice, because ResetPageCount sets it
        /// back to zero.
        /// </summary>
        private void IncrementPageCount(object sender, CancelEventArgs e)
        {
            pageCount += 1;
        }

        /// <summary>
        /// The sender must be an XRLabel whose Tag holds an InvoiceBillingStatus. Any other sender
        /// makes the 'as' cast yield null and the member access throw, and any other Tag type fails
        /// the enum cast.
        /// </summary>
        private void AddPageWatermark(object sender, PrintOnPageEventArgs e)
        {
            InvoiceBillingStatus billingStatus = (InvoiceBillingStatus)(sender as XRLabel).Tag;

            // Cancelled and Emptied share one red watermark whose text is the status name itself.
            // For example, a Cancelled label on page index 2 records entry 2 with the text
            // "Cancelled" in red.
            if (billingStatus == InvoiceBillingStatus.Cancelled || billingStatus == InvoiceBillingStatus.Emptied)
            {
                var dictionaryValues = new WatermarkValues
                {
                    Page = e.PageIndex,
                    Text = billingStatus.ToString(),
                    color = Color.Red
                };
                // Throws if this page index already has an entry, for instance when two tagged
                // labels with a watermarking status print on the same page.
                pageWatermarks.Add(e.PageIndex, dictionaryValues);
            }
            else if (billingStatus == InvoiceBillingStatus.Approved)
            {
                var dictionaryValues = new WatermarkValues
                {
                    Page = e.PageIndex,
                    Text = InvoiceBillingStatus.Approved.ToString(),
                    color = Color.Green
                };
                pageWatermarks.Add(e.PageIndex, dictionaryValues);
            }
        }

        /// <summary>
        /// Must run after the document's pages exist, because it reads PrintingSystem.Pages. It can
        /// only find entries that AddPageWatermark recorded during that same layout pass.
        /// </summary>
        private void ApplyPageWatermarks(object sender, EventArgs e)
        {
            foreach (DevExpress.XtraPrinting.Page currentPage in PrintingSystem.Pages)
            {
                // Page.Index and PrintOnPageEventArgs.PageIndex are both zero-based, so the keys
                // recorded earlier line up with the pages here. A page with no entry keeps
                // whatever watermark it already had.
                if (pageWatermarks.ContainsKey(currentPage.Index))
                {
                    string text = pageWatermarks[currentPage.Index].Text;
                    // ReportHelper.CreateWatermark builds the watermark from the stored text and
                    // colour. AssignWatermark then applies it to this page alone, not to the whole
                    // document.
                    currentPage.AssignWatermark(ReportHelper.CreateWatermark(text, pageWatermarks[currentPage.Index].color));
                }
            }
            // Clearing after the loop means a later layout pass on the same instance cannot
            // inherit watermarks or clash on keys in Add.
            pageWatermarks.Clear();
        }

        /// <summary>
        /// Follows the standard dispose pattern. Designer components are released only on an
        /// explicit Dispose, not from a finalizer. The base XtraReport cleanup always runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
