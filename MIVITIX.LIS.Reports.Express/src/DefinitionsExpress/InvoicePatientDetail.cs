/*
 * Lays out a patient invoice report as DevExpress bands bound to an InvoicePatientDTO object data
 * source, and adds per-page status watermarks and per-group label suppression. The constructor
 * builds the layout, and SetLogo then fills in the header picture. While the document is built,
 * GroupHeader4 resets the pageIndex row counter and each Detail1 row raises it, so the two voucher
 * labels print only on a group's first row. The status cell's PrintOnPage records a watermark per
 * page index in watermarksPages. The report's AfterPrint then stamps those pages and empties the
 * dictionary, so recording must finish before AfterPrint runs.
 */
using Aoe;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using DevExpress.Drawing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// Registers the report under the billing area and binds it to the InvoicePatientDetail
    /// template type.
    /// </summary>
    [ReportArea(ReportArea.Billing, true, text: "Purchase Module")]
    [ReportTemplate(ReportTypeEnum.InvoicePatientDetail)]
    public class InvoicePatientDetail : XtraReport, ILogoSettable
    {
        /// <summary>
        /// Sets the header logo and aligns it from the hidden HospitalAlign parameter.
        /// </summary>
        public void SetLogo(DXImage image)
        {
            // xrPictureBox1 exists only after InitializeComponent has run, so SetLogo must be
            // called on a constructed instance.
            xrPictureBox1.Image = (System.Drawing.Image)image;
            // The value comes from parameter7, which is declared hidden. ToString compares the
            // value's text, so a non-string value matches only by its string form.
            var val = base.Parameters["HospitalAlign"]?.Value?.ToString();
            // "Izquierda" aligns left and "Centro" centres. Any other value, including a missing
            // parameter or a null value, aligns right.
            xrPictureBox1.ImageAlignment = val == "Izquierda"
                ? ImageAlignment.MiddleLeft
                : (val == "Centro" ? ImageAlignment.MiddleCenter: ImageAlignment.MiddleRight);
        }

        /// <summary>
        /// Rows printed since the last GroupHeader4. It is a row count, not a page number.
        /// </summary>
        int pageIndex = 0;

        /// <summary>
        /// Page index mapped to the watermark chosen for that page. It is filled by PrintOnPage and
        /// read in AfterPrint.
        /// </summary>
        Dictionary<int, WatermarkValues> watermarksPages = new Dictionary<int, WatermarkValues>();

        /// <summary>
        /// Every band and control field stays null until InitializeComponent returns.
        /// </summary>
        public InvoicePatientDetail()
        {
            InitializeComponent();
           
        }

        #region Receipt

        /// <summary>
        /// Shared by both labels in the first cell of each detail row. They print only while
        /// pageIndex is 0 or 1, so the values appear on the first row of each GroupHeader4 group
        /// and are blank on later rows.
        /// </summary>
        private void xl_Voucher_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // On a group's first row the count is 1 and the labels print; on the second row it is
            // 2 and both are cancelled.
            if (pageIndex > 1)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Watermarks are applied here, after the whole document is built. Only then do
        /// PrintingSystem.Pages exist, and PrintOnPage has recorded which page shows which status.
        /// </summary>
        private void xl_Voucher_AfterPrint(object sender, System.EventArgs e)
        {
            // Pages exist here only because the whole document has been generated; the loop visits
            // each one.
            foreach (var item in base.PrintingSystem.Pages)
            {
                var page = item;
                // Pages with no recorded status keep the report's default watermark.
                if (watermarksPages.ContainsKey(page.Index))
                {
                    var text = watermarksPages[page.Index].Text;

                    // The entry is looked up by the same key twice, once for its text and once for
                    // its colour.
                    page.AssignWatermark(ReportHelper.CreateWatermark(text, watermarksPages[page.Index].color));
                }
            }
            // Clearing lets a later build of the same report instance register the same page
            // indexes again without Dictionary.Add throwing.
            watermarksPages.Clear();
        }

        /// <summary>
        /// Runs when the status cell in the header table is placed on a page. The cell's Tag must
        /// hold a BillingInvoiceStatus. Any other Tag, or a non-label sender, adds no watermark.
        /// </summary>
        private void xl_Voucher_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            // xrTableCell14 is the only control wired to this handler, and an XRTableCell is an
            // XRLabel, so the cast succeeds for it.
            var label = sender as XRLabel;
            if (label == null) return;

            // A boxed BillingInvoiceStatus passes this test, but a string or integer holding the
            // same value does not.
            if (label.Tag is BillingInvoiceStatus)
            {
                var addWatermarks = (BillingInvoiceStatus)label.Tag;
                // Cancelled and Deleted invoices get a red watermark that shows the status name.
                if (addWatermarks == BillingInvoiceStatus.Cancelled || addWatermarks == BillingInvoiceStatus.Deleted) 
                {
                    // The Page field repeats the dictionary key, and the text is the enum member
                    // name, for example "Cancelled".
                    var page = new WatermarkValues() { Page = e.PageIndex, Text = addWatermarks.ToString(), color = System.Drawing.Color.Red };
                    // Keys are page indexes, and Dictionary.Add throws if a page index is already
                    // present. So each page may be registered only once per document build.
                    watermarksPages.Add(e.PageIndex, page);
                }
                else if (addWatermarks == BillingInvoiceStatus.Open) {
                    // An Open status is shown in green with the name of InvoiceBillingStatus.Paid,
                    // a member of a different enum.
                    var page = new WatermarkValues() { Page = e.PageIndex, Text = InvoiceBillingStatus.Paid.ToString(), color = System.Drawing.Color.Green };
                    watermarksPages.Add(e.PageIndex, page);
                }
              
            }           
        }

        /// <summary>
        /// Counts detail rows within the current GroupHeader4 group. The voucher labels read this
        /// count, so it has to be raised before the labels are printed.
        /// </summary>
        private void Detail1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            pageIndex++;
        }

        /// <summary>
        /// Resets the row count at each new group so that the group's first detail row shows the
        /// voucher labels again.
        /// </summary>
        private void GroupHeader4_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // GroupHeader4 has zero height and no controls; it is used only for grouping and for
            // this reset.
            pageIndex = 0;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components owns objectDataSource1, which was constructed with it, so disposing
            // components releases the data source.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every band and control and sets layout and bindings between BeginInit and
        /// EndInit. It wires Detail1 and GroupHeader4 BeforePrint, both voucher labels'
        /// BeforePrint, xrTableCell14 PrintOnPage and the report's AfterPrint. The margins 27, 26,
        /// 25 and 56 give top and bottom values that match the TopMargin height of 25 and the
        /// BottomMargin height of 56.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoicePatientDetail));
            Code128Generator code128Generator1 = new Code128Generator();
            XRSummary xrSummary1 = new XRSummary();
            XRSummary xrSummary2 = new XRSummary();
            this.Detail = new DetailBand();
            this.TopMargin = new TopMarginBand();
            this.xrLabel1 = new XRLabel();
            this.xrLabel2 = new XRLabel();
            this.parameter1 = new Parameter();
            this.xrPictureBox1 = new XRPictureBox();
            this.xrLabel3 = new XRLabel();
            this.BottomMargin = new BottomMarginBand();
            this.xrPageInfo1 = new XRPageInfo();
            this.xrPageInfo2 = new XRPageInfo();
            this.xrLabel4 = new XRLabel();
            this.parameter4 = new Parameter();
            this.parameter2 = new Parameter();
            this.parameter3 = new Parameter();
            this.GroupHeader1 = new GroupHeaderBand();
            this.xrRichText1 = new XRRichText();
            this.xrBarCode1 = new XRBarCode();
            this.xrTable3 = new XRTable();
            this.xrTableRow3 = new XRTableRow();
            this.xrTableCell9 = new XRTableCell();
            this.xrTableCell10 = new XRTableCell();
            this.xrTableCell11 = new XRTableCell();
            this.xrTableRow4 = new XRTableRow();
            this.xrTableCell12 = new XRTableCell();
            this.xrTableCell13 = new XRTableCell();
            this.xrTableCell14 = new XRTableCell();
            this.xrTableRow5 = new XRTableRow();
            this.xrTableCell15 = new XRTableCell();
            this.xrLabel5 = new XRLabel();
            this.DetailReport = new DetailReportBand();
            this.Detail1 = new DetailBand();
            this.xrTable5 = new XRTable();
            this.xrTableRow8 = new XRTableRow();
            this.xrTableCell23 = new XRTableCell();
            this.xrLabel12 = new XRLabel();
            this.xrLabel13 = new XRLabel();
            this.xrTableCell24 = new XRTableCell();
            this.xrTableCell25 = new XRTableCell();
            this.xrTableCell26 = new XRTableCell();
            this.xrTableCell27 = new XRTableCell();
            this.xrTableCell28 = new XRTableCell();
            this.GroupHeader3 = new GroupHeaderBand();
            this.SubBand1 = new SubBand();
            this.GroupFooter1 = new GroupFooterBand();
            this.xrLabel10 = new XRLabel();
            this.xrLabel6 = new XRLabel();
            this.GroupHeader4 = new GroupHeaderBand();
            this.GroupFooter3 = new GroupFooterBand();
            this.xrLabel11 = new XRLabel();
            this.xrLabel9 = new XRLabel();
            this.objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.xrLabel7 = new XRLabel();
            this.xrTable4 = new XRTable();
            this.xrTableRow6 = new XRTableRow();
            this.xrTableCell16 = new XRTableCell();
            this.xrTableCell17 = new XRTableCell();
            this.xrTableCell18 = new XRTableCell();
            this.xrTableCell19 = new XRTableCell();
            this.xrTableCell20 = new XRTableCell();
            this.xrTableCell21 = new XRTableCell();
            this.DetailReport1 = new DetailReportBand();
            this.Detail2 = new DetailBand();
            this.xrTable1 = new XRTable();
            this.xrTableRow1 = new XRTableRow();
            this.xrTableCell1 = new XRTableCell();
            this.xrTableCell2 = new XRTableCell();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.SubBand2 = new SubBand();
            this.xrLabel15 = new XRLabel();
            this.GroupHeader2 = new GroupHeaderBand();
            this.xrTable2 = new XRTable();
            this.xrTableRow7 = new XRTableRow();
            this.xrTableCell22 = new XRTableCell();
            this.xrTableRow2 = new XRTableRow();
            this.xrTableCell5 = new XRTableCell();
            this.xrTableCell6 = new XRTableCell();
            this.xrTableCell7 = new XRTableCell();
            this.xrTableCell8 = new XRTableCell();
            this.GroupFooter2 = new GroupFooterBand();
            this.xrLabel8 = new XRLabel();
            this.parameter5 = new Parameter();
            this.parameter6 = new Parameter();
            this.calculatedField1 = new CalculatedField();
            this.GroupHeader5 = new GroupHeaderBand();
            this.GroupHeader6 = new GroupHeaderBand();
            this.xrTable6 = new XRTable();
            this.xrTableRow9 = new XRTableRow();
            this.xrTableCell29 = new XRTableCell();
            this.xrTableCell30 = new XRTableCell();
            this.xrTableRow10 = new XRTableRow();
            this.xrTableCell31 = new XRTableCell();
            this.xrTableCell32 = new XRTableCell();
            this.xrTableRow11 = new XRTableRow();
            this.xrTableCell33 = new XRTableCell();
            this.xrTableCell34 = new XRTableCell();
            this.xrTableRow12 = new XRTableRow();
            this.xrTableCell35 = new XRTableCell();
            this.xrTableCell36 = new XRTableCell();
            this.xrLabel14 = new XRLabel();
            this.SubBand3 = new SubBand();
            this.xrRichText2 = new XRRichText();
            this.parameter7 = new Parameter();
            ((ISupportInitialize)(this.xrRichText1)).BeginInit();
            ((ISupportInitialize)(this.xrTable3)).BeginInit();
            ((ISupportInitialize)(this.xrTable5)).BeginInit();
            ((ISupportInitialize)(this.objectDataSource1)).BeginInit();
            ((ISupportInitialize)(this.xrTable4)).BeginInit();
            ((ISupportInitialize)(this.xrTable1)).BeginInit();
            ((ISupportInitialize)(this.xrTable2)).BeginInit();
            ((ISupportInitialize)(this.xrTable6)).BeginInit();
            ((ISupportInitialize)(this.xrRichText2)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.HeightF = 0F;
            this.Detail.Name = StringLookup.Get(5809);
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 25F;
            this.TopMargin.Name = StringLookup.Get(5822);
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabel1
            // 
            this.xrLabel1.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabel1.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel1.ForeColor = Color.SteelBlue;
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 79.79166F);
            this.xrLabel1.Name = StringLookup.Get(5941);
            this.xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new SizeF(347.3056F, 12F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.Text = StringLookup.Get(5960);
            this.xrLabel1.TextAlignment = TextAlignment.TopCenter;
            // 
            // xrLabel2
            // 
            this.xrLabel2.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabel2.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel2.ForeColor = Color.SteelBlue;
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 67.79166F);
            this.xrLabel2.Name = StringLookup.Get(6107);
            this.xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new SizeF(347.3056F, 12F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseForeColor = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.TextAlignment = TextAlignment.TopCenter;
            // 
            // parameter1
            // 
            this.parameter1.Description = StringLookup.Get(2347);
            this.parameter1.Name = StringLookup.Get(2347);
            // 
            // xrPictureBox1
            // 
            this.xrPictureBox1.Borders = BorderSide.None;
            this.xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 17.75002F);
            this.xrPictureBox1.Name = StringLookup.Get(6126);
            this.xrPictureBox1.SizeF = new SizeF(370.0556F, 50F);
            this.xrPictureBox1.Sizing = ImageSizeMode.Squeeze;
            this.xrPictureBox1.StylePriority.UseBorders = false;
            // 
            // xrLabel3
            // 
            this.xrLabel3.Font = new DXFont(StringLookup.Get(6291), 18F);
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(458.0416F, 43.25F);
            this.xrLabel3.Name = StringLookup.Get(6314);
            this.xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new SizeF(149.2754F, 31.99999F);
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            this.xrLabel3.Text = StringLookup.Get(19658);
            this.xrLabel3.TextAlignment = TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new XRControl[] {
                this.xrPageInfo1,
                this.xrPageInfo2,
                this.xrLabel4});
            this.BottomMargin.HeightF = 56F;
            this.BottomMargin.Name = StringLookup.Get(6380);
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            this.xrPageInfo1.Name = StringLookup.Get(6405);
            this.xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new SizeF(143.7915F, 18.83335F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = TextAlignment.TopRight;
            this.xrPageInfo1.TextFormatString = StringLookup.Get(6428);
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            this.xrPageInfo2.Name = StringLookup.Get(6459);
            this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.PageInfo = PageInfo.DateTime;
            this.xrPageInfo2.SizeF = new SizeF(155.2083F, 22.83331F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = TextAlignment.MiddleCenter;
            this.xrPageInfo2.TextFormatString = StringLookup.Get(6482);
            // 
            // xrLabel4
            // 
            this.xrLabel4.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
            this.xrLabel4.Font = new DXFont(StringLookup.Get(5930), 7F);
            this.xrLabel4.ForeColor = Color.SteelBlue;
            this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.xrLabel4.Name = StringLookup.Get(6572);
            this.xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel4.SizeF = new SizeF(243.75F, 22.83331F);
            this.xrLabel4.StylePriority.UseBackColor = false;
            this.xrLabel4.StylePriority.UseFont = false;
            this.xrLabel4.StylePriority.UseForeColor = false;
            this.xrLabel4.StylePriority.UseTextAlignment = false;
            this.xrLabel4.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // parameter4
            // 
            this.parameter4.Description = StringLookup.Get(2380);
            this.parameter4.Name = StringLookup.Get(2380);
            // 
            // parameter2
            // 
            this.parameter2.Description = StringLookup.Get(2373);
            this.parameter2.Name = StringLookup.Get(2373);
            // 
            // parameter3
            // 
            this.parameter3.Description = StringLookup.Get(2362);
            this.parameter3.Name = StringLookup.Get(2362);
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new XRControl[] {
                this.xrRichText1,
                this.xrBarCode1,
                this.xrLabel3,
                this.xrLabel1,
                this.xrLabel2,
                this.xrPictureBox1,
                this.xrTable3});
            this.GroupHeader1.GroupFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(10463), XRColumnSortOrder.Ascending)});
            this.GroupHeader1.HeightF = 145.8335F;
            this.GroupHeader1.Level = 3;
            this.GroupHeader1.Name = StringLookup.Get(19675);
            this.GroupHeader1.PageBreak = PageBreak.AfterBand;
            this.GroupHeader1.RepeatEveryPage = true;
            // 
            // xrRichText1
            // 
            this.xrRichText1.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(30436))});
            this.xrRichText1.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrRichText1.LocationFloat = new DevExpress.Utils.PointFloat(414.2916F, 125.625F);
            this.xrRichText1.Name = StringLookup.Get(11394);
            this.xrRichText1.SerializableRtfString = resources.GetString(StringLookup.Get(11417));
            this.xrRichText1.SizeF = new SizeF(382.7082F, 16.04169F);
            this.xrRichText1.StylePriority.UseBorderColor = false;
            this.xrRichText1.StylePriority.UseFont = false;
            // 
            // xrBarCode1
            // 
            this.xrBarCode1.AutoModule = true;
            this.xrBarCode1.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19718))});
            this.xrBarCode1.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.xrBarCode1.LocationFloat = new DevExpress.Utils.PointFloat(633.4666F, 10.00001F);
            this.xrBarCode1.Name = StringLookup.Get(19745);
            this.xrBarCode1.Padding = new PaddingInfo(10, 10, 0, 0, 100F);
            this.xrBarCode1.SizeF = new SizeF(163.5333F, 65.24998F);
            this.xrBarCode1.StylePriority.UseFont = false;
            this.xrBarCode1.StylePriority.UseTextAlignment = false;
            this.xrBarCode1.Symbology = code128Generator1;
            this.xrBarCode1.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrTable3
            // 
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(483.4583F, 78.24999F);
            this.xrTable3.Name = StringLookup.Get(11692);
            this.xrTable3.Rows.AddRange(new XRTableRow[] {
                this.xrTableRow3,
                this.xrTableRow4,
                this.xrTableRow5});
            this.xrTable3.SizeF = new SizeF(313.5417F, 41.31947F);
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell9,
                this.xrTableCell10,
                this.xrTableCell11});
            this.xrTableRow3.Name = StringLookup.Get(11855);
            this.xrTableRow3.Weight = 0.5416666030883789D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.Font = new DXFont(StringLookup.Get(6291), 6F);
            this.xrTableCell9.Name = StringLookup.Get(12451);
            this.xrTableCell9.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.xrTableCell9.StylePriority.UseFont = false;
            this.xrTableCell9.StylePriority.UsePadding = false;
            this.xrTableCell9.StylePriority.UseTextAlignment = false;
            this.xrTableCell9.Text = StringLookup.Get(19766);
            this.xrTableCell9.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell9.Weight = 1D;
            // 
            // xrTableCell10
            // 
            this.xrTableCell10.Font = new DXFont(StringLookup.Get(6291), 6F);
            this.xrTableCell10.Name = StringLookup.Get(12632);
            this.xrTableCell10.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.xrTableCell10.StylePriority.UseFont = false;
            this.xrTableCell10.StylePriority.UsePadding = false;
            this.xrTableCell10.StylePriority.UseTextAlignment = false;
            this.xrTableCell10.Text = StringLookup.Get(19789);
            this.xrTableCell10.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell10.Weight = 1D;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.Font = new DXFont(StringLookup.Get(6291), 6F);
            this.xrTableCell11.Name = StringLookup.Get(12129);
            this.xrTableCell11.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.xrTableCell11.StylePriority.UseFont = false;
            this.xrTableCell11.StylePriority.UsePadding = false;
            this.xrTableCell11.StylePriority.UseTextAlignment = false;
            this.xrTableCell11.Text = StringLookup.Get(19812);
            this.xrTableCell11.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell11.Weight = 1D;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell12,
                this.xrTableCell13,
                this.xrTableCell14});
            this.xrTableRow4.Name = StringLookup.Get(11709);
            this.xrTableRow4.Weight = 0.6805554580688475D;
            // 
            // xrTableCell12
            // 
            this.xrTableCell12.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19831))});
            this.xrTableCell12.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell12.Name = StringLookup.Get(12156);
            this.xrTableCell12.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.xrTableCell12.StylePriority.UseFont = false;
            this.xrTableCell12.StylePriority.UsePadding = false;
            this.xrTableCell12.StylePriority.UseTextAlignment = false;
            this.xrTableCell12.TextAlignment = TextAlignment.TopLeft;
            this.xrTableCell12.Weight = 1D;
            // 
            // xrTableCell13
            // 
            this.xrTableCell13.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19874))});
            this.xrTableCell13.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell13.Name = StringLookup.Get(12337);
            this.xrTableCell13.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.xrTableCell13.StylePriority.UseFont = false;
            this.xrTableCell13.StylePriority.UsePadding = false;
            this.xrTableCell13.StylePriority.UseTextAlignment = false;
            this.xrTableCell13.TextAlignment = TextAlignment.TopCenter;
            this.xrTableCell13.Weight = 1D;
            // 
            // xrTableCell14
            // 
            this.xrTableCell14.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19718)),
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(27161), StringLookup.Get(27168))});
            this.xrTableCell14.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell14.Name = StringLookup.Get(16586);
            this.xrTableCell14.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.xrTableCell14.StylePriority.UseFont = false;
            this.xrTableCell14.StylePriority.UsePadding = false;
            this.xrTableCell14.StylePriority.UseTextAlignment = false;
            this.xrTableCell14.TextAlignment = TextAlignment.TopLeft;
            this.xrTableCell14.Weight = 1D;
            this.xrTableCell14.PrintOnPage += new PrintOnPageEventHandler(this.xl_Voucher_PrintOnPage);
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell15});
            this.xrTableRow5.Name = StringLookup.Get(12659);
            this.xrTableRow5.Weight = 0.4305562591552736D;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.Font = new DXFont(StringLookup.Get(5930), 5F);
            this.xrTableCell15.Name = StringLookup.Get(17102);
            this.xrTableCell15.Padding = new PaddingInfo(1, 0, 0, 0, 100F);
            this.xrTableCell15.StylePriority.UseFont = false;
            this.xrTableCell15.StylePriority.UsePadding = false;
            this.xrTableCell15.StylePriority.UseTextAlignment = false;
            this.xrTableCell15.Text = StringLookup.Get(19893);
            this.xrTableCell15.Weight = 3D;
            // 
            // xrLabel5
            // 
            this.xrLabel5.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10888))});
            this.xrLabel5.Font = new DXFont(StringLookup.Get(5930), 14F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(30.25209F, 15.67F);
            this.xrLabel5.Name = StringLookup.Get(7142);
            this.xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel5.SizeF = new SizeF(316.3195F, 23F);
            this.xrLabel5.StylePriority.UseFont = false;
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new Band[] {
                this.Detail1,
                this.GroupHeader3,
                this.GroupFooter1,
                this.GroupHeader4,
                this.GroupFooter3});
            this.DetailReport.DataMember = StringLookup.Get(19942);
            this.DetailReport.DataSource = this.objectDataSource1;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = StringLookup.Get(8227);
            // 
            // Detail1
            // 
            this.Detail1.Controls.AddRange(new XRControl[] {
                this.xrTable5});
            this.Detail1.HeightF = 26.00002F;
            this.Detail1.Name = StringLookup.Get(8252);
            this.Detail1.BeforePrint += new BeforePrintEventHandler(this.Detail1_BeforePrint);
            // 
            // xrTable5
            // 
            this.xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable5.Name = StringLookup.Get(19965);
            this.xrTable5.Rows.AddRange(new XRTableRow[] {
                this.xrTableRow8});
            this.xrTable5.SizeF = new SizeF(796.9997F, 26.00002F);
            // 
            // xrTableRow8
            // 
            this.xrTableRow8.BackColor = Color.Transparent;
            this.xrTableRow8.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell23,
                this.xrTableCell24,
                this.xrTableCell25,
                this.xrTableCell26,
                this.xrTableCell27,
                this.xrTableCell28});
            this.xrTableRow8.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableRow8.Name = StringLookup.Get(18566);
            this.xrTableRow8.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableRow8.StylePriority.UseBackColor = false;
            this.xrTableRow8.StylePriority.UseFont = false;
            this.xrTableRow8.StylePriority.UsePadding = false;
            this.xrTableRow8.StylePriority.UseTextAlignment = false;
            this.xrTableRow8.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableRow8.Weight = 1.0400009155273438D;
            // 
            // xrTableCell23
            // 
            this.xrTableCell23.Controls.AddRange(new XRControl[] {
                this.xrLabel12,
                this.xrLabel13});
            this.xrTableCell23.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrTableCell23.Multiline = true;
            this.xrTableCell23.Name = StringLookup.Get(19982);
            this.xrTableCell23.StylePriority.UseFont = false;
            this.xrTableCell23.Weight = 1D;
            // 
            // xrLabel12
            // 
            this.xrLabel12.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20009))});
            this.xrLabel12.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(0F, 18.62958F);
            this.xrLabel12.Name = StringLookup.Get(7338);
            this.xrLabel12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel12.SizeF = new SizeF(138.8447F, 18F);
            this.xrLabel12.StylePriority.UseFont = false;
            this.xrLabel12.BeforePrint += new BeforePrintEventHandler(this.xl_Voucher_BeforePrint);
            // 
            // xrLabel13
            // 
            this.xrLabel13.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20050))});
            this.xrLabel13.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel13.Name = StringLookup.Get(6778);
            this.xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel13.SizeF = new SizeF(138.8447F, 18F);
            this.xrLabel13.StylePriority.UseFont = false;
            this.xrLabel13.BeforePrint += new BeforePrintEventHandler(this.xl_Voucher_BeforePrint);
            // 
            // xrTableCell24
            // 
            this.xrTableCell24.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20073))});
            this.xrTableCell24.Name = StringLookup.Get(18225);
            this.xrTableCell24.StylePriority.UseTextAlignment = false;
            this.xrTableCell24.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell24.Weight = 0.7402228369731332D;
            // 
            // xrTableCell25
            // 
            this.xrTableCell25.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(19584))});
            this.xrTableCell25.Name = StringLookup.Get(18512);
            this.xrTableCell25.Weight = 1.8234014412878374D;
            // 
            // xrTableCell26
            // 
            this.xrTableCell26.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20092))});
            this.xrTableCell26.Name = StringLookup.Get(18431);
            this.xrTableCell26.StylePriority.UseTextAlignment = false;
            this.xrTableCell26.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell26.Weight = 0.5715557303222443D;
            // 
            // xrTableCell27
            // 
            this.xrTableCell27.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20115))});
            this.xrTableCell27.Name = StringLookup.Get(18485);
            this.xrTableCell27.StylePriority.UseTextAlignment = false;
            this.xrTableCell27.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell27.TextFormatString = StringLookup.Get(20142);
            this.xrTableCell27.Weight = 0.7267501070604448D;
            // 
            // xrTableCell28
            // 
            this.xrTableCell28.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20161))});
            this.xrTableCell28.Name = StringLookup.Get(18591);
            this.xrTableCell28.StylePriority.UseTextAlignment = false;
            this.xrTableCell28.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell28.TextFormatString = StringLookup.Get(20142);
            this.xrTableCell28.Weight = 0.8782927213294732D;
            // 
            // GroupHeader3
            // 
            this.GroupHeader3.Expanded = false;
            this.GroupHeader3.GroupFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(21889), XRColumnSortOrder.Ascending)});
            this.GroupHeader3.HeightF = 161.8055F;
            this.GroupHeader3.Level = 2;
            this.GroupHeader3.Name = StringLookup.Get(20191);
            this.GroupHeader3.SubBands.AddRange(new SubBand[] {
                this.SubBand1});
            // 
            // SubBand1
            // 
            this.SubBand1.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(15069))});
            this.SubBand1.HeightF = 15.69444F;
            this.SubBand1.Name = StringLookup.Get(15148);
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new XRControl[] {
                this.xrLabel10,
                this.xrLabel6});
            this.GroupFooter1.HeightF = 23.00001F;
            this.GroupFooter1.Name = StringLookup.Get(20230);
            // 
            // xrLabel10
            // 
            this.xrLabel10.AutoWidth = true;
            this.xrLabel10.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
            this.xrLabel10.Name = StringLookup.Get(7614);
            this.xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel10.SizeF = new SizeF(603.2894F, 22.99999F);
            this.xrLabel10.StylePriority.UseFont = false;
            this.xrLabel10.StylePriority.UseTextAlignment = false;
            this.xrLabel10.Text = StringLookup.Get(20265);
            this.xrLabel10.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel6
            // 
            this.xrLabel6.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20290))});
            this.xrLabel6.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.xrLabel6.Name = StringLookup.Get(6654);
            this.xrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel6.SizeF = new SizeF(54.32391F, 23F);
            this.xrLabel6.StylePriority.UseFont = false;
            this.xrLabel6.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = SummaryRunning.Group;
            this.xrLabel6.Summary = xrSummary1;
            this.xrLabel6.TextAlignment = TextAlignment.MiddleRight;
            this.xrLabel6.TextFormatString = StringLookup.Get(20142);
            // 
            // GroupHeader4
            // 
            this.GroupHeader4.GroupFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(20345), XRColumnSortOrder.Ascending)});
            this.GroupHeader4.HeightF = 0F;
            this.GroupHeader4.Name = StringLookup.Get(20360);
            this.GroupHeader4.BeforePrint += new BeforePrintEventHandler(this.GroupHeader4_BeforePrint);
            // 
            // GroupFooter3
            // 
            this.GroupFooter3.Controls.AddRange(new XRControl[] {
                this.xrLabel11,
                this.xrLabel9});
            this.GroupFooter3.HeightF = 23F;
            this.GroupFooter3.Level = 1;
            this.GroupFooter3.Name = StringLookup.Get(20395);
            // 
            // xrLabel11
            // 
            this.xrLabel11.AutoWidth = true;
            this.xrLabel11.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(138.8448F, 0F);
            this.xrLabel11.Name = StringLookup.Get(7414);
            this.xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel11.SizeF = new SizeF(603.2894F, 22.99999F);
            this.xrLabel11.StylePriority.UseFont = false;
            this.xrLabel11.StylePriority.UseTextAlignment = false;
            this.xrLabel11.Text = StringLookup.Get(20432);
            this.xrLabel11.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel9
            // 
            this.xrLabel9.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(20290))});
            this.xrLabel9.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(742.6758F, 0F);
            this.xrLabel9.Name = StringLookup.Get(20487);
            this.xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel9.SizeF = new SizeF(54.32422F, 23F);
            this.xrLabel9.StylePriority.UseFont = false;
            this.xrLabel9.StylePriority.UseTextAlignment = false;
            xrSummary2.Running = SummaryRunning.Group;
            this.xrLabel9.Summary = xrSummary2;
            this.xrLabel9.TextAlignment = TextAlignment.MiddleRight;
            this.xrLabel9.TextFormatString = StringLookup.Get(20142);
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(InvoicePatientDTO);
            this.objectDataSource1.Name = StringLookup.Get(10978);
            // 
            // xrLabel7
            // 
            this.xrLabel7.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30485))});
            this.xrLabel7.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Italic);
            this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(30.25209F, 38.67F);
            this.xrLabel7.Multiline = true;
            this.xrLabel7.Name = StringLookup.Get(6710);
            this.xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel7.SizeF = new SizeF(316.3195F, 18F);
            this.xrLabel7.StylePriority.UseFont = false;
            // 
            // xrTable4
            // 
            this.xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(0.0002861023F, 0F);
            this.xrTable4.Name = StringLookup.Get(17984);
            this.xrTable4.Rows.AddRange(new XRTableRow[] {
                this.xrTableRow6});
            this.xrTable4.SizeF = new SizeF(797.0001F, 38.3796F);
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableRow6.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell16,
                this.xrTableCell17,
                this.xrTableCell18,
                this.xrTableCell19,
                this.xrTableCell20,
                this.xrTableCell21});
            this.xrTableRow6.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableRow6.Name = StringLookup.Get(18406);
            this.xrTableRow6.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableRow6.StylePriority.UseBackColor = false;
            this.xrTableRow6.StylePriority.UseFont = false;
            this.xrTableRow6.StylePriority.UsePadding = false;
            this.xrTableRow6.StylePriority.UseTextAlignment = false;
            this.xrTableRow6.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableRow6.Weight = 1.5351841735839842D;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.Multiline = true;
            this.xrTableCell16.Name = StringLookup.Get(17609);
            this.xrTableCell16.Text = StringLookup.Get(22590);
            this.xrTableCell16.Weight = 1D;
            // 
            // xrTableCell17
            // 
            this.xrTableCell17.Name = StringLookup.Get(17702);
            this.xrTableCell17.StylePriority.UseTextAlignment = false;
            this.xrTableCell17.Text = StringLookup.Get(22635);
            this.xrTableCell17.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell17.Weight = 0.7402228369731332D;
            // 
            // xrTableCell18
            // 
            this.xrTableCell18.Name = StringLookup.Get(17729);
            this.xrTableCell18.Text = StringLookup.Get(22652);
            this.xrTableCell18.Weight = 1.8234014412878374D;
            // 
            // xrTableCell19
            // 
            this.xrTableCell19.Name = StringLookup.Get(18001);
            this.xrTableCell19.StylePriority.UseTextAlignment = false;
            this.xrTableCell19.Text = StringLookup.Get(22675);
            this.xrTableCell19.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell19.Weight = 0.5715557303222443D;
            // 
            // xrTableCell20
            // 
            this.xrTableCell20.Name = StringLookup.Get(22686);
            this.xrTableCell20.StylePriority.UseTextAlignment = false;
            this.xrTableCell20.Text = StringLookup.Get(22713);
            this.xrTableCell20.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell20.Weight = 0.7267501070604448D;
            // 
            // xrTableCell21
            // 
            this.xrTableCell21.Name = StringLookup.Get(22734);
            this.xrTableCell21.StylePriority.UseTextAlignment = false;
            this.xrTableCell21.Text = StringLookup.Get(15317);
            this.xrTableCell21.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell21.Weight = 0.8782927213294732D;
            // 
            // DetailReport1
            // 
            this.DetailReport1.Bands.AddRange(new Band[] {
                this.Detail2,
                this.GroupHeader2});
            this.DetailReport1.DataMember = StringLookup.Get(14412);
            this.DetailReport1.DataSource = this.objectDataSource1;
            this.DetailReport1.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(21122))});
            this.DetailReport1.Level = 1;
            this.DetailReport1.Name = StringLookup.Get(9522);
            // 
            // Detail2
            // 
            this.Detail2.Controls.AddRange(new XRControl[] {
                this.xrTable1});
            this.Detail2.HeightF = 25F;
            this.Detail2.Name = StringLookup.Get(21209);
            this.Detail2.SubBands.AddRange(new SubBand[] {
                this.SubBand2});
            // 
            // xrTable1
            // 
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = StringLookup.Get(11484);
            this.xrTable1.Rows.AddRange(new XRTableRow[] {
                this.xrTableRow1});
            this.xrTable1.SizeF = new SizeF(797F, 25F);
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell1,
                this.xrTableCell2,
                this.xrTableCell3,
                this.xrTableCell4});
            this.xrTableRow1.Name = StringLookup.Get(11160);
            this.xrTableRow1.Weight = 11.5D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(14889))});
            this.xrTableCell1.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.xrTableCell1.Name = StringLookup.Get(8144);
            this.xrTableCell1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.StylePriority.UsePadding = false;
            this.xrTableCell1.StylePriority.UseTextAlignment = false;
            this.xrTableCell1.Text = StringLookup.Get(8144);
            this.xrTableCell1.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell1.Weight = 0.2518891687657431D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15007))});
            this.xrTableCell2.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.xrTableCell2.Name = StringLookup.Get(11732);
            this.xrTableCell2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell2.StylePriority.UseFont = false;
            this.xrTableCell2.StylePriority.UsePadding = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.Text = StringLookup.Get(11732);
            this.xrTableCell2.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell2.Weight = 0.2518891687657431D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782))});
            this.xrTableCell3.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.xrTableCell3.Name = StringLookup.Get(11759);
            this.xrTableCell3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.StylePriority.UsePadding = false;
            this.xrTableCell3.StylePriority.UseTextAlignment = false;
            this.xrTableCell3.Text = StringLookup.Get(11759);
            this.xrTableCell3.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell3.Weight = 0.2518891687657431D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15042))});
            this.xrTableCell4.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.xrTableCell4.Name = StringLookup.Get(11786);
            this.xrTableCell4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell4.StylePriority.UseFont = false;
            this.xrTableCell4.StylePriority.UsePadding = false;
            this.xrTableCell4.StylePriority.UseTextAlignment = false;
            this.xrTableCell4.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell4.TextFormatString = StringLookup.Get(20142);
            this.xrTableCell4.Weight = 0.2518891687657431D;
            // 
            // SubBand2
            // 
            this.SubBand2.Controls.AddRange(new XRControl[] {
                this.xrLabel15});
            this.SubBand2.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(29836))});
            this.SubBand2.HeightF = 12.99998F;
            this.SubBand2.Name = StringLookup.Get(21244);
            // 
            // xrLabel15
            // 
            this.xrLabel15.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(27887))});
            this.xrLabel15.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Italic);
            this.xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 0F);
            this.xrLabel15.Multiline = true;
            this.xrLabel15.Name = StringLookup.Get(27914);
            this.xrLabel15.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel15.SizeF = new SizeF(781.9996F, 12.99998F);
            this.xrLabel15.StylePriority.UseFont = false;
            this.xrLabel15.Text = StringLookup.Get(7384);
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Controls.AddRange(new XRControl[] {
                this.xrTable2});
            this.GroupHeader2.GroupFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(21283), XRColumnSortOrder.Ascending)});
            this.GroupHeader2.HeightF = 50F;
            this.GroupHeader2.Name = StringLookup.Get(21302);
            this.GroupHeader2.RepeatEveryPage = true;
            // 
            // xrTable2
            // 
            this.xrTable2.BackColor = Color.Gainsboro;
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable2.Name = StringLookup.Get(11838);
            this.xrTable2.Rows.AddRange(new XRTableRow[] {
                this.xrTableRow7,
                this.xrTableRow2});
            this.xrTable2.SizeF = new SizeF(797F, 50F);
            this.xrTable2.StylePriority.UseBackColor = false;
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell22});
            this.xrTableRow7.Name = StringLookup.Get(7891);
            this.xrTableRow7.Weight = 11.5D;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.BackColor = Color.Transparent;
            this.xrTableCell22.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold);
            this.xrTableCell22.Name = StringLookup.Get(7830);
            this.xrTableCell22.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell22.StylePriority.UseBackColor = false;
            this.xrTableCell22.StylePriority.UseFont = false;
            this.xrTableCell22.StylePriority.UsePadding = false;
            this.xrTableCell22.StylePriority.UseTextAlignment = false;
            this.xrTableCell22.Text = StringLookup.Get(21329);
            this.xrTableCell22.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell22.Weight = 1.0075566750629723D;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell5,
                this.xrTableCell6,
                this.xrTableCell7,
                this.xrTableCell8});
            this.xrTableRow2.Name = StringLookup.Get(11501);
            this.xrTableRow2.Weight = 11.5D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell5.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell5.Name = StringLookup.Get(12719);
            this.xrTableCell5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell5.StylePriority.UseBackColor = false;
            this.xrTableCell5.StylePriority.UseFont = false;
            this.xrTableCell5.StylePriority.UsePadding = false;
            this.xrTableCell5.StylePriority.UseTextAlignment = false;
            this.xrTableCell5.Text = StringLookup.Get(15246);
            this.xrTableCell5.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell5.Weight = 0.2518891687657431D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell6.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell6.Name = StringLookup.Get(12746);
            this.xrTableCell6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell6.StylePriority.UseBackColor = false;
            this.xrTableCell6.StylePriority.UseFont = false;
            this.xrTableCell6.StylePriority.UsePadding = false;
            this.xrTableCell6.StylePriority.UseTextAlignment = false;
            this.xrTableCell6.Text = StringLookup.Get(21366);
            this.xrTableCell6.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell6.Weight = 0.2518891687657431D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell7.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell7.Name = StringLookup.Get(12927);
            this.xrTableCell7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell7.StylePriority.UseBackColor = false;
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.StylePriority.UsePadding = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;
            this.xrTableCell7.Text = StringLookup.Get(21375);
            this.xrTableCell7.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell7.Weight = 0.2518891687657431D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell8.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell8.Name = StringLookup.Get(12424);
            this.xrTableCell8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell8.StylePriority.UseBackColor = false;
            this.xrTableCell8.StylePriority.UseFont = false;
            this.xrTableCell8.StylePriority.UsePadding = false;
            this.xrTableCell8.StylePriority.UseTextAlignment = false;
            this.xrTableCell8.Text = StringLookup.Get(15317);
            this.xrTableCell8.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell8.Weight = 0.2518891687657431D;
            // 
            // GroupFooter2
            // 
            this.GroupFooter2.Controls.AddRange(new XRControl[] {
                this.xrLabel8});
            this.GroupFooter2.HeightF = 28.125F;
            this.GroupFooter2.Name = StringLookup.Get(21404);
            // 
            // xrLabel8
            // 
            this.xrLabel8.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold);
            this.xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(497.75F, 0F);
            this.xrLabel8.Name = StringLookup.Get(7016);
            this.xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel8.SizeF = new SizeF(299.2498F, 23F);
            this.xrLabel8.StylePriority.UseFont = false;
            this.xrLabel8.StylePriority.UseTextAlignment = false;
            this.xrLabel8.Text = StringLookup.Get(21447);
            this.xrLabel8.TextAlignment = TextAlignment.MiddleRight;
            // 
            // parameter5
            // 
            this.parameter5.Name = StringLookup.Get(21492);
            this.parameter5.Type = typeof(bool);
            this.parameter5.ValueInfo = StringLookup.Get(10051);
            // 
            // parameter6
            // 
            this.parameter6.Name = StringLookup.Get(21539);
            // 
            // calculatedField1
            // 
            this.calculatedField1.DataMember = StringLookup.Get(14412);
            this.calculatedField1.Expression = StringLookup.Get(27933);
            this.calculatedField1.Name = StringLookup.Get(27966);
            // 
            // GroupHeader5
            // 
            this.GroupHeader5.Controls.AddRange(new XRControl[] {
                this.xrTable4});
            this.GroupHeader5.HeightF = 38.3796F;
            this.GroupHeader5.Level = 1;
            this.GroupHeader5.Name = StringLookup.Get(29929);
            // 
            // GroupHeader6
            // 
            this.GroupHeader6.Controls.AddRange(new XRControl[] {
                this.xrTable6,
                this.xrLabel14,
                this.xrLabel7,
                this.xrLabel5});
            this.GroupHeader6.GroupFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(10463), XRColumnSortOrder.Ascending)});
            this.GroupHeader6.HeightF = 129.166F;
            this.GroupHeader6.Level = 2;
            this.GroupHeader6.Name = StringLookup.Get(7313);
            this.GroupHeader6.SubBands.AddRange(new SubBand[] {
                this.SubBand3});
            // 
            // xrTable6
            // 
            this.xrTable6.BorderColor = Color.Silver;
            this.xrTable6.Borders = BorderSide.All;
            this.xrTable6.BorderWidth = 0.5F;
            this.xrTable6.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(437.2916F, 14.67001F);
            this.xrTable6.Name = StringLookup.Get(7650);
            this.xrTable6.Padding = new PaddingInfo(2, 2, 0, 0, 96F);
            this.xrTable6.Rows.AddRange(new XRTableRow[] {
                this.xrTableRow9,
                this.xrTableRow10,
                this.xrTableRow11,
                this.xrTableRow12});
            this.xrTable6.SizeF = new SizeF(353.8473F, 103.6355F);
            this.xrTable6.StylePriority.UseBorderColor = false;
            this.xrTable6.StylePriority.UseBorders = false;
            this.xrTable6.StylePriority.UseBorderWidth = false;
            this.xrTable6.StylePriority.UseFont = false;
            // 
            // xrTableRow9
            // 
            this.xrTableRow9.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell29,
                this.xrTableCell30});
            this.xrTableRow9.Name = StringLookup.Get(7667);
            this.xrTableRow9.Weight = 1D;
            // 
            // xrTableCell29
            // 
            this.xrTableCell29.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.xrTableCell29.Multiline = true;
            this.xrTableCell29.Name = StringLookup.Get(7690);
            this.xrTableCell29.StylePriority.UseFont = false;
            this.xrTableCell29.StylePriority.UseTextAlignment = false;
            this.xrTableCell29.Text = StringLookup.Get(22652);
            this.xrTableCell29.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell29.Weight = 1D;
            // 
            // xrTableCell30
            // 
            this.xrTableCell30.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.xrTableCell30.Multiline = true;
            this.xrTableCell30.Name = StringLookup.Get(7724);
            this.xrTableCell30.StylePriority.UseFont = false;
            this.xrTableCell30.StylePriority.UseTextAlignment = false;
            this.xrTableCell30.Text = StringLookup.Get(15317);
            this.xrTableCell30.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell30.Weight = 1D;
            // 
            // xrTableRow10
            // 
            this.xrTableRow10.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell31,
                this.xrTableCell32});
            this.xrTableRow10.Name = StringLookup.Get(12364);
            this.xrTableRow10.Weight = 1D;
            // 
            // xrTableCell31
            // 
            this.xrTableCell31.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell31.Multiline = true;
            this.xrTableCell31.Name = StringLookup.Get(7796);
            this.xrTableCell31.StylePriority.UseFont = false;
            this.xrTableCell31.StylePriority.UseTextAlignment = false;
            this.xrTableCell31.Text = StringLookup.Get(30849);
            this.xrTableCell31.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell31.Weight = 1D;
            // 
            // xrTableCell32
            // 
            this.xrTableCell32.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30902))});
            this.xrTableCell32.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell32.Multiline = true;
            this.xrTableCell32.Name = StringLookup.Get(7914);
            this.xrTableCell32.StylePriority.UseFont = false;
            this.xrTableCell32.StylePriority.UseTextAlignment = false;
            this.xrTableCell32.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell32.Weight = 1D;
            // 
            // xrTableRow11
            // 
            this.xrTableRow11.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell33,
                this.xrTableCell34});
            this.xrTableRow11.Name = StringLookup.Get(12069);
            this.xrTableRow11.Weight = 1D;
            // 
            // xrTableCell33
            // 
            this.xrTableCell33.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell33.Multiline = true;
            this.xrTableCell33.Name = StringLookup.Get(8026);
            this.xrTableCell33.StylePriority.UseFont = false;
            this.xrTableCell33.StylePriority.UseTextAlignment = false;
            this.xrTableCell33.Text = StringLookup.Get(31009);
            this.xrTableCell33.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell33.Weight = 1D;
            // 
            // xrTableCell34
            // 
            this.xrTableCell34.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31056))});
            this.xrTableCell34.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell34.Multiline = true;
            this.xrTableCell34.Name = StringLookup.Get(8076);
            this.xrTableCell34.StylePriority.UseFont = false;
            this.xrTableCell34.StylePriority.UseTextAlignment = false;
            this.xrTableCell34.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell34.Weight = 1D;
            // 
            // xrTableRow12
            // 
            this.xrTableRow12.Cells.AddRange(new XRTableCell[] {
                this.xrTableCell35,
                this.xrTableCell36});
            this.xrTableRow12.Name = StringLookup.Get(20991);
            this.xrTableRow12.Weight = 1D;
            // 
            // xrTableCell35
            // 
            this.xrTableCell35.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell35.Multiline = true;
            this.xrTableCell35.Name = StringLookup.Get(17209);
            this.xrTableCell35.StylePriority.UseFont = false;
            this.xrTableCell35.StylePriority.UseTextAlignment = false;
            this.xrTableCell35.Text = StringLookup.Get(31157);
            this.xrTableCell35.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell35.Weight = 1D;
            // 
            // xrTableCell36
            // 
            this.xrTableCell36.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31202))});
            this.xrTableCell36.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell36.Multiline = true;
            this.xrTableCell36.Name = StringLookup.Get(17354);
            this.xrTableCell36.StylePriority.UseFont = false;
            this.xrTableCell36.StylePriority.UseTextAlignment = false;
            this.xrTableCell36.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell36.Weight = 1D;
            // 
            // xrLabel14
            // 
            this.xrLabel14.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30520))});
            this.xrLabel14.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Italic);
            this.xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(30.25209F, 56.67F);
            this.xrLabel14.Multiline = true;
            this.xrLabel14.Name = StringLookup.Get(7384);
            this.xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel14.SizeF = new SizeF(316.3195F, 18F);
            this.xrLabel14.StylePriority.UseFont = false;
            // 
            // SubBand3
            // 
            this.SubBand3.Controls.AddRange(new XRControl[] {
                this.xrRichText2});
            this.SubBand3.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(29970))});
            this.SubBand3.HeightF = 20F;
            this.SubBand3.Name = StringLookup.Get(7570);
            // 
            // xrRichText2
            // 
            this.xrRichText2.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(15179))});
            this.xrRichText2.Font = new DXFont(StringLookup.Get(10242), 9.75F);
            this.xrRichText2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrRichText2.Name = StringLookup.Get(11948);
            this.xrRichText2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText2.SerializableRtfString = resources.GetString(StringLookup.Get(11971));
            this.xrRichText2.SizeF = new SizeF(797.0005F, 20F);
            this.xrRichText2.StylePriority.UseFont = false;
            // 
            // parameter7
            // 
            this.parameter7.Description = "HospitalAlign";
            this.parameter7.Name = "HospitalAlign";
            this.parameter7.ValueInfo = StringLookup.Get(2899);
            this.parameter7.Visible = false;
            // 
            // InvoicePatientDetail
            // 
            this.Bands.AddRange(new Band[] {
                this.Detail,
                this.TopMargin,
                this.BottomMargin,
                this.GroupHeader1,
                this.DetailReport,
                this.DetailReport1,
                this.GroupFooter2,
                this.GroupHeader5,
                this.GroupHeader6});
            this.CalculatedFields.AddRange(new CalculatedField[] {
                this.calculatedField1});
            this.ComponentStorage.AddRange(new IComponent[] {
                this.objectDataSource1});
            this.DataSource = this.objectDataSource1;
            this.Margins = new DXMargins(27F, 26F, 25F, 56F);
            this.Parameters.AddRange(new Parameter[] {
                this.parameter1,
                this.parameter2,
                this.parameter3,
                this.parameter4,
                this.parameter5,
                this.parameter6,
                this.parameter7});
            this.SnapGridSize = 6F;
            this.Version = StringLookup.Get(10363);
            this.AfterPrint += new EventHandler(this.xl_Voucher_AfterPrint);
            ((ISupportInitialize)(this.xrRichText1)).EndInit();
            ((ISupportInitialize)(this.xrTable3)).EndInit();
            ((ISupportInitialize)(this.xrTable5)).EndInit();
            ((ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((ISupportInitialize)(this.xrTable4)).EndInit();
            ((ISupportInitialize)(this.xrTable1)).EndInit();
            ((ISupportInitialize)(this.xrTable2)).EndInit();
            ((ISupportInitialize)(this.xrTable6)).EndInit();
            ((ISupportInitialize)(this.xrRichText2)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }

        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        /// <summary>
        /// Holds the header logo; Squeeze sizing shrinks a large image into the 370 by 50 box.
        /// </summary>
        private XRPictureBox xrPictureBox1;
        private Parameter parameter1;
        private Parameter parameter2;
        private Parameter parameter3;
        private Parameter parameter4;
        private XRLabel xrLabel3;
        private XRPageInfo xrPageInfo1;
        private XRPageInfo xrPageInfo2;
        private XRLabel xrLabel4;
        private GroupHeaderBand GroupHeader1;
        private XRLabel xrLabel5;
        private DetailReportBand DetailReport;
        private DetailBand Detail1;
        private DetailReportBand DetailReport1;
        private DetailBand Detail2;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell4;
        private GroupHeaderBand GroupHeader2;
        private XRTable xrTable2;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell8;
        /// <summary>
        /// Running summary with SummaryRunning.Group, so the total restarts with each group of
        /// GroupFooter1.
        /// </summary>
        private XRLabel xrLabel6;
        private GroupHeaderBand GroupHeader3;
        private GroupFooterBand GroupFooter1;
        private XRBarCode xrBarCode1;
        private XRTable xrTable3;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell11;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell13;
        /// <summary>
        /// Status cell whose Tag drives xl_Voucher_PrintOnPage. Moving its handler to another
        /// control changes which pages get watermarks.
        /// </summary>
        private XRTableCell xrTableCell14;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell15;
        private XRLabel xrLabel7;
        private SubBand SubBand1;
        private XRTable xrTable4;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private SubBand SubBand2;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell22;
        private GroupFooterBand GroupFooter2;
        private XRLabel xrLabel8;
        /// <summary>
        /// Its BeforePrint resets the row counter that decides whether the voucher labels appear.
        /// </summary>
        private GroupHeaderBand GroupHeader4;
        private GroupFooterBand GroupFooter3;
        /// <summary>
        /// Same summary setup as xrLabel6, but it sits in GroupFooter3 at level 1, so it totals the
        /// outer group.
        /// </summary>
        private XRLabel xrLabel9;
        private Parameter parameter5;
        private Parameter parameter6;
        private XRLabel xrLabel10;
        private XRLabel xrLabel11;
        private CalculatedField calculatedField1;
        private XRRichText xrRichText1;
        /// <summary>
        /// Typed to InvoicePatientDTO and shared by the report, DetailReport and DetailReport1
        /// through different data members.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private XRTable xrTable5;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell23;
        /// <summary>
        /// Like xrLabel13, it is cancelled by xl_Voucher_BeforePrint after the first row of each
        /// GroupHeader4 group.
        /// </summary>
        private XRLabel xrLabel12;
        private XRLabel xrLabel13;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell27;
        private XRTableCell xrTableCell28;
        private GroupHeaderBand GroupHeader5;
        private GroupHeaderBand GroupHeader6;
        private SubBand SubBand3;
        private XRLabel xrLabel14;
        private XRLabel xrLabel15;
        /// <summary>
        /// Hidden parameter named HospitalAlign. SetLogo looks it up by that name, so renaming it
        /// makes every logo align right.
        /// </summary>
        private Parameter parameter7;
        private XRRichText xrRichText2;
        private XRTable xrTable6;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell29;
        private XRTableCell xrTableCell30;
        private XRTableRow xrTableRow10;
        private XRTableCell xrTableCell31;
        private XRTableCell xrTableCell32;
        private XRTableRow xrTableRow11;
        private XRTableCell xrTableCell33;
        private XRTableCell xrTableCell34;
        private XRTableRow xrTableRow12;
        private XRTableCell xrTableCell35;
        private XRTableCell xrTableCell36;
    }
}
