namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    using MIVITIX.LIS.Reports.Express.Attributes;
    using MIVITIX.LIS.Reports.Express.Enums;

    [ReportTemplate(MIVITIX.Core.Shared.Enums.ReportTypeEnum.InvoicePatientFax)]
    [ReportArea(ReportArea.Billing, true, "Purchase Module")]
    public partial class InvoicePatientFax : DevExpress.XtraReports.UI.XtraReport, Aoe.ILogoSettable
    {
        System.Collections.Generic.Dictionary<int, MIVITIX.LIS.Reports.Express.ViewModels.Base.WatermarkValues> watermarkByPage;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand detailBand;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand;
        private DevExpress.XtraReports.UI.XRLabel titleLabel;
        private DevExpress.XtraReports.UI.XRLabel footerLabel;
        private DevExpress.XtraReports.Parameters.Parameter firstParameter;
        private DevExpress.XtraReports.Parameters.Parameter secondParameter;
        private DevExpress.XtraReports.Parameters.Parameter thirdParameter;
        private DevExpress.XtraReports.Parameters.Parameter fourthParameter;
        private DevExpress.XtraReports.UI.XRLabel pageLabel;
        private DevExpress.XtraReports.UI.XRPageInfo pageNumberInfo;
        private DevExpress.XtraReports.UI.XRPageInfo pageCountInfo;
        private DevExpress.XtraReports.UI.XRLabel headerLabel;
        private DevExpress.XtraReports.UI.GroupHeaderBand invoiceGroupHeader;
        private DevExpress.XtraReports.UI.XRLabel patientLabel;
        private DevExpress.XtraReports.UI.XRLabel dateLabel;
        private DevExpress.XtraReports.UI.DetailReportBand patientDetailReport;
        private DevExpress.XtraReports.UI.DetailBand patientDetail;
        private DevExpress.XtraReports.UI.DetailReportBand itemDetailReport;
        private DevExpress.XtraReports.UI.DetailBand itemDetail;
        private DevExpress.XtraReports.UI.XRTable itemTable;
        private DevExpress.XtraReports.UI.XRTableRow itemHeaderRow;
        private DevExpress.XtraReports.UI.XRTableCell itemCellOne;
        private DevExpress.XtraReports.UI.XRTableCell itemCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell itemCellThree;
        private DevExpress.XtraReports.UI.XRTableCell itemCellFour;
        private DevExpress.XtraReports.UI.GroupHeaderBand serviceGroupHeader;
        private DevExpress.XtraReports.UI.XRTable serviceTable;
        private DevExpress.XtraReports.UI.XRTableRow serviceRow;
        private DevExpress.XtraReports.UI.XRTableCell serviceCellOne;
        private DevExpress.XtraReports.UI.XRTableCell serviceCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell serviceCellThree;
        private DevExpress.XtraReports.UI.XRTableCell serviceCellFour;
        private DevExpress.XtraReports.UI.XRLabel serviceLabel;
        private DevExpress.XtraReports.UI.GroupHeaderBand barcodeGroupHeader;
        private DevExpress.XtraReports.UI.GroupFooterBand barcodeGroupFooter;
        private DevExpress.XtraReports.UI.XRBarCode barCode;
        private DevExpress.XtraReports.UI.XRTable barcodeTable;
        private DevExpress.XtraReports.UI.XRTableRow barcodeRow;
        private DevExpress.XtraReports.UI.XRTableCell barcodeCellOne;
        private DevExpress.XtraReports.UI.XRTableCell barcodeCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell barcodeCellThree;
        private DevExpress.XtraReports.UI.XRTableRow totalRow;
        private DevExpress.XtraReports.UI.XRTableCell totalCellOne;
        private DevExpress.XtraReports.UI.XRTableCell totalCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell totalCellThree;
        private DevExpress.XtraReports.UI.XRTableRow taxRow;
        private DevExpress.XtraReports.UI.XRTableCell taxCell;
        private DevExpress.XtraReports.UI.XRTable taxTable;
        private DevExpress.XtraReports.UI.XRTableRow taxTableRow;
        private DevExpress.XtraReports.UI.XRTableCell taxTableCell;
        private DevExpress.XtraReports.UI.XRTableRow taxSummaryRow;
        private DevExpress.XtraReports.UI.XRTableCell taxSummaryCell;
        private DevExpress.XtraReports.UI.XRTable summaryTable;
        private DevExpress.XtraReports.UI.XRTableRow summaryRow;
        private DevExpress.XtraReports.UI.XRTableCell summaryCellOne;
        private DevExpress.XtraReports.UI.XRTableCell summaryCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell summaryCellThree;
        private DevExpress.XtraReports.UI.XRTableCell summaryCellFour;
        private DevExpress.XtraReports.UI.XRTableRow notesRow;
        private DevExpress.XtraReports.UI.XRTableCell notesCellOne;
        private DevExpress.XtraReports.UI.XRTableCell notesCellTwo;
        private DevExpress.XtraReports.UI.XRTableRow balanceRow;
        private DevExpress.XtraReports.UI.XRTableCell balanceCellOne;
        private DevExpress.XtraReports.UI.XRTableCell balanceCellTwo;
        private DevExpress.XtraReports.UI.XRTableRow paymentRow;
        private DevExpress.XtraReports.UI.XRTableCell paymentCellOne;
        private DevExpress.XtraReports.UI.XRTableCell paymentCellTwo;
        private DevExpress.XtraReports.UI.XRLabel paymentLabel;
        private DevExpress.XtraReports.UI.XRShape topShape;
        private DevExpress.XtraReports.UI.SubBand addressSubBand;
        private DevExpress.XtraReports.UI.XRTable addressTable;
        private DevExpress.XtraReports.UI.XRTableRow addressRow;
        private DevExpress.XtraReports.UI.XRTableCell addressCellOne;
        private DevExpress.XtraReports.UI.XRTableCell addressCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell addressCellThree;
        private DevExpress.XtraReports.UI.XRTableCell addressCellFour;
        private DevExpress.XtraReports.UI.XRTableCell addressCellFive;
        private DevExpress.XtraReports.UI.XRTableCell addressCellSix;
        private DevExpress.XtraReports.UI.SubBand lineItemSubBand;
        private DevExpress.XtraReports.UI.XRTableRow lineItemRow;
        private DevExpress.XtraReports.UI.XRTableCell lineItemCell;
        private DevExpress.XtraReports.UI.GroupFooterBand invoiceGroupFooter;
        private DevExpress.XtraReports.UI.XRLabel invoiceFooterLabel;
        private DevExpress.XtraReports.UI.GroupHeaderBand detailGroupHeader;
        private DevExpress.XtraReports.UI.GroupFooterBand detailGroupFooter;
        private DevExpress.XtraReports.UI.XRLabel detailLabel;
        private DevExpress.XtraReports.UI.XRShape shapeOne;
        private DevExpress.XtraReports.UI.XRShape shapeTwo;
        private DevExpress.XtraReports.UI.XRShape shapeThree;
        private DevExpress.XtraReports.Parameters.Parameter fifthParameter;
        private DevExpress.XtraReports.Parameters.Parameter sixthParameter;
        private DevExpress.XtraReports.UI.XRPictureBox logoPictureBox;
        private DevExpress.XtraReports.UI.XRLabel addressLabel;
        private DevExpress.XtraReports.UI.XRLabel phoneLabel;
        private DevExpress.XtraReports.UI.XRPictureBox pictureBoxOne;
        private DevExpress.XtraReports.UI.XRPictureBox pictureBoxTwo;
        private DevExpress.XtraReports.UI.XRPictureBox pictureBoxThree;
        private DevExpress.XtraReports.UI.CalculatedField calculatedField;
        private DevExpress.XtraReports.UI.XRRichText richTextNotes;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource;
        private DevExpress.XtraReports.UI.XRTable headerTable;
        private DevExpress.XtraReports.UI.XRTableRow headerRow;
        private DevExpress.XtraReports.UI.XRTableCell headerCellOne;
        private DevExpress.XtraReports.UI.XRLabel invoiceNumberLabel;
        private DevExpress.XtraReports.UI.XRLabel invoiceDateLabel;
        private DevExpress.XtraReports.UI.XRTableCell headerCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell headerCellThree;
        private DevExpress.XtraReports.UI.XRTableCell headerCellFour;
        private DevExpress.XtraReports.UI.XRTableCell headerCellFive;
        private DevExpress.XtraReports.UI.XRTableCell headerCellSix;
        private DevExpress.XtraReports.UI.GroupHeaderBand patientGroupHeader;
        private DevExpress.XtraReports.UI.GroupHeaderBand accountGroupHeader;
        private DevExpress.XtraReports.UI.SubBand accountSubBand;
        private DevExpress.XtraReports.UI.XRLabel accountLabel;
        private DevExpress.XtraReports.UI.XRLabel amountLabel;
        private DevExpress.XtraReports.UI.XRLabel balanceLabel;
        private DevExpress.XtraReports.Parameters.Parameter seventhParameter;
        private DevExpress.XtraReports.Parameters.Parameter eighthParameter;

        public InvoicePatientFax()
        {
            this.InitializeComponent();
            watermarkByPage = new System.Collections.Generic.Dictionary<int, MIVITIX.LIS.Reports.Express.ViewModels.Base.WatermarkValues>();
        }

        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
        }

        private int reportPrintCount = 0;
        private void CancelExcessPrinting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (reportPrintCount > 1)
            {
                //Cancel the silent printing
                e.Cancel = true;
            }
        }

        private void ApplyWatermarks(object sender, System.EventArgs e)
        {
            foreach (DevExpress.XtraPrinting.Page p in this.PrintingSystem.Pages)
            {
                if (watermarkByPage.ContainsKey(p.Index))
                {
                    string text = watermarkByPage[p.Index].Text;
                    p.AssignWatermark(Aoe.ReportHelper.CreateWatermark(text, watermarkByPage[p.Index].color));
                }

            }
        }

        /// <summary>
        /// Add watermark on bill's state.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetStatusWatermark(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e)
        {
            DevExpress.XtraReports.UI.XRLabel label = sender as DevExpress.XtraReports.UI.XRLabel;
            if (label == null)
            {
                return;
            }
            var status = label.Tag;

            if (status is MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus)
            {
                var _invoiceStatus = (MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus)status;
                if (_invoiceStatus == MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Cancelled || _invoiceStatus == MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Returned)
                {

                    MIVITIX.LIS.Reports.Express.ViewModels.Base.WatermarkValues WatermarkValues = new MIVITIX.LIS.Reports.Express.ViewModels.Base.WatermarkValues() { Page = e.PageIndex, Text = _invoiceStatus.ToString(), color = System.Drawing.Color.DarkGray };
                    this.watermarkByPage.Add(e.PageIndex, WatermarkValues);
                }
                else if (_invoiceStatus == MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Invoiced)
                {
                    MIVITIX.LIS.Reports.Express.ViewModels.Base.WatermarkValues WatermarkValues = new MIVITIX.LIS.Reports.Express.ViewModels.Base.WatermarkValues() { Page = e.PageIndex, Text = MIVITIX.Core.Shared.Enums.InvoiceBillingStatus.Invoiced.ToString(), color = System.Drawing.Color.DarkGray };
                    this.watermarkByPage.Add(e.PageIndex, WatermarkValues);
                }
            }
        }

       
        private void IncrementPrintCount(object sender, System.ComponentModel.CancelEventArgs e)
        {
            reportPrintCount++;
        }

        private void ResetPrintCount(object sender, System.ComponentModel.CancelEventArgs e)
        {
            reportPrintCount = 0;
        }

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
    }
}
