/*
 * Builds an invoice report that shows a logo, with its alignment taken from a report parameter,
 * and stamps a status watermark on each page. The watermark is made in two steps that share the
 * watermarkValues dictionary. First, AssignBandWatermark runs as a status label prints on a page
 * and records a red entry for Void or Corrected, or a green entry for Paid, under that page's
 * index. Then ApplyPageWatermarks walks the finished pages, stamps each recorded entry and empties
 * the dictionary. So ApplyPageWatermarks must run after the status labels have printed, or those
 * pages get no watermark.
 */
using System;
using System.Collections.Generic;
using Aoe;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using Shared = MIVITIX.Core.Shared;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// DevExpress Template
    /// SystemName: InvoicePerDiemAdvanced
    /// </summary>
    [ReportArea(Enums.ReportArea.Billing, true, "Purchase Module")]
    [ReportTemplate(Shared.Enums.ReportTypeEnum.InvoicePerDiemAdvanced)]
    public partial class InvoicePerDiemAdvanced : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        /// <summary>
        /// Holds pending watermarks keyed by page index. The key is PrintOnPageEventArgs.PageIndex
        /// when an entry is recorded and is matched against Page.Index when it is applied, so each
        /// page holds at most one entry.
        /// </summary>
        private Dictionary<int, MIVITIX.LIS.Reports.Express.ViewModels.Base.WatermarkValues> watermarkValues;
        private int pageNumber;

        public InvoicePerDiemAdvanced()
        {
            InitializeComponent();
            // Created empty here; ApplyPageWatermarks empties it after each pass.
            this.watermarkValues = new Dictionary<int, Express.ViewModels.Base.WatermarkValues>();
        }

        /// <summary>
        /// Implements ILogoSettable by putting the image into logoPicture and choosing its
        /// alignment from the Invoice_LogoAlignment parameter.
        /// </summary>
        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
            logoPicture.Image = image;
            // If the parameter or its value is missing, alignment is null and the logo is
            // centered. The match is case-sensitive, so "left" gives MiddleLeft but "Left" falls
            // through to MiddleCenter.
            string alignment = Parameters["Invoice_LogoAlignment"]?.Value?.ToString();
            if (alignment == "left")
            {
                logoPicture.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleLeft;
            }
            else if (alignment == "right")
            {
                logoPicture.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleRight;
            }
            else
            {
                logoPicture.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
            }
        }

        #region WaterMark

        private void OnPageHeaderPrinting(object sender, PrintOnPageEventArgs e)
        {
        }

        /// <summary>
        /// Applies the entries recorded by AssignBandWatermark to the pages of the generated
        /// document.
        /// </summary>
        private void ApplyPageWatermarks(object sender, EventArgs e)
        {
            foreach (DevExpress.XtraPrinting.Page page in PrintingSystem.Pages)
            {
                // A page with no recorded entry gets no watermark from this method.
                if(watermarkValues.ContainsKey(page.Index))
                {
                    var wmark = watermarkValues[page.Index].Text;
                    // The recorded text and color go to ReportHelper.CreateWatermark. For example,
                    // an entry of {Text = "Void", color = Red} recorded for page index 2 stamps a
                    // red Void watermark on the page whose Index is 2.
                    page.AssignWatermark(ReportHelper.CreateWatermark(wmark, watermarkValues[page.Index].color));
                }
            }
            // Clearing the dictionary after the loop means entries from one document build cannot
            // stamp pages of a later build.
            watermarkValues.Clear();
        }

        /// <summary>
        /// For each page this code will fire and record a watermark for the invoice status held in the label's tag.
        /// </summary>
        private void AssignBandWatermark(object sender, PrintOnPageEventArgs e)
        {
            // Only XRLabel senders carry a status, so this handler does nothing for any other
            // control.
            if (!(sender is XRLabel label))
            {
                return;
            }

            // The label's Tag must hold a boxed BillingInvoiceStatus value, because the direct
            // cast requires exactly that type.
            Shared.Enums.Transactions.BillingInvoiceStatus invStatus = (Shared.Enums.Transactions.BillingInvoiceStatus)label.Tag;
            // Void and Corrected share the red color, and the text is the enum member's name, such
            // as "Corrected".
            if (invStatus == Shared.Enums.Transactions.BillingInvoiceStatus.Void || invStatus == Shared.Enums.Transactions.BillingInvoiceStatus.Corrected)
            {
                var e1 = new WatermarkValues
                {
                    Page = e.PageIndex,
                    Text = invStatus.ToString(),
                    color = System.Drawing.Color.Red
                };
                // A later status label on an already recorded page index replaces the earlier
                // entry; ApplyPageWatermarks clears the dictionary after each pass.
                this.watermarkValues[e.PageIndex] = e1;
            }
            else if ((invStatus == Shared.Enums.Transactions.BillingInvoiceStatus.Paid))
            {
                var e1 = new WatermarkValues
                {
                    Page = e.PageIndex,
                    Text = Shared.Enums.InvoiceBillingStatus.Paid.ToString(),
                    color = System.Drawing.Color.Green
                };
                // As in the Void and Corrected branch, this overwrites any earlier entry for the
                // same page index.
                this.watermarkValues[e.PageIndex] = e1;
            }
        }
        #endregion

        #region Code.generated.by.designer

        /// <summary>
        /// The container whose contents are released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DetailBand detailBand;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private XRLabel labelTitle;
        private XRLabel labelSubtitle;
        private XRPictureBox logoPicture;
        private DevExpress.XtraReports.Parameters.Parameter logoPathParameter;
        private DevExpress.XtraReports.Parameters.Parameter invoiceIdParameter;
        private DevExpress.XtraReports.Parameters.Parameter companyNameParameter;
        private DevExpress.XtraReports.Parameters.Parameter dateFormatParameter;
        private XRLabel labelNotes;
        private GroupHeaderBand groupHeaderInvoice;
        private XRBarCode barcode;
        private DevExpress.XtraReports.Parameters.Parameter startDateParameter;
        private DevExpress.XtraReports.Parameters.Parameter endDateParameter;
        private CalculatedField amountField;
        private XRTable tableSummary;
        private XRTableRow rowSummary;
        private XRTableCell cellSummaryLabel;
        private XRTableRow rowItemTotals;
        private XRTableCell cellItemTotal;
        private XRTable tableItems;
        private XRTableRow rowItem;
        private XRTableCell cellItemDescription;
        private XRPictureBox pictureItemIcon;
        private XRShape shapeItemLine;
        private XRTableCell cellItemQuantity;
        private XRPictureBox pictureQuantity;
        private XRShape shapeQuantity;
        private XRTableCell cellItemRate;
        private XRPictureBox pictureRate;
        private XRShape shapeRate;
        private XRTableCell cellItemAmount;
        private XRPictureBox pictureAmount;
        private XRShape shapeAmount;
        private XRTableRow rowTaxHeader;
        private XRTableCell cellTaxLabel;
        private XRTableCell cellTaxValue;
        private XRTableRow rowTaxTotal;
        private XRTableCell cellTaxTotalLabel;
        private XRTableCell cellTaxTotalValue;
        private XRTableRow rowFooter;
        private XRTableCell cellFooterLabel;
        private XRTableCell cellFooterValue;
        private XRLabel labelFooterLeft;
        private XRLabel labelFooterRight;
        private PageHeaderBand pageHeader;
        private XRTable tableHeader;
        private XRTableRow rowHeader;
        private XRTableCell cellHeaderNumber;
        private XRTableCell cellHeaderDescription;
        private XRTableCell cellHeaderAmount;
        private XRTableRow rowHeaderSecond;
        private XRTableCell cellHeaderDate;
        private XRTableCell cellHeaderReference;
        private XRTableCell cellHeaderStatus;
        private XRTableRow rowHeaderThird;
        private XRTableCell cellHeaderNote;
        private XRControlStyle controlStyle;
        private XRRichText richTextNotes;
        private XRLabel labelNotesTitle;
        private DevExpress.XtraReports.Parameters.Parameter reportTitleParameter;
        private XRPageInfo pageInfoNumber;
        private XRPageInfo pageInfoDate;
        private XRLabel labelPageTitle;
        private CalculatedField detailField;
        private DetailReportBand detailReport;
        private DetailBand detailBandInvoice;
        private GroupHeaderBand groupHeaderLines;
        private XRTable tableLines;
        private XRTableRow rowLines;
        private XRTableCell cellLinesHeader;
        private XRTableRow rowLinesSecond;
        private XRTableCell cellLinesDate;
        private XRTableCell cellLinesReference;
        private XRTableCell cellLinesDescription;
        private XRTableCell cellLinesAmount;
        private XRTable tableLinesSummary;
        private XRTableRow rowLinesSummary;
        private XRTableCell cellSummaryTotal;
        private XRTableCell cellSummaryTax;
        private XRTableCell cellSummaryDiscount;
        private XRTableCell cellSummaryNet;
        private GroupFooterBand groupFooterLines;
        private XRLabel labelLinesFooter;
        private DetailReportBand detailReportSecond;
        private DetailBand detailBandSecond;
        private XRLabel labelSecondA;
        private XRLabel labelSecondB;
        private XRLabel labelSecondC;
        private XRLabel labelSecondD;
        private XRLabel labelSecondE;
        private XRLabel labelSecondF;
        private XRLabel labelSecondG;
        private XRLabel labelSecondH;
        private CalculatedField secondAmountField;
        private XRLabel labelSecondI;
        private XRLabel labelSecondJ;
        private CalculatedField thirdAmountField;
        private GroupFooterBand groupFooterSecond;
        private GroupHeaderBand groupHeaderSecond;
        private GroupHeaderBand groupHeaderThird;
        private GroupFooterBand groupFooterThird;
        private XRLabel labelThirdA;
        private XRLabel labelThirdB;
        private XRLabel labelThirdC;
        private GroupFooterBand groupFooterFourth;
        private GroupHeaderBand groupHeaderFourth;
        private XRTable tableTotals;
        private XRTableRow rowTotals;
        private XRTableCell cellTotalsA;
        private XRTableCell cellTotalsB;
        private XRTableCell cellTotalsC;
        private XRTableCell cellTotalsD;
        private XRTableCell cellTotalsE;
        private XRTableCell cellTotalsF;
        private XRTableCell cellTotalsG;
        private XRLabel labelTotalsA;
        private XRLabel labelTotalsB;
        private GroupHeaderBand groupHeaderFifth;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource dataSource;
        private XRLabel labelSourceA;
        private XRLabel labelSourceB;
        private GroupHeaderBand groupHeaderSixth;
        private GroupHeaderBand groupHeaderSeventh;
        private CalculatedField fourthAmountField;
        private XRLabel labelFooterNote;

        /// <summary>
        /// Standard dispose pattern: the managed container is released only when disposing is true,
        /// and base cleanup runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check keeps Dispose from throwing when no container was assigned.
                if (components != null)
                    components.Dispose();
            }

            // The base call always runs, so the report's own resources are released whether or not
            // disposing is true.
            base.Dispose(disposing);
        }

        #endregion
    }
}
