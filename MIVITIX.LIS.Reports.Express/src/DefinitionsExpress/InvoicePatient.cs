/*
 * Defines a patient invoice report layout whose logo can be placed left, right or centre, and
 * which stamps status watermarks onto finished pages. Labels tagged with an invoice status record
 * a watermark in a shared dictionary keyed by page index: red for cancelled or deleted invoices,
 * green quotation text for drafts. A later handler walks the printed pages, stamps each recorded
 * page and then empties the dictionary. A depth counter is raised and reset by two handlers, and a
 * third handler cancels its event once the depth passes one. The watermark recording must run
 * before the page pass, because that pass reads and then clears what was recorded.
 */
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
#region Using Directives
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

using Aoe;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
#endregion

    [ReportArea(area: ReportArea.Billing, needLicense: true, text: "Purchase Module")]
    [ReportTemplate(ReportTypeEnum.InvoiceReport)]
    public partial class InvoicePatient : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        /// <summary>
        /// Pending watermarks keyed by page index. ApplyStatusWatermark fills it as labels print,
        /// and ApplyPageWatermarks reads and then empties it, so entries live only between those
        /// two steps.
        /// </summary>
        private Dictionary<int, WatermarkValues> watermarkByPage;

        /// <summary>
        /// Nesting counter. IncreaseReportDepth adds one per call, ResetReportDepth sets it back to
        /// zero, and CancelWhenNested cancels once it exceeds one.
        /// </summary>
        int reportDepth;

        /// <summary>
        /// Container for designer-created components; Dispose releases it only when disposing is
        /// true.
        /// </summary>
        private IContainer components;
        private DetailBand detailBand;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private XRLabel labelCaption;
        private XRLabel labelSubtitle;
        private XRPictureBox logoPicture;
        private Parameter parameterLogoPath;
        private Parameter parameterPatientId;
        private Parameter parameterInvoiceId;
        private Parameter parameterDateFrom;
        private XRLabel labelPageFooter;
        private XRPageInfo pageInfoNumber;
        private XRPageInfo pageInfoCount;
        private XRLabel labelFooterNote;
        private GroupHeaderBand groupHeaderInvoice;
        private XRLabel labelGroupTitle;
        private DetailReportBand detailReportLines;
        private DetailBand detailLines;
        private DetailReportBand detailReportPayments;
        private DetailBand detailPayments;
        private XRTable tableLines;
        private XRTableRow rowLines;
        private XRTableCell cellLineNo;
        private XRTableCell cellLineCode;
        private XRTableCell cellLineDescription;
        private XRTableCell cellLineAmount;
        private GroupHeaderBand groupHeaderTotals;
        private XRTable tableTotals;
        private XRTableRow rowTotals;
        private XRTableCell cellTotalLabel;
        private XRTableCell cellTotalTax;
        private XRTableCell cellTotalDiscount;
        private XRTableCell cellTotalAmount;
        private XRLabel labelTotalsCaption;
        private GroupHeaderBand groupHeaderPatient;
        private GroupFooterBand groupFooterPatient;
        private XRBarCode barCodeInvoice;
        private XRTable tableSummary;
        private XRTableRow rowSummary;
        private XRTableCell cellSummaryLabel;
        private XRTableCell cellSummaryValue;
        private XRTableCell cellSummaryExtra;
        private XRTableRow rowSummaryTax;
        private XRTableCell cellTaxLabel;
        private XRTableCell cellTaxValue;
        private XRTableCell cellTaxTotal;
        private XRTableRow rowSignature;
        private XRTableCell cellSignature;
        private XRTable tableNotes;
        private XRTableRow rowNote;
        private XRTableCell cellNote;
        private XRTableRow rowNoteExtra;
        private XRTableCell cellNoteExtra;
        private XRTable tableAddress;
        private XRTableRow rowAddress;
        private XRTableCell cellAddressLine1;
        private XRTableCell cellAddressLine2;
        private XRTableCell cellAddressCity;
        private XRTableCell cellAddressPostal;
        private XRTableRow rowContact;
        private XRTableCell cellContactPhone;
        private XRTableCell cellContactEmail;
        private XRTableRow rowBank;
        private XRTableCell cellBankName;
        private XRTableCell cellBankAccount;
        private XRTableRow rowReference;
        private XRTableCell cellReferenceLabel;
        private XRTableCell cellReferenceValue;
        private XRLabel labelReference;
        private XRShape shapeFrame;
        private SubBand subBandFooter;
        private XRTable tableDetails;
        private XRTableRow rowDetail;
        private XRTableCell cellDetailCode;
        private XRTableCell cellDetailName;
        private XRTableCell cellDetailQuantity;
        private XRTableCell cellDetailPrice;
        private XRTableCell cellDetailTotal;
        private XRTableCell cellDetailTax;
        private SubBand subBandNotes;
        private XRTableRow rowNotesFooter;
        private XRTableCell cellNotesFooter;
        private GroupFooterBand groupFooterInvoice;
        private XRLabel labelInvoiceNote;
        private GroupHeaderBand groupHeaderDetails;
        private GroupFooterBand groupFooterDetails;
        private XRLabel labelSignatureCaption;
        private XRShape shapeDivider;
        private XRShape shapeBox;
        private XRShape shapeLine;
        private Parameter parameterPrintDate;
        private Parameter parameterUser;
        private XRPictureBox pictureSignature;
        private XRLabel labelHeaderLeft;
        private XRLabel labelHeaderRight;
        private XRPictureBox pictureStamp;
        private XRPictureBox pictureBarcodeLogo;
        private XRPictureBox pictureWatermark;
        private CalculatedField calculatedFieldAmount;
        private XRRichText richTextComments;
        private ObjectDataSource dataSourceInvoice;
        private XRTable tablePayments;
        private XRTableRow rowPayment;
        private XRTableCell cellPaymentDate;
        private XRLabel labelPaymentTitle;
        private XRLabel labelPaymentNote;
        private XRTableCell cellPaymentMethod;
        private XRTableCell cellPaymentReference;
        private XRTableCell cellPaymentAmount;
        private XRTableCell cellPaymentBalance;
        private XRTableCell cellPaymentStatus;
        private GroupHeaderBand groupHeaderPayments;
        private GroupHeaderBand groupHeaderAdjustments;
        private SubBand subBandAdjustments;
        private XRLabel labelAdjustmentTitle;
        private XRLabel labelAdjustmentNote;
        private Parameter parameterShowDetails;
        private XRRichText richTextFooter;
        private CalculatedField calculatedFieldTax;
        private GroupHeaderBand groupHeaderSummary;

        public InvoicePatient()
        {
            //
            // Required for Designer support
            //
            InitializeComponent();

            // Created after InitializeComponent and never replaced, so every handler shares the
            // same dictionary instance for the life of the report.
            this.watermarkByPage = new Dictionary<int, WatermarkValues>();
        }

        public void SetLogo(DXImage image)
        {
            // The DXImage is cast straight to System.Drawing.Image before assignment. Alignment is
            // set separately below from the LogoPosition parameter.
            logoPicture.Image = (Image) image;

            // The null-conditional chain turns a null parameter or a null value into a null string
            // instead of throwing, and the comparison below then treats it as centred.
            var pos = this.Parameters["LogoPosition"]?.Value?.ToString();

            // Only the exact strings "Left" and "Right" are matched. Null, "Center", any other
            // text, or a different letter case falls through to MiddleCenter.
            logoPicture.ImageAlignment =  pos == "Left" ? ImageAlignment.MiddleLeft :
                 pos == "Right" ? ImageAlignment.MiddleRight :
                ImageAlignment.MiddleCenter;
        }

        /// <summary>
        /// Cancels the event it handles when the depth counter is above one. For example, after two
        /// IncreaseReportDepth calls with no reset the depth is 2 and e.Cancel becomes true; at
        /// depth 0 or 1 the event proceeds.
        /// </summary>
        void CancelWhenNested(object sender, CancelEventArgs e)
        {
            if (reportDepth > 1)
                e.Cancel = true;
        }

        /// <summary>
        /// Stamps recorded watermarks onto the generated pages. It only has an effect after the
        /// pages exist and after ApplyStatusWatermark has filled the dictionary.
        /// </summary>
        void ApplyPageWatermarks(object sender, EventArgs e)
        {  
            var watermarks = this.watermarkByPage;
            foreach (Page page in base.PrintingSystem.Pages)
            {
                // Pages with no entry keep whatever watermark they already have; only matching
                // page indexes are changed.
                if (watermarks.ContainsKey(page.Index))
                {
                    var txt = watermarks[page.Index].Text;
                    // ReportHelper.CreateWatermark builds the watermark from the stored text and
                    // colour, and the result is cast to PageWatermark for AssignWatermark.
                    page.AssignWatermark((PageWatermark) ReportHelper.CreateWatermark(txt, watermarks[page.Index].color));
                }

            }
            // Emptying the shared dictionary after the pass stops entries from one run being
            // stamped onto pages of a later run of the same instance.
            watermarks.Clear();
           
        }

        /// <summary>
        /// Records a watermark for the page the label prints on, based on the label's Tag. Labels
        /// whose Tag is not a BillingInvoiceStatus, or whose status is not Cancelled, Deleted or
        /// Draft, record nothing. For example, a label tagged Cancelled that prints with PageIndex
        /// 2 stores Text "Cancelled" in red under key 2.
        /// </summary>
        private void ApplyStatusWatermark(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e)
        { 
            var label = sender as XRLabel;
            // A sender that is not an XRLabel is ignored.
            if (label == null) return;
            var tag = label.Tag;
            if (tag is   BillingInvoiceStatus)
            {
                var _tag = (BillingInvoiceStatus) tag;
                if (_tag == BillingInvoiceStatus.Cancelled  || _tag == BillingInvoiceStatus.Deleted)
                {
                    var waterMarkInvoiceParams = new WatermarkValues() { Page = e.PageIndex, Text = _tag.ToString(), color = System.Drawing.Color.Red };

                    // The dictionary is keyed by page index, so each page holds at most one entry.
                    // A second Cancelled, Deleted or Draft label that prints on a page which
                    // already has an entry replaces that entry.
                    this.watermarkByPage[e.PageIndex] = waterMarkInvoiceParams;
                }
                else if (_tag == BillingInvoiceStatus.Draft)
                {
                    // Draft invoices are marked in green with the name of
                    // InvoiceBillingStatus.Quotation, not with the Draft name itself.
                    var waterMarkQuotationParams = new WatermarkValues() { Page = e.PageIndex,Text = InvoiceBillingStatus.Quotation.ToString(),
                        color = System.Drawing.Color.Green};

                    this.watermarkByPage[e.PageIndex] = waterMarkQuotationParams;
                }
            }
        }

        /// <summary>
        /// Adds one per call with no upper bound; only ResetReportDepth brings the counter back
        /// down.
        /// </summary>
        private void IncreaseReportDepth(object sender, CancelEventArgs e)
        {
            reportDepth++;
        }

        private void ResetReportDepth(object sender, CancelEventArgs e)
        {
            // Resetting to zero lets CancelWhenNested pass again until IncreaseReportDepth has
            // been called at least twice more.
            reportDepth = 0;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization; base.Dispose runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
