#pragma warning disable 1591

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    using MIVITIX.LIS.Reports.Express.Attributes;
    using MIVITIX.LIS.Reports.Express.ViewModels.Base;
    using global::DevExpress.DataAccess.ObjectBinding;
    using global::DevExpress.Drawing;
    using global::DevExpress.XtraPrinting;
    using global::DevExpress.XtraPrinting.BarCode;
    using global::DevExpress.XtraReports.Parameters;
    using global::DevExpress.XtraReports.UI;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using Aoe;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Reports.Express.ViewModels.Order;

    [ReportTemplate(ReportTypeEnum.QRCodeforSorting4x6)]
    public class OrderDetail : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        private Dictionary<int, WatermarkValues> _watermark;
        public OrderDetail()
        {
            InitializeComponent();
            _watermark = new Dictionary<int, WatermarkValues>();
        }

        public void SetLogo(DXImage image)
        {
            xrPictureBox1.Image = image;
            var align = Parameters["HeaderAddressAlign"]?.Value?.ToString();
            xrPictureBox1.ImageAlignment = align == "Left" ? ImageAlignment.MiddleLeft : 
                                align == "Right" ? ImageAlignment.MiddleRight : ImageAlignment.MiddleCenter;
            
        }

        private void RequisitionLab_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var results = ComponentStorage.Cast<ObjectDataSource>().ToList().SingleOrDefault().Cast<OrderResultDTO>().ToList();
            xrSubreport1.ReportSource.DataSource = results.SelectMany(c => c.bills);
        }
        private void RequisitionLab_AfterPrint(object sender, EventArgs e)
        {
            foreach (Page page in PrintingSystem.Pages)
            {
                if (_watermark.ContainsKey(page.Index))
                {
                    var t = _watermark[page.Index].Text;
                    page.AssignWatermark(ReportHelper.CreateWatermark(t, _watermark[page.Index].color));
                }
            }
            _watermark.Clear();
        }

        private void xrTableCell21_PrintOnPage(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e)
        {
            var c = (sender as DevExpress.XtraReports.UI.XRLabel);
            if (c == null || c.Tag == null)
                return;

            OrderStatus orderStatus;
            switch (c.Tag)
            {
                case OrderStatus os:
                    orderStatus = os;
                    break;
                default:
                    return;
            }

            if (orderStatus != OrderStatus.Cancelled || _watermark.ContainsKey(e.PageIndex))
                return;

            var water = new WatermarkValues
            {
                Page = e.PageIndex,
                Text = orderStatus.ToString(),
                color = Color.Red
            };
            _watermark.Add(water.Page, water);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Code128Generator code128Generator1 = new Code128Generator();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderDetail));
            this.Detail = new DetailBand();
            this.TopMargin = new TopMarginBand();
            this.xrLabel26 = new XRLabel();
            this.xrLabel25 = new XRLabel();
            this.xrPictureBox1 = new XRPictureBox();
            this.xrLabel27 = new XRLabel();
            this.Address = new Parameter();
            this.BottomMargin = new BottomMarginBand();
            this.xrPageInfo2 = new XRPageInfo();
            this.xrPageInfo1 = new XRPageInfo();
            this.xrLabel47 = new XRLabel();
            this.Url = new Parameter();
            this.GroupHeaderClientInfo = new GroupHeaderBand();
            this.xrBarCode1 = new XRBarCode();
            this.xrLabel11 = new XRLabel();
            this.xrLabel12 = new XRLabel();
            this.xrLabel5 = new XRLabel();
            this.xrLabel4 = new XRLabel();
            this.xrLabel2 = new XRLabel();
            this.xrLabel3 = new XRLabel();
            this.GroupHeader1 = new GroupHeaderBand();
            this.xrTable2 = new XRTable();
            this.xrTableRow15 = new XRTableRow();
            this.xrTableCell34 = new XRTableCell();
            this.xrTableCell35 = new XRTableCell();
            this.xrTableCell54 = new XRTableCell();
            this.xrPanel1 = new XRPanel();
            this.xrTable1 = new XRTable();
            this.xrTableRow7 = new XRTableRow();
            this.xrTableCell7 = new XRTableCell();
            this.xrTableRow1 = new XRTableRow();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableCell30 = new XRTableCell();
            this.xrTableCell28 = new XRTableCell();
            this.xrTableRow2 = new XRTableRow();
            this.xrTableCell6 = new XRTableCell();
            this.xrTableCell8 = new XRTableCell();
            this.xrTableCell9 = new XRTableCell();
            this.xrTableCell10 = new XRTableCell();
            this.xrTableRow3 = new XRTableRow();
            this.xrTableCell1 = new XRTableCell();
            this.xrTableCell2 = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.xrTableCell11 = new XRTableCell();
            this.xrTableRow4 = new XRTableRow();
            this.xrTableCell13 = new XRTableCell();
            this.xrTableCell14 = new XRTableCell();
            this.xrTableCell15 = new XRTableCell();
            this.xrTableCell16 = new XRTableCell();
            this.xrTableRow5 = new XRTableRow();
            this.xrTableCell18 = new XRTableCell();
            this.xrTableCell22 = new XRTableCell();
            this.xrTableRow6 = new XRTableRow();
            this.xrTableCell23 = new XRTableCell();
            this.xrTableCell24 = new XRTableCell();
            this.xrLabel1 = new XRLabel();
            this.xrPanel2 = new XRPanel();
            this.xrPictureBox2 = new XRPictureBox();
            this.xrLabel14 = new XRLabel();
            this.xrLabel6 = new XRLabel();
            this.xrLabel13 = new XRLabel();
            this.xrTable3 = new XRTable();
            this.xrTableRow9 = new XRTableRow();
            this.xrTableCell21 = new XRTableCell();
            this.xrPanel3 = new XRPanel();
            this.xrTable4 = new XRTable();
            this.xrTableRow11 = new XRTableRow();
            this.xrTableCell27 = new XRTableCell();
            this.xrLabel8 = new XRLabel();
            this.xrPanel4 = new XRPanel();
            this.xrTable5 = new XRTable();
            this.xrTableRow12 = new XRTableRow();
            this.xrTableCell31 = new XRTableCell();
            this.xrTableRow13 = new XRTableRow();
            this.xrTableCell32 = new XRTableCell();
            this.xrLabel9 = new XRLabel();
            this.xrLabel10 = new XRLabel();
            this.DetailReport = new DetailReportBand();
            this.Detail1 = new DetailBand();
            this.xrTable7 = new XRTable();
            this.xrTableRow17 = new XRTableRow();
            this.xrTableCell39 = new XRTableCell();
            this.xrTableCell40 = new XRTableCell();
            this.xrTableCell41 = new XRTableCell();
            this.xrTableCell5 = new XRTableCell();
            this.SubBandTestComment = new SubBand();
            this.xrRichText5 = new XRRichText();
            this.xrRichText4 = new XRRichText();
            this.xrRichText3 = new XRRichText();
            this.GroupHeader2 = new GroupHeaderBand();
            this.xrTable6 = new XRTable();
            this.xrTableRow16 = new XRTableRow();
            this.xrTableCell36 = new XRTableCell();
            this.xrTableCell37 = new XRTableCell();
            this.xrTableCell38 = new XRTableCell();
            this.xrTableCell12 = new XRTableCell();
            this.GroupFooter1 = new GroupFooterBand();
            this.xrTable8 = new XRTable();
            this.xrTableRow18 = new XRTableRow();
            this.xrTableCell42 = new XRTableCell();
            this.xrTableCell43 = new XRTableCell();
            this.xrTableCell44 = new XRTableCell();
            this.xrTableRow19 = new XRTableRow();
            this.xrTableCell46 = new XRTableCell();
            this.xrRichText2 = new XRRichText();
            this.xrRichText1 = new XRRichText();
            this.xrTableRow20 = new XRTableRow();
            this.xrTableCell48 = new XRTableCell();
            this.xrTableCell49 = new XRTableCell();
            this.xrTableCell50 = new XRTableCell();
            this.Fax = new Parameter();
            this.Phone = new Parameter();
            this.phyDisplay = new CalculatedField();
            this.HeaderAddressAlign = new Parameter();
            this.xrSubreport1 = new XRSubreport();
            this.OrderResultDataSource = new ObjectDataSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrderResultDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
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
            this.TopMargin.Controls.AddRange(new XRControl[] {
            this.xrLabel26,
            this.xrLabel25,
            this.xrPictureBox1,
            this.xrLabel27});
            this.TopMargin.HeightF = 114F;
            this.TopMargin.Name = StringLookup.Get(5822);
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabel26
            // 
            this.xrLabel26.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabel26.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel26.ForeColor = Color.SteelBlue;
            this.xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(0F, 80.39586F);
            this.xrLabel26.Name = StringLookup.Get(6107);
            this.xrLabel26.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel26.SizeF = new SizeF(370.0556F, 15.20834F);
            this.xrLabel26.StylePriority.UseFont = false;
            this.xrLabel26.StylePriority.UseForeColor = false;
            this.xrLabel26.StylePriority.UseTextAlignment = false;
            this.xrLabel26.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel25
            // 
            this.xrLabel25.BorderWidth = 0F;
            this.xrLabel25.Font = new DXFont(StringLookup.Get(5930), 20F, DXFontStyle.Bold);
            this.xrLabel25.ForeColor = Color.Black;
            this.xrLabel25.LocationFloat = new DevExpress.Utils.PointFloat(421.5834F, 56.6042F);
            this.xrLabel25.Name = StringLookup.Get(13379);
            this.xrLabel25.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel25.SizeF = new SizeF(374.4166F, 39F);
            this.xrLabel25.StylePriority.UseBorderWidth = false;
            this.xrLabel25.StylePriority.UseFont = false;
            this.xrLabel25.StylePriority.UseForeColor = false;
            this.xrLabel25.StylePriority.UseTextAlignment = false;
            this.xrLabel25.Text = StringLookup.Get(57089);
            this.xrLabel25.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrPictureBox1
            // 
            this.xrPictureBox1.Borders = BorderSide.None;
            this.xrPictureBox1.ImageAlignment = ImageAlignment.MiddleLeft;
            this.xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 30.39586F);
            this.xrPictureBox1.Name = StringLookup.Get(6126);
            this.xrPictureBox1.SizeF = new SizeF(370.0556F, 50F);
            this.xrPictureBox1.Sizing = ImageSizeMode.Squeeze;
            this.xrPictureBox1.StylePriority.UseBorders = false;
            // 
            // xrLabel27
            // 
            this.xrLabel27.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabel27.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel27.ForeColor = Color.SteelBlue;
            this.xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(0F, 95.64581F);
            this.xrLabel27.Name = StringLookup.Get(5941);
            this.xrLabel27.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel27.SizeF = new SizeF(370.0556F, 13.54166F);
            this.xrLabel27.StylePriority.UseFont = false;
            this.xrLabel27.StylePriority.UseForeColor = false;
            this.xrLabel27.StylePriority.UseTextAlignment = false;
            this.xrLabel27.Text = StringLookup.Get(5960);
            this.xrLabel27.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // Address
            // 
            this.Address.Description = StringLookup.Get(2347);
            this.Address.Name = StringLookup.Get(2347);
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new XRControl[] {
            this.xrPageInfo2,
            this.xrPageInfo1,
            this.xrLabel47});
            this.BottomMargin.HeightF = 81F;
            this.BottomMargin.Name = StringLookup.Get(6380);
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(526.6665F, 9.999974F);
            this.xrPageInfo2.Name = StringLookup.Get(6459);
            this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.SizeF = new SizeF(269.3334F, 18F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = TextAlignment.MiddleRight;
            this.xrPageInfo2.TextFormatString = StringLookup.Get(6428);
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(280.9848F, 9.999974F);
            this.xrPageInfo1.Name = StringLookup.Get(6405);
            this.xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.PageInfo = PageInfo.DateTime;
            this.xrPageInfo1.SizeF = new SizeF(226.052F, 18F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = TextAlignment.MiddleCenter;
            this.xrPageInfo1.TextFormatString = StringLookup.Get(13429);
            // 
            // xrLabel47
            // 
            this.xrLabel47.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
            this.xrLabel47.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrLabel47.ForeColor = Color.Navy;
            this.xrLabel47.LocationFloat = new DevExpress.Utils.PointFloat(0F, 9.999974F);
            this.xrLabel47.Name = StringLookup.Get(13525);
            this.xrLabel47.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel47.SizeF = new SizeF(275.9478F, 18F);
            this.xrLabel47.StylePriority.UseFont = false;
            this.xrLabel47.StylePriority.UseForeColor = false;
            this.xrLabel47.StylePriority.UseTextAlignment = false;
            this.xrLabel47.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // Url
            // 
            this.Url.Description = StringLookup.Get(2380);
            this.Url.Name = StringLookup.Get(2380);
            // 
            // GroupHeaderClientInfo
            // 
            this.GroupHeaderClientInfo.Controls.AddRange(new XRControl[] {
            this.xrBarCode1,
            this.xrLabel11,
            this.xrLabel12,
            this.xrLabel5,
            this.xrLabel4,
            this.xrLabel2,
            this.xrLabel3});
            this.GroupHeaderClientInfo.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(7296), XRColumnSortOrder.Ascending)});
            this.GroupHeaderClientInfo.HeightF = 117.4583F;
            this.GroupHeaderClientInfo.Level = 1;
            this.GroupHeaderClientInfo.Name = StringLookup.Get(57114);
            this.GroupHeaderClientInfo.PageBreak = PageBreak.AfterBand;
            this.GroupHeaderClientInfo.RepeatEveryPage = true;
            // 
            // xrBarCode1
            // 
            this.xrBarCode1.AutoModule = true;
            this.xrBarCode1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(39334))});
            this.xrBarCode1.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.xrBarCode1.LocationFloat = new DevExpress.Utils.PointFloat(596.0003F, 0F);
            this.xrBarCode1.Name = StringLookup.Get(10795);
            this.xrBarCode1.Padding = new PaddingInfo(10, 10, 0, 0, 100F);
            this.xrBarCode1.SizeF = new SizeF(199.9993F, 80.45829F);
            this.xrBarCode1.StylePriority.UseFont = false;
            this.xrBarCode1.StylePriority.UseTextAlignment = false;
            this.xrBarCode1.Symbology = code128Generator1;
            this.xrBarCode1.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrLabel11
            // 
            this.xrLabel11.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(571.6666F, 94.4583F);
            this.xrLabel11.Name = StringLookup.Get(7414);
            this.xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel11.SizeF = new SizeF(100F, 23F);
            this.xrLabel11.StylePriority.UseFont = false;
            this.xrLabel11.StylePriority.UseTextAlignment = false;
            this.xrLabel11.Text = StringLookup.Get(23749);
            this.xrLabel11.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel12
            // 
            this.xrLabel12.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(33339))});
            this.xrLabel12.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Italic);
            this.xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(671.6666F, 94.4583F);
            this.xrLabel12.Name = StringLookup.Get(6654);
            this.xrLabel12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel12.SizeF = new SizeF(124.3334F, 23F);
            this.xrLabel12.StylePriority.UseFont = false;
            this.xrLabel12.StylePriority.UseTextAlignment = false;
            this.xrLabel12.Text = StringLookup.Get(6710);
            this.xrLabel12.TextAlignment = TextAlignment.MiddleRight;
            // 
            // xrLabel5
            // 
            this.xrLabel5.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(34237))});
            this.xrLabel5.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Italic);
            this.xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 68.99995F);
            this.xrLabel5.Name = StringLookup.Get(7016);
            this.xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel5.SizeF = new SizeF(370.0556F, 23.00001F);
            this.xrLabel5.StylePriority.UseFont = false;
            this.xrLabel5.StylePriority.UseTextAlignment = false;
            this.xrLabel5.Text = StringLookup.Get(6822);
            this.xrLabel5.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel4
            // 
            this.xrLabel4.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6839))});
            this.xrLabel4.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Italic);
            this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 45.99997F);
            this.xrLabel4.Name = StringLookup.Get(7384);
            this.xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel4.SizeF = new SizeF(370.0556F, 23F);
            this.xrLabel4.StylePriority.UseFont = false;
            this.xrLabel4.StylePriority.UseTextAlignment = false;
            this.xrLabel4.Text = StringLookup.Get(6822);
            this.xrLabel4.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            this.xrLabel2.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel2.Name = StringLookup.Get(6778);
            this.xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new SizeF(370.0556F, 23F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.Text = StringLookup.Get(57157);
            this.xrLabel2.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel3
            // 
            this.xrLabel3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(28769))});
            this.xrLabel3.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Italic);
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 22.99999F);
            this.xrLabel3.Name = StringLookup.Get(6822);
            this.xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new SizeF(370.0556F, 23F);
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            this.xrLabel3.Text = StringLookup.Get(6822);
            this.xrLabel3.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new XRControl[] {
            this.xrTable2,
            this.xrPanel1,
            this.xrLabel1,
            this.xrPanel2,
            this.xrPanel3,
            this.xrLabel8,
            this.xrPanel4,
            this.xrLabel9,
            this.xrLabel10,
            this.xrSubreport1});
            this.GroupHeader1.HeightF = 319.1667F;
            this.GroupHeader1.Name = StringLookup.Get(6614);
            // 
            // xrTable2
            // 
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0.0003655752F, 176.0416F);
            this.xrTable2.Name = StringLookup.Get(7874);
            this.xrTable2.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow15});
            this.xrTable2.SizeF = new SizeF(795.9995F, 52.50003F);
            // 
            // xrTableRow15
            // 
            this.xrTableRow15.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell34,
            this.xrTableCell35,
            this.xrTableCell54});
            this.xrTableRow15.Name = StringLookup.Get(15345);
            this.xrTableRow15.Weight = 2.100000866795067D;
            // 
            // xrTableCell34
            // 
            this.xrTableCell34.BackColor = Color.Transparent;
            this.xrTableCell34.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTableCell34.Multiline = true;
            this.xrTableCell34.Name = StringLookup.Get(17636);
            this.xrTableCell34.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell34.StylePriority.UseBackColor = false;
            this.xrTableCell34.StylePriority.UseFont = false;
            this.xrTableCell34.StylePriority.UsePadding = false;
            this.xrTableCell34.StylePriority.UseTextAlignment = false;
            this.xrTableCell34.Text = StringLookup.Get(57210);
            this.xrTableCell34.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell34.Weight = 1.0400045254968266D;
            // 
            // xrTableCell35
            // 
            this.xrTableCell35.BackColor = Color.Transparent;
            this.xrTableCell35.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTableCell35.Multiline = true;
            this.xrTableCell35.Name = StringLookup.Get(17702);
            this.xrTableCell35.StylePriority.UseBackColor = false;
            this.xrTableCell35.StylePriority.UseFont = false;
            this.xrTableCell35.StylePriority.UseTextAlignment = false;
            this.xrTableCell35.Text = StringLookup.Get(57311);
            this.xrTableCell35.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell35.Weight = 0.8795935863082481D;
            // 
            // xrTableCell54
            // 
            this.xrTableCell54.BackColor = Color.Transparent;
            this.xrTableCell54.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTableCell54.Multiline = true;
            this.xrTableCell54.Name = StringLookup.Get(15852);
            this.xrTableCell54.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell54.StylePriority.UseBackColor = false;
            this.xrTableCell54.StylePriority.UseFont = false;
            this.xrTableCell54.StylePriority.UsePadding = false;
            this.xrTableCell54.StylePriority.UseTextAlignment = false;
            this.xrTableCell54.Text = StringLookup.Get(57396);
            this.xrTableCell54.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell54.Weight = 1.0804018881949249D;
            // 
            // xrPanel1
            // 
            this.xrPanel1.Borders = BorderSide.None;
            this.xrPanel1.Controls.AddRange(new XRControl[] {
            this.xrTable1});
            this.xrPanel1.KeepTogether = false;
            this.xrPanel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrPanel1.Name = StringLookup.Get(16796);
            this.xrPanel1.SizeF = new SizeF(561.2499F, 176.0416F);
            this.xrPanel1.StylePriority.UseBorders = false;
            // 
            // xrTable1
            // 
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = StringLookup.Get(7650);
            this.xrTable1.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTable1.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow7,
            this.xrTableRow1,
            this.xrTableRow2,
            this.xrTableRow3,
            this.xrTableRow4,
            this.xrTableRow5,
            this.xrTableRow6});
            this.xrTable1.SizeF = new SizeF(561.2499F, 175F);
            this.xrTable1.StylePriority.UsePadding = false;
            this.xrTable1.StylePriority.UseTextAlignment = false;
            this.xrTable1.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell7});
            this.xrTableRow7.Name = StringLookup.Get(12659);
            this.xrTableRow7.Weight = 1D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell7.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell7.Name = StringLookup.Get(7972);
            this.xrTableCell7.StylePriority.UseBackColor = false;
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;
            this.xrTableCell7.Text = StringLookup.Get(57493);
            this.xrTableCell7.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell7.Weight = 5D;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell3,
            this.xrTableCell30,
            this.xrTableCell28});
            this.xrTableRow1.Name = StringLookup.Get(7667);
            this.xrTableRow1.Weight = 1D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(13816))});
            this.xrTableCell3.Font = new DXFont(StringLookup.Get(33384), 18F, DXFontStyle.Bold);
            this.xrTableCell3.Name = StringLookup.Get(7762);
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.Text = StringLookup.Get(7762);
            this.xrTableCell3.Weight = 3D;
            // 
            // xrTableCell30
            // 
            this.xrTableCell30.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold);
            this.xrTableCell30.Name = StringLookup.Get(17435);
            this.xrTableCell30.StylePriority.UseFont = false;
            this.xrTableCell30.Text = StringLookup.Get(33988);
            this.xrTableCell30.Weight = 0.5658541956406545D;
            // 
            // xrTableCell28
            // 
            this.xrTableCell28.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24290))});
            this.xrTableCell28.Font = new DXFont(StringLookup.Get(33384), 18F, DXFontStyle.Bold);
            this.xrTableCell28.Name = StringLookup.Get(17381);
            this.xrTableCell28.StylePriority.UseFont = false;
            this.xrTableCell28.Weight = 1.4341458043593454D;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell6,
            this.xrTableCell8,
            this.xrTableCell9,
            this.xrTableCell10});
            this.xrTableRow2.Name = StringLookup.Get(7891);
            this.xrTableRow2.Weight = 1D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell6.Name = StringLookup.Get(7914);
            this.xrTableCell6.StylePriority.UseFont = false;
            this.xrTableCell6.Text = StringLookup.Get(57532);
            this.xrTableCell6.Weight = 1.0512251593656823D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(34407))});
            this.xrTableCell8.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell8.Name = StringLookup.Get(8026);
            this.xrTableCell8.StylePriority.UseFont = false;
            this.xrTableCell8.Text = StringLookup.Get(8026);
            this.xrTableCell8.Weight = 1.9487748406343177D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold);
            this.xrTableCell9.Name = StringLookup.Get(8076);
            this.xrTableCell9.StylePriority.UseFont = false;
            this.xrTableCell9.Text = StringLookup.Get(57555);
            this.xrTableCell9.Weight = 0.4730554466860921D;
            // 
            // xrTableCell10
            // 
            this.xrTableCell10.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(57564))});
            this.xrTableCell10.Font = new DXFont(StringLookup.Get(33384), 18F, DXFontStyle.Bold);
            this.xrTableCell10.Name = StringLookup.Get(8144);
            this.xrTableCell10.StylePriority.UseFont = false;
            this.xrTableCell10.Weight = 1.5269445533139079D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell1,
            this.xrTableCell2,
            this.xrTableCell4,
            this.xrTableCell11});
            this.xrTableRow3.Name = StringLookup.Get(11160);
            this.xrTableRow3.Weight = 1D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell1.Name = StringLookup.Get(7690);
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.Text = StringLookup.Get(33835);
            this.xrTableCell1.Weight = 1.0512251593656823D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24327))});
            this.xrTableCell2.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell2.Name = StringLookup.Get(7724);
            this.xrTableCell2.StylePriority.UseFont = false;
            this.xrTableCell2.Text = StringLookup.Get(7724);
            this.xrTableCell2.Weight = 1.4071081231050209D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell4.Name = StringLookup.Get(7796);
            this.xrTableCell4.StylePriority.UseFont = false;
            this.xrTableCell4.Text = StringLookup.Get(33940);
            this.xrTableCell4.Weight = 0.5416667175292968D;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(33951))});
            this.xrTableCell11.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell11.Name = StringLookup.Get(11732);
            this.xrTableCell11.StylePriority.UseFont = false;
            this.xrTableCell11.Text = StringLookup.Get(11732);
            this.xrTableCell11.Weight = 2D;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell13,
            this.xrTableCell14,
            this.xrTableCell15,
            this.xrTableCell16});
            this.xrTableRow4.Name = StringLookup.Get(11501);
            this.xrTableRow4.Weight = 1D;
            // 
            // xrTableCell13
            // 
            this.xrTableCell13.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell13.Name = StringLookup.Get(11786);
            this.xrTableCell13.StylePriority.UseFont = false;
            this.xrTableCell13.Text = StringLookup.Get(57595);
            this.xrTableCell13.Weight = 1.0512251593656823D;
            // 
            // xrTableCell14
            // 
            this.xrTableCell14.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(33907))});
            this.xrTableCell14.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell14.Name = StringLookup.Get(12719);
            this.xrTableCell14.StylePriority.UseFont = false;
            this.xrTableCell14.Text = StringLookup.Get(12719);
            this.xrTableCell14.Weight = 1.4071081231050209D;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell15.Name = StringLookup.Get(12746);
            this.xrTableCell15.StylePriority.UseFont = false;
            this.xrTableCell15.Text = StringLookup.Get(33999);
            this.xrTableCell15.Weight = 0.5416667175292968D;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(34012))});
            this.xrTableCell16.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell16.Name = StringLookup.Get(12927);
            this.xrTableCell16.StylePriority.UseFont = false;
            this.xrTableCell16.Text = StringLookup.Get(12927);
            this.xrTableCell16.Weight = 2D;
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell18,
            this.xrTableCell22});
            this.xrTableRow5.Name = StringLookup.Get(11855);
            this.xrTableRow5.Weight = 1D;
            // 
            // xrTableCell18
            // 
            this.xrTableCell18.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell18.Name = StringLookup.Get(12451);
            this.xrTableCell18.StylePriority.UseFont = false;
            this.xrTableCell18.Text = StringLookup.Get(34129);
            this.xrTableCell18.Weight = 1.0512251593656823D;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(57612))});
            this.xrTableCell22.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell22.Name = StringLookup.Get(12337);
            this.xrTableCell22.StylePriority.UseFont = false;
            this.xrTableCell22.Weight = 3.9487748406343175D;
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell23,
            this.xrTableCell24});
            this.xrTableRow6.Name = StringLookup.Get(11709);
            this.xrTableRow6.Weight = 1D;
            // 
            // xrTableCell23
            // 
            this.xrTableCell23.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell23.Name = StringLookup.Get(16586);
            this.xrTableCell23.StylePriority.UseFont = false;
            this.xrTableCell23.Text = StringLookup.Get(34043);
            this.xrTableCell23.Weight = 1.0512251593656823D;
            // 
            // xrTableCell24
            // 
            this.xrTableCell24.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(30336))});
            this.xrTableCell24.Font = new DXFont(StringLookup.Get(33384), 10F);
            this.xrTableCell24.Name = StringLookup.Get(17102);
            this.xrTableCell24.StylePriority.UseFont = false;
            this.xrTableCell24.Text = StringLookup.Get(17102);
            this.xrTableCell24.Weight = 3.948774840634318D;
            // 
            // xrLabel1
            // 
            this.xrLabel1.Borders = BorderSide.None;
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(561.2499F, 0F);
            this.xrLabel1.Name = StringLookup.Get(6710);
            this.xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new SizeF(21.45837F, 176.0416F);
            this.xrLabel1.StylePriority.UseBorders = false;
            // 
            // xrPanel2
            // 
            this.xrPanel2.Borders = BorderSide.None;
            this.xrPanel2.Controls.AddRange(new XRControl[] {
            this.xrPictureBox2,
            this.xrLabel14,
            this.xrLabel6,
            this.xrLabel13,
            this.xrTable3});
            this.xrPanel2.KeepTogether = false;
            this.xrPanel2.LocationFloat = new DevExpress.Utils.PointFloat(582.7083F, 0F);
            this.xrPanel2.Name = StringLookup.Get(17236);
            this.xrPanel2.SizeF = new SizeF(213.2915F, 176.0416F);
            this.xrPanel2.StylePriority.UseBorders = false;
            // 
            // xrPictureBox2
            // 
            this.xrPictureBox2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(57673), StringLookup.Get(57696))});
            this.xrPictureBox2.LocationFloat = new DevExpress.Utils.PointFloat(20.29199F, 27.00002F);
            this.xrPictureBox2.Name = StringLookup.Get(27750);
            this.xrPictureBox2.SizeF = new SizeF(175F, 82F);
            this.xrPictureBox2.Sizing = ImageSizeMode.StretchImage;
            // 
            // xrLabel14
            // 
            this.xrLabel14.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(0F, 127F);
            this.xrLabel14.Multiline = true;
            this.xrLabel14.Name = StringLookup.Get(7614);
            this.xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel14.SizeF = new SizeF(213.2917F, 18F);
            this.xrLabel14.StylePriority.UseFont = false;
            this.xrLabel14.StylePriority.UseTextAlignment = false;
            this.xrLabel14.Text = StringLookup.Get(57731);
            this.xrLabel14.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrLabel6
            // 
            this.xrLabel6.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(57764))});
            this.xrLabel6.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 145F);
            this.xrLabel6.Multiline = true;
            this.xrLabel6.Name = StringLookup.Get(7142);
            this.xrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel6.SizeF = new SizeF(213.2917F, 18F);
            this.xrLabel6.StylePriority.UseFont = false;
            this.xrLabel6.StylePriority.UseTextAlignment = false;
            this.xrLabel6.Text = StringLookup.Get(7142);
            this.xrLabel6.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrLabel13
            // 
            this.xrLabel13.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(0F, 109F);
            this.xrLabel13.Name = StringLookup.Get(6572);
            this.xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel13.SizeF = new SizeF(213.2917F, 18F);
            this.xrLabel13.StylePriority.UseFont = false;
            this.xrLabel13.StylePriority.UseTextAlignment = false;
            this.xrLabel13.Text = StringLookup.Get(57825);
            this.xrLabel13.TextAlignment = TextAlignment.TopCenter;
            // 
            // xrTable3
            // 
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable3.Name = StringLookup.Get(11484);
            this.xrTable3.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow9});
            this.xrTable3.SizeF = new SizeF(213.2915F, 25F);
            // 
            // xrTableRow9
            // 
            this.xrTableRow9.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell21});
            this.xrTableRow9.Name = StringLookup.Get(12069);
            this.xrTableRow9.Weight = 1D;
            // 
            // xrTableCell21
            // 
            this.xrTableCell21.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell21.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(57876)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(27161), StringLookup.Get(57905))});
            this.xrTableCell21.Font = new DXFont(StringLookup.Get(5930), 11F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrTableCell21.Name = StringLookup.Get(12156);
            this.xrTableCell21.StylePriority.UseBackColor = false;
            this.xrTableCell21.StylePriority.UseFont = false;
            this.xrTableCell21.StylePriority.UseTextAlignment = false;
            this.xrTableCell21.Text = StringLookup.Get(12156);
            this.xrTableCell21.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell21.Weight = 1D;
            this.xrTableCell21.PrintOnPage += new PrintOnPageEventHandler(this.xrTableCell21_PrintOnPage);
            // 
            // xrPanel3
            // 
            this.xrPanel3.Borders = BorderSide.None;
            this.xrPanel3.Controls.AddRange(new XRControl[] {
            this.xrTable4});
            this.xrPanel3.KeepTogether = false;
            this.xrPanel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 228.5416F);
            this.xrPanel3.Name = StringLookup.Get(16194);
            this.xrPanel3.SizeF = new SizeF(421.5835F, 25F);
            this.xrPanel3.StylePriority.UseBorders = false;
            // 
            // xrTable4
            // 
            this.xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable4.Name = StringLookup.Get(11838);
            this.xrTable4.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTable4.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow11});
            this.xrTable4.SizeF = new SizeF(421.5834F, 25F);
            this.xrTable4.StylePriority.UsePadding = false;
            // 
            // xrTableRow11
            // 
            this.xrTableRow11.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell27});
            this.xrTableRow11.Name = StringLookup.Get(21054);
            this.xrTableRow11.Weight = 1D;
            // 
            // xrTableCell27
            // 
            this.xrTableCell27.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell27.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell27.Name = StringLookup.Get(17354);
            this.xrTableCell27.StylePriority.UseBackColor = false;
            this.xrTableCell27.StylePriority.UseFont = false;
            this.xrTableCell27.StylePriority.UseTextAlignment = false;
            this.xrTableCell27.Text = StringLookup.Get(57948);
            this.xrTableCell27.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell27.Weight = 1D;
            // 
            // xrLabel8
            // 
            this.xrLabel8.Borders = BorderSide.None;
            this.xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(421.5835F, 228.5416F);
            this.xrLabel8.Name = StringLookup.Get(7262);
            this.xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel8.SizeF = new SizeF(27.41647F, 62.5F);
            this.xrLabel8.StylePriority.UseBorders = false;
            // 
            // xrPanel4
            // 
            this.xrPanel4.Borders = BorderSide.None;
            this.xrPanel4.Controls.AddRange(new XRControl[] {
            this.xrTable5});
            this.xrPanel4.KeepTogether = false;
            this.xrPanel4.LocationFloat = new DevExpress.Utils.PointFloat(448.9999F, 228.5416F);
            this.xrPanel4.Name = StringLookup.Get(16613);
            this.xrPanel4.SizeF = new SizeF(346.9998F, 62.5F);
            this.xrPanel4.StylePriority.UseBorders = false;
            // 
            // xrTable5
            // 
            this.xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable5.Name = StringLookup.Get(11692);
            this.xrTable5.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTable5.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow12,
            this.xrTableRow13});
            this.xrTable5.SizeF = new SizeF(346.9999F, 50F);
            this.xrTable5.StylePriority.UsePadding = false;
            // 
            // xrTableRow12
            // 
            this.xrTableRow12.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell31});
            this.xrTableRow12.Name = StringLookup.Get(18200);
            this.xrTableRow12.Weight = 1D;
            // 
            // xrTableCell31
            // 
            this.xrTableCell31.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell31.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell31.Name = StringLookup.Get(17487);
            this.xrTableCell31.StylePriority.UseBackColor = false;
            this.xrTableCell31.StylePriority.UseFont = false;
            this.xrTableCell31.StylePriority.UseTextAlignment = false;
            this.xrTableCell31.Text = StringLookup.Get(57987);
            this.xrTableCell31.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell31.Weight = 1D;
            // 
            // xrTableRow13
            // 
            this.xrTableRow13.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell32});
            this.xrTableRow13.Name = StringLookup.Get(18406);
            this.xrTableRow13.Weight = 1D;
            // 
            // xrTableCell32
            // 
            this.xrTableCell32.BackColor = Color.Transparent;
            this.xrTableCell32.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(58006))});
            this.xrTableCell32.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTableCell32.Name = StringLookup.Get(17545);
            this.xrTableCell32.StylePriority.UseBackColor = false;
            this.xrTableCell32.StylePriority.UseFont = false;
            this.xrTableCell32.StylePriority.UseTextAlignment = false;
            this.xrTableCell32.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell32.Weight = 1D;
            // 
            // xrLabel9
            // 
            this.xrLabel9.Borders = BorderSide.None;
            this.xrLabel9.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(0F, 291.0416F);
            this.xrLabel9.Name = StringLookup.Get(6922);
            this.xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel9.SizeF = new SizeF(123.9583F, 28.12502F);
            this.xrLabel9.StylePriority.UseBorders = false;
            this.xrLabel9.StylePriority.UseFont = false;
            this.xrLabel9.StylePriority.UsePadding = false;
            this.xrLabel9.StylePriority.UseTextAlignment = false;
            this.xrLabel9.Text = StringLookup.Get(58029);
            this.xrLabel9.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel10
            // 
            this.xrLabel10.Borders = BorderSide.None;
            this.xrLabel10.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(58068))});
            this.xrLabel10.Font = new DXFont(StringLookup.Get(33384), 9F);
            this.xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(123.9583F, 291.0416F);
            this.xrLabel10.Name = StringLookup.Get(6314);
            this.xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel10.SizeF = new SizeF(672.0414F, 28.12503F);
            this.xrLabel10.StylePriority.UseBorders = false;
            this.xrLabel10.StylePriority.UseFont = false;
            this.xrLabel10.StylePriority.UseTextAlignment = false;
            this.xrLabel10.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new Band[] {
            this.Detail1,
            this.GroupHeader2});
            this.DetailReport.DataMember = StringLookup.Get(8216);
            this.DetailReport.DataSource = this.OrderResultDataSource;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = StringLookup.Get(8227);
            // 
            // Detail1
            // 
            this.Detail1.Controls.AddRange(new XRControl[] {
            this.xrTable7});
            this.Detail1.HeightF = 25F;
            this.Detail1.Name = StringLookup.Get(8252);
            this.Detail1.SubBands.AddRange(new SubBand[] {
            this.SubBandTestComment});
            // 
            // xrTable7
            // 
            this.xrTable7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable7.Name = StringLookup.Get(17984);
            this.xrTable7.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow17});
            this.xrTable7.SizeF = new SizeF(795.9996F, 25F);
            // 
            // xrTableRow17
            // 
            this.xrTableRow17.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell39,
            this.xrTableCell40,
            this.xrTableCell41,
            this.xrTableCell5});
            this.xrTableRow17.Name = StringLookup.Get(16027);
            this.xrTableRow17.Weight = 1D;
            // 
            // xrTableCell39
            // 
            this.xrTableCell39.BackColor = Color.Transparent;
            this.xrTableCell39.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(23705))});
            this.xrTableCell39.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTableCell39.Name = StringLookup.Get(22734);
            this.xrTableCell39.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell39.StylePriority.UseBackColor = false;
            this.xrTableCell39.StylePriority.UseFont = false;
            this.xrTableCell39.StylePriority.UsePadding = false;
            this.xrTableCell39.StylePriority.UseTextAlignment = false;
            this.xrTableCell39.Text = StringLookup.Get(7715);
            this.xrTableCell39.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell39.Weight = 1.5249040976338004D;
            // 
            // xrTableCell40
            // 
            this.xrTableCell40.BackColor = Color.Transparent;
            this.xrTableCell40.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(58133))});
            this.xrTableCell40.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTableCell40.Name = StringLookup.Get(19982);
            this.xrTableCell40.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell40.StylePriority.UseBackColor = false;
            this.xrTableCell40.StylePriority.UseFont = false;
            this.xrTableCell40.StylePriority.UsePadding = false;
            this.xrTableCell40.StylePriority.UseTextAlignment = false;
            this.xrTableCell40.Text = StringLookup.Get(58170);
            this.xrTableCell40.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell40.Weight = 1.5249040976338004D;
            // 
            // xrTableCell41
            // 
            this.xrTableCell41.BackColor = Color.Transparent;
            this.xrTableCell41.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(58195))});
            this.xrTableCell41.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTableCell41.Name = StringLookup.Get(25669);
            this.xrTableCell41.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell41.StylePriority.UseBackColor = false;
            this.xrTableCell41.StylePriority.UseFont = false;
            this.xrTableCell41.StylePriority.UsePadding = false;
            this.xrTableCell41.StylePriority.UseTextAlignment = false;
            this.xrTableCell41.Text = StringLookup.Get(58218);
            this.xrTableCell41.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell41.Weight = 1.267241730087105D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.BackColor = Color.Transparent;
            this.xrTableCell5.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(58237))});
            this.xrTableCell5.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTableCell5.Name = StringLookup.Get(7830);
            this.xrTableCell5.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell5.StylePriority.UseBackColor = false;
            this.xrTableCell5.StylePriority.UseFont = false;
            this.xrTableCell5.StylePriority.UsePadding = false;
            this.xrTableCell5.StylePriority.UseTextAlignment = false;
            this.xrTableCell5.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell5.Weight = 0.25766061366289517D;
            // 
            // SubBandTestComment
            // 
            this.SubBandTestComment.Controls.AddRange(new XRControl[] {
            this.xrRichText5,
            this.xrRichText4,
            this.xrRichText3});
            this.SubBandTestComment.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(58262))});
            this.SubBandTestComment.HeightF = 18.08332F;
            this.SubBandTestComment.Name = StringLookup.Get(58566);
            // 
            // xrRichText5
            // 
            this.xrRichText5.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(58603))});
            this.xrRichText5.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrRichText5.LocationFloat = new DevExpress.Utils.PointFloat(530.6667F, 0F);
            this.xrRichText5.Name = StringLookup.Get(10273);
            this.xrRichText5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText5.SerializableRtfString = resources.GetString(StringLookup.Get(10296));
            this.xrRichText5.SizeF = new SizeF(265.3329F, 18.08332F);
            this.xrRichText5.StylePriority.UseFont = false;
            // 
            // xrRichText4
            // 
            this.xrRichText4.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(58670))});
            this.xrRichText4.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrRichText4.LocationFloat = new DevExpress.Utils.PointFloat(265.3334F, 0F);
            this.xrRichText4.Name = StringLookup.Get(10671);
            this.xrRichText4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText4.SerializableRtfString = resources.GetString(StringLookup.Get(10694));
            this.xrRichText4.SizeF = new SizeF(265.3332F, 18.08332F);
            this.xrRichText4.StylePriority.UseFont = false;
            // 
            // xrRichText3
            // 
            this.xrRichText3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(58715))});
            this.xrRichText3.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrRichText3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrRichText3.Name = StringLookup.Get(11304);
            this.xrRichText3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText3.SerializableRtfString = resources.GetString(StringLookup.Get(11327));
            this.xrRichText3.SizeF = new SizeF(265.3333F, 18.08332F);
            this.xrRichText3.StylePriority.UseFont = false;
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Controls.AddRange(new XRControl[] {
            this.xrTable6});
            this.GroupHeader2.HeightF = 25F;
            this.GroupHeader2.Name = StringLookup.Get(6897);
            this.GroupHeader2.RepeatEveryPage = true;
            // 
            // xrTable6
            // 
            this.xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(0.0003655752F, 0F);
            this.xrTable6.Name = StringLookup.Get(17839);
            this.xrTable6.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow16});
            this.xrTable6.SizeF = new SizeF(795.9993F, 25F);
            // 
            // xrTableRow16
            // 
            this.xrTableRow16.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell36,
            this.xrTableCell37,
            this.xrTableCell38,
            this.xrTableCell12});
            this.xrTableRow16.Name = StringLookup.Get(15906);
            this.xrTableRow16.Weight = 1D;
            // 
            // xrTableCell36
            // 
            this.xrTableCell36.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell36.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell36.Name = StringLookup.Get(17729);
            this.xrTableCell36.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell36.StylePriority.UseBackColor = false;
            this.xrTableCell36.StylePriority.UseFont = false;
            this.xrTableCell36.StylePriority.UsePadding = false;
            this.xrTableCell36.StylePriority.UseTextAlignment = false;
            this.xrTableCell36.Text = StringLookup.Get(7715);
            this.xrTableCell36.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell36.Weight = 1.3333326176775764D;
            // 
            // xrTableCell37
            // 
            this.xrTableCell37.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell37.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell37.Name = StringLookup.Get(18001);
            this.xrTableCell37.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell37.StylePriority.UseBackColor = false;
            this.xrTableCell37.StylePriority.UseFont = false;
            this.xrTableCell37.StylePriority.UsePadding = false;
            this.xrTableCell37.StylePriority.UseTextAlignment = false;
            this.xrTableCell37.Text = StringLookup.Get(58760);
            this.xrTableCell37.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell37.Weight = 1.3333344491693406D;
            // 
            // xrTableCell38
            // 
            this.xrTableCell38.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell38.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell38.Name = StringLookup.Get(22686);
            this.xrTableCell38.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell38.StylePriority.UseBackColor = false;
            this.xrTableCell38.StylePriority.UseFont = false;
            this.xrTableCell38.StylePriority.UsePadding = false;
            this.xrTableCell38.StylePriority.UseTextAlignment = false;
            this.xrTableCell38.Text = StringLookup.Get(58787);
            this.xrTableCell38.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell38.Weight = 1.1080418220314865D;
            // 
            // xrTableCell12
            // 
            this.xrTableCell12.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell12.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(58806)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(45192), StringLookup.Get(58921))});
            this.xrTableCell12.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell12.Name = StringLookup.Get(11759);
            this.xrTableCell12.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell12.StylePriority.UseBackColor = false;
            this.xrTableCell12.StylePriority.UseFont = false;
            this.xrTableCell12.StylePriority.UsePadding = false;
            this.xrTableCell12.StylePriority.UseTextAlignment = false;
            this.xrTableCell12.Text = StringLookup.Get(59057);
            this.xrTableCell12.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell12.Weight = 0.22529111112159628D;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new XRControl[] {
            this.xrTable8});
            this.GroupFooter1.HeightF = 77.08334F;
            this.GroupFooter1.Name = StringLookup.Get(11013);
            // 
            // xrTable8
            // 
            this.xrTable8.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable8.Name = StringLookup.Get(19965);
            this.xrTable8.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow18,
            this.xrTableRow19,
            this.xrTableRow20});
            this.xrTable8.SizeF = new SizeF(795.9999F, 75.00002F);
            // 
            // xrTableRow18
            // 
            this.xrTableRow18.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell42,
            this.xrTableCell43,
            this.xrTableCell44});
            this.xrTableRow18.Name = StringLookup.Get(16142);
            this.xrTableRow18.Weight = 1D;
            // 
            // xrTableCell42
            // 
            this.xrTableCell42.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell42.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell42.Name = StringLookup.Get(18225);
            this.xrTableCell42.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell42.StylePriority.UseBackColor = false;
            this.xrTableCell42.StylePriority.UseFont = false;
            this.xrTableCell42.StylePriority.UsePadding = false;
            this.xrTableCell42.StylePriority.UseTextAlignment = false;
            this.xrTableCell42.Text = StringLookup.Get(59064);
            this.xrTableCell42.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell42.Weight = 1.394682288193023D;
            // 
            // xrTableCell43
            // 
            this.xrTableCell43.BackColor = Color.Transparent;
            this.xrTableCell43.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell43.Name = StringLookup.Get(18512);
            this.xrTableCell43.StylePriority.UseBackColor = false;
            this.xrTableCell43.StylePriority.UseFont = false;
            this.xrTableCell43.StylePriority.UseTextAlignment = false;
            this.xrTableCell43.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell43.Weight = 0.07460333659927712D;
            // 
            // xrTableCell44
            // 
            this.xrTableCell44.BackColor = Color.FromArgb(189, 217, 247);
            this.xrTableCell44.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell44.Name = StringLookup.Get(18431);
            this.xrTableCell44.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell44.StylePriority.UseBackColor = false;
            this.xrTableCell44.StylePriority.UseFont = false;
            this.xrTableCell44.StylePriority.UsePadding = false;
            this.xrTableCell44.StylePriority.UseTextAlignment = false;
            this.xrTableCell44.Text = StringLookup.Get(59119);
            this.xrTableCell44.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell44.Weight = 1.5307143752076997D;
            // 
            // xrTableRow19
            // 
            this.xrTableRow19.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell46});
            this.xrTableRow19.Name = StringLookup.Get(15397);
            this.xrTableRow19.Weight = 1D;
            // 
            // xrTableCell46
            // 
            this.xrTableCell46.BackColor = Color.Transparent;
            this.xrTableCell46.Controls.AddRange(new XRControl[] {
            this.xrRichText2,
            this.xrRichText1});
            this.xrTableCell46.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell46.Name = StringLookup.Get(18591);
            this.xrTableCell46.StylePriority.UseBackColor = false;
            this.xrTableCell46.StylePriority.UseFont = false;
            this.xrTableCell46.StylePriority.UseTextAlignment = false;
            this.xrTableCell46.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell46.Weight = 3D;
            // 
            // xrRichText2
            // 
            this.xrRichText2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(59148))});
            this.xrRichText2.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrRichText2.LocationFloat = new DevExpress.Utils.PointFloat(389.8504F, 2.000038F);
            this.xrRichText2.Name = StringLookup.Get(11948);
            this.xrRichText2.Padding = new PaddingInfo(2, 2, 0, 0, 96F);
            this.xrRichText2.SerializableRtfString = resources.GetString(StringLookup.Get(11971));
            this.xrRichText2.SizeF = new SizeF(406.1495F, 23F);
            this.xrRichText2.StylePriority.UseFont = false;
            // 
            // xrRichText1
            // 
            this.xrRichText1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(59191))});
            this.xrRichText1.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrRichText1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrRichText1.Name = StringLookup.Get(11394);
            this.xrRichText1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText1.SerializableRtfString = resources.GetString(StringLookup.Get(11417));
            this.xrRichText1.SizeF = new SizeF(370.0556F, 22.99999F);
            this.xrRichText1.StylePriority.UseFont = false;
            // 
            // xrTableRow20
            // 
            this.xrTableRow20.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell48,
            this.xrTableCell49,
            this.xrTableCell50});
            this.xrTableRow20.Name = StringLookup.Get(15514);
            this.xrTableRow20.Weight = 1D;
            // 
            // xrTableCell48
            // 
            this.xrTableCell48.BackColor = Color.Transparent;
            this.xrTableCell48.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTableCell48.Name = StringLookup.Get(18458);
            this.xrTableCell48.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell48.StylePriority.UseBackColor = false;
            this.xrTableCell48.StylePriority.UseFont = false;
            this.xrTableCell48.StylePriority.UsePadding = false;
            this.xrTableCell48.StylePriority.UseTextAlignment = false;
            this.xrTableCell48.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell48.Weight = 1.394682288193023D;
            // 
            // xrTableCell49
            // 
            this.xrTableCell49.BackColor = Color.Transparent;
            this.xrTableCell49.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrTableCell49.Name = StringLookup.Get(18539);
            this.xrTableCell49.StylePriority.UseBackColor = false;
            this.xrTableCell49.StylePriority.UseFont = false;
            this.xrTableCell49.StylePriority.UseTextAlignment = false;
            this.xrTableCell49.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell49.Weight = 0.07460333659927712D;
            // 
            // xrTableCell50
            // 
            this.xrTableCell50.BackColor = Color.Transparent;
            this.xrTableCell50.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTableCell50.Name = StringLookup.Get(18699);
            this.xrTableCell50.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell50.StylePriority.UseBackColor = false;
            this.xrTableCell50.StylePriority.UseFont = false;
            this.xrTableCell50.StylePriority.UsePadding = false;
            this.xrTableCell50.StylePriority.UseTextAlignment = false;
            this.xrTableCell50.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell50.Weight = 1.5307143752076997D;
            // 
            // Fax
            // 
            this.Fax.Description = StringLookup.Get(2373);
            this.Fax.Name = StringLookup.Get(2373);
            // 
            // Phone
            // 
            this.Phone.Description = StringLookup.Get(2362);
            this.Phone.Name = StringLookup.Get(2362);
            // 
            // phyDisplay
            // 
            this.phyDisplay.DataMember = StringLookup.Get(8216);
            this.phyDisplay.Expression = StringLookup.Get(13544);
            this.phyDisplay.Name = StringLookup.Get(13661);
            // 
            // HeaderAddressAlign
            // 
            this.HeaderAddressAlign.Description = StringLookup.Get(2387);
            this.HeaderAddressAlign.Name = StringLookup.Get(2387);
            this.HeaderAddressAlign.ValueInfo = StringLookup.Get(2899);
            this.HeaderAddressAlign.Visible = false;
            // 
            // xrSubreport1
            // 
            this.xrSubreport1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 253.5416F);
            this.xrSubreport1.Name = StringLookup.Get(10433);
            this.xrSubreport1.ParameterBindings.Add(new ParameterBinding(StringLookup.Get(10458), null, StringLookup.Get(7296)));
            this.xrSubreport1.ReportSource = new SubInsuranceMin();
            this.xrSubreport1.SizeF = new SizeF(421.5834F, 37.50006F);
            // 
            // OrderResultDataSource
            // 
            this.OrderResultDataSource.DataSource = typeof(OrderResultDTO);
            this.OrderResultDataSource.Name = StringLookup.Get(59226);
            // 
            // OrderDetail
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupHeaderClientInfo,
            this.GroupHeader1,
            this.DetailReport,
            this.GroupFooter1});
            this.CalculatedFields.AddRange(new CalculatedField[] {
            this.phyDisplay});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.OrderResultDataSource});
            this.DataSource = this.OrderResultDataSource;
            this.Margins = new DXMargins(25F, 29F, 114F, 81F);
            this.Parameters.AddRange(new Parameter[] {
            this.Address,
            this.Fax,
            this.Phone,
            this.Url,
            this.HeaderAddressAlign});
            this.Version = StringLookup.Get(10363);
            this.BeforePrint += new BeforePrintEventHandler(this.RequisitionLab_BeforePrint);
            this.AfterPrint += new EventHandler(this.RequisitionLab_AfterPrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrderResultDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        private System.ComponentModel.IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabel25;
        private XRPictureBox xrPictureBox1;
        private XRLabel xrLabel27;
        private GroupHeaderBand GroupHeaderClientInfo;
        private XRLabel xrLabel5;
        private XRLabel xrLabel4;
        private XRLabel xrLabel2;
        private XRLabel xrLabel3;
        private GroupHeaderBand GroupHeader1;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell3;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell11;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell28;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell2;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell22;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell24;
        private XRTable xrTable3;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell21;
        private XRTable xrTable4;
        private XRTableRow xrTableRow11;
        private XRTableCell xrTableCell27;
        private XRTable xrTable5;
        private XRTableRow xrTableRow12;
        private XRTableCell xrTableCell31;
        private XRTableRow xrTableRow13;
        private XRTableCell xrTableCell32;
        private DetailReportBand DetailReport;
        private DetailBand Detail1;
        private XRTable xrTable7;
        private XRTableRow xrTableRow17;
        private XRTableCell xrTableCell39;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell41;
        private GroupHeaderBand GroupHeader2;
        private XRTable xrTable6;
        private XRTableRow xrTableRow16;
        private XRTableCell xrTableCell36;
        private XRTableCell xrTableCell37;
        private XRTableCell xrTableCell38;
        private GroupFooterBand GroupFooter1;
        private XRTable xrTable8;
        private XRTableRow xrTableRow18;
        private XRTableCell xrTableCell42;
        private XRTableCell xrTableCell43;
        private XRTableCell xrTableCell44;
        private XRTableRow xrTableRow19;
        private XRTableCell xrTableCell46;
        private XRTableRow xrTableRow20;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell49;
        private XRTableCell xrTableCell50;
        private Parameter Address;
        private Parameter Fax;
        private Parameter Phone;
        private Parameter Url;
        private XRBarCode xrBarCode1;
        private XRPanel xrPanel1;
        private XRLabel xrLabel1;
        private XRPanel xrPanel2;
        private XRPanel xrPanel3;
        private XRLabel xrLabel8;
        private XRPanel xrPanel4;
        private XRLabel xrLabel9;
        private XRLabel xrLabel10;
        private XRSubreport xrSubreport1;
        private XRPageInfo xrPageInfo2;
        private XRPageInfo xrPageInfo1;
        private XRLabel xrLabel47;
        private XRTable xrTable2;
        private XRTableRow xrTableRow15;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell35;
        private XRTableCell xrTableCell54;
        private XRLabel xrLabel11;
        private XRLabel xrLabel12;
        private XRLabel xrLabel26;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell12;
        private CalculatedField phyDisplay;
        private XRRichText xrRichText2;
        private XRRichText xrRichText1;
        private SubBand SubBandTestComment;
        private XRRichText xrRichText4;
        private XRRichText xrRichText3;
        private Parameter HeaderAddressAlign;
        private ObjectDataSource OrderResultDataSource;
        private XRPictureBox xrPictureBox2;
        private XRLabel xrLabel14;
        private XRLabel xrLabel6;
        private XRLabel xrLabel13;
        private XRRichText xrRichText5;
    }

}


#pragma warning restore 1591
