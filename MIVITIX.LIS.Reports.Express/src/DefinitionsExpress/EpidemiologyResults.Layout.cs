/*
 * Builds a report layout: margin bands, nested detail reports bound to one object data source, a
 * chart, four parameters, and print-event handlers.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using System.Drawing.Imaging;
using DevExpress.XtraCharts;
using DevExpress.Drawing;
using System.Resources;
using Aoe;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    public partial class EpidemiologyResults : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        /// <summary>
        /// BeginInit and EndInit wrap the tables, chart and data source so their settings apply
        /// together when setup ends.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            this.detailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
            this.titleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.subtitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.logoPictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.startDateParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.captionLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.footerLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.pageCountInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.pageNumberInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.yearParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.endDateParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.regionParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.firstDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.firstDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.secondTable = new DevExpress.XtraReports.UI.XRTable();
            this.secondTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.secondRowCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.twelfthGroupRow2Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondRowCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondRowCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondRowCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondRowCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondRowCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondRowCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondRowCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondRowCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.firstGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.firstTable = new DevExpress.XtraReports.UI.XRTable();
            this.firstTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.firstRowCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.twelfthGroupRow2Cell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.firstRowCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.firstRowCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.firstRowCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.eleventhGroupTable = new DevExpress.XtraReports.UI.XRTable();
            this.eleventhGroupTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.eleventhGroupRow1Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.eleventhGroupTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.eleventhGroupRow2Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.eleventhGroupRow2Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.firstRowCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.twelfthGroupTable = new DevExpress.XtraReports.UI.XRTable();
            this.twelfthGroupTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.twelfthGroupRow1Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.twelfthGroupTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.twelfthGroupRow2Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.twelfthGroupRow2Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.firstRowCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.firstRowCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.secondGroupLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.secondGroupLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.secondGroupLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.secondGroupLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.secondDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.secondDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.secondDetailTable = new DevExpress.XtraReports.UI.XRTable();
            this.secondDetailTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.secondDetailRow1Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondDetailRow1Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondDetailRow1Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondDetailRow1Cell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondDetailTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.secondDetailRow2Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondDetailRow2Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondDetailRow2Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondDetailRow2Cell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondDetailTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.secondDetailRow3Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondDetailRow3Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondDetailRow3Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.secondDetailRow3Cell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.thirdGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.thirdTable = new DevExpress.XtraReports.UI.XRTable();
            this.thirdTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.thirdRowCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.thirdRowCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.thirdRowCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.thirdRowCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.seventeenthGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.seventeenthGroupFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.seventeenthGroupTable = new DevExpress.XtraReports.UI.XRTable();
            this.seventeenthGroupTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.seventeenthGroupCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.seventeenthGroupCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.seventeenthGroupCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fourthDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.fourthDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.fourthDetailTable = new DevExpress.XtraReports.UI.XRTable();
            this.fourthDetailTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.fourthDetailRowCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fourthDetailRowCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fourthDetailRowCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fifthGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.fifthTable = new DevExpress.XtraReports.UI.XRTable();
            this.fifthTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.fifthRowCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fifthRowCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fifthRowCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.chartFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.chart = new DevExpress.XtraReports.UI.XRChart();
            this.chartTitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.sixthDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.sixthDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.summaryLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.sixthDetailLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.sixthDetailLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.sixthGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.sixthGroupTable = new DevExpress.XtraReports.UI.XRTable();
            this.sixthGroupTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.sixthGroupRowCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.sixthGroupRowCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.sixthGroupRowCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.sixthGroupRowCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.seventhGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.seventhGroupLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.eighthGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.summaryFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.summaryLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.summaryLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.pageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.seventhDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.seventhDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.ninthGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.ninthGroupLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.tenthGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.tenthGroupTable = new DevExpress.XtraReports.UI.XRTable();
            this.tenthGroupTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.tenthGroupRowCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tenthGroupRowCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tenthGroupRowCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tenthGroupRowCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.reportCellStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.percentageField = new DevExpress.XtraReports.UI.CalculatedField();
            this.thirteenthDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.thirteenthDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.thirteenthDetailTable = new DevExpress.XtraReports.UI.XRTable();
            this.thirteenthDetailTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.thirteenthDetailCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.thirteenthDetailCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.thirteenthDetailCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.thirteenthDetailCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.thirteenthDetailCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.thirteenthDetailCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.thirteenthDetailCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.thirteenthDetailCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.thirteenthDetailCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.thirteenthDetailCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fourteenthGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.fourteenthGroupTable = new DevExpress.XtraReports.UI.XRTable();
            this.fourteenthGroupTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.fourteenthGroupCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fourteenthGroupCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fourteenthGroupCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fourteenthGroupCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fourteenthGroupCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fifteenthGroupTable = new DevExpress.XtraReports.UI.XRTable();
            this.fifteenthGroupTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.fifteenthGroupRow1Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fifteenthGroupTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.fifteenthGroupRow2Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fifteenthGroupRow2Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.fifteenthGroupRow2Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.sixteenthGroupTable = new DevExpress.XtraReports.UI.XRTable();
            this.sixteenthGroupTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.sixteenthGroupRow1Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.sixteenthGroupTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.sixteenthGroupRow2Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.sixteenthGroupRow2Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.sixteenthGroupRow2Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.sixteenthGroupRow2Cell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.dataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.secondTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eleventhGroupTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.twelfthGroupTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondDetailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thirdTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seventeenthGroupTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fourthDetailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fifthTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sixthGroupTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tenthGroupTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thirteenthDetailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fourteenthGroupTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fifteenthGroupTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sixteenthGroupTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand
            // 
            this.detailBand.HeightF = 0F;
            this.detailBand.Name = StringLookup.Get(5809);
            this.detailBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.detailBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // topMarginBand
            // 
            this.topMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.titleLabel,
            this.subtitleLabel,
            this.logoPictureBox});
            this.topMarginBand.HeightF = 91.3333F;
            this.topMarginBand.Name = StringLookup.Get(5822);
            this.topMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.topMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // titleLabel
            // 
            this.titleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.titleLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.titleLabel.LocationFloat = new DevExpress.Utils.PointFloat(243.8126F, 75.24999F);
            this.titleLabel.Name = StringLookup.Get(5941);
            this.titleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.titleLabel.SizeF = new System.Drawing.SizeF(370.0557F, 13.54166F);
            this.titleLabel.StylePriority.UseFont = false;
            this.titleLabel.StylePriority.UseForeColor = false;
            this.titleLabel.StylePriority.UseTextAlignment = false;
            this.titleLabel.Text = StringLookup.Get(5960);
            this.titleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066))});
            this.subtitleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.subtitleLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.subtitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(243.8126F, 60.04165F);
            this.subtitleLabel.Name = StringLookup.Get(6107);
            this.subtitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.subtitleLabel.SizeF = new System.Drawing.SizeF(370.0557F, 15.20834F);
            this.subtitleLabel.StylePriority.UseFont = false;
            this.subtitleLabel.StylePriority.UseForeColor = false;
            this.subtitleLabel.StylePriority.UseTextAlignment = false;
            this.subtitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.logoPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(243.8126F, 10.00001F);
            this.logoPictureBox.Name = StringLookup.Get(6126);
            this.logoPictureBox.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            this.logoPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            this.logoPictureBox.StylePriority.UseBorders = false;
            // 
            // startDateParameter
            // 
            this.startDateParameter.Description = StringLookup.Get(2347);
            this.startDateParameter.Name = StringLookup.Get(2347);
            // 
            // captionLabel
            // 
            this.captionLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 18F, DevExpress.Drawing.DXFontStyle.Bold);
            this.captionLabel.LocationFloat = new DevExpress.Utils.PointFloat(102.0972F, 0F);
            this.captionLabel.Name = StringLookup.Get(24226);
            this.captionLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.captionLabel.SizeF = new System.Drawing.SizeF(599.271F, 38.24998F);
            this.captionLabel.StylePriority.UseFont = false;
            this.captionLabel.StylePriority.UseTextAlignment = false;
            this.captionLabel.Text = StringLookup.Get(23998);
            this.captionLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.footerLabel,
            this.pageCountInfo,
            this.pageNumberInfo});
            this.bottomMarginBand.HeightF = 50F;
            this.bottomMarginBand.Name = StringLookup.Get(6380);
            this.bottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // footerLabel
            // 
            this.footerLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539))});
            this.footerLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.footerLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.footerLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.footerLabel.Name = StringLookup.Get(6572);
            this.footerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerLabel.SizeF = new System.Drawing.SizeF(187.5F, 22.83331F);
            this.footerLabel.StylePriority.UseBackColor = false;
            this.footerLabel.StylePriority.UseFont = false;
            this.footerLabel.StylePriority.UseForeColor = false;
            this.footerLabel.StylePriority.UseTextAlignment = false;
            this.footerLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // pageCountInfo
            // 
            this.pageCountInfo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.pageCountInfo.LocationFloat = new DevExpress.Utils.PointFloat(318.8126F, 0F);
            this.pageCountInfo.Name = StringLookup.Get(6459);
            this.pageCountInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageCountInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.pageCountInfo.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            this.pageCountInfo.StylePriority.UseFont = false;
            this.pageCountInfo.StylePriority.UseTextAlignment = false;
            this.pageCountInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageCountInfo.TextFormatString = StringLookup.Get(6482);
            // 
            // pageNumberInfo
            // 
            this.pageNumberInfo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.pageNumberInfo.LocationFloat = new DevExpress.Utils.PointFloat(653.2085F, 0F);
            this.pageNumberInfo.Name = StringLookup.Get(6405);
            this.pageNumberInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageNumberInfo.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            this.pageNumberInfo.StylePriority.UseFont = false;
            this.pageNumberInfo.StylePriority.UseTextAlignment = false;
            this.pageNumberInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.pageNumberInfo.TextFormatString = StringLookup.Get(6428);
            // 
            // yearParameter
            // 
            this.yearParameter.Description = StringLookup.Get(2380);
            this.yearParameter.Name = StringLookup.Get(2380);
            // 
            // endDateParameter
            // 
            this.endDateParameter.Description = StringLookup.Get(2373);
            this.endDateParameter.Name = StringLookup.Get(2373);
            // 
            // regionParameter
            // 
            this.regionParameter.Description = StringLookup.Get(2362);
            this.regionParameter.Name = StringLookup.Get(2362);
            // 
            // firstDetailReport
            // 
            this.firstDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.firstDetailBand,
            this.firstGroupHeader});
            this.firstDetailReport.DataMember = StringLookup.Get(24251);
            this.firstDetailReport.DataSource = this.dataSource;
            this.firstDetailReport.Level = 0;
            this.firstDetailReport.Name = StringLookup.Get(8227);
            this.firstDetailReport.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.OnTitleBeforePrint);
            this.firstDetailReport.AfterPrint += new System.EventHandler(this.OnCaptionBeforePrint);
            // 
            // firstDetailBand
            // 
            this.firstDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.secondTable});
            this.firstDetailBand.EvenStyleName = StringLookup.Get(10372);
            this.firstDetailBand.HeightF = 20F;
            this.firstDetailBand.Name = StringLookup.Get(8252);
            // 
            // secondTable
            // 
            this.secondTable.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.secondTable.LocationFloat = new DevExpress.Utils.PointFloat(2.384186E-05F, 0F);
            this.secondTable.Name = StringLookup.Get(7650);
            this.secondTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.secondTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.secondTableRow});
            this.secondTable.SizeF = new System.Drawing.SizeF(797F, 20F);
            this.secondTable.StylePriority.UseFont = false;
            this.secondTable.StylePriority.UsePadding = false;
            this.secondTable.StylePriority.UseTextAlignment = false;
            this.secondTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // secondTableRow
            // 
            this.secondTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.secondRowCell1,
            this.twelfthGroupRow2Cell3,
            this.secondRowCell2,
            this.secondRowCell3,
            this.secondRowCell4,
            this.secondRowCell5,
            this.secondRowCell6,
            this.secondRowCell7,
            this.secondRowCell8,
            this.secondRowCell9});
            this.secondTableRow.Name = StringLookup.Get(7667);
            this.secondTableRow.Weight = 1D;
            // 
            // secondRowCell1
            // 
            this.secondRowCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(13816))});
            this.secondRowCell1.Name = StringLookup.Get(7690);
            this.secondRowCell1.Weight = 1.5410916509113766D;
            // 
            // twelfthGroupRow2Cell3
            // 
            this.twelfthGroupRow2Cell3.Name = StringLookup.Get(15879);
            this.twelfthGroupRow2Cell3.Weight = 0.48235527813958096D;
            // 
            // secondRowCell2
            // 
            this.secondRowCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24290))});
            this.secondRowCell2.Name = StringLookup.Get(7724);
            this.secondRowCell2.Weight = 0.4941183686106836D;
            // 
            // secondRowCell3
            // 
            this.secondRowCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24327))});
            this.secondRowCell3.Name = StringLookup.Get(7762);
            this.secondRowCell3.Weight = 0.9176607790077048D;
            // 
            // secondRowCell4
            // 
            this.secondRowCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24356))});
            this.secondRowCell4.Name = StringLookup.Get(7796);
            this.secondRowCell4.TextFormatString = StringLookup.Get(24387);
            this.secondRowCell4.Weight = 0.7202713031840594D;
            // 
            // secondRowCell5
            // 
            this.secondRowCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24356))});
            this.secondRowCell5.Name = StringLookup.Get(7830);
            this.secondRowCell5.TextFormatString = StringLookup.Get(24416);
            this.secondRowCell5.Weight = 0.738319138511361D;
            // 
            // secondRowCell6
            // 
            this.secondRowCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24441))});
            this.secondRowCell6.Name = StringLookup.Get(7914);
            this.secondRowCell6.TextFormatString = StringLookup.Get(24387);
            this.secondRowCell6.Weight = 0.7754362482049384D;
            // 
            // secondRowCell7
            // 
            this.secondRowCell7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24441))});
            this.secondRowCell7.Name = StringLookup.Get(7972);
            this.secondRowCell7.TextFormatString = StringLookup.Get(24416);
            this.secondRowCell7.Weight = 0.7934827050719984D;
            // 
            // secondRowCell8
            // 
            this.secondRowCell8.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(23705))});
            this.secondRowCell8.Name = StringLookup.Get(8026);
            this.secondRowCell8.Weight = 1.6715449927891215D;
            // 
            // secondRowCell9
            // 
            this.secondRowCell9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(23910))});
            this.secondRowCell9.Name = StringLookup.Get(8076);
            this.secondRowCell9.Weight = 0.8657195355691754D;
            // 
            // firstGroupHeader
            // 
            this.firstGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.firstTable});
            this.firstGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(22933), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.firstGroupHeader.HeightF = 42.70833F;
            this.firstGroupHeader.Name = StringLookup.Get(6614);
            this.firstGroupHeader.RepeatEveryPage = true;
            // 
            // firstTable
            // 
            this.firstTable.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.firstTable.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8.5F, DevExpress.Drawing.DXFontStyle.Bold);
            this.firstTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.firstTable.Name = StringLookup.Get(7874);
            this.firstTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.firstTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.firstTableRow});
            this.firstTable.SizeF = new System.Drawing.SizeF(796.9999F, 42.08336F);
            this.firstTable.StylePriority.UseBackColor = false;
            this.firstTable.StylePriority.UseFont = false;
            this.firstTable.StylePriority.UsePadding = false;
            this.firstTable.StylePriority.UseTextAlignment = false;
            this.firstTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // firstTableRow
            // 
            this.firstTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.firstRowCell1,
            this.twelfthGroupRow2Cell4,
            this.firstRowCell2,
            this.firstRowCell3,
            this.firstRowCell4,
            this.firstRowCell5,
            this.firstRowCell6,
            this.firstRowCell7});
            this.firstTableRow.Name = StringLookup.Get(7891);
            this.firstTableRow.Weight = 2.0833332824707034D;
            // 
            // firstRowCell1
            // 
            this.firstRowCell1.Name = StringLookup.Get(8144);
            this.firstRowCell1.Text = StringLookup.Get(24470);
            this.firstRowCell1.Weight = 1.214767323305656D;
            // 
            // twelfthGroupRow2Cell4
            // 
            this.twelfthGroupRow2Cell4.Name = StringLookup.Get(15852);
            this.twelfthGroupRow2Cell4.Text = StringLookup.Get(7821);
            this.twelfthGroupRow2Cell4.Weight = 0.3802171043400979D;
            // 
            // firstRowCell2
            // 
            this.firstRowCell2.Name = StringLookup.Get(11732);
            this.firstRowCell2.Text = StringLookup.Get(24495);
            this.firstRowCell2.Weight = 0.3894893044706483D;
            // 
            // firstRowCell3
            // 
            this.firstRowCell3.Name = StringLookup.Get(11759);
            this.firstRowCell3.Text = StringLookup.Get(24504);
            this.firstRowCell3.Weight = 0.7233468012069157D;
            // 
            // firstRowCell4
            // 
            this.firstRowCell4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.eleventhGroupTable});
            this.firstRowCell4.Name = StringLookup.Get(12719);
            this.firstRowCell4.Weight = 1.1355109823892402D;
            // 
            // eleventhGroupTable
            // 
            this.eleventhGroupTable.LocationFloat = new DevExpress.Utils.PointFloat(3.178914E-05F, 0F);
            this.eleventhGroupTable.Name = StringLookup.Get(24525);
            this.eleventhGroupTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.eleventhGroupTableRow1,
            this.eleventhGroupTableRow2});
            this.eleventhGroupTable.SizeF = new System.Drawing.SizeF(127.5682F, 42.08336F);
            // 
            // eleventhGroupTableRow1
            // 
            this.eleventhGroupTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.eleventhGroupRow1Cell1});
            this.eleventhGroupTableRow1.Name = StringLookup.Get(21054);
            this.eleventhGroupTableRow1.Weight = 1D;
            // 
            // eleventhGroupRow1Cell1
            // 
            this.eleventhGroupRow1Cell1.Name = StringLookup.Get(18699);
            this.eleventhGroupRow1Cell1.StylePriority.UseTextAlignment = false;
            this.eleventhGroupRow1Cell1.Text = StringLookup.Get(24542);
            this.eleventhGroupRow1Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.eleventhGroupRow1Cell1.Weight = 1D;
            // 
            // eleventhGroupTableRow2
            // 
            this.eleventhGroupTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.eleventhGroupRow2Cell1,
            this.eleventhGroupRow2Cell2});
            this.eleventhGroupTableRow2.Name = StringLookup.Get(18200);
            this.eleventhGroupTableRow2.Weight = 1D;
            // 
            // eleventhGroupRow2Cell1
            // 
            this.eleventhGroupRow2Cell1.Name = StringLookup.Get(18807);
            this.eleventhGroupRow2Cell1.StylePriority.UseTextAlignment = false;
            this.eleventhGroupRow2Cell1.Text = StringLookup.Get(15246);
            this.eleventhGroupRow2Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.eleventhGroupRow2Cell1.Weight = 0.5D;
            // 
            // eleventhGroupRow2Cell2
            // 
            this.eleventhGroupRow2Cell2.Name = StringLookup.Get(11786);
            this.eleventhGroupRow2Cell2.StylePriority.UseTextAlignment = false;
            this.eleventhGroupRow2Cell2.Text = StringLookup.Get(24557);
            this.eleventhGroupRow2Cell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.eleventhGroupRow2Cell2.Weight = 0.5D;
            // 
            // firstRowCell5
            // 
            this.firstRowCell5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.twelfthGroupTable});
            this.firstRowCell5.Name = StringLookup.Get(12927);
            this.firstRowCell5.Weight = 1.250926561758133D;
            // 
            // twelfthGroupTable
            // 
            this.twelfthGroupTable.LocationFloat = new DevExpress.Utils.PointFloat(9.536743E-05F, 0F);
            this.twelfthGroupTable.Name = StringLookup.Get(24566);
            this.twelfthGroupTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.twelfthGroupTableRow1,
            this.twelfthGroupTableRow2});
            this.twelfthGroupTable.SizeF = new System.Drawing.SizeF(140.5343F, 42.08336F);
            // 
            // twelfthGroupTableRow1
            // 
            this.twelfthGroupTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.twelfthGroupRow1Cell1});
            this.twelfthGroupTableRow1.Name = StringLookup.Get(18406);
            this.twelfthGroupTableRow1.Weight = 1D;
            // 
            // twelfthGroupRow1Cell1
            // 
            this.twelfthGroupRow1Cell1.Name = StringLookup.Get(12746);
            this.twelfthGroupRow1Cell1.StylePriority.UseTextAlignment = false;
            this.twelfthGroupRow1Cell1.Text = StringLookup.Get(24585);
            this.twelfthGroupRow1Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.twelfthGroupRow1Cell1.Weight = 1D;
            // 
            // twelfthGroupTableRow2
            // 
            this.twelfthGroupTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.twelfthGroupRow2Cell1,
            this.twelfthGroupRow2Cell2});
            this.twelfthGroupTableRow2.Name = StringLookup.Get(18566);
            this.twelfthGroupTableRow2.Weight = 1D;
            // 
            // twelfthGroupRow2Cell1
            // 
            this.twelfthGroupRow2Cell1.Name = StringLookup.Get(15370);
            this.twelfthGroupRow2Cell1.StylePriority.UseTextAlignment = false;
            this.twelfthGroupRow2Cell1.Text = StringLookup.Get(15246);
            this.twelfthGroupRow2Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.twelfthGroupRow2Cell1.Weight = 0.5D;
            // 
            // twelfthGroupRow2Cell2
            // 
            this.twelfthGroupRow2Cell2.Name = StringLookup.Get(18755);
            this.twelfthGroupRow2Cell2.StylePriority.UseTextAlignment = false;
            this.twelfthGroupRow2Cell2.Text = StringLookup.Get(24557);
            this.twelfthGroupRow2Cell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.twelfthGroupRow2Cell2.Weight = 0.5D;
            // 
            // firstRowCell6
            // 
            this.firstRowCell6.Name = StringLookup.Get(12424);
            this.firstRowCell6.Text = StringLookup.Get(24602);
            this.firstRowCell6.Weight = 1.3175972396486826D;
            // 
            // firstRowCell7
            // 
            this.firstRowCell7.Name = StringLookup.Get(12451);
            this.firstRowCell7.StylePriority.UseTextAlignment = false;
            this.firstRowCell7.Text = StringLookup.Get(7749);
            this.firstRowCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.firstRowCell7.Weight = 0.6824027603513174D;
            // 
            // secondGroupHeader
            // 
            this.secondGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.secondGroupLabel1,
            this.secondGroupLabel2,
            this.secondGroupLabel3,
            this.secondGroupLabel4});
            this.secondGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(22950), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.secondGroupHeader.HeightF = 81.99997F;
            this.secondGroupHeader.Name = StringLookup.Get(7313);
            this.secondGroupHeader.RepeatEveryPage = true;
            this.secondGroupHeader.BandLevelChanged += new System.EventHandler(this.OnDetailReportBeforePrint);
            // 
            // secondGroupLabel1
            // 
            this.secondGroupLabel1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            this.secondGroupLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 45.99997F);
            this.secondGroupLabel1.Name = StringLookup.Get(6822);
            this.secondGroupLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.secondGroupLabel1.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
            this.secondGroupLabel1.StylePriority.UseFont = false;
            this.secondGroupLabel1.StylePriority.UseTextAlignment = false;
            this.secondGroupLabel1.Text = StringLookup.Get(6839);
            this.secondGroupLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // secondGroupLabel2
            // 
            this.secondGroupLabel2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Italic);
            this.secondGroupLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 22.99999F);
            this.secondGroupLabel2.Name = StringLookup.Get(6778);
            this.secondGroupLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.secondGroupLabel2.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            this.secondGroupLabel2.StylePriority.UseFont = false;
            this.secondGroupLabel2.StylePriority.UseTextAlignment = false;
            this.secondGroupLabel2.Text = StringLookup.Get(6795);
            this.secondGroupLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // secondGroupLabel3
            // 
            this.secondGroupLabel3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.secondGroupLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.secondGroupLabel3.Name = StringLookup.Get(6710);
            this.secondGroupLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.secondGroupLabel3.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            this.secondGroupLabel3.StylePriority.UseFont = false;
            this.secondGroupLabel3.StylePriority.UseTextAlignment = false;
            this.secondGroupLabel3.Text = StringLookup.Get(6727);
            this.secondGroupLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // secondGroupLabel4
            // 
            this.secondGroupLabel4.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            this.secondGroupLabel4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 63.99997F);
            this.secondGroupLabel4.Name = StringLookup.Get(6654);
            this.secondGroupLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.secondGroupLabel4.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
            this.secondGroupLabel4.StylePriority.UseFont = false;
            this.secondGroupLabel4.StylePriority.UseTextAlignment = false;
            this.secondGroupLabel4.Text = StringLookup.Get(6673);
            this.secondGroupLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // secondDetailReport
            // 
            this.secondDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.secondDetailBand,
            this.thirdGroupHeader,
            this.seventeenthGroupHeader,
            this.seventeenthGroupFooter});
            this.secondDetailReport.DataMember = StringLookup.Get(24627);
            this.secondDetailReport.DataSource = this.dataSource;
            this.secondDetailReport.Level = 1;
            this.secondDetailReport.Name = StringLookup.Get(8476);
            this.secondDetailReport.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            this.secondDetailReport.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.secondDetailReport.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.OnSubtitleBeforePrint);
            // 
            // secondDetailBand
            // 
            this.secondDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.secondDetailTable});
            this.secondDetailBand.HeightF = 76.45836F;
            this.secondDetailBand.Name = StringLookup.Get(8503);
            // 
            // secondDetailTable
            // 
            this.secondDetailTable.BackColor = System.Drawing.Color.Transparent;
            this.secondDetailTable.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.secondDetailTable.LocationFloat = new DevExpress.Utils.PointFloat(2.384186E-05F, 0F);
            this.secondDetailTable.Name = StringLookup.Get(11484);
            this.secondDetailTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.secondDetailTableRow1,
            this.secondDetailTableRow2,
            this.secondDetailTableRow3});
            this.secondDetailTable.SizeF = new System.Drawing.SizeF(797F, 75F);
            this.secondDetailTable.StylePriority.UseBackColor = false;
            this.secondDetailTable.StylePriority.UseFont = false;
            this.secondDetailTable.StylePriority.UseTextAlignment = false;
            this.secondDetailTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // secondDetailTableRow1
            // 
            this.secondDetailTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.secondDetailRow1Cell1,
            this.secondDetailRow1Cell2,
            this.secondDetailRow1Cell3,
            this.secondDetailRow1Cell4});
            this.secondDetailTableRow1.Name = StringLookup.Get(11160);
            this.secondDetailTableRow1.Weight = 1D;
            // 
            // secondDetailRow1Cell1
            // 
            this.secondDetailRow1Cell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(23705))});
            this.secondDetailRow1Cell1.Name = StringLookup.Get(12632);
            this.secondDetailRow1Cell1.Weight = 2.7057720170300987D;
            // 
            // secondDetailRow1Cell2
            // 
            this.secondDetailRow1Cell2.Name = StringLookup.Get(12129);
            this.secondDetailRow1Cell2.Weight = 0.9295784293333889D;
            // 
            // secondDetailRow1Cell3
            // 
            this.secondDetailRow1Cell3.Name = StringLookup.Get(12156);
            this.secondDetailRow1Cell3.Weight = 1.0190993445482237D;
            // 
            // secondDetailRow1Cell4
            // 
            this.secondDetailRow1Cell4.Name = StringLookup.Get(12337);
            this.secondDetailRow1Cell4.Weight = 1.0279514665684149D;
            // 
            // secondDetailTableRow2
            // 
            this.secondDetailTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.secondDetailRow2Cell1,
            this.secondDetailRow2Cell2,
            this.secondDetailRow2Cell3,
            this.secondDetailRow2Cell4});
            this.secondDetailTableRow2.Name = StringLookup.Get(11501);
            this.secondDetailTableRow2.Weight = 1D;
            // 
            // secondDetailRow2Cell1
            // 
            this.secondDetailRow2Cell1.Name = StringLookup.Get(16586);
            this.secondDetailRow2Cell1.Weight = 2.7057720170300987D;
            // 
            // secondDetailRow2Cell2
            // 
            this.secondDetailRow2Cell2.Name = StringLookup.Get(17102);
            this.secondDetailRow2Cell2.Text = StringLookup.Get(24674);
            this.secondDetailRow2Cell2.Weight = 0.9295784293333889D;
            // 
            // secondDetailRow2Cell3
            // 
            this.secondDetailRow2Cell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24691))});
            this.secondDetailRow2Cell3.Name = StringLookup.Get(17129);
            this.secondDetailRow2Cell3.StylePriority.UseTextAlignment = false;
            this.secondDetailRow2Cell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.secondDetailRow2Cell3.Weight = 1.0190993445482237D;
            // 
            // secondDetailRow2Cell4
            // 
            this.secondDetailRow2Cell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24728))});
            this.secondDetailRow2Cell4.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.secondDetailRow2Cell4.Name = StringLookup.Get(17209);
            this.secondDetailRow2Cell4.StylePriority.UseFont = false;
            this.secondDetailRow2Cell4.StylePriority.UseTextAlignment = false;
            this.secondDetailRow2Cell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.secondDetailRow2Cell4.Weight = 1.0279514665684149D;
            // 
            // secondDetailTableRow3
            // 
            this.secondDetailTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.secondDetailRow3Cell1,
            this.secondDetailRow3Cell2,
            this.secondDetailRow3Cell3,
            this.secondDetailRow3Cell4});
            this.secondDetailTableRow3.Name = StringLookup.Get(11855);
            this.secondDetailTableRow3.Weight = 1D;
            // 
            // secondDetailRow3Cell1
            // 
            this.secondDetailRow3Cell1.Name = StringLookup.Get(17354);
            this.secondDetailRow3Cell1.Weight = 2.7057720170300987D;
            // 
            // secondDetailRow3Cell2
            // 
            this.secondDetailRow3Cell2.Name = StringLookup.Get(17381);
            this.secondDetailRow3Cell2.Text = StringLookup.Get(24858);
            this.secondDetailRow3Cell2.Weight = 0.9295784293333889D;
            // 
            // secondDetailRow3Cell3
            // 
            this.secondDetailRow3Cell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24875))});
            this.secondDetailRow3Cell3.Name = StringLookup.Get(17408);
            this.secondDetailRow3Cell3.StylePriority.UseTextAlignment = false;
            this.secondDetailRow3Cell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.secondDetailRow3Cell3.Weight = 1.0190993445482237D;
            // 
            // secondDetailRow3Cell4
            // 
            this.secondDetailRow3Cell4.Name = StringLookup.Get(17435);
            this.secondDetailRow3Cell4.Weight = 1.0279514665684149D;
            // 
            // thirdGroupHeader
            // 
            this.thirdGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.thirdTable});
            this.thirdGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(22933), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.thirdGroupHeader.HeightF = 27.08333F;
            this.thirdGroupHeader.Level = 1;
            this.thirdGroupHeader.Name = StringLookup.Get(6897);
            // 
            // thirdTable
            // 
            this.thirdTable.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.thirdTable.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.thirdTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 2.083333F);
            this.thirdTable.Name = StringLookup.Get(11838);
            this.thirdTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.thirdTableRow});
            this.thirdTable.SizeF = new System.Drawing.SizeF(797F, 25F);
            this.thirdTable.StylePriority.UseBackColor = false;
            this.thirdTable.StylePriority.UseFont = false;
            this.thirdTable.StylePriority.UseTextAlignment = false;
            this.thirdTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // thirdTableRow
            // 
            this.thirdTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.thirdRowCell1,
            this.thirdRowCell2,
            this.thirdRowCell3,
            this.thirdRowCell4});
            this.thirdTableRow.Name = StringLookup.Get(11709);
            this.thirdTableRow.Weight = 1D;
            // 
            // thirdRowCell1
            // 
            this.thirdRowCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.thirdRowCell1.Name = StringLookup.Get(17487);
            this.thirdRowCell1.StylePriority.UseFont = false;
            this.thirdRowCell1.Text = StringLookup.Get(24602);
            this.thirdRowCell1.Weight = 2.7057720170300987D;
            // 
            // thirdRowCell2
            // 
            this.thirdRowCell2.Name = StringLookup.Get(17545);
            this.thirdRowCell2.Weight = 0.9295784293333889D;
            // 
            // thirdRowCell3
            // 
            this.thirdRowCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.thirdRowCell3.Name = StringLookup.Get(17609);
            this.thirdRowCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.thirdRowCell3.StylePriority.UseFont = false;
            this.thirdRowCell3.StylePriority.UsePadding = false;
            this.thirdRowCell3.StylePriority.UseTextAlignment = false;
            this.thirdRowCell3.Text = StringLookup.Get(24912);
            this.thirdRowCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.thirdRowCell3.Weight = 1.0190993445482237D;
            // 
            // thirdRowCell4
            // 
            this.thirdRowCell4.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.thirdRowCell4.Name = StringLookup.Get(17636);
            this.thirdRowCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.thirdRowCell4.StylePriority.UseFont = false;
            this.thirdRowCell4.StylePriority.UsePadding = false;
            this.thirdRowCell4.StylePriority.UseTextAlignment = false;
            this.thirdRowCell4.Text = StringLookup.Get(24929);
            this.thirdRowCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.thirdRowCell4.Weight = 1.0279514665684149D;
            // 
            // seventeenthGroupHeader
            // 
            this.seventeenthGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(22920), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.seventeenthGroupHeader.HeightF = 0F;
            this.seventeenthGroupHeader.Name = StringLookup.Get(24944);
            // 
            // seventeenthGroupFooter
            // 
            this.seventeenthGroupFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.seventeenthGroupTable});
            this.seventeenthGroupFooter.HeightF = 25F;
            this.seventeenthGroupFooter.Name = StringLookup.Get(24971);
            // 
            // seventeenthGroupTable
            // 
            this.seventeenthGroupTable.BackColor = System.Drawing.Color.Transparent;
            this.seventeenthGroupTable.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.seventeenthGroupTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.seventeenthGroupTable.Name = StringLookup.Get(8518);
            this.seventeenthGroupTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.seventeenthGroupTableRow});
            this.seventeenthGroupTable.SizeF = new System.Drawing.SizeF(797F, 25F);
            this.seventeenthGroupTable.StylePriority.UseBackColor = false;
            this.seventeenthGroupTable.StylePriority.UseFont = false;
            this.seventeenthGroupTable.StylePriority.UseTextAlignment = false;
            this.seventeenthGroupTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // seventeenthGroupTableRow
            // 
            this.seventeenthGroupTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.seventeenthGroupCell1,
            this.seventeenthGroupCell2,
            this.seventeenthGroupCell3});
            this.seventeenthGroupTableRow.Name = StringLookup.Get(15591);
            this.seventeenthGroupTableRow.Weight = 1D;
            // 
            // seventeenthGroupCell1
            // 
            this.seventeenthGroupCell1.Name = StringLookup.Get(25018);
            this.seventeenthGroupCell1.Text = StringLookup.Get(25045);
            this.seventeenthGroupCell1.Weight = 3.6353504463634874D;
            // 
            // seventeenthGroupCell2
            // 
            this.seventeenthGroupCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(25056))});
            this.seventeenthGroupCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.seventeenthGroupCell2.Name = StringLookup.Get(25135);
            this.seventeenthGroupCell2.StylePriority.UseFont = false;
            this.seventeenthGroupCell2.StylePriority.UseTextAlignment = false;
            this.seventeenthGroupCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.seventeenthGroupCell2.Weight = 1.0190993445482237D;
            // 
            // seventeenthGroupCell3
            // 
            this.seventeenthGroupCell3.Name = StringLookup.Get(25190);
            this.seventeenthGroupCell3.Weight = 1.0279514665684149D;
            // 
            // fourthDetailReport
            // 
            this.fourthDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.fourthDetailBand,
            this.fifthGroupHeader,
            this.chartFooter});
            this.fourthDetailReport.DataMember = StringLookup.Get(25217);
            this.fourthDetailReport.DataSource = this.dataSource;
            this.fourthDetailReport.Level = 2;
            this.fourthDetailReport.Name = StringLookup.Get(9522);
            this.fourthDetailReport.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            this.fourthDetailReport.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.OnPeriodBeforePrint);
            // 
            // fourthDetailBand
            // 
            this.fourthDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.fourthDetailTable});
            this.fourthDetailBand.HeightF = 20F;
            this.fourthDetailBand.Name = StringLookup.Get(9549);
            // 
            // fourthDetailTable
            // 
            this.fourthDetailTable.BackColor = System.Drawing.Color.Transparent;
            this.fourthDetailTable.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.fourthDetailTable.LocationFloat = new DevExpress.Utils.PointFloat(2.384186E-05F, 0F);
            this.fourthDetailTable.Name = StringLookup.Get(17839);
            this.fourthDetailTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.fourthDetailTableRow});
            this.fourthDetailTable.SizeF = new System.Drawing.SizeF(797F, 20F);
            this.fourthDetailTable.StylePriority.UseBackColor = false;
            this.fourthDetailTable.StylePriority.UseFont = false;
            this.fourthDetailTable.StylePriority.UseTextAlignment = false;
            this.fourthDetailTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // fourthDetailTableRow
            // 
            this.fourthDetailTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.fourthDetailRowCell1,
            this.fourthDetailRowCell2,
            this.fourthDetailRowCell3});
            this.fourthDetailTableRow.Name = StringLookup.Get(12364);
            this.fourthDetailTableRow.Weight = 1D;
            // 
            // fourthDetailRowCell1
            // 
            this.fourthDetailRowCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(25252))});
            this.fourthDetailRowCell1.Name = StringLookup.Get(17729);
            this.fourthDetailRowCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.fourthDetailRowCell1.StylePriority.UsePadding = false;
            this.fourthDetailRowCell1.Weight = 2.7057720170300987D;
            // 
            // fourthDetailRowCell2
            // 
            this.fourthDetailRowCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(25281))});
            this.fourthDetailRowCell2.Name = StringLookup.Get(22734);
            this.fourthDetailRowCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.fourthDetailRowCell2.StylePriority.UsePadding = false;
            this.fourthDetailRowCell2.Weight = 1.0190991968205665D;
            // 
            // fourthDetailRowCell3
            // 
            this.fourthDetailRowCell3.Name = StringLookup.Get(19982);
            this.fourthDetailRowCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.fourthDetailRowCell3.StylePriority.UsePadding = false;
            this.fourthDetailRowCell3.Weight = 1.9575297488524923D;
            this.fourthDetailRowCell3.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.OnPercentageBeforePrint);
            // 
            // fifthGroupHeader
            // 
            this.fifthGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.fifthTable});
            this.fifthGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(22933), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.fifthGroupHeader.HeightF = 31.04165F;
            this.fifthGroupHeader.Name = StringLookup.Get(8829);
            // 
            // fifthTable
            // 
            this.fifthTable.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.fifthTable.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8.5F, DevExpress.Drawing.DXFontStyle.Bold);
            this.fifthTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.fifthTable.Name = StringLookup.Get(11692);
            this.fifthTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.fifthTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.fifthTableRow});
            this.fifthTable.SizeF = new System.Drawing.SizeF(797F, 31.04165F);
            this.fifthTable.StylePriority.UseBackColor = false;
            this.fifthTable.StylePriority.UseFont = false;
            this.fifthTable.StylePriority.UsePadding = false;
            this.fifthTable.StylePriority.UseTextAlignment = false;
            this.fifthTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // fifthTableRow
            // 
            this.fifthTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.fifthRowCell1,
            this.fifthRowCell2,
            this.fifthRowCell3});
            this.fifthTableRow.Name = StringLookup.Get(12659);
            this.fifthTableRow.Weight = 1.1786374718997432D;
            // 
            // fifthRowCell1
            // 
            this.fifthRowCell1.Name = StringLookup.Get(17702);
            this.fifthRowCell1.Text = StringLookup.Get(25326);
            this.fifthRowCell1.Weight = 2.7057720170300987D;
            // 
            // fifthRowCell2
            // 
            this.fifthRowCell2.Multiline = true;
            this.fifthRowCell2.Name = StringLookup.Get(18001);
            this.fifthRowCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.fifthRowCell2.StylePriority.UsePadding = false;
            this.fifthRowCell2.Text = StringLookup.Get(25357);
            this.fifthRowCell2.Weight = 1.0190993445482237D;
            // 
            // fifthRowCell3
            // 
            this.fifthRowCell3.Multiline = true;
            this.fifthRowCell3.Name = StringLookup.Get(22686);
            this.fifthRowCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.fifthRowCell3.StylePriority.UsePadding = false;
            this.fifthRowCell3.Text = StringLookup.Get(25402);
            this.fifthRowCell3.Weight = 1.9575297808457575D;
            // 
            // chartFooter
            // 
            this.chartFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.chart,
            this.chartTitleLabel});
            this.chartFooter.HeightF = 273.9584F;
            this.chartFooter.Name = StringLookup.Get(11013);
            // 
            // chart
            // 
            this.chart.BorderColor = System.Drawing.Color.Black;
            this.chart.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.chart.DataMember = StringLookup.Get(25217);
            this.chart.DataSource = this.dataSource;
            xyDiagram1.AxisX.VisibleInPanesSerializable = StringLookup.Get(22969);
            xyDiagram1.AxisY.VisibleInPanesSerializable = StringLookup.Get(22969);
            xyDiagram1.DefaultPane.EnableAxisXScrolling = DevExpress.Utils.DefaultBoolean.False;
            xyDiagram1.DefaultPane.EnableAxisXZooming = DevExpress.Utils.DefaultBoolean.False;
            xyDiagram1.DefaultPane.EnableAxisYScrolling = DevExpress.Utils.DefaultBoolean.False;
            xyDiagram1.DefaultPane.EnableAxisYZooming = DevExpress.Utils.DefaultBoolean.False;
            this.chart.Diagram = xyDiagram1;
            this.chart.Legend.Name = StringLookup.Get(22974);
            this.chart.LocationFloat = new DevExpress.Utils.PointFloat(2.384186E-05F, 22.58339F);
            this.chart.Name = StringLookup.Get(23003);
            series1.ArgumentDataMember = StringLookup.Get(25451);
            series1.Name = StringLookup.Get(23136);
            series1.ValueDataMembersSerializable = StringLookup.Get(24143);
            this.chart.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1};
            this.chart.SeriesTemplate.ArgumentDataMember = StringLookup.Get(25451);
            this.chart.SeriesTemplate.ColorDataMember = StringLookup.Get(25451);
            this.chart.SeriesTemplate.ValueDataMembersSerializable = StringLookup.Get(24143);
            this.chart.SizeF = new System.Drawing.SizeF(797F, 251.375F);
            // 
            // chartTitleLabel
            // 
            this.chartTitleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.chartTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.chartTitleLabel.Name = StringLookup.Get(6922);
            this.chartTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.chartTitleLabel.SizeF = new System.Drawing.SizeF(797F, 19.87502F);
            this.chartTitleLabel.StylePriority.UseFont = false;
            this.chartTitleLabel.StylePriority.UseTextAlignment = false;
            this.chartTitleLabel.Text = StringLookup.Get(25476);
            this.chartTitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // sixthDetailReport
            // 
            this.sixthDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.sixthDetailBand,
            this.sixthGroupHeader,
            this.seventhGroupHeader,
            this.eighthGroupHeader,
            this.summaryFooter});
            this.sixthDetailReport.DataMember = StringLookup.Get(25549);
            this.sixthDetailReport.DataSource = this.dataSource;
            this.sixthDetailReport.Level = 3;
            this.sixthDetailReport.Name = StringLookup.Get(25590);
            this.sixthDetailReport.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            this.sixthDetailReport.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.OnFooterBeforePrint);
            // 
            // sixthDetailBand
            // 
            this.sixthDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.summaryLabel3,
            this.sixthDetailLabel1,
            this.sixthDetailLabel2});
            this.sixthDetailBand.HeightF = 20F;
            this.sixthDetailBand.Name = StringLookup.Get(25617);
            // 
            // summaryLabel3
            // 
            this.summaryLabel3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(25632))});
            this.summaryLabel3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.summaryLabel3.LocationFloat = new DevExpress.Utils.PointFloat(689.281F, 0F);
            this.summaryLabel3.Name = StringLookup.Get(7414);
            this.summaryLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryLabel3.SizeF = new System.Drawing.SizeF(107.7147F, 20F);
            this.summaryLabel3.StylePriority.UseFont = false;
            this.summaryLabel3.StylePriority.UseTextAlignment = false;
            this.summaryLabel3.Text = StringLookup.Get(7338);
            this.summaryLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // sixthDetailLabel1
            // 
            this.sixthDetailLabel1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(25632))});
            this.sixthDetailLabel1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.sixthDetailLabel1.LocationFloat = new DevExpress.Utils.PointFloat(572.311F, 0F);
            this.sixthDetailLabel1.Name = StringLookup.Get(7338);
            this.sixthDetailLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.sixthDetailLabel1.SizeF = new System.Drawing.SizeF(116.97F, 20F);
            this.sixthDetailLabel1.StylePriority.UseFont = false;
            this.sixthDetailLabel1.StylePriority.UseTextAlignment = false;
            this.sixthDetailLabel1.Text = StringLookup.Get(7338);
            this.sixthDetailLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // sixthDetailLabel2
            // 
            this.sixthDetailLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(23705))});
            this.sixthDetailLabel2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.sixthDetailLabel2.LocationFloat = new DevExpress.Utils.PointFloat(379.5052F, 0F);
            this.sixthDetailLabel2.Name = StringLookup.Get(7142);
            this.sixthDetailLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.sixthDetailLabel2.SizeF = new System.Drawing.SizeF(192.8059F, 20F);
            this.sixthDetailLabel2.StylePriority.UseFont = false;
            this.sixthDetailLabel2.StylePriority.UseTextAlignment = false;
            this.sixthDetailLabel2.Text = StringLookup.Get(7142);
            this.sixthDetailLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // sixthGroupHeader
            // 
            this.sixthGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.sixthGroupTable});
            this.sixthGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(22933), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.sixthGroupHeader.HeightF = 37.5F;
            this.sixthGroupHeader.Level = 2;
            this.sixthGroupHeader.Name = StringLookup.Get(9695);
            // 
            // sixthGroupTable
            // 
            this.sixthGroupTable.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.sixthGroupTable.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8.5F, DevExpress.Drawing.DXFontStyle.Bold);
            this.sixthGroupTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.sixthGroupTable.Name = StringLookup.Get(17984);
            this.sixthGroupTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.sixthGroupTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.sixthGroupTableRow});
            this.sixthGroupTable.SizeF = new System.Drawing.SizeF(797F, 37.5F);
            this.sixthGroupTable.StylePriority.UseBackColor = false;
            this.sixthGroupTable.StylePriority.UseFont = false;
            this.sixthGroupTable.StylePriority.UsePadding = false;
            this.sixthGroupTable.StylePriority.UseTextAlignment = false;
            this.sixthGroupTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // sixthGroupTableRow
            // 
            this.sixthGroupTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.sixthGroupRowCell1,
            this.sixthGroupRowCell2,
            this.sixthGroupRowCell3,
            this.sixthGroupRowCell4});
            this.sixthGroupTableRow.Name = StringLookup.Get(12069);
            this.sixthGroupTableRow.Weight = 1D;
            // 
            // sixthGroupRowCell1
            // 
            this.sixthGroupRowCell1.Name = StringLookup.Get(25669);
            this.sixthGroupRowCell1.Text = StringLookup.Get(25326);
            this.sixthGroupRowCell1.Weight = 2.7057720170300987D;
            // 
            // sixthGroupRowCell2
            // 
            this.sixthGroupRowCell2.Name = StringLookup.Get(18225);
            this.sixthGroupRowCell2.Text = StringLookup.Get(24602);
            this.sixthGroupRowCell2.Weight = 1.3746558326577278D;
            // 
            // sixthGroupRowCell3
            // 
            this.sixthGroupRowCell3.Multiline = true;
            this.sixthGroupRowCell3.Name = StringLookup.Get(18512);
            this.sixthGroupRowCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.sixthGroupRowCell3.StylePriority.UsePadding = false;
            this.sixthGroupRowCell3.StylePriority.UseTextAlignment = false;
            this.sixthGroupRowCell3.Text = StringLookup.Get(25357);
            this.sixthGroupRowCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.sixthGroupRowCell3.Weight = 0.8339604903956536D;
            // 
            // sixthGroupRowCell4
            // 
            this.sixthGroupRowCell4.Multiline = true;
            this.sixthGroupRowCell4.Name = StringLookup.Get(18431);
            this.sixthGroupRowCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.sixthGroupRowCell4.StylePriority.UsePadding = false;
            this.sixthGroupRowCell4.StylePriority.UseTextAlignment = false;
            this.sixthGroupRowCell4.Text = StringLookup.Get(25696);
            this.sixthGroupRowCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.sixthGroupRowCell4.Weight = 0.7680129173966459D;
            // 
            // seventhGroupHeader
            // 
            this.seventhGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.seventhGroupLabel});
            this.seventhGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(25741), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.seventhGroupHeader.HeightF = 20.83333F;
            this.seventhGroupHeader.Level = 1;
            this.seventhGroupHeader.Name = StringLookup.Get(25762);
            // 
            // seventhGroupLabel
            // 
            this.seventhGroupLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(25252))});
            this.seventhGroupLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.seventhGroupLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.seventhGroupLabel.Name = StringLookup.Get(7384);
            this.seventhGroupLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.seventhGroupLabel.SizeF = new System.Drawing.SizeF(404.21F, 20F);
            this.seventhGroupLabel.StylePriority.UseFont = false;
            this.seventhGroupLabel.StylePriority.UseTextAlignment = false;
            this.seventhGroupLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // eighthGroupHeader
            // 
            this.eighthGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(22920), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.eighthGroupHeader.HeightF = 0F;
            this.eighthGroupHeader.Name = StringLookup.Get(25787);
            // 
            // summaryFooter
            // 
            this.summaryFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.summaryLabel1,
            this.summaryLabel2});
            this.summaryFooter.HeightF = 20F;
            this.summaryFooter.Name = StringLookup.Get(25812);
            // 
            // summaryLabel1
            // 
            this.summaryLabel1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryLabel1.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.summaryLabel1.Name = StringLookup.Get(6314);
            this.summaryLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryLabel1.SizeF = new System.Drawing.SizeF(758.8773F, 20F);
            this.summaryLabel1.StylePriority.UseFont = false;
            this.summaryLabel1.StylePriority.UseTextAlignment = false;
            this.summaryLabel1.Text = StringLookup.Get(25837);
            this.summaryLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // summaryLabel2
            // 
            this.summaryLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(25868))});
            this.summaryLabel2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryLabel2.LocationFloat = new DevExpress.Utils.PointFloat(758.8774F, 0F);
            this.summaryLabel2.Name = StringLookup.Get(7016);
            this.summaryLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryLabel2.SizeF = new System.Drawing.SizeF(38.11835F, 20F);
            this.summaryLabel2.StylePriority.UseFont = false;
            this.summaryLabel2.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.summaryLabel2.Summary = xrSummary1;
            this.summaryLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.summaryLabel2.TextFormatString = StringLookup.Get(2924);
            // 
            // pageHeader
            // 
            this.pageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.captionLabel});
            this.pageHeader.HeightF = 38.54167F;
            this.pageHeader.Name = StringLookup.Get(13682);
            // 
            // seventhDetailReport
            // 
            this.seventhDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.seventhDetailBand,
            this.ninthGroupHeader,
            this.tenthGroupHeader});
            this.seventhDetailReport.DataMember = StringLookup.Get(25921);
            this.seventhDetailReport.DataSource = this.dataSource;
            this.seventhDetailReport.Level = 5;
            this.seventhDetailReport.Name = StringLookup.Get(25982);
            this.seventhDetailReport.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            this.seventhDetailReport.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.OnGroupHeaderBeforePrint);
            // 
            // seventhDetailBand
            // 
            this.seventhDetailBand.Name = StringLookup.Get(26009);
            // 
            // ninthGroupHeader
            // 
            this.ninthGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.ninthGroupLabel});
            this.ninthGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(22920), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.ninthGroupHeader.HeightF = 26.04167F;
            this.ninthGroupHeader.Name = StringLookup.Get(26024);
            // 
            // ninthGroupLabel
            // 
            this.ninthGroupLabel.LocationFloat = new DevExpress.Utils.PointFloat(2.384186E-05F, 0F);
            this.ninthGroupLabel.Name = StringLookup.Get(7262);
            this.ninthGroupLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ninthGroupLabel.SizeF = new System.Drawing.SizeF(304.2083F, 23F);
            this.ninthGroupLabel.Text = StringLookup.Get(7262);
            // 
            // tenthGroupHeader
            // 
            this.tenthGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tenthGroupTable});
            this.tenthGroupHeader.HeightF = 38.95836F;
            this.tenthGroupHeader.Level = 1;
            this.tenthGroupHeader.Name = StringLookup.Get(26049);
            // 
            // tenthGroupTable
            // 
            this.tenthGroupTable.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.tenthGroupTable.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            this.tenthGroupTable.LocationFloat = new DevExpress.Utils.PointFloat(2.384186E-05F, 0F);
            this.tenthGroupTable.Name = StringLookup.Get(19965);
            this.tenthGroupTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.tenthGroupTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tenthGroupTableRow});
            this.tenthGroupTable.SizeF = new System.Drawing.SizeF(796.9998F, 38.95836F);
            this.tenthGroupTable.StylePriority.UseBackColor = false;
            this.tenthGroupTable.StylePriority.UseFont = false;
            this.tenthGroupTable.StylePriority.UsePadding = false;
            this.tenthGroupTable.StylePriority.UseTextAlignment = false;
            this.tenthGroupTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // tenthGroupTableRow
            // 
            this.tenthGroupTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tenthGroupRowCell1,
            this.tenthGroupRowCell2,
            this.tenthGroupRowCell3,
            this.tenthGroupRowCell4});
            this.tenthGroupTableRow.Name = StringLookup.Get(20991);
            this.tenthGroupTableRow.Weight = 1.5583343505859375D;
            // 
            // tenthGroupRowCell1
            // 
            this.tenthGroupRowCell1.Name = StringLookup.Get(18485);
            this.tenthGroupRowCell1.Text = StringLookup.Get(25326);
            this.tenthGroupRowCell1.Weight = 2.7057720170300987D;
            // 
            // tenthGroupRowCell2
            // 
            this.tenthGroupRowCell2.Name = StringLookup.Get(18591);
            this.tenthGroupRowCell2.Text = StringLookup.Get(24602);
            this.tenthGroupRowCell2.Weight = 1.374656587658503D;
            // 
            // tenthGroupRowCell3
            // 
            this.tenthGroupRowCell3.Multiline = true;
            this.tenthGroupRowCell3.Name = StringLookup.Get(18643);
            this.tenthGroupRowCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.tenthGroupRowCell3.StylePriority.UsePadding = false;
            this.tenthGroupRowCell3.Text = StringLookup.Get(25357);
            this.tenthGroupRowCell3.Weight = 0.833960665443608D;
            // 
            // tenthGroupRowCell4
            // 
            this.tenthGroupRowCell4.Multiline = true;
            this.tenthGroupRowCell4.Name = StringLookup.Get(18458);
            this.tenthGroupRowCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.tenthGroupRowCell4.StylePriority.UsePadding = false;
            this.tenthGroupRowCell4.Text = StringLookup.Get(25696);
            this.tenthGroupRowCell4.Weight = 0.7680119873479163D;
            // 
            // reportCellStyle
            // 
            this.reportCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.reportCellStyle.Name = StringLookup.Get(10372);
            this.reportCellStyle.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // percentageField
            // 
            this.percentageField.DataMember = StringLookup.Get(25217);
            this.percentageField.Name = StringLookup.Get(26074);
            // 
            // thirteenthDetailReport
            // 
            this.thirteenthDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.thirteenthDetailBand,
            this.fourteenthGroupHeader});
            this.thirteenthDetailReport.DataMember = StringLookup.Get(26129);
            this.thirteenthDetailReport.DataSource = this.dataSource;
            this.thirteenthDetailReport.Level = 4;
            this.thirteenthDetailReport.Name = StringLookup.Get(26162);
            // 
            // thirteenthDetailBand
            // 
            this.thirteenthDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.thirteenthDetailTable});
            this.thirteenthDetailBand.Name = StringLookup.Get(26189);
            // 
            // thirteenthDetailTable
            // 
            this.thirteenthDetailTable.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.thirteenthDetailTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.thirteenthDetailTable.Name = StringLookup.Get(26204);
            this.thirteenthDetailTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.thirteenthDetailTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.thirteenthDetailTableRow});
            this.thirteenthDetailTable.SizeF = new System.Drawing.SizeF(797F, 20F);
            this.thirteenthDetailTable.StylePriority.UseFont = false;
            this.thirteenthDetailTable.StylePriority.UsePadding = false;
            this.thirteenthDetailTable.StylePriority.UseTextAlignment = false;
            this.thirteenthDetailTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // thirteenthDetailTableRow
            // 
            this.thirteenthDetailTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.thirteenthDetailCell1,
            this.thirteenthDetailCell2,
            this.thirteenthDetailCell3,
            this.thirteenthDetailCell4,
            this.thirteenthDetailCell5,
            this.thirteenthDetailCell6,
            this.thirteenthDetailCell7,
            this.thirteenthDetailCell8,
            this.thirteenthDetailCell9,
            this.thirteenthDetailCell10});
            this.thirteenthDetailTableRow.Name = StringLookup.Get(15345);
            this.thirteenthDetailTableRow.Weight = 1D;
            // 
            // thirteenthDetailCell1
            // 
            this.thirteenthDetailCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(26223))});
            this.thirteenthDetailCell1.Name = StringLookup.Get(18539);
            this.thirteenthDetailCell1.Weight = 1.5410916509113766D;
            // 
            // thirteenthDetailCell2
            // 
            this.thirteenthDetailCell2.Name = StringLookup.Get(15931);
            this.thirteenthDetailCell2.Weight = 0.48235527813958096D;
            // 
            // thirteenthDetailCell3
            // 
            this.thirteenthDetailCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(26300))});
            this.thirteenthDetailCell3.Name = StringLookup.Get(16052);
            this.thirteenthDetailCell3.Weight = 0.4941183686106836D;
            // 
            // thirteenthDetailCell4
            // 
            this.thirteenthDetailCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(26377))});
            this.thirteenthDetailCell4.Name = StringLookup.Get(16167);
            this.thirteenthDetailCell4.Weight = 0.9176607790077048D;
            // 
            // thirteenthDetailCell5
            // 
            this.thirteenthDetailCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(26446))});
            this.thirteenthDetailCell5.Name = StringLookup.Get(15539);
            this.thirteenthDetailCell5.TextFormatString = StringLookup.Get(24387);
            this.thirteenthDetailCell5.Weight = 0.7202713031840594D;
            // 
            // thirteenthDetailCell6
            // 
            this.thirteenthDetailCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(26446))});
            this.thirteenthDetailCell6.Name = StringLookup.Get(15422);
            this.thirteenthDetailCell6.TextFormatString = StringLookup.Get(24416);
            this.thirteenthDetailCell6.Weight = 0.738319138511361D;
            // 
            // thirteenthDetailCell7
            // 
            this.thirteenthDetailCell7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(26517))});
            this.thirteenthDetailCell7.Name = StringLookup.Get(15647);
            this.thirteenthDetailCell7.TextFormatString = StringLookup.Get(24387);
            this.thirteenthDetailCell7.Weight = 0.7754362482049384D;
            // 
            // thirteenthDetailCell8
            // 
            this.thirteenthDetailCell8.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(26517))});
            this.thirteenthDetailCell8.Name = StringLookup.Get(15487);
            this.thirteenthDetailCell8.TextFormatString = StringLookup.Get(24416);
            this.thirteenthDetailCell8.Weight = 0.7934827050719984D;
            // 
            // thirteenthDetailCell9
            // 
            this.thirteenthDetailCell9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(26586))});
            this.thirteenthDetailCell9.Name = StringLookup.Get(15734);
            this.thirteenthDetailCell9.Weight = 1.6715449927891215D;
            // 
            // thirteenthDetailCell10
            // 
            this.thirteenthDetailCell10.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(26647))});
            this.thirteenthDetailCell10.Name = StringLookup.Get(15786);
            this.thirteenthDetailCell10.Weight = 0.8657195355691754D;
            // 
            // fourteenthGroupHeader
            // 
            this.fourteenthGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.fourteenthGroupTable});
            this.fourteenthGroupHeader.HeightF = 42.70833F;
            this.fourteenthGroupHeader.Name = StringLookup.Get(26700);
            // 
            // fourteenthGroupTable
            // 
            this.fourteenthGroupTable.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            this.fourteenthGroupTable.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8.5F, DevExpress.Drawing.DXFontStyle.Bold);
            this.fourteenthGroupTable.LocationFloat = new DevExpress.Utils.PointFloat(0.0001033147F, 0F);
            this.fourteenthGroupTable.Name = StringLookup.Get(26727);
            this.fourteenthGroupTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.fourteenthGroupTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.fourteenthGroupTableRow});
            this.fourteenthGroupTable.SizeF = new System.Drawing.SizeF(796.9999F, 42.08336F);
            this.fourteenthGroupTable.StylePriority.UseBackColor = false;
            this.fourteenthGroupTable.StylePriority.UseFont = false;
            this.fourteenthGroupTable.StylePriority.UsePadding = false;
            this.fourteenthGroupTable.StylePriority.UseTextAlignment = false;
            this.fourteenthGroupTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // fourteenthGroupTableRow
            // 
            this.fourteenthGroupTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.fourteenthGroupCell1,
            this.fourteenthGroupCell2,
            this.fourteenthGroupCell3,
            this.fourteenthGroupCell4,
            this.fourteenthGroupCell5,
            this.fifteenthGroupRow2Cell3,
            this.sixteenthGroupRow2Cell3,
            this.sixteenthGroupRow2Cell4});
            this.fourteenthGroupTableRow.Name = StringLookup.Get(15906);
            this.fourteenthGroupTableRow.Weight = 2.0833332824707034D;
            // 
            // fourteenthGroupCell1
            // 
            this.fourteenthGroupCell1.Name = StringLookup.Get(17881);
            this.fourteenthGroupCell1.Text = StringLookup.Get(24470);
            this.fourteenthGroupCell1.Weight = 1.214767323305656D;
            // 
            // fourteenthGroupCell2
            // 
            this.fourteenthGroupCell2.Name = StringLookup.Get(26746);
            this.fourteenthGroupCell2.Text = StringLookup.Get(7821);
            this.fourteenthGroupCell2.Weight = 0.3802171043400979D;
            // 
            // fourteenthGroupCell3
            // 
            this.fourteenthGroupCell3.Name = StringLookup.Get(26773);
            this.fourteenthGroupCell3.Text = StringLookup.Get(24495);
            this.fourteenthGroupCell3.Weight = 0.3894893044706483D;
            // 
            // fourteenthGroupCell4
            // 
            this.fourteenthGroupCell4.Name = StringLookup.Get(26800);
            this.fourteenthGroupCell4.Text = StringLookup.Get(24504);
            this.fourteenthGroupCell4.Weight = 0.7233468012069157D;
            // 
            // fourteenthGroupCell5
            // 
            this.fourteenthGroupCell5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.fifteenthGroupTable});
            this.fourteenthGroupCell5.Name = StringLookup.Get(26827);
            this.fourteenthGroupCell5.Weight = 1.1355109823892402D;
            // 
            // fifteenthGroupTable
            // 
            this.fifteenthGroupTable.LocationFloat = new DevExpress.Utils.PointFloat(3.178914E-05F, 0F);
            this.fifteenthGroupTable.Name = StringLookup.Get(26854);
            this.fifteenthGroupTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.fifteenthGroupTableRow1,
            this.fifteenthGroupTableRow2});
            this.fifteenthGroupTable.SizeF = new System.Drawing.SizeF(127.5682F, 42.08336F);
            // 
            // fifteenthGroupTableRow1
            // 
            this.fifteenthGroupTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.fifteenthGroupRow1Cell1});
            this.fifteenthGroupTableRow1.Name = StringLookup.Get(16027);
            this.fifteenthGroupTableRow1.Weight = 1D;
            // 
            // fifteenthGroupRow1Cell1
            // 
            this.fifteenthGroupRow1Cell1.Name = StringLookup.Get(26873);
            this.fifteenthGroupRow1Cell1.StylePriority.UseTextAlignment = false;
            this.fifteenthGroupRow1Cell1.Text = StringLookup.Get(24542);
            this.fifteenthGroupRow1Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.fifteenthGroupRow1Cell1.Weight = 1D;
            // 
            // fifteenthGroupTableRow2
            // 
            this.fifteenthGroupTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.fifteenthGroupRow2Cell1,
            this.fifteenthGroupRow2Cell2});
            this.fifteenthGroupTableRow2.Name = StringLookup.Get(16142);
            this.fifteenthGroupTableRow2.Weight = 1D;
            // 
            // fifteenthGroupRow2Cell1
            // 
            this.fifteenthGroupRow2Cell1.Name = StringLookup.Get(26900);
            this.fifteenthGroupRow2Cell1.StylePriority.UseTextAlignment = false;
            this.fifteenthGroupRow2Cell1.Text = StringLookup.Get(15246);
            this.fifteenthGroupRow2Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.fifteenthGroupRow2Cell1.Weight = 0.5D;
            // 
            // fifteenthGroupRow2Cell2
            // 
            this.fifteenthGroupRow2Cell2.Name = StringLookup.Get(26927);
            this.fifteenthGroupRow2Cell2.StylePriority.UseTextAlignment = false;
            this.fifteenthGroupRow2Cell2.Text = StringLookup.Get(24557);
            this.fifteenthGroupRow2Cell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.fifteenthGroupRow2Cell2.Weight = 0.5D;
            // 
            // fifteenthGroupRow2Cell3
            // 
            this.fifteenthGroupRow2Cell3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.sixteenthGroupTable});
            this.fifteenthGroupRow2Cell3.Name = StringLookup.Get(26954);
            this.fifteenthGroupRow2Cell3.Weight = 1.250926561758133D;
            // 
            // sixteenthGroupTable
            // 
            this.sixteenthGroupTable.LocationFloat = new DevExpress.Utils.PointFloat(9.536743E-05F, 0F);
            this.sixteenthGroupTable.Name = StringLookup.Get(8854);
            this.sixteenthGroupTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.sixteenthGroupTableRow1,
            this.sixteenthGroupTableRow2});
            this.sixteenthGroupTable.SizeF = new System.Drawing.SizeF(140.5343F, 42.08336F);
            // 
            // sixteenthGroupTableRow1
            // 
            this.sixteenthGroupTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.sixteenthGroupRow1Cell1});
            this.sixteenthGroupTableRow1.Name = StringLookup.Get(15397);
            this.sixteenthGroupTableRow1.Weight = 1D;
            // 
            // sixteenthGroupRow1Cell1
            // 
            this.sixteenthGroupRow1Cell1.Name = StringLookup.Get(26981);
            this.sixteenthGroupRow1Cell1.StylePriority.UseTextAlignment = false;
            this.sixteenthGroupRow1Cell1.Text = StringLookup.Get(24585);
            this.sixteenthGroupRow1Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.sixteenthGroupRow1Cell1.Weight = 1D;
            // 
            // sixteenthGroupTableRow2
            // 
            this.sixteenthGroupTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.sixteenthGroupRow2Cell1,
            this.sixteenthGroupRow2Cell2});
            this.sixteenthGroupTableRow2.Name = StringLookup.Get(15514);
            this.sixteenthGroupTableRow2.Weight = 1D;
            // 
            // sixteenthGroupRow2Cell1
            // 
            this.sixteenthGroupRow2Cell1.Name = StringLookup.Get(27008);
            this.sixteenthGroupRow2Cell1.StylePriority.UseTextAlignment = false;
            this.sixteenthGroupRow2Cell1.Text = StringLookup.Get(15246);
            this.sixteenthGroupRow2Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.sixteenthGroupRow2Cell1.Weight = 0.5D;
            // 
            // sixteenthGroupRow2Cell2
            // 
            this.sixteenthGroupRow2Cell2.Name = StringLookup.Get(27035);
            this.sixteenthGroupRow2Cell2.StylePriority.UseTextAlignment = false;
            this.sixteenthGroupRow2Cell2.Text = StringLookup.Get(24557);
            this.sixteenthGroupRow2Cell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.sixteenthGroupRow2Cell2.Weight = 0.5D;
            // 
            // sixteenthGroupRow2Cell3
            // 
            this.sixteenthGroupRow2Cell3.Name = StringLookup.Get(27062);
            this.sixteenthGroupRow2Cell3.Text = StringLookup.Get(24602);
            this.sixteenthGroupRow2Cell3.Weight = 1.3175972396486826D;
            // 
            // sixteenthGroupRow2Cell4
            // 
            this.sixteenthGroupRow2Cell4.Name = StringLookup.Get(27089);
            this.sixteenthGroupRow2Cell4.StylePriority.UseTextAlignment = false;
            this.sixteenthGroupRow2Cell4.Text = StringLookup.Get(7749);
            this.sixteenthGroupRow2Cell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.sixteenthGroupRow2Cell4.Weight = 0.6824027603513174D;
            // 
            // dataSource
            // 
            this.dataSource.DataSource = typeof(EpidemiologyReport);
            this.dataSource.Name = StringLookup.Get(27116);
            // 
            // EpidemiologyResults
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailBand,
            this.topMarginBand,
            this.bottomMarginBand,
            this.firstDetailReport,
            this.secondGroupHeader,
            this.secondDetailReport,
            this.fourthDetailReport,
            this.sixthDetailReport,
            this.pageHeader,
            this.seventhDetailReport,
            this.thirteenthDetailReport});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.percentageField});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.dataSource});
            this.DataSource = this.dataSource;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 91F, 50F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.startDateParameter,
            this.endDateParameter,
            this.regionParameter,
            this.yearParameter});
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.reportCellStyle});
            this.Version = StringLookup.Get(14244);
            ((System.ComponentModel.ISupportInitialize)(this.secondTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eleventhGroupTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.twelfthGroupTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondDetailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thirdTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seventeenthGroupTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fourthDetailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fifthTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sixthGroupTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tenthGroupTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thirteenthDetailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fourteenthGroupTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fifteenthGroupTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sixteenthGroupTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
