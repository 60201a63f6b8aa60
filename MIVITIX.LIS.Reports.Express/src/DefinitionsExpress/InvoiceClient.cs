/*
 * Defines a DevExpress invoice summary report and stamps a status watermark on each page of the
 * finished document. While labels print, SetStatusWatermark records a watermark for the current
 * page index in a shared map. ApplyPageWatermarks later walks the generated pages and assigns the
 * matching watermarks, and the map is emptied at the start of each generation. A page counter is
 * zeroed by ResetPageCounter and raised by IncrementPageCounter, and CancelRepeatedBand reads it
 * to stop a band from printing after its first pass. SetLogo places a logo image and aligns it
 * from a report parameter.
 */
#region

using Aoe;
using DevExpress.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Image = System.Drawing.Image;
using PageInfo = DevExpress.XtraPrinting.PageInfo;
using PageOrientation = DevExpress.XtraPrinting.PageOrientation;
using ReportUnit = DevExpress.XtraPrinting.ReportUnit;
using TextAlignment = DevExpress.XtraPrinting.TextAlignment;

#endregion

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    [ReportArea(Enums.ReportArea.Billing, true,  "Purchase Module")]
    [ReportTemplate(ReportTypeEnum.InvoiceSummaryReportClient)]
    public partial class InvoiceClient : XtraReport, ILogoSettable
    {
        /// <summary>
        /// Keyed by zero-based page index. SetStatusWatermark writes entries and
        /// ApplyPageWatermarks reads them. A page holds at most one entry, so a later write for the
        /// same page replaces the earlier one.
        /// </summary>
        private Dictionary <int, WatermarkValues> watermarkValues;

        /// <summary>
        /// Set to zero by ResetPageCounter and raised by IncrementPageCounter. CancelRepeatedBand
        /// reads it, so its value depends on the order in which those handlers fire.
        /// </summary>
        private int pageCounter;

        /// <summary>
        /// Holds designer-created components and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private DetailBand detailBand;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private XRLabel headerTitleLabel;
        private XRLabel headerSubtitleLabel;
        private XRPictureBox logoPictureBox;
        private Parameter reportParameter1;
        private Parameter reportParameter2;
        private Parameter reportParameter3;
        private Parameter reportParameter4;
        private XRLabel pageLabel;
        private XRPageInfo pageNumberInfo;
        private XRPageInfo pageCountInfo;
        private XRLabel reportTitleLabel;
        private GroupHeaderBand groupHeaderBand;
        private XRLabel groupHeaderLabel;
        private DetailReportBand detailReportBand;
        private DetailBand detailReportDetailBand;
        private DetailReportBand nestedDetailReportBand;
        private DetailBand nestedDetailBand;
        private XRTable itemsTable;
        private XRTableRow itemsHeaderRow;
        private XRTableCell itemsHeaderCell1;
        private XRTableCell itemsHeaderCell2;
        private XRTableCell itemsHeaderCell3;
        private XRTableCell itemsHeaderCell4;
        private GroupHeaderBand itemGroupHeaderBand;
        private XRTable groupTable;
        private XRTableRow groupRow;
        private XRTableCell groupCell1;
        private XRTableCell groupCell2;
        private XRTableCell groupCell3;
        private XRTableCell groupCell4;
        private XRLabel groupLabel;
        private GroupFooterBand groupFooterBand;
        private XRBarCode barCode;
        private XRTable footerTable;
        private XRTableRow footerRow1;
        private XRTableCell footerCell1;
        private XRTableCell footerCell2;
        private XRTableCell footerCell3;
        private XRTableRow footerRow2;
        private XRTableCell footerRow2Cell1;
        private XRTableCell footerRow2Cell2;
        private XRTableCell footerRow2Cell3;
        private XRTableRow footerRow3;
        private XRTableCell footerRow3Cell;
        private XRTable taxTable;
        private XRTableRow taxRow1;
        private XRTableCell taxRow1Cell;
        private XRTableRow taxRow2;
        private XRTableCell taxRow2Cell;
        private XRTable totalsTable;
        private XRTableRow totalsRow1;
        private XRTableCell totalsRow1Cell1;
        private XRTableCell totalsRow1Cell2;
        private XRTableCell totalsRow1Cell3;
        private XRTableCell totalsRow1Cell4;
        private XRTableRow totalsRow2;
        private XRTableCell totalsRow2Cell1;
        private XRTableCell totalsRow2Cell2;
        private XRTableRow totalsRow3;
        private XRTableCell totalsRow3Cell1;
        private XRTableCell totalsRow3Cell2;
        private XRTableRow totalsRow4;
        private XRTableCell totalsRow4Cell1;
        private XRTableCell totalsRow4Cell2;
        private XRLabel totalsLabel;
        private XRShape separatorShape;
        private XRTable addressTable;
        private XRTableRow addressRow;
        private XRTableCell addressCell1;
        private XRTableCell addressCell2;
        private XRTableCell addressCell3;
        private XRTableCell addressCell4;
        private XRTableCell addressCell5;
        private XRTableCell addressCell6;
        private XRTableCell addressCell7;
        private SubBand subBand;
        private XRTableRow subBandRow;
        private XRTableCell subBandCell;
        private GroupFooterBand summaryFooterBand;
        private XRLabel summaryLabel;
        private GroupFooterBand secondFooterBand;
        private GroupFooterBand thirdFooterBand;
        private XRLabel noteLabel;
        private XRLabel termsLabel;
        private XRShape topRuleShape;
        private XRShape middleRuleShape;
        private XRShape bottomRuleShape;
        private Parameter reportParameter5;
        private Parameter reportParameter6;
        private XRLabel footnoteLabel;
        private XRPictureBox picture1;
        private XRPictureBox picture2;
        private XRPictureBox picture3;
        private XRPictureBox picture4;
        private XRLabel amountLabel;
        private XRLabel dueDateLabel;
        private CalculatedField calculatedField;
        private XRRichText notesRichText;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource dataSource;
        private GroupHeaderBand customerGroupHeaderBand;
        private SubBand customerSubBand;
        private GroupHeaderBand lineGroupHeaderBand;
        private XRTable lineTable;
        private XRTableRow lineRow;
        private XRTableCell lineCell;
        private XRLabel lineLabel1;
        private XRLabel lineLabel2;
        private XRTableCell lineCell2;
        private XRLabel lineLabel3;
        private XRLabel lineLabel4;
        private XRTableCell lineCell3;
        private XRTableCell lineCell4;
        private XRTableCell lineCell5;
        private XRTableCell lineCell6;
        private XRTableCell lineCell7;
        private GroupHeaderBand lineGroupHeaderBand1;
        private GroupHeaderBand lineGroupHeaderBand2;
        private GroupHeaderBand lineGroupHeaderBand3;
        private XRLabel statusLabel;
        private XRLabel balanceLabel;
        private Parameter reportParameter7;
        private XRRichText footerRichText;

        /// <summary>
        /// Builds the report layout first, then sets up the watermark map and its per-run reset.
        /// </summary>
        public InvoiceClient()
        {
            InitializeComponent();

            // Created after InitializeComponent, so no handler attached there should run before
            // this line. The map is cleared before each document generation, so entries from an
            // earlier run do not carry over.
            this.watermarkValues = new Dictionary <int, WatermarkValues>();
            this.BeforePrint += (s, e) => this.watermarkValues.Clear();
        }

        #region Set Logo

        /// <summary>
        /// Casts the DXImage to a System.Drawing.Image for the picture box.
        /// </summary>
        public void SetLogo(DXImage image)
        {
            logoPictureBox.Image        = (Image)image;
            // The null-conditional chain turns a missing parameter or a null value into a null
            // string, which falls through to MiddleLeft below.
            string logo              = Parameters["Enums.LogoPostion"]?.Value?.ToString();
            // The match is exact and case-sensitive. "Top Left" gives TopLeft and "Bottom Left"
            // gives BottomLeft, while anything else, such as "top left" or "Top Right", gives
            // MiddleLeft.
            logoPictureBox.ImageAlignment = logo == "Top Left" ? ImageAlignment.TopLeft : logo == "Bottom Left" ? ImageAlignment.BottomLeft : ImageAlignment.MiddleLeft;
        }

        #endregion

        #region Events/EventHandlers

        /// <summary>
        /// Leaves e.Cancel unset, so the report prints normally.
        /// </summary>
        private void OnReportBeforePrint(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Cancels the band once the counter exceeds one. After a reset, the first increment sets
        /// it to 1 and the band prints. The second increment sets it to 2 and the band is
        /// suppressed. The check only works if the increment for a pass runs before this test.
        /// </summary>
        private void CancelRepeatedBand(object sender, CancelEventArgs e)
        {
            if (pageCounter > 1)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Takes no action when the control prints on a page.
        /// </summary>
        private void OnPrintOnPage(object sender, PrintOnPageEventArgs e)
        {
        }

        /// <summary>
        /// Needs the document to be fully generated, because it reads PrintingSystem.Pages.
        /// Page.Index is zero-based like e.PageIndex, so entries recorded during printing match the
        /// pages here. Pages with no entry keep whatever watermark they already have.
        /// </summary>
        private void ApplyPageWatermarks(object sender, EventArgs e)
        {
            foreach (Page page in PrintingSystem.Pages)
            {
                if (watermarkValues.ContainsKey(page.Index))
                {
                    string text = watermarkValues[page.Index].Text;
                    // The helper's result is cast to PageWatermark before it is assigned. The text
                    // and color come from the stored entry.
                    page.AssignWatermark((PageWatermark)ReportHelper.CreateWatermark(text, watermarkValues[page.Index].color));
                }
            }
        }

        /// <summary>
        /// Records a watermark for the page this label lands on. The label's Tag carries the
        /// invoice status.
        /// </summary>
        private void SetStatusWatermark(object sender, PrintOnPageEventArgs e)
        {
            var label = sender as XRLabel;
            // Returns quietly when the sender is not an XRLabel, so the handler can be attached to
            // other controls without effect.
            if (label == null)
            {
                return;
            }

            object tag = label.Tag;

            // A Tag of any other type, or a null Tag, records nothing.
            if (tag is BillingInvoiceStatus)
            {
                var status = (BillingInvoiceStatus)tag;

                // Delivery and Final produce a red watermark showing the status name itself.
                if (status == BillingInvoiceStatus.Delivery || status == BillingInvoiceStatus.Final)
                {
                    var newItem = new WatermarkValues { Page = e.PageIndex, Text = status.ToString(), color = Color.Red };
                    watermarkValues[e.PageIndex] = newItem;
                }

                // Delivered produces a green watermark. Its text comes from
                // InvoiceBillingStatus.Closed, not from the status name. Any other status leaves
                // the page's existing entry unchanged, so among several tagged labels on one page
                // the last qualifying one wins.
                if (status == BillingInvoiceStatus.Delivered)
                {
                    var newItem = new WatermarkValues { Page = e.PageIndex, Text = InvoiceBillingStatus.Closed.ToString(), color = Color.Green };
                    watermarkValues[e.PageIndex] = newItem;
                }
            }
        }

        /// <summary>
        /// Adds one on each call, and CancelRepeatedBand compares the result against 1.
        /// </summary>
        private void IncrementPageCounter(object sender, CancelEventArgs e)
        {
            pageCounter++;
        }

        /// <summary>
        /// Leaves e.Cancel unset, so the subreport prints.
        /// </summary>
        private void OnSubreportBeforePrint(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Zeroing the counter lets the next pass through the guarded band print once again before
        /// CancelRepeatedBand starts cancelling.
        /// </summary>
        private void ResetPageCounter(object sender, CancelEventArgs e)
        {
                pageCounter = 0;
        }
        #endregion

        /// <summary>
        /// Disposes designer components only on explicit disposal, not during finalization, then
        /// lets the base report release its own resources.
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
