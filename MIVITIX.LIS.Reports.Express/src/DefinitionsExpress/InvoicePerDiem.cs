/*
 * Builds a per-diem invoice report whose pages get watermarks based on billing status.
 * WatermarkBilling records one watermark per page index as a status label prints, and
 * reportOnAfterPrint later stamps the recorded watermarks onto the finished pages and empties the
 * map. SetLogo places the logo and aligns it from the CustomerLogoType parameter. RunLevel counts
 * BeforePrint calls, PrintProgress resets it, and NeedMoreData stops data once it passes one.
 */
using Aoe;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Drawing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    [ReportTemplate(ReportTypeEnum.InvoicePerDiemPdf)]
    [ReportArea(ReportArea.Billing, true, "Purchase Module")]
    public partial class InvoicePerDiem : XtraReport, ILogoSettable
    {
        /// <summary>
        /// Keyed by page index, so each page holds at most one watermark; a second Add for the same
        /// page throws ArgumentException.
        /// </summary>
        Dictionary<int, WatermarkValues> PageOfEachWatermark;

        int RunLevel = 0;

        public InvoicePerDiem()
        {
            InitializeComponent();
            PageOfEachWatermark = new Dictionary<int, WatermarkValues>();
        }

        public void SetLogo(DXImage image)
        {
            xrLogo.Image = (Image)image;
            var logotype = Parameters["CustomerLogoType"]?.Value?.ToString();
            // "RA" aligns left and "LRC" aligns right; any other value, or a missing parameter or
            // value, centers the logo.
            xrLogo.ImageAlignment = logotype == "RA" ? DevExpress.XtraPrinting.ImageAlignment.MiddleLeft : logotype == "LRC" ? DevExpress.XtraPrinting.ImageAlignment.MiddleRight : DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
        }

        private void formattingRun(object sender, PrintOnPageEventArgs e)
        {
        }

        private void reportOnAfterPrint(object sender, EventArgs e)
        {
            foreach (DevExpress.XtraPrinting.Page Item in this.PrintingSystem.Pages)
            {
                if (PageOfEachWatermark.ContainsKey(Item.Index))
                {
                    string Text = PageOfEachWatermark[Item.Index].Text;
                    Item.AssignWatermark(ReportHelper.CreateWatermark(Text, PageOfEachWatermark[Item.Index].color));
                }
            }
            // Emptied after stamping so a later print starts with no watermarks left over from
            // this one.
            PageOfEachWatermark.Clear();
        }

        private void WatermarkBilling(object sender, PrintOnPageEventArgs e)
        {
            XRLabel CurrentCellLabel = sender as XRLabel;
            if (CurrentCellLabel == null) return;
            // The label's Tag must carry the invoice status; the unboxing cast throws when Tag is
            // null.
            var BillingStatus = (BillingInvoiceStatus)CurrentCellLabel.Tag;
            if (BillingStatus == BillingInvoiceStatus.Pending || BillingStatus == BillingInvoiceStatus.Cancelled)
            {
                var item = new WatermarkValues { Page = e.PageIndex, Text = BillingStatus.ToString(), color = Color.Red };
                PageOfEachWatermark.Add(e.PageIndex, item);
            }
            else if (BillingStatus == BillingInvoiceStatus.Invoiced)
            {
                // Invoiced rows show the text of Billed, taken from the other status enum, in
                // green; any status not handled here adds no watermark.
                var item = new WatermarkValues { Page = e.PageIndex, Text = InvoiceBillingStatus.Billed.ToString(), color = Color.Green };
                PageOfEachWatermark.Add(e.PageIndex, item);
            }
        }

        private void InvoicePerDiemReport_BeforePrint(object sender, CancelEventArgs e)
        {
            RunLevel++;
        }

        private void InvoicePerDiemReport_PrintProgress(object sender, CancelEventArgs e)
        {
            RunLevel = 0;
        }

        private void InvoicePerDiemReport_NeedMoreData(object sender, CancelEventArgs e)
        {
            // For example, two BeforePrint calls with no PrintProgress between them leave RunLevel
            // at 2, so no more data is read.
            if (RunLevel > 1)
            {
                e.Cancel = true;
            }
        }
    }
}
