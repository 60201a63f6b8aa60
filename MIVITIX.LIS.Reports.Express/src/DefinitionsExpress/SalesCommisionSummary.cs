/*
 * Defines a banded print layout. InitializeComponent, run once by the constructor, builds every
 * band, table, binding, group summary and parameter, and attaches an object data source typed by a
 * report DTO class. The top margin holds a title, a subtitle and a logo box that SetLogo fills
 * later, using the hidden pUseLogo parameter to choose the alignment. The bottom margin holds
 * footer text, the print date and the page number. The amounts shown come from summaries placed on
 * the group bands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using DevExpress.XtraReports.UI;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.LIS.Reports.Core;
using DevExpress.XtraReports.Parameters;
using DevExpress.Drawing;
using Aoe;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// Groups run from level 2 (outermost) down to level 0 (innermost), each grouping field sorted
    /// ascending; the detail band has zero height, so each level 0 group header prints a single
    /// item row and the totals come from group summaries.
    /// </summary>
    public class SalesCommisionSummary : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        /// <summary>
        /// Created first in InitializeComponent, it owns the object data source and is released in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel lSubtitle;
        private XRLabel lTitle;
        private XRPictureBox lRightLogo;
        private Parameter pParameter1;
        private Parameter pParameter2;
        private Parameter pParameter3;
        private Parameter pParameter4;
        private XRPageInfo pageInfoPageNumber;
        private XRPageInfo pageInfoDateTime;
        private XRLabel lFooter;
        private GroupHeaderBand GroupHeaderLevel2;
        private XRLabel lGroupTitle;
        private GroupFooterBand GroupFooterLevel2;
        private CalculatedField calculatedField1;
        private CalculatedField calculatedField2;
        /// <summary>
        /// Its summary runs per group in the level 2 footer, so it resets at each level 2 group
        /// instead of covering the whole report.
        /// </summary>
        private XRLabel lGrandTotal;
        private XRLabel lGrandTotalCaption;
        private SubBand SubBandLevel2;
        private XRLabel lGroupSubtitle;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource;
        private GroupHeaderBand GroupHeaderLevel1;
        private XRTable tGroupInfo;
        private XRTableRow rGroupInfo1;
        private XRTableCell cInfoCaption1;
        private XRTableCell cInfoValue1;
        private XRTableCell cInfoValue2;
        private XRTableRow rGroupInfo2;
        private XRTableCell cInfoCaption2;
        private XRTableCell cInfoValue3;
        private XRTableCell cInfoCaption3;
        private XRTableCell cInfoValue4;
        private XRTableRow rGroupInfo3;
        private XRTableCell cInfoCaption4;
        private XRTableCell cInfoValue5;
        private XRTableCell cInfoCaption5;
        private XRTableCell cInfoValue6;
        private XRTableCell cInfoCaption6;
        private XRTableCell cInfoValue7;
        private GroupFooterBand GroupFooterLevel1;
        private XRTable tGroupTotals;
        private XRTableRow rTotalsHeader;
        private XRTableCell cTotalsHeader1;
        private XRTableCell cTotalsHeader2;
        private XRTableCell cTotalsHeader3;
        private XRTableCell cTotalsHeader4;
        private XRTableCell cTotalsHeader5;
        private XRTableRow rTotals;
        private XRTableCell cTotal1;
        private XRTableCell cTotal2;
        private XRTableCell cTotal3;
        private XRTableCell cTotal4;
        private XRTableCell cTotal5;
        private GroupHeaderBand GroupHeaderLevel0;
        private GroupFooterBand GroupFooterLevel0;
        /// <summary>
        /// This is the single row printed for each level 0 group. Its amount cells carry
        /// group-running summaries, so when one group holds several data rows they show a value
        /// aggregated over those rows rather than the first row only.
        /// </summary>
        private XRTable tItem;
        private XRTableRow rItem;
        private XRTableCell cItem1;
        private XRTableCell cItem2;
        private XRTableCell cItem3;
        private XRTableCell cItem4;
        private XRTableCell cItem5;
        /// <summary>
        /// It sits at y 86.25, just below the 75-high info table. Because its header band repeats
        /// on every page, the column captions appear again on each page.
        /// </summary>
        private XRTable tColumnHeaders;
        private XRTableRow rColumnHeaders;
        private XRTableCell cHeader1;
        private XRTableCell cHeader2;
        private XRTableCell cHeader3;
        private XRTableCell cHeader4;
        private XRTableCell cHeader5;
        /// <summary>
        /// Hidden from the parameter panel. SetLogo looks it up by name after construction.
        /// </summary>
        private Parameter pUseLogo;

        public SalesCommisionSummary()
        {
            // SetLogo and any lookup in Parameters depend on the objects this call creates.
            InitializeComponent();
        }

        /// <summary>
        /// Sets the logo shown in the top margin, beside the title and subtitle.
        /// </summary>
        public void SetLogo(DXImage image)
        {
            // The alignment is read from the hidden pUseLogo parameter by its literal name, so
            // renaming the parameter makes every logo fall back to centered.
            var i_AlignParam = this.Parameters["pUseLogo"];
            // The value is compared by its string form, so any value type works as long as its
            // text matches exactly.
            var i_Align = i_AlignParam?.Value?.ToString();
            // The picture box uses Squeeze sizing, so a logo larger than 370 by 50 is scaled down
            // to fit, while a smaller one is left at its own size.
            lRightLogo.Image = (Image)image;
            // Only the exact values "GaugeLeft" and "GaugeRight" pick a side; any other value,
            // including a missing or null parameter, centers the logo.
            lRightLogo.ImageAlignment = i_Align == "GaugeLeft" ? ImageAlignment.MiddleLeft :
                i_Align == "GaugeRight" ? ImageAlignment.MiddleRight : ImageAlignment.MiddleCenter;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container exists only once InitializeComponent has run, so it is
            // checked for null before disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs whether or not disposing is true, so the report's own cleanup is
            // never skipped.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Table, data-source and report initialization is bracketed by BeginInit and EndInit in
        /// the same order, so layout settles only once all properties are set. The margins repeat
        /// the band heights. For example, the 129.875 top margin holds the logo from y 48.54 to
        /// 98.54, the title from 98.58 to 113.79, and the subtitle directly below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            XRSummary summary1 = new XRSummary();
            XRSummary summary2 = new XRSummary();
            XRSummary summary3 = new XRSummary();
            XRSummary summary4 = new XRSummary();
            XRSummary summary5 = new XRSummary();
            XRSummary summary6 = new XRSummary();
            XRSummary summary7 = new XRSummary();
            XRSummary summary8 = new XRSummary();
            XRSummary summary9 = new XRSummary();
            this.Detail = new DetailBand();
            this.TopMargin = new TopMarginBand();
            this.lSubtitle = new XRLabel();
            this.lTitle = new XRLabel();
            this.lRightLogo = new XRPictureBox();
            this.pParameter1 = new Parameter();
            this.BottomMargin = new BottomMarginBand();
            this.pageInfoPageNumber = new XRPageInfo();
            this.pageInfoDateTime = new XRPageInfo();
            this.lFooter = new XRLabel();
            this.pParameter4 = new Parameter();
            this.pParameter2 = new Parameter();
            this.pParameter3 = new Parameter();
            this.GroupHeaderLevel2 = new GroupHeaderBand();
            this.lGroupTitle = new XRLabel();
            this.SubBandLevel2 = new SubBand();
            this.lGroupSubtitle = new XRLabel();
            this.GroupFooterLevel2 = new GroupFooterBand();
            this.lGrandTotal = new XRLabel();
            this.lGrandTotalCaption = new XRLabel();
            this.calculatedField1 = new CalculatedField();
            this.calculatedField2 = new CalculatedField();
            this.GroupHeaderLevel1 = new GroupHeaderBand();
            this.tColumnHeaders = new XRTable();
            this.rColumnHeaders = new XRTableRow();
            this.cHeader1 = new XRTableCell();
            this.cHeader2 = new XRTableCell();
            this.cHeader3 = new XRTableCell();
            this.cHeader4 = new XRTableCell();
            this.cHeader5 = new XRTableCell();
            this.tGroupInfo = new XRTable();
            this.rGroupInfo1 = new XRTableRow();
            this.cInfoCaption1 = new XRTableCell();
            this.cInfoValue1 = new XRTableCell();
            this.cInfoValue2 = new XRTableCell();
            this.rGroupInfo2 = new XRTableRow();
            this.cInfoCaption2 = new XRTableCell();
            this.cInfoValue3 = new XRTableCell();
            this.cInfoCaption3 = new XRTableCell();
            this.cInfoValue4 = new XRTableCell();
            this.rGroupInfo3 = new XRTableRow();
            this.cInfoCaption4 = new XRTableCell();
            this.cInfoValue5 = new XRTableCell();
            this.cInfoCaption5 = new XRTableCell();
            this.cInfoValue6 = new XRTableCell();
            this.cInfoCaption6 = new XRTableCell();
            this.cInfoValue7 = new XRTableCell();
            this.GroupFooterLevel1 = new GroupFooterBand();
            this.tGroupTotals = new XRTable();
            this.rTotalsHeader = new XRTableRow();
            this.cTotalsHeader1 = new XRTableCell();
            this.cTotalsHeader2 = new XRTableCell();
            this.cTotalsHeader3 = new XRTableCell();
            this.cTotalsHeader4 = new XRTableCell();
            this.cTotalsHeader5 = new XRTableCell();
            this.rTotals = new XRTableRow();
            this.cTotal1 = new XRTableCell();
            this.cTotal2 = new XRTableCell();
            this.cTotal3 = new XRTableCell();
            this.cTotal4 = new XRTableCell();
            this.cTotal5 = new XRTableCell();
            this.GroupHeaderLevel0 = new GroupHeaderBand();
            this.tItem = new XRTable();
            this.rItem = new XRTableRow();
            this.cItem1 = new XRTableCell();
            this.cItem2 = new XRTableCell();
            this.cItem3 = new XRTableCell();
            this.cItem4 = new XRTableCell();
            this.cItem5 = new XRTableCell();
            this.GroupFooterLevel0 = new GroupFooterBand();
            this.objectDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.pUseLogo = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.tColumnHeaders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tGroupInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tGroupTotals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.HeightF = 0F;
            this.Detail.Name = StringLookup.Get(5809);
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new XRControl[] {
            this.lSubtitle,
            this.lTitle,
            this.lRightLogo});
            this.TopMargin.HeightF = 129.875F;
            this.TopMargin.Name = StringLookup.Get(5822);
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lSubtitle
            // 
            this.lSubtitle.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.lSubtitle.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.lSubtitle.ForeColor = Color.SteelBlue;
            this.lSubtitle.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 113.7917F);
            this.lSubtitle.Name = StringLookup.Get(5941);
            this.lSubtitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lSubtitle.SizeF = new SizeF(347.3056F, 13.54166F);
            this.lSubtitle.StylePriority.UseFont = false;
            this.lSubtitle.StylePriority.UseForeColor = false;
            this.lSubtitle.StylePriority.UseTextAlignment = false;
            this.lSubtitle.Text = StringLookup.Get(5960);
            this.lSubtitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lTitle
            // 
            this.lTitle.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.lTitle.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.lTitle.ForeColor = Color.SteelBlue;
            this.lTitle.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 98.58331F);
            this.lTitle.Name = StringLookup.Get(6107);
            this.lTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lTitle.SizeF = new SizeF(347.3056F, 15.20834F);
            this.lTitle.StylePriority.UseFont = false;
            this.lTitle.StylePriority.UseForeColor = false;
            this.lTitle.StylePriority.UseTextAlignment = false;
            this.lTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lRightLogo
            // 
            this.lRightLogo.Borders = BorderSide.None;
            this.lRightLogo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 48.54167F);
            this.lRightLogo.Name = StringLookup.Get(6126);
            this.lRightLogo.SizeF = new SizeF(370.0556F, 50F);
            this.lRightLogo.Sizing = ImageSizeMode.Squeeze;
            this.lRightLogo.StylePriority.UseBorders = false;
            // 
            // pParameter1
            // 
            this.pParameter1.Description = StringLookup.Get(2347);
            this.pParameter1.Name = StringLookup.Get(2347);
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new XRControl[] {
            this.pageInfoPageNumber,
            this.pageInfoDateTime,
            this.lFooter});
            this.BottomMargin.HeightF = 56.20832F;
            this.BottomMargin.Name = StringLookup.Get(6380);
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageInfoPageNumber
            // 
            this.pageInfoPageNumber.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.pageInfoPageNumber.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            this.pageInfoPageNumber.Name = StringLookup.Get(6405);
            this.pageInfoPageNumber.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoPageNumber.SizeF = new SizeF(143.7915F, 18.83335F);
            this.pageInfoPageNumber.StylePriority.UseFont = false;
            this.pageInfoPageNumber.StylePriority.UseTextAlignment = false;
            this.pageInfoPageNumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.pageInfoPageNumber.TextFormatString = StringLookup.Get(6428);
            // 
            // pageInfoDateTime
            // 
            this.pageInfoDateTime.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.pageInfoDateTime.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            this.pageInfoDateTime.Name = StringLookup.Get(6459);
            this.pageInfoDateTime.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoDateTime.PageInfo = PageInfo.DateTime;
            this.pageInfoDateTime.SizeF = new SizeF(155.2083F, 22.83331F);
            this.pageInfoDateTime.StylePriority.UseFont = false;
            this.pageInfoDateTime.StylePriority.UseTextAlignment = false;
            this.pageInfoDateTime.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageInfoDateTime.TextFormatString = StringLookup.Get(6482);
            // 
            // lFooter
            // 
            this.lFooter.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539))});
            this.lFooter.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.lFooter.ForeColor = Color.SteelBlue;
            this.lFooter.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.lFooter.Name = StringLookup.Get(6572);
            this.lFooter.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lFooter.SizeF = new SizeF(187.5F, 22.83331F);
            this.lFooter.StylePriority.UseBackColor = false;
            this.lFooter.StylePriority.UseFont = false;
            this.lFooter.StylePriority.UseForeColor = false;
            this.lFooter.StylePriority.UseTextAlignment = false;
            this.lFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // pParameter4
            // 
            this.pParameter4.Description = StringLookup.Get(2380);
            this.pParameter4.Name = StringLookup.Get(2380);
            // 
            // pParameter2
            // 
            this.pParameter2.Description = StringLookup.Get(2373);
            this.pParameter2.Name = StringLookup.Get(2373);
            // 
            // pParameter3
            // 
            this.pParameter3.Description = StringLookup.Get(2362);
            this.pParameter3.Name = StringLookup.Get(2362);
            // 
            // GroupHeaderLevel2
            // 
            this.GroupHeaderLevel2.Controls.AddRange(new XRControl[] {
            this.lGroupTitle});
            this.GroupHeaderLevel2.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(71895), XRColumnSortOrder.Ascending)});
            this.GroupHeaderLevel2.HeightF = 30.54167F;
            this.GroupHeaderLevel2.Level = 2;
            this.GroupHeaderLevel2.Name = StringLookup.Get(73264);
            this.GroupHeaderLevel2.RepeatEveryPage = true;
            this.GroupHeaderLevel2.SubBands.AddRange(new SubBand[] {
            this.SubBandLevel2});
            // 
            // lGroupTitle
            // 
            this.lGroupTitle.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(71928))});
            this.lGroupTitle.Font = new DXFont(StringLookup.Get(5930), 16F, DXFontStyle.Bold);
            this.lGroupTitle.LocationFloat = new DevExpress.Utils.PointFloat(362.0001F, 4.541674F);
            this.lGroupTitle.Name = StringLookup.Get(6778);
            this.lGroupTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lGroupTitle.SizeF = new SizeF(433.9803F, 23F);
            this.lGroupTitle.StylePriority.UseFont = false;
            this.lGroupTitle.StylePriority.UseTextAlignment = false;
            this.lGroupTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // SubBandLevel2
            // 
            this.SubBandLevel2.Controls.AddRange(new XRControl[] {
            this.lGroupSubtitle});
            this.SubBandLevel2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(72019))});
            this.SubBandLevel2.HeightF = 23F;
            this.SubBandLevel2.Name = StringLookup.Get(7570);
            // 
            // lGroupSubtitle
            // 
            this.lGroupSubtitle.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(72090))});
            this.lGroupSubtitle.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.lGroupSubtitle.LocationFloat = new DevExpress.Utils.PointFloat(342.2084F, 0F);
            this.lGroupSubtitle.Name = StringLookup.Get(6710);
            this.lGroupSubtitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lGroupSubtitle.SizeF = new SizeF(453.772F, 23F);
            this.lGroupSubtitle.StylePriority.UseFont = false;
            this.lGroupSubtitle.StylePriority.UseTextAlignment = false;
            this.lGroupSubtitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // GroupFooterLevel2
            // 
            this.GroupFooterLevel2.Controls.AddRange(new XRControl[] {
            this.lGrandTotal,
            this.lGrandTotalCaption});
            this.GroupFooterLevel2.HeightF = 36.45833F;
            this.GroupFooterLevel2.Level = 2;
            this.GroupFooterLevel2.Name = StringLookup.Get(73317);
            // 
            // lGrandTotal
            // 
            this.lGrandTotal.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(72713))});
            this.lGrandTotal.Font = new DXFont(StringLookup.Get(5930), 14F, DXFontStyle.Bold);
            this.lGrandTotal.LocationFloat = new DevExpress.Utils.PointFloat(703.0703F, 0F);
            this.lGrandTotal.Name = StringLookup.Get(7384);
            this.lGrandTotal.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lGrandTotal.SizeF = new SizeF(93.92975F, 23F);
            this.lGrandTotal.StylePriority.UseFont = false;
            this.lGrandTotal.StylePriority.UseTextAlignment = false;
            summary1.Running = SummaryRunning.Group;
            this.lGrandTotal.Summary = summary1;
            this.lGrandTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.lGrandTotal.TextFormatString = StringLookup.Get(20142);
            // 
            // lGrandTotalCaption
            // 
            this.lGrandTotalCaption.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(72786))});
            this.lGrandTotalCaption.Font = new DXFont(StringLookup.Get(5930), 14F, DXFontStyle.Bold);
            this.lGrandTotalCaption.LocationFloat = new DevExpress.Utils.PointFloat(180.2776F, 0F);
            this.lGrandTotalCaption.Name = StringLookup.Get(6822);
            this.lGrandTotalCaption.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lGrandTotalCaption.SizeF = new SizeF(522.7926F, 23F);
            this.lGrandTotalCaption.StylePriority.UseFont = false;
            this.lGrandTotalCaption.StylePriority.UseTextAlignment = false;
            this.lGrandTotalCaption.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // calculatedField1
            // 
            this.calculatedField1.DataMember = StringLookup.Get(73370);
            this.calculatedField1.Expression = StringLookup.Get(73399);
            this.calculatedField1.Name = StringLookup.Get(73448);
            // 
            // calculatedField2
            // 
            this.calculatedField2.DataMember = StringLookup.Get(73477);
            this.calculatedField2.Expression = StringLookup.Get(73492);
            this.calculatedField2.Name = StringLookup.Get(73557);
            // 
            // GroupHeaderLevel1
            // 
            this.GroupHeaderLevel1.Controls.AddRange(new XRControl[] {
            this.tColumnHeaders,
            this.tGroupInfo});
            this.GroupHeaderLevel1.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(22933), XRColumnSortOrder.Ascending)});
            this.GroupHeaderLevel1.HeightF = 106.2499F;
            this.GroupHeaderLevel1.KeepTogether = true;
            this.GroupHeaderLevel1.Level = 1;
            this.GroupHeaderLevel1.Name = StringLookup.Get(31692);
            this.GroupHeaderLevel1.RepeatEveryPage = true;
            // 
            // tColumnHeaders
            // 
            this.tColumnHeaders.LocationFloat = new DevExpress.Utils.PointFloat(2.039124F, 86.24992F);
            this.tColumnHeaders.Name = StringLookup.Get(7874);
            this.tColumnHeaders.Rows.AddRange(new XRTableRow[] {
            this.rColumnHeaders});
            this.tColumnHeaders.SizeF = new SizeF(794.9608F, 20F);
            // 
            // rColumnHeaders
            // 
            this.rColumnHeaders.BackColor = Color.FromArgb(189, 217, 247);
            this.rColumnHeaders.Cells.AddRange(new XRTableCell[] {
            this.cHeader1,
            this.cHeader2,
            this.cHeader3,
            this.cHeader4,
            this.cHeader5});
            this.rColumnHeaders.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.rColumnHeaders.Name = StringLookup.Get(11160);
            this.rColumnHeaders.StylePriority.UseBackColor = false;
            this.rColumnHeaders.StylePriority.UseFont = false;
            this.rColumnHeaders.Weight = 0.8D;
            // 
            // cHeader1
            // 
            this.cHeader1.BackColor = Color.Transparent;
            this.cHeader1.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cHeader1.Name = StringLookup.Get(7796);
            this.cHeader1.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.cHeader1.StylePriority.UseBackColor = false;
            this.cHeader1.StylePriority.UseFont = false;
            this.cHeader1.StylePriority.UsePadding = false;
            this.cHeader1.StylePriority.UseTextAlignment = false;
            this.cHeader1.Text = StringLookup.Get(15231);
            this.cHeader1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cHeader1.Weight = 1.9999998464448567D;
            // 
            // cHeader2
            // 
            this.cHeader2.BackColor = Color.Transparent;
            this.cHeader2.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cHeader2.Multiline = true;
            this.cHeader2.Name = StringLookup.Get(8144);
            this.cHeader2.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.cHeader2.StylePriority.UseBackColor = false;
            this.cHeader2.StylePriority.UseFont = false;
            this.cHeader2.StylePriority.UsePadding = false;
            this.cHeader2.StylePriority.UseTextAlignment = false;
            this.cHeader2.Text = StringLookup.Get(73588);
            this.cHeader2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cHeader2.Weight = 0.9462476926507998D;
            // 
            // cHeader3
            // 
            this.cHeader3.BackColor = Color.Transparent;
            this.cHeader3.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cHeader3.Name = StringLookup.Get(17102);
            this.cHeader3.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.cHeader3.StylePriority.UseBackColor = false;
            this.cHeader3.StylePriority.UseFont = false;
            this.cHeader3.StylePriority.UsePadding = false;
            this.cHeader3.StylePriority.UseTextAlignment = false;
            this.cHeader3.Text = StringLookup.Get(73039);
            this.cHeader3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cHeader3.TextFormatString = StringLookup.Get(27275);
            this.cHeader3.Weight = 0.7682152275984386D;
            // 
            // cHeader4
            // 
            this.cHeader4.BackColor = Color.Transparent;
            this.cHeader4.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cHeader4.Name = StringLookup.Get(17129);
            this.cHeader4.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            this.cHeader4.StylePriority.UseBackColor = false;
            this.cHeader4.StylePriority.UseFont = false;
            this.cHeader4.StylePriority.UsePadding = false;
            this.cHeader4.StylePriority.UseTextAlignment = false;
            this.cHeader4.Text = StringLookup.Get(73030);
            this.cHeader4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cHeader4.TextFormatString = StringLookup.Get(27275);
            this.cHeader4.Weight = 0.7333229353772825D;
            // 
            // cHeader5
            // 
            this.cHeader5.BackColor = Color.Transparent;
            this.cHeader5.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cHeader5.Name = StringLookup.Get(17209);
            this.cHeader5.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            this.cHeader5.StylePriority.UseBackColor = false;
            this.cHeader5.StylePriority.UseFont = false;
            this.cHeader5.StylePriority.UsePadding = false;
            this.cHeader5.StylePriority.UseTextAlignment = false;
            this.cHeader5.Text = StringLookup.Get(73048);
            this.cHeader5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cHeader5.TextFormatString = StringLookup.Get(27275);
            this.cHeader5.Weight = 0.9146724800645236D;
            // 
            // tGroupInfo
            // 
            this.tGroupInfo.BorderColor = Color.LightGray;
            this.tGroupInfo.BorderWidth = 0.5F;
            this.tGroupInfo.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.tGroupInfo.LocationFloat = new DevExpress.Utils.PointFloat(1.019653F, 0F);
            this.tGroupInfo.Name = StringLookup.Get(11484);
            this.tGroupInfo.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.tGroupInfo.Rows.AddRange(new XRTableRow[] {
            this.rGroupInfo1,
            this.rGroupInfo2,
            this.rGroupInfo3});
            this.tGroupInfo.SizeF = new SizeF(794.9607F, 74.99999F);
            this.tGroupInfo.StylePriority.UseBorderColor = false;
            this.tGroupInfo.StylePriority.UseBorderWidth = false;
            this.tGroupInfo.StylePriority.UseFont = false;
            this.tGroupInfo.StylePriority.UsePadding = false;
            this.tGroupInfo.StylePriority.UseTextAlignment = false;
            this.tGroupInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // rGroupInfo1
            // 
            this.rGroupInfo1.Cells.AddRange(new XRTableCell[] {
            this.cInfoCaption1,
            this.cInfoValue1,
            this.cInfoValue2});
            this.rGroupInfo1.Name = StringLookup.Get(11855);
            this.rGroupInfo1.Weight = 1D;
            // 
            // cInfoCaption1
            // 
            this.cInfoCaption1.BackColor = Color.FromArgb(189, 217, 247);
            this.cInfoCaption1.BorderColor = Color.LightGray;
            this.cInfoCaption1.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
            this.cInfoCaption1.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cInfoCaption1.Name = StringLookup.Get(15539);
            this.cInfoCaption1.StylePriority.UseBackColor = false;
            this.cInfoCaption1.StylePriority.UseBorderColor = false;
            this.cInfoCaption1.StylePriority.UseBorders = false;
            this.cInfoCaption1.StylePriority.UseFont = false;
            this.cInfoCaption1.StylePriority.UseTextAlignment = false;
            this.cInfoCaption1.Text = StringLookup.Get(34060);
            this.cInfoCaption1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cInfoCaption1.Weight = 0.3668417603288237D;
            // 
            // cInfoValue1
            // 
            this.cInfoValue1.BackColor = Color.FromArgb(189, 217, 247);
            this.cInfoValue1.BorderColor = Color.LightGray;
            this.cInfoValue1.Borders = BorderSide.Top | BorderSide.Right | BorderSide.Bottom;
            this.cInfoValue1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15566))});
            this.cInfoValue1.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cInfoValue1.Name = StringLookup.Get(18458);
            this.cInfoValue1.StylePriority.UseBackColor = false;
            this.cInfoValue1.StylePriority.UseBorderColor = false;
            this.cInfoValue1.StylePriority.UseBorders = false;
            this.cInfoValue1.StylePriority.UseFont = false;
            this.cInfoValue1.StylePriority.UseTextAlignment = false;
            this.cInfoValue1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cInfoValue1.Weight = 3.8522237709185276D;
            // 
            // cInfoValue2
            // 
            this.cInfoValue2.BackColor = Color.FromArgb(189, 217, 247);
            this.cInfoValue2.BorderColor = Color.LightGray;
            this.cInfoValue2.Borders = BorderSide.Top | BorderSide.Right | BorderSide.Bottom;
            this.cInfoValue2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(72394))});
            this.cInfoValue2.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cInfoValue2.Name = StringLookup.Get(12451);
            this.cInfoValue2.StylePriority.UseBackColor = false;
            this.cInfoValue2.StylePriority.UseBorderColor = false;
            this.cInfoValue2.StylePriority.UseBorders = false;
            this.cInfoValue2.StylePriority.UseFont = false;
            this.cInfoValue2.StylePriority.UseTextAlignment = false;
            this.cInfoValue2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cInfoValue2.Weight = 1.860615756570338D;
            // 
            // rGroupInfo2
            // 
            this.rGroupInfo2.Cells.AddRange(new XRTableCell[] {
            this.cInfoCaption2,
            this.cInfoValue3,
            this.cInfoCaption3,
            this.cInfoValue4});
            this.rGroupInfo2.Name = StringLookup.Get(11709);
            this.rGroupInfo2.Weight = 1D;
            // 
            // cInfoCaption2
            // 
            this.cInfoCaption2.BorderColor = Color.LightGray;
            this.cInfoCaption2.Borders = BorderSide.Left | BorderSide.Bottom;
            this.cInfoCaption2.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.cInfoCaption2.Name = StringLookup.Get(11732);
            this.cInfoCaption2.StylePriority.UseBorderColor = false;
            this.cInfoCaption2.StylePriority.UseBorders = false;
            this.cInfoCaption2.StylePriority.UseFont = false;
            this.cInfoCaption2.Text = StringLookup.Get(34077);
            this.cInfoCaption2.Weight = 0.6845950037083118D;
            // 
            // cInfoValue3
            // 
            this.cInfoValue3.BorderColor = Color.LightGray;
            this.cInfoValue3.Borders = BorderSide.Bottom;
            this.cInfoValue3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15462))});
            this.cInfoValue3.Font = new DXFont(StringLookup.Get(33384), 9F);
            this.cInfoValue3.Multiline = true;
            this.cInfoValue3.Name = StringLookup.Get(11786);
            this.cInfoValue3.StylePriority.UseBorderColor = false;
            this.cInfoValue3.StylePriority.UseBorders = false;
            this.cInfoValue3.StylePriority.UseFont = false;
            this.cInfoValue3.Weight = 2.3154049962916883D;
            // 
            // cInfoCaption3
            // 
            this.cInfoCaption3.BorderColor = Color.LightGray;
            this.cInfoCaption3.Borders = BorderSide.Bottom;
            this.cInfoCaption3.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.cInfoCaption3.Name = StringLookup.Get(12746);
            this.cInfoCaption3.StylePriority.UseBorderColor = false;
            this.cInfoCaption3.StylePriority.UseBorders = false;
            this.cInfoCaption3.StylePriority.UseFont = false;
            this.cInfoCaption3.Weight = 1D;
            // 
            // cInfoValue4
            // 
            this.cInfoValue4.BorderColor = Color.LightGray;
            this.cInfoValue4.Borders = BorderSide.Right | BorderSide.Bottom;
            this.cInfoValue4.Font = new DXFont(StringLookup.Get(33384), 9F);
            this.cInfoValue4.Name = StringLookup.Get(12632);
            this.cInfoValue4.StylePriority.UseBorderColor = false;
            this.cInfoValue4.StylePriority.UseBorders = false;
            this.cInfoValue4.StylePriority.UseFont = false;
            this.cInfoValue4.Weight = 2.0796812878176887D;
            // 
            // rGroupInfo3
            // 
            this.rGroupInfo3.Cells.AddRange(new XRTableCell[] {
            this.cInfoCaption4,
            this.cInfoValue5,
            this.cInfoCaption5,
            this.cInfoValue6,
            this.cInfoCaption6,
            this.cInfoValue7});
            this.rGroupInfo3.Name = StringLookup.Get(12659);
            this.rGroupInfo3.Weight = 1D;
            // 
            // cInfoCaption4
            // 
            this.cInfoCaption4.BorderColor = Color.LightGray;
            this.cInfoCaption4.Borders = BorderSide.Left | BorderSide.Bottom;
            this.cInfoCaption4.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.cInfoCaption4.Name = StringLookup.Get(11759);
            this.cInfoCaption4.StylePriority.UseBorderColor = false;
            this.cInfoCaption4.StylePriority.UseBorders = false;
            this.cInfoCaption4.StylePriority.UseFont = false;
            this.cInfoCaption4.Text = StringLookup.Get(34043);
            this.cInfoCaption4.Weight = 0.6845950037083118D;
            // 
            // cInfoValue5
            // 
            this.cInfoValue5.BorderColor = Color.LightGray;
            this.cInfoValue5.Borders = BorderSide.Right | BorderSide.Bottom;
            this.cInfoValue5.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15616))});
            this.cInfoValue5.Font = new DXFont(StringLookup.Get(33384), 9F);
            this.cInfoValue5.Name = StringLookup.Get(12719);
            this.cInfoValue5.StylePriority.UseBorderColor = false;
            this.cInfoValue5.StylePriority.UseBorders = false;
            this.cInfoValue5.StylePriority.UseFont = false;
            this.cInfoValue5.Weight = 2.655710577402399D;
            // 
            // cInfoCaption5
            // 
            this.cInfoCaption5.BorderColor = Color.LightGray;
            this.cInfoCaption5.Borders = BorderSide.Bottom;
            this.cInfoCaption5.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.cInfoCaption5.Name = StringLookup.Get(12927);
            this.cInfoCaption5.StylePriority.UseBorderColor = false;
            this.cInfoCaption5.StylePriority.UseBorders = false;
            this.cInfoCaption5.StylePriority.UseFont = false;
            this.cInfoCaption5.Text = StringLookup.Get(33999);
            this.cInfoCaption5.Weight = 0.3871352393411154D;
            // 
            // cInfoValue6
            // 
            this.cInfoValue6.BorderColor = Color.LightGray;
            this.cInfoValue6.Borders = BorderSide.Right | BorderSide.Bottom;
            this.cInfoValue6.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(72475))});
            this.cInfoValue6.Font = new DXFont(StringLookup.Get(33384), 9F);
            this.cInfoValue6.Name = StringLookup.Get(12424);
            this.cInfoValue6.StylePriority.UseBorderColor = false;
            this.cInfoValue6.StylePriority.UseBorders = false;
            this.cInfoValue6.StylePriority.UseFont = false;
            this.cInfoValue6.Weight = 0.9624661880550013D;
            // 
            // cInfoCaption6
            // 
            this.cInfoCaption6.BorderColor = Color.LightGray;
            this.cInfoCaption6.Borders = BorderSide.Bottom;
            this.cInfoCaption6.Font = new DXFont(StringLookup.Get(5930), 8F, DXFontStyle.Bold);
            this.cInfoCaption6.Name = StringLookup.Get(12129);
            this.cInfoCaption6.StylePriority.UseBorderColor = false;
            this.cInfoCaption6.StylePriority.UseBorders = false;
            this.cInfoCaption6.StylePriority.UseFont = false;
            this.cInfoCaption6.Text = StringLookup.Get(34266);
            this.cInfoCaption6.Weight = 0.203337905265928D;
            // 
            // cInfoValue7
            // 
            this.cInfoValue7.BorderColor = Color.LightGray;
            this.cInfoValue7.Borders = BorderSide.Right | BorderSide.Bottom;
            this.cInfoValue7.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(72520))});
            this.cInfoValue7.Font = new DXFont(StringLookup.Get(33384), 9F);
            this.cInfoValue7.Name = StringLookup.Get(12156);
            this.cInfoValue7.StylePriority.UseBorderColor = false;
            this.cInfoValue7.StylePriority.UseBorders = false;
            this.cInfoValue7.StylePriority.UseFont = false;
            this.cInfoValue7.Weight = 1.1864363740449337D;
            // 
            // GroupFooterLevel1
            // 
            this.GroupFooterLevel1.Controls.AddRange(new XRControl[] {
            this.tGroupTotals});
            this.GroupFooterLevel1.HeightF = 52.70824F;
            this.GroupFooterLevel1.Level = 1;
            this.GroupFooterLevel1.Name = StringLookup.Get(73605);
            // 
            // tGroupTotals
            // 
            this.tGroupTotals.LocationFloat = new DevExpress.Utils.PointFloat(1.019653F, 12.70824F);
            this.tGroupTotals.Name = StringLookup.Get(11692);
            this.tGroupTotals.Rows.AddRange(new XRTableRow[] {
            this.rTotalsHeader,
            this.rTotals});
            this.tGroupTotals.SizeF = new SizeF(794.9607F, 40F);
            // 
            // rTotalsHeader
            // 
            this.rTotalsHeader.BackColor = Color.Gainsboro;
            this.rTotalsHeader.Cells.AddRange(new XRTableCell[] {
            this.cTotalsHeader1,
            this.cTotalsHeader2,
            this.cTotalsHeader3,
            this.cTotalsHeader4,
            this.cTotalsHeader5});
            this.rTotalsHeader.Name = StringLookup.Get(12069);
            this.rTotalsHeader.StylePriority.UseBackColor = false;
            this.rTotalsHeader.StylePriority.UseBorderColor = false;
            this.rTotalsHeader.Weight = 0.7999999999999999D;
            // 
            // cTotalsHeader1
            // 
            this.cTotalsHeader1.BackColor = Color.FromArgb(189, 217, 247);
            this.cTotalsHeader1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(73209))});
            this.cTotalsHeader1.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cTotalsHeader1.Name = StringLookup.Get(18512);
            this.cTotalsHeader1.StylePriority.UseBackColor = false;
            this.cTotalsHeader1.StylePriority.UseFont = false;
            this.cTotalsHeader1.StylePriority.UseTextAlignment = false;
            this.cTotalsHeader1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cTotalsHeader1.Weight = 2.245474096514167D;
            // 
            // cTotalsHeader2
            // 
            this.cTotalsHeader2.BackColor = Color.FromArgb(189, 217, 247);
            this.cTotalsHeader2.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cTotalsHeader2.Name = StringLookup.Get(18431);
            this.cTotalsHeader2.StylePriority.UseBackColor = false;
            this.cTotalsHeader2.StylePriority.UseFont = false;
            this.cTotalsHeader2.StylePriority.UseTextAlignment = false;
            this.cTotalsHeader2.Text = StringLookup.Get(73017);
            this.cTotalsHeader2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cTotalsHeader2.Weight = 1.0587471650841405D;
            // 
            // cTotalsHeader3
            // 
            this.cTotalsHeader3.BackColor = Color.FromArgb(189, 217, 247);
            this.cTotalsHeader3.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cTotalsHeader3.Name = StringLookup.Get(18485);
            this.cTotalsHeader3.StylePriority.UseBackColor = false;
            this.cTotalsHeader3.StylePriority.UseFont = false;
            this.cTotalsHeader3.StylePriority.UseTextAlignment = false;
            this.cTotalsHeader3.Text = StringLookup.Get(73039);
            this.cTotalsHeader3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cTotalsHeader3.Weight = 0.8595482353941994D;
            // 
            // cTotalsHeader4
            // 
            this.cTotalsHeader4.BackColor = Color.FromArgb(189, 217, 247);
            this.cTotalsHeader4.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cTotalsHeader4.Name = StringLookup.Get(18591);
            this.cTotalsHeader4.StylePriority.UseBackColor = false;
            this.cTotalsHeader4.StylePriority.UseFont = false;
            this.cTotalsHeader4.StylePriority.UseTextAlignment = false;
            this.cTotalsHeader4.Text = StringLookup.Get(73030);
            this.cTotalsHeader4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cTotalsHeader4.Weight = 0.8205068402290213D;
            // 
            // cTotalsHeader5
            // 
            this.cTotalsHeader5.BackColor = Color.FromArgb(189, 217, 247);
            this.cTotalsHeader5.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cTotalsHeader5.Name = StringLookup.Get(18643);
            this.cTotalsHeader5.StylePriority.UseBackColor = false;
            this.cTotalsHeader5.StylePriority.UseFont = false;
            this.cTotalsHeader5.StylePriority.UseTextAlignment = false;
            this.cTotalsHeader5.Text = StringLookup.Get(73048);
            this.cTotalsHeader5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cTotalsHeader5.Weight = 1.0157232021130413D;
            // 
            // rTotals
            // 
            this.rTotals.Cells.AddRange(new XRTableCell[] {
            this.cTotal1,
            this.cTotal2,
            this.cTotal3,
            this.cTotal4,
            this.cTotal5});
            this.rTotals.Name = StringLookup.Get(12364);
            this.rTotals.Weight = 0.7999999999999999D;
            // 
            // cTotal1
            // 
            this.cTotal1.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.cTotal1.Name = StringLookup.Get(17729);
            this.cTotal1.StylePriority.UseFont = false;
            this.cTotal1.StylePriority.UseTextAlignment = false;
            this.cTotal1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cTotal1.Weight = 2.245474096514167D;
            // 
            // cTotal2
            // 
            this.cTotal2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(72592))});
            this.cTotal2.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cTotal2.Name = StringLookup.Get(22686);
            this.cTotal2.StylePriority.UseFont = false;
            this.cTotal2.StylePriority.UseTextAlignment = false;
            summary2.FormatString = StringLookup.Get(20142);
            summary2.Running = SummaryRunning.Group;
            this.cTotal2.Summary = summary2;
            this.cTotal2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cTotal2.TextFormatString = StringLookup.Get(20142);
            this.cTotal2.Weight = 1.0510524400795203D;
            // 
            // cTotal3
            // 
            this.cTotal3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(72674))});
            this.cTotal3.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cTotal3.Name = StringLookup.Get(22734);
            this.cTotal3.StylePriority.UseFont = false;
            this.cTotal3.StylePriority.UseTextAlignment = false;
            summary3.Running = SummaryRunning.Group;
            this.cTotal3.Summary = summary3;
            this.cTotal3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cTotal3.TextFormatString = StringLookup.Get(20142);
            this.cTotal3.Weight = 0.8672429603988197D;
            // 
            // cTotal4
            // 
            this.cTotal4.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(72635))});
            this.cTotal4.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cTotal4.Name = StringLookup.Get(19982);
            this.cTotal4.StylePriority.UseFont = false;
            this.cTotal4.StylePriority.UseTextAlignment = false;
            summary4.FormatString = StringLookup.Get(20142);
            summary4.Running = SummaryRunning.Group;
            this.cTotal4.Summary = summary4;
            this.cTotal4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cTotal4.TextFormatString = StringLookup.Get(20142);
            this.cTotal4.Weight = 0.8205068402290213D;
            // 
            // cTotal5
            // 
            this.cTotal5.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(72713))});
            this.cTotal5.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.cTotal5.Name = StringLookup.Get(25669);
            this.cTotal5.StylePriority.UseFont = false;
            this.cTotal5.StylePriority.UseTextAlignment = false;
            summary5.FormatString = StringLookup.Get(20142);
            summary5.Running = SummaryRunning.Group;
            this.cTotal5.Summary = summary5;
            this.cTotal5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cTotal5.TextFormatString = StringLookup.Get(20142);
            this.cTotal5.Weight = 1.0157232021130413D;
            // 
            // GroupHeaderLevel0
            // 
            this.GroupHeaderLevel0.Controls.AddRange(new XRControl[] {
            this.tItem});
            this.GroupHeaderLevel0.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(73642), XRColumnSortOrder.Ascending)});
            this.GroupHeaderLevel0.HeightF = 20F;
            this.GroupHeaderLevel0.Name = StringLookup.Get(73665);
            // 
            // tItem
            // 
            this.tItem.LocationFloat = new DevExpress.Utils.PointFloat(1.019653F, 0F);
            this.tItem.Name = StringLookup.Get(7650);
            this.tItem.Rows.AddRange(new XRTableRow[] {
            this.rItem});
            this.tItem.SizeF = new SizeF(794.9608F, 20F);
            // 
            // rItem
            // 
            this.rItem.Cells.AddRange(new XRTableCell[] {
            this.cItem1,
            this.cItem2,
            this.cItem3,
            this.cItem4,
            this.cItem5});
            this.rItem.Name = StringLookup.Get(7891);
            this.rItem.Weight = 0.7999999999999999D;
            // 
            // cItem1
            // 
            this.cItem1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(73712))});
            this.cItem1.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.cItem1.Name = StringLookup.Get(7972);
            this.cItem1.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.cItem1.StylePriority.UseFont = false;
            this.cItem1.StylePriority.UsePadding = false;
            this.cItem1.StylePriority.UseTextAlignment = false;
            this.cItem1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.cItem1.Weight = 2.000000076777572D;
            // 
            // cItem2
            // 
            this.cItem2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(72592))});
            this.cItem2.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.cItem2.Name = StringLookup.Get(8026);
            this.cItem2.StylePriority.UseFont = false;
            this.cItem2.StylePriority.UseTextAlignment = false;
            summary6.Running = SummaryRunning.Group;
            this.cItem2.Summary = summary6;
            this.cItem2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cItem2.TextFormatString = StringLookup.Get(20142);
            this.cItem2.Weight = 0.9462481962220857D;
            // 
            // cItem3
            // 
            this.cItem3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(72674))});
            this.cItem3.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.cItem3.Name = StringLookup.Get(8076);
            this.cItem3.StylePriority.UseFont = false;
            this.cItem3.StylePriority.UseTextAlignment = false;
            summary7.Running = SummaryRunning.Group;
            this.cItem3.Summary = summary7;
            this.cItem3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cItem3.TextFormatString = StringLookup.Get(20142);
            this.cItem3.Weight = 0.7750920197721352D;
            // 
            // cItem4
            // 
            this.cItem4.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(72635))});
            this.cItem4.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.cItem4.Name = StringLookup.Get(12337);
            this.cItem4.StylePriority.UseFont = false;
            this.cItem4.StylePriority.UseTextAlignment = false;
            summary8.Running = SummaryRunning.Group;
            this.cItem4.Summary = summary8;
            this.cItem4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cItem4.TextFormatString = StringLookup.Get(20142);
            this.cItem4.Weight = 0.7333228956766469D;
            // 
            // cItem5
            // 
            this.cItem5.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(72713))});
            this.cItem5.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.cItem5.Name = StringLookup.Get(16586);
            this.cItem5.StylePriority.UseFont = false;
            this.cItem5.StylePriority.UseTextAlignment = false;
            summary9.Running = SummaryRunning.Group;
            this.cItem5.Summary = summary9;
            this.cItem5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.cItem5.TextFormatString = StringLookup.Get(20142);
            this.cItem5.Weight = 0.9077958574351424D;
            // 
            // GroupFooterLevel0
            // 
            this.GroupFooterLevel0.HeightF = 0F;
            this.GroupFooterLevel0.Name = StringLookup.Get(73757);
            // 
            // objectDataSource
            // 
            this.objectDataSource.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.SalesComission.SalesComissionReportDTO);
            this.objectDataSource.Name = StringLookup.Get(73804);
            // 
            // pUseLogo
            // 
            this.pUseLogo.Description = "pUseLogo";
            this.pUseLogo.Name = "pUseLogo";
            this.pUseLogo.ValueInfo = StringLookup.Get(2899);
            this.pUseLogo.Visible = false;
            // 
            // SalesCommisionSummary
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupHeaderLevel2,
            this.GroupFooterLevel2,
            this.GroupHeaderLevel1,
            this.GroupFooterLevel1,
            this.GroupHeaderLevel0,
            this.GroupFooterLevel0});
            this.CalculatedFields.AddRange(new CalculatedField[] {
            this.calculatedField1,
            this.calculatedField2});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource});
            this.DataSource = this.objectDataSource;
            this.Margins = new DXMargins(27F, 26F, 129.875F, 56.20832F);
            this.Parameters.AddRange(new Parameter[] {
            this.pParameter1,
            this.pParameter2,
            this.pParameter3,
            this.pParameter4,
            this.pUseLogo});
            this.SnapGridSize = 6F;
            this.Version = StringLookup.Get(10363);
            ((System.ComponentModel.ISupportInitialize)(this.tColumnHeaders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tGroupInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tGroupTotals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
