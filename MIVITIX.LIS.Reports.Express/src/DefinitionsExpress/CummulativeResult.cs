/*
 * Defines, in code, the layout of a DevExpress report bound to an ObjectDataSource typed as
 * CummulativeResultViewModel. InitializeComponent builds the margin bands, three nested group
 * headers and a sub-band that pairs a four-row label table with a subreport, then attaches the
 * BeforePrint handler. Band names, texts, fonts and group fields come from Aoe.StringLookup.
 * Before the document is built, the handler flattens every view model's TestResults into one
 * sequence for the subreport. SetLogo fills the top-margin picture box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.ViewModels;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    [ReportTemplate(ReportTypeEnum.CummulativeResult)]
    public class CummulativeResult : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel xrLabel27;
        private DevExpress.XtraReports.UI.XRLabel xrLabel26;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;
        /// <summary>
        /// These four parameters are added to Parameters in InitializeComponent; no Value is set
        /// for any of them here.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter Address;
        private DevExpress.XtraReports.Parameters.Parameter Fax;
        private DevExpress.XtraReports.Parameters.Parameter Phone;
        private DevExpress.XtraReports.Parameters.Parameter Url;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        /// <summary>
        /// This is the only component placed in ComponentStorage, and BeforePrint reads it back
        /// from there rather than through this field.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource CummulativeResultDataSource;
        private DevExpress.XtraReports.UI.PivotGrid.XRPivotGridField xrPivotGridField1;
        /// <summary>
        /// The subreport sits in SubBand1, so it prints once per GroupHeader3 group. Its
        /// ReportSource is a single subCumulativeResult1 created in InitializeComponent.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.SubBand SubBand1;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;

        public CummulativeResult()
        {
            // The BeforePrint handler is attached at the end of InitializeComponent, so
            // constructing the report is enough to wire it.
            InitializeComponent();
        }

        /// <summary>
        /// The explicit cast converts the DXImage to System.Drawing.Image. The picture box uses
        /// Squeeze sizing within its 370 by 50 area in the top margin.
        /// </summary>
        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
            xrPictureBox1.Image = (System.Drawing.Image)image;
        }

        /// <summary>
        /// Runs on BeforePrint, after InitializeComponent has set DataSource, so the
        /// ObjectDataSource already holds whatever rows the caller supplied.
        /// </summary>
        private void CummulativeResult_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cast throws if ComponentStorage holds anything but an ObjectDataSource, and
            // SingleOrDefault throws on more than one. InitializeComponent adds exactly one.
            var objectDataSources = ComponentStorage.Cast<ObjectDataSource>().ToList();
            var datasource = objectDataSources.SingleOrDefault();

            // A null datasource, from an empty ComponentStorage, makes Cast throw here. Rows that
            // are not CummulativeResultViewModel throw InvalidCastException.
            var viewModel =
                (datasource).Cast<CummulativeResultViewModel>().ToList();

            // SelectMany is deferred and runs only when the subreport enumerates it. A null
            // TestResults on any row throws at that point, not here.
            var cummulativeResults = viewModel.SelectMany(t => t.TestResults);

            // This is a single ReportSource instance shared by every GroupHeader3 row, so it
            // always gets every patient's results. Only the subreport's parameter bindings differ
            // per row.
            xrSubreport1.ReportSource.DataSource = cummulativeResults;
        }

        protected override void Dispose(bool disposing)
        {
            // The data source was created inside components, so disposing components disposes it
            // too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Group levels nest from GroupHeader1 (Level 2, outermost) through GroupHeader2 (Level 1)
        /// to GroupHeader3 (default level 0). GroupHeader1 forces a page break after itself, and
        /// both outer headers repeat on every page. GroupHeader3 groups on two fields and carries
        /// SubBand1. Detail has zero height, so only headers and sub-bands produce output. With
        /// PrintOnEmptyDataSource false, an empty data source yields no pages. The
        /// BeginInit/EndInit pairs bracket every property change on the table, the data source and
        /// the report.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            Address = new DevExpress.XtraReports.Parameters.Parameter();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            Url = new DevExpress.XtraReports.Parameters.Parameter();
            Fax = new DevExpress.XtraReports.Parameters.Parameter();
            Phone = new DevExpress.XtraReports.Parameters.Parameter();
            GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow8 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            xrSubreport1 = new DevExpress.XtraReports.UI.XRSubreport();
            CummulativeResultDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            xrPivotGridField1 = new DevExpress.XtraReports.UI.PivotGrid.XRPivotGridField();
            ((System.ComponentModel.ISupportInitialize)xrTable1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CummulativeResultDataSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            Detail.HeightF = 0F;
            Detail.MultiColumn.ColumnCount = 2;
            Detail.Name = Aoe.StringLookup.Get(5809);
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel27,
            xrLabel26,
            xrPictureBox1,
            xrLabel10});
            TopMargin.HeightF = 129.875F;
            TopMargin.Name = Aoe.StringLookup.Get(5822);
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel27
            // 
            xrLabel27.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel27.ForeColor = System.Drawing.Color.SteelBlue;
            xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 113.7917F);
            xrLabel27.Name = Aoe.StringLookup.Get(5941);
            xrLabel27.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel27.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            xrLabel27.StylePriority.UseFont = false;
            xrLabel27.StylePriority.UseForeColor = false;
            xrLabel27.StylePriority.UseTextAlignment = false;
            xrLabel27.Text = Aoe.StringLookup.Get(5960);
            xrLabel27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel26
            // 
            xrLabel26.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(6066))});
            xrLabel26.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel26.ForeColor = System.Drawing.Color.SteelBlue;
            xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 98.58331F);
            xrLabel26.Name = Aoe.StringLookup.Get(6107);
            xrLabel26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel26.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            xrLabel26.StylePriority.UseFont = false;
            xrLabel26.StylePriority.UseForeColor = false;
            xrLabel26.StylePriority.UseTextAlignment = false;
            xrLabel26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrPictureBox1
            // 
            xrPictureBox1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 48.54167F);
            xrPictureBox1.Name = Aoe.StringLookup.Get(6126);
            xrPictureBox1.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            xrPictureBox1.StylePriority.UseBorders = false;
            // 
            // xrLabel10
            // 
            xrLabel10.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(6291), 16F);
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(370.0556F, 81.62502F);
            xrLabel10.Name = Aoe.StringLookup.Get(6314);
            xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new System.Drawing.SizeF(426.9444F, 38.24998F);
            xrLabel10.StylePriority.UseFont = false;
            xrLabel10.StylePriority.UseTextAlignment = false;
            xrLabel10.Text = Aoe.StringLookup.Get(23647);
            xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // Address
            // 
            Address.Description = Aoe.StringLookup.Get(2347);
            Address.Name = Aoe.StringLookup.Get(2347);
            // 
            // BottomMargin
            // 
            BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrPageInfo1,
            xrPageInfo2,
            xrLabel13});
            BottomMargin.HeightF = 56.20832F;
            BottomMargin.Name = Aoe.StringLookup.Get(6380);
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F);
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            xrPageInfo1.Name = Aoe.StringLookup.Get(6405);
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            xrPageInfo1.StylePriority.UseFont = false;
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            xrPageInfo1.TextFormatString = Aoe.StringLookup.Get(6428);
            // 
            // xrPageInfo2
            // 
            xrPageInfo2.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9.75F);
            xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            xrPageInfo2.Name = Aoe.StringLookup.Get(6459);
            xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo2.SizeF = new System.Drawing.SizeF(190.8055F, 22.83331F);
            xrPageInfo2.StylePriority.UseFont = false;
            xrPageInfo2.StylePriority.UseTextAlignment = false;
            xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrPageInfo2.TextFormatString = Aoe.StringLookup.Get(6482);
            // 
            // xrLabel13
            // 
            xrLabel13.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(6539))});
            xrLabel13.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 8F);
            xrLabel13.ForeColor = System.Drawing.Color.SteelBlue;
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            xrLabel13.Name = Aoe.StringLookup.Get(6572);
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(187.5F, 22.83331F);
            xrLabel13.StylePriority.UseBackColor = false;
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.StylePriority.UseForeColor = false;
            xrLabel13.StylePriority.UseTextAlignment = false;
            xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // Url
            // 
            Url.Description = Aoe.StringLookup.Get(2380);
            Url.Name = Aoe.StringLookup.Get(2380);
            // 
            // Fax
            // 
            Fax.Description = Aoe.StringLookup.Get(2373);
            Fax.Name = Aoe.StringLookup.Get(2373);
            // 
            // Phone
            // 
            Phone.Description = Aoe.StringLookup.Get(2362);
            Phone.Name = Aoe.StringLookup.Get(2362);
            // 
            // GroupHeader1
            // 
            GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLine1,
            xrLabel12,
            xrLabel1,
            xrLabel2,
            xrLabel3});
            GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(Aoe.StringLookup.Get(6591), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            GroupHeader1.HeightF = 94.79166F;
            GroupHeader1.Level = 2;
            GroupHeader1.Name = Aoe.StringLookup.Get(6614);
            GroupHeader1.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            GroupHeader1.RepeatEveryPage = true;
            // 
            // xrLine1
            // 
            xrLine1.BackColor = System.Drawing.Color.Transparent;
            xrLine1.BorderColor = System.Drawing.Color.Transparent;
            xrLine1.BorderWidth = 1F;
            xrLine1.ForeColor = System.Drawing.Color.FromArgb(189, 217, 247);
            xrLine1.LineWidth = 5F;
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 83.99998F);
            xrLine1.Name = Aoe.StringLookup.Get(6639);
            xrLine1.SizeF = new System.Drawing.SizeF(796.9998F, 9.750015F);
            xrLine1.StylePriority.UseBackColor = false;
            xrLine1.StylePriority.UseBorderColor = false;
            xrLine1.StylePriority.UseBorderWidth = false;
            xrLine1.StylePriority.UseForeColor = false;
            // 
            // xrLabel12
            // 
            xrLabel12.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 65.99998F);
            xrLabel12.Name = Aoe.StringLookup.Get(6654);
            xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel12.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
            xrLabel12.StylePriority.UseFont = false;
            xrLabel12.StylePriority.UseTextAlignment = false;
            xrLabel12.Text = Aoe.StringLookup.Get(6673);
            xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel1
            // 
            xrLabel1.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 2.000014F);
            xrLabel1.Name = Aoe.StringLookup.Get(6710);
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = Aoe.StringLookup.Get(6727);
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel2
            // 
            xrLabel2.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 25F);
            xrLabel2.Name = Aoe.StringLookup.Get(6778);
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = Aoe.StringLookup.Get(6795);
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel3
            // 
            xrLabel3.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 48F);
            xrLabel3.Name = Aoe.StringLookup.Get(6822);
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = Aoe.StringLookup.Get(6839);
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // GroupHeader2
            // 
            GroupHeader2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel9,
            xrLabel5,
            xrLabel6,
            xrLabel8});
            GroupHeader2.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(Aoe.StringLookup.Get(6872), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            GroupHeader2.HeightF = 61.08329F;
            GroupHeader2.Level = 1;
            GroupHeader2.Name = Aoe.StringLookup.Get(6897);
            GroupHeader2.RepeatEveryPage = true;
            // 
            // xrLabel9
            // 
            xrLabel9.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 11F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(61.29163F, 0F);
            xrLabel9.Name = Aoe.StringLookup.Get(6922);
            xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel9.SizeF = new System.Drawing.SizeF(445.2222F, 23F);
            xrLabel9.StylePriority.UseFont = false;
            xrLabel9.StylePriority.UseTextAlignment = false;
            xrLabel9.Text = Aoe.StringLookup.Get(6939);
            xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel5
            // 
            xrLabel5.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(3.999964F, 22.99995F);
            xrLabel5.Name = Aoe.StringLookup.Get(7016);
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(366.0556F, 18F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = Aoe.StringLookup.Get(7033);
            xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel6
            // 
            xrLabel6.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(4.000028F, 40.99995F);
            xrLabel6.Name = Aoe.StringLookup.Get(7142);
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(366.0555F, 18F);
            xrLabel6.StylePriority.UseFont = false;
            xrLabel6.StylePriority.UseTextAlignment = false;
            xrLabel6.Text = Aoe.StringLookup.Get(7159);
            xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel8
            // 
            xrLabel8.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(3.999964F, 0F);
            xrLabel8.Name = Aoe.StringLookup.Get(7262);
            xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel8.SizeF = new System.Drawing.SizeF(57.29166F, 23F);
            xrLabel8.StylePriority.UseFont = false;
            xrLabel8.StylePriority.UseTextAlignment = false;
            xrLabel8.Text = Aoe.StringLookup.Get(7279);
            xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // GroupHeader3
            // 
            GroupHeader3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel4});
            GroupHeader3.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(Aoe.StringLookup.Get(23696), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField(Aoe.StringLookup.Get(22920), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            GroupHeader3.HeightF = 25F;
            GroupHeader3.Name = Aoe.StringLookup.Get(7313);
            GroupHeader3.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            SubBand1});
            // 
            // xrLabel4
            // 
            xrLabel4.BackColor = System.Drawing.Color.Gainsboro;
            xrLabel4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(23705))});
            xrLabel4.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(3.178914E-05F, 0F);
            xrLabel4.Name = Aoe.StringLookup.Get(7384);
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(796.9997F, 23F);
            xrLabel4.StylePriority.UseBackColor = false;
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.StylePriority.UseTextAlignment = false;
            xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // SubBand1
            // 
            SubBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrTable1,
            xrSubreport1});
            SubBand1.HeightF = 102.6667F;
            SubBand1.Name = Aoe.StringLookup.Get(7570);
            // 
            // xrTable1
            // 
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable1.Name = Aoe.StringLookup.Get(7650);
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            xrTableRow5,
            xrTableRow6,
            xrTableRow7,
            xrTableRow8});
            xrTable1.SizeF = new System.Drawing.SizeF(110.8334F, 102.6667F);
            xrTable1.StylePriority.UseTextAlignment = false;
            xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrTableRow5
            // 
            xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            xrTableCell5});
            xrTableRow5.Name = Aoe.StringLookup.Get(11855);
            xrTableRow5.Weight = 1.2319999531249972D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.BackColor = System.Drawing.Color.Transparent;
            xrTableCell5.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrTableCell5.Multiline = true;
            xrTableCell5.Name = Aoe.StringLookup.Get(7830);
            xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell5.StylePriority.UseBackColor = false;
            xrTableCell5.StylePriority.UseFont = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            xrTableCell5.Text = Aoe.StringLookup.Get(23726);
            xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell5.Weight = 4.5399991342773225D;
            // 
            // xrTableRow6
            // 
            xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            xrTableCell6});
            xrTableRow6.Name = Aoe.StringLookup.Get(11709);
            xrTableRow6.Weight = 1.2319999531249972D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.BackColor = System.Drawing.Color.Transparent;
            xrTableCell6.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrTableCell6.Multiline = true;
            xrTableCell6.Name = Aoe.StringLookup.Get(7914);
            xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell6.StylePriority.UseBackColor = false;
            xrTableCell6.StylePriority.UseFont = false;
            xrTableCell6.StylePriority.UseTextAlignment = false;
            xrTableCell6.Text = Aoe.StringLookup.Get(23749);
            xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell6.Weight = 4.5399991342773225D;
            // 
            // xrTableRow7
            // 
            xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            xrTableCell7});
            xrTableRow7.Name = Aoe.StringLookup.Get(12659);
            xrTableRow7.Weight = 1.2319999531249972D;
            // 
            // xrTableCell7
            // 
            xrTableCell7.BackColor = System.Drawing.Color.Transparent;
            xrTableCell7.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrTableCell7.Multiline = true;
            xrTableCell7.Name = Aoe.StringLookup.Get(7972);
            xrTableCell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell7.StylePriority.UseBackColor = false;
            xrTableCell7.StylePriority.UseFont = false;
            xrTableCell7.StylePriority.UseTextAlignment = false;
            xrTableCell7.Text = Aoe.StringLookup.Get(23782);
            xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell7.Weight = 4.5399991342773225D;
            // 
            // xrTableRow8
            // 
            xrTableRow8.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            xrTableCell8});
            xrTableRow8.Name = Aoe.StringLookup.Get(12364);
            xrTableRow8.Weight = 1.2319999531249972D;
            // 
            // xrTableCell8
            // 
            xrTableCell8.BackColor = System.Drawing.Color.Transparent;
            xrTableCell8.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrTableCell8.Multiline = true;
            xrTableCell8.Name = Aoe.StringLookup.Get(8026);
            xrTableCell8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell8.StylePriority.UseBackColor = false;
            xrTableCell8.StylePriority.UseFont = false;
            xrTableCell8.StylePriority.UseTextAlignment = false;
            xrTableCell8.Text = Aoe.StringLookup.Get(23797);
            xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell8.Weight = 4.5399991342773225D;
            // 
            // xrSubreport1
            // 
            xrSubreport1.LocationFloat = new DevExpress.Utils.PointFloat(121.25F, 0.9999593F);
            xrSubreport1.Name = Aoe.StringLookup.Get(10433);
            xrSubreport1.ParameterBindings.Add(new DevExpress.XtraReports.UI.ParameterBinding(Aoe.StringLookup.Get(22920), null, Aoe.StringLookup.Get(22920)));
            xrSubreport1.ParameterBindings.Add(new DevExpress.XtraReports.UI.ParameterBinding(Aoe.StringLookup.Get(21889), null, Aoe.StringLookup.Get(22899)));
            xrSubreport1.ReportSource = new subCumulativeResult1();
            xrSubreport1.SizeF = new System.Drawing.SizeF(675.7501F, 101.6667F);
            // 
            // CummulativeResultDataSource
            // 
            CummulativeResultDataSource.DataSource = typeof(CummulativeResultViewModel);
            CummulativeResultDataSource.Name = Aoe.StringLookup.Get(23557);
            // 
            // xrPivotGridField1
            // 
            xrPivotGridField1.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            xrPivotGridField1.AreaIndex = 1;
            xrPivotGridField1.Name = Aoe.StringLookup.Get(23612);
            // 
            // CummulativeResult
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail,
            TopMargin,
            BottomMargin,
            GroupHeader1,
            GroupHeader2,
            GroupHeader3});
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            CummulativeResultDataSource});
            DataSource = CummulativeResultDataSource;
            Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 130F, 56F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            Address,
            Fax,
            Phone,
            Url});
            ReportPrintOptions.PrintOnEmptyDataSource = false;
            SnapGridSize = 6F;
            Version = Aoe.StringLookup.Get(14244);
            BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(CummulativeResult_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)xrTable1).EndInit();
            ((System.ComponentModel.ISupportInitialize)CummulativeResultDataSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
