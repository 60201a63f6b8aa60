/*
 * Defines a DevExpress report laid out from the SOViewModel type through an object data source,
 * with all names, texts and bindings fetched by StringLookup.Get ids. Rows are nested in three
 * group headers. Level 2 repeats on every page and breaks the page after itself. Level 1 prints
 * the column header table. Level 0 has zero height and is sorted by a count summary. The detail
 * band's BeforePrint hook and the level-0 header's BeforePrint hook share a counter, so three
 * caption labels print only beside the first detail row of each level-0 group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Aoe;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    public class StandingOrderLogDetailsFax : DevExpress.XtraReports.UI.XtraReport
    {
        public StandingOrderLogDetailsFax()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Counts detail rows printed since the last reset by GroupHeader1_BeforePrint. Only
        /// whether it is zero matters.
        /// </summary>
        private int iterationCount = 0;

        /// <summary>
        /// Sets visibility on every row, not just the first. The same label instances are reused
        /// for each row, so a label hidden once would stay hidden unless it is set back to true.
        /// Example: a group of three rows gives counts 0, 1 and 2, so the labels show on the first
        /// row and are hidden on the next two.
        /// </summary>
        private void StandingOrderLogDetailsFax_BeforePrint(object sender, CancelEventArgs e)
        {
            var result = iterationCount == 0;
            xrLine9.Visible = result;
            xrLabel12.Visible = result;
            xrLabel3.Visible = result;

            iterationCount++;
        }

        /// <summary>
        /// Runs before each level-0 group's rows. The band is zero height and draws nothing, so it
        /// serves only to restart the first-row check.
        /// </summary>
        private void GroupHeader1_BeforePrint(object sender, CancelEventArgs e)
        {
            iterationCount = 0;
        }

        /// <summary>
        /// components is never assigned in this class, so the null check normally skips straight to
        /// the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BeginInit and EndInit calls bracket all property setup, and each must stay paired.
        /// Group Level values set nesting, with higher levels outermost.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraReports.UI.XRGroupSortingSummary xrGroupSortingSummary1 = new DevExpress.XtraReports.UI.XRGroupSortingSummary();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLine9 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelDetail1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelDetail2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelDetail3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelDetail4 = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.xrLabelHeaderName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelHeaderLine2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelHeaderLine1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelTitle = new DevExpress.XtraReports.UI.XRLabel();
            this.parameter1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.xrPageInfoDate = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabelFooter = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfoPageNumber = new DevExpress.XtraReports.UI.XRPageInfo();
            this.parameter2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameter3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameter4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabelGroupTitle = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelGroupSubtitle = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelGroupNote = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLineSeparator = new DevExpress.XtraReports.UI.XRLine();
            this.xrTableColumns = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowColumns = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCellColumn1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellColumn2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellColumn3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            this.calculatedField1 = new DevExpress.XtraReports.UI.CalculatedField();
            this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.parameter5 = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLine9,
            this.xrLabel3,
            this.xrLabel12,
            this.xrLabelDetail1,
            this.xrLabelDetail2,
            this.xrLabelDetail3,
            this.xrLabelDetail4});
            this.Detail.HeightF = 53.66666F;
            this.Detail.Name = StringLookup.Get(5809);
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.Detail.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.StandingOrderLogDetailsFax_BeforePrint);
            // 
            // xrLine9
            // 
            this.xrLine9.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLine9.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 0.6667137F);
            this.xrLine9.Multiline = true;
            this.xrLine9.Name = StringLookup.Get(75796);
            this.xrLine9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLine9.SizeF = new System.Drawing.SizeF(295.2477F, 22.99999F);
            this.xrLine9.StylePriority.UseFont = false;
            this.xrLine9.StylePriority.UseTextAlignment = false;
            this.xrLine9.Text = StringLookup.Get(75833);
            this.xrLine9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel3
            // 
            this.xrLabel3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Italic);
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 38.66666F);
            this.xrLabel3.Name = StringLookup.Get(75508);
            this.xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new System.Drawing.SizeF(295.2477F, 15F);
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            this.xrLabel3.Text = StringLookup.Get(75547);
            this.xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel12
            // 
            this.xrLabel12.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Italic);
            this.xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 23.6667F);
            this.xrLabel12.Name = StringLookup.Get(75652);
            this.xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel12.SizeF = new System.Drawing.SizeF(295.2477F, 15F);
            this.xrLabel12.StylePriority.UseFont = false;
            this.xrLabel12.StylePriority.UseTextAlignment = false;
            this.xrLabel12.Text = StringLookup.Get(75691);
            this.xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabelDetail1
            // 
            this.xrLabelDetail1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(23705))});
            this.xrLabelDetail1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabelDetail1.LocationFloat = new DevExpress.Utils.PointFloat(305.2477F, 0F);
            this.xrLabelDetail1.Name = StringLookup.Get(6922);
            this.xrLabelDetail1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelDetail1.SizeF = new System.Drawing.SizeF(243.7893F, 23F);
            this.xrLabelDetail1.StylePriority.UseFont = false;
            this.xrLabelDetail1.StylePriority.UseTextAlignment = false;
            this.xrLabelDetail1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabelDetail2
            // 
            this.xrLabelDetail2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(75100))});
            this.xrLabelDetail2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabelDetail2.LocationFloat = new DevExpress.Utils.PointFloat(549.0369F, 0F);
            this.xrLabelDetail2.Name = StringLookup.Get(6654);
            this.xrLabelDetail2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelDetail2.SizeF = new System.Drawing.SizeF(247.9628F, 23F);
            this.xrLabelDetail2.StylePriority.UseFont = false;
            this.xrLabelDetail2.StylePriority.UseTextAlignment = false;
            this.xrLabelDetail2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabelDetail3
            // 
            this.xrLabelDetail3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(75904))});
            this.xrLabelDetail3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Italic);
            this.xrLabelDetail3.LocationFloat = new DevExpress.Utils.PointFloat(305.2477F, 22.99999F);
            this.xrLabelDetail3.Name = StringLookup.Get(6572);
            this.xrLabelDetail3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelDetail3.SizeF = new System.Drawing.SizeF(243.7893F, 13.62499F);
            this.xrLabelDetail3.StylePriority.UseFont = false;
            this.xrLabelDetail3.StylePriority.UseTextAlignment = false;
            this.xrLabelDetail3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabelDetail4
            // 
            this.xrLabelDetail4.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Italic);
            this.xrLabelDetail4.LocationFloat = new DevExpress.Utils.PointFloat(549.0369F, 23.66667F);
            this.xrLabelDetail4.Name = StringLookup.Get(7614);
            this.xrLabelDetail4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelDetail4.SizeF = new System.Drawing.SizeF(247.963F, 13.62499F);
            this.xrLabelDetail4.StylePriority.UseFont = false;
            this.xrLabelDetail4.StylePriority.UseTextAlignment = false;
            this.xrLabelDetail4.Text = StringLookup.Get(75927);
            this.xrLabelDetail4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelHeaderName,
            this.xrLabelHeaderLine2,
            this.xrLabelHeaderLine1,
            this.xrLabelTitle});
            this.TopMargin.HeightF = 119.4583F;
            this.TopMargin.Name = StringLookup.Get(5822);
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabelHeaderName
            // 
            this.xrLabelHeaderName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31646))});
            this.xrLabelHeaderName.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 16F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabelHeaderName.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 38.5417F);
            this.xrLabelHeaderName.Multiline = true;
            this.xrLabelHeaderName.Name = StringLookup.Get(31673);
            this.xrLabelHeaderName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelHeaderName.SizeF = new System.Drawing.SizeF(378.5556F, 51.12497F);
            this.xrLabelHeaderName.StylePriority.UseFont = false;
            this.xrLabelHeaderName.StylePriority.UseTextAlignment = false;
            this.xrLabelHeaderName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // xrLabelHeaderLine2
            // 
            this.xrLabelHeaderLine2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabelHeaderLine2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.xrLabelHeaderLine2.ForeColor = System.Drawing.Color.Black;
            this.xrLabelHeaderLine2.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 104.875F);
            this.xrLabelHeaderLine2.Name = StringLookup.Get(5941);
            this.xrLabelHeaderLine2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelHeaderLine2.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            this.xrLabelHeaderLine2.StylePriority.UseFont = false;
            this.xrLabelHeaderLine2.StylePriority.UseForeColor = false;
            this.xrLabelHeaderLine2.StylePriority.UseTextAlignment = false;
            this.xrLabelHeaderLine2.Text = StringLookup.Get(5960);
            this.xrLabelHeaderLine2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabelHeaderLine1
            // 
            this.xrLabelHeaderLine1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabelHeaderLine1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.xrLabelHeaderLine1.ForeColor = System.Drawing.Color.Black;
            this.xrLabelHeaderLine1.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 89.6667F);
            this.xrLabelHeaderLine1.Name = StringLookup.Get(6107);
            this.xrLabelHeaderLine1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelHeaderLine1.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            this.xrLabelHeaderLine1.StylePriority.UseFont = false;
            this.xrLabelHeaderLine1.StylePriority.UseForeColor = false;
            this.xrLabelHeaderLine1.StylePriority.UseTextAlignment = false;
            this.xrLabelHeaderLine1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabelTitle
            // 
            this.xrLabelTitle.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 18F);
            this.xrLabelTitle.LocationFloat = new DevExpress.Utils.PointFloat(411.5421F, 77.91672F);
            this.xrLabelTitle.Name = StringLookup.Get(6314);
            this.xrLabelTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelTitle.SizeF = new System.Drawing.SizeF(385.4579F, 38.24999F);
            this.xrLabelTitle.StylePriority.UseFont = false;
            this.xrLabelTitle.Text = StringLookup.Get(76026);
            // 
            // parameter1
            // 
            this.parameter1.Description = StringLookup.Get(2347);
            this.parameter1.Name = StringLookup.Get(2347);
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPageInfoDate,
            this.xrLabelFooter,
            this.xrPageInfoPageNumber});
            this.BottomMargin.HeightF = 56.20832F;
            this.BottomMargin.Name = StringLookup.Get(6380);
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPageInfoDate
            // 
            this.xrPageInfoDate.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            this.xrPageInfoDate.LocationFloat = new DevExpress.Utils.PointFloat(302.1667F, 0F);
            this.xrPageInfoDate.Name = StringLookup.Get(6459);
            this.xrPageInfoDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfoDate.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.xrPageInfoDate.SizeF = new System.Drawing.SizeF(187.3332F, 22.83331F);
            this.xrPageInfoDate.StylePriority.UseFont = false;
            this.xrPageInfoDate.StylePriority.UseTextAlignment = false;
            this.xrPageInfoDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrPageInfoDate.TextFormatString = StringLookup.Get(6482);
            // 
            // xrLabelFooter
            // 
            this.xrLabelFooter.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)),
            new DevExpress.XtraReports.UI.ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(13502), StringLookup.Get(6539))});
            this.xrLabelFooter.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F);
            this.xrLabelFooter.ForeColor = System.Drawing.Color.Black;
            this.xrLabelFooter.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.xrLabelFooter.Name = StringLookup.Get(7384);
            this.xrLabelFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelFooter.SizeF = new System.Drawing.SizeF(243.75F, 22.83331F);
            this.xrLabelFooter.StylePriority.UseBackColor = false;
            this.xrLabelFooter.StylePriority.UseFont = false;
            this.xrLabelFooter.StylePriority.UseForeColor = false;
            this.xrLabelFooter.StylePriority.UseTextAlignment = false;
            this.xrLabelFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrPageInfoPageNumber
            // 
            this.xrPageInfoPageNumber.LocationFloat = new DevExpress.Utils.PointFloat(605.2917F, 0F);
            this.xrPageInfoPageNumber.Name = StringLookup.Get(6405);
            this.xrPageInfoPageNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfoPageNumber.SizeF = new System.Drawing.SizeF(191.7082F, 22.83338F);
            this.xrPageInfoPageNumber.StylePriority.UseTextAlignment = false;
            this.xrPageInfoPageNumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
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
            // parameter4
            // 
            this.parameter4.Description = StringLookup.Get(2380);
            this.parameter4.Name = StringLookup.Get(2380);
            // 
            // GroupHeader3
            // 
            this.GroupHeader3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelGroupTitle,
            this.xrLabelGroupSubtitle,
            this.xrLabelGroupNote});
            this.GroupHeader3.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(6591), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader3.HeightF = 66F;
            this.GroupHeader3.Level = 2;
            this.GroupHeader3.Name = StringLookup.Get(6614);
            this.GroupHeader3.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.GroupHeader3.RepeatEveryPage = true;
            // 
            // xrLabelGroupTitle
            // 
            this.xrLabelGroupTitle.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.xrLabelGroupTitle.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 2.000014F);
            this.xrLabelGroupTitle.Name = StringLookup.Get(6710);
            this.xrLabelGroupTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelGroupTitle.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            this.xrLabelGroupTitle.StylePriority.UseFont = false;
            this.xrLabelGroupTitle.StylePriority.UseTextAlignment = false;
            this.xrLabelGroupTitle.Text = StringLookup.Get(76122);
            this.xrLabelGroupTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabelGroupSubtitle
            // 
            this.xrLabelGroupSubtitle.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Italic);
            this.xrLabelGroupSubtitle.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 25F);
            this.xrLabelGroupSubtitle.Name = StringLookup.Get(6778);
            this.xrLabelGroupSubtitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelGroupSubtitle.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            this.xrLabelGroupSubtitle.StylePriority.UseFont = false;
            this.xrLabelGroupSubtitle.StylePriority.UseTextAlignment = false;
            this.xrLabelGroupSubtitle.Text = StringLookup.Get(28769);
            this.xrLabelGroupSubtitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabelGroupNote
            // 
            this.xrLabelGroupNote.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            this.xrLabelGroupNote.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 48F);
            this.xrLabelGroupNote.Name = StringLookup.Get(6822);
            this.xrLabelGroupNote.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelGroupNote.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
            this.xrLabelGroupNote.StylePriority.UseFont = false;
            this.xrLabelGroupNote.StylePriority.UseTextAlignment = false;
            this.xrLabelGroupNote.Text = StringLookup.Get(6839);
            this.xrLabelGroupNote.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(22899), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader1.HeightF = 0F;
            this.GroupHeader1.Name = StringLookup.Get(23383);
            this.GroupHeader1.RepeatEveryPage = true;
            xrGroupSortingSummary1.Enabled = true;
            xrGroupSortingSummary1.FieldName = StringLookup.Get(22899);
            xrGroupSortingSummary1.Function = DevExpress.XtraReports.UI.SortingSummaryFunction.Count;
            this.GroupHeader1.SortingSummary = xrGroupSortingSummary1;
            this.GroupHeader1.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.GroupHeader1_BeforePrint);
            // 
            // xrLineSeparator
            // 
            this.xrLineSeparator.ForeColor = System.Drawing.Color.LightGray;
            this.xrLineSeparator.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLineSeparator.Name = StringLookup.Get(6639);
            this.xrLineSeparator.SizeF = new System.Drawing.SizeF(795.8748F, 3.166676F);
            this.xrLineSeparator.StylePriority.UseForeColor = false;
            // 
            // xrTableColumns
            // 
            this.xrTableColumns.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableColumns.Name = StringLookup.Get(7650);
            this.xrTableColumns.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowColumns});
            this.xrTableColumns.SizeF = new System.Drawing.SizeF(797F, 22.29166F);
            // 
            // xrTableRowColumns
            // 
            this.xrTableRowColumns.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellColumn1,
            this.xrTableCellColumn2,
            this.xrTableCellColumn3});
            this.xrTableRowColumns.Name = StringLookup.Get(7667);
            this.xrTableRowColumns.Weight = 0.41960772346047787D;
            // 
            // xrTableCellColumn1
            // 
            this.xrTableCellColumn1.BackColor = System.Drawing.Color.Transparent;
            this.xrTableCellColumn1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCellColumn1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCellColumn1.Name = StringLookup.Get(7690);
            this.xrTableCellColumn1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 2, 0, 100F);
            this.xrTableCellColumn1.StylePriority.UseBackColor = false;
            this.xrTableCellColumn1.StylePriority.UseBorders = false;
            this.xrTableCellColumn1.StylePriority.UseFont = false;
            this.xrTableCellColumn1.StylePriority.UsePadding = false;
            this.xrTableCellColumn1.StylePriority.UseTextAlignment = false;
            this.xrTableCellColumn1.Text = StringLookup.Get(27777);
            this.xrTableCellColumn1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.xrTableCellColumn1.Weight = 4.526848099566915D;
            // 
            // xrTableCellColumn2
            // 
            this.xrTableCellColumn2.BackColor = System.Drawing.Color.Transparent;
            this.xrTableCellColumn2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCellColumn2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCellColumn2.Multiline = true;
            this.xrTableCellColumn2.Name = StringLookup.Get(7762);
            this.xrTableCellColumn2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 2, 0, 100F);
            this.xrTableCellColumn2.StylePriority.UseBackColor = false;
            this.xrTableCellColumn2.StylePriority.UseBorders = false;
            this.xrTableCellColumn2.StylePriority.UseFont = false;
            this.xrTableCellColumn2.StylePriority.UsePadding = false;
            this.xrTableCellColumn2.StylePriority.UseTextAlignment = false;
            this.xrTableCellColumn2.Text = StringLookup.Get(7715);
            this.xrTableCellColumn2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCellColumn2.Weight = 3.6154152585711623D;
            // 
            // xrTableCellColumn3
            // 
            this.xrTableCellColumn3.BackColor = System.Drawing.Color.Transparent;
            this.xrTableCellColumn3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCellColumn3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCellColumn3.Name = StringLookup.Get(7796);
            this.xrTableCellColumn3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 2, 0, 100F);
            this.xrTableCellColumn3.StylePriority.UseBackColor = false;
            this.xrTableCellColumn3.StylePriority.UseBorders = false;
            this.xrTableCellColumn3.StylePriority.UseFont = false;
            this.xrTableCellColumn3.StylePriority.UsePadding = false;
            this.xrTableCellColumn3.Text = StringLookup.Get(58218);
            this.xrTableCellColumn3.Weight = 3.6773134825475218D;
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.Log.SOViewModel);
            this.objectDataSource1.Name = StringLookup.Get(10978);
            // 
            // calculatedField1
            // 
            this.calculatedField1.Expression = StringLookup.Get(76159);
            this.calculatedField1.FieldType = DevExpress.XtraReports.UI.FieldType.Int16;
            this.calculatedField1.Name = StringLookup.Get(15198);
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableColumns});
            this.GroupHeader2.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(StringLookup.Get(6591), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader2.HeightF = 22.29166F;
            this.GroupHeader2.Level = 1;
            this.GroupHeader2.Name = StringLookup.Get(7313);
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLineSeparator});
            this.GroupFooter1.HeightF = 3.166676F;
            this.GroupFooter1.Name = StringLookup.Get(11013);
            // 
            // parameter5
            // 
            this.parameter5.Description = StringLookup.Get(2387);
            this.parameter5.Name = StringLookup.Get(2387);
            this.parameter5.ValueInfo = StringLookup.Get(2899);
            this.parameter5.Visible = false;
            // 
            // StandingOrderLogDetailsFax
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupHeader3,
            this.GroupHeader1,
            this.GroupHeader2,
            this.GroupFooter1});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calculatedField1});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource1});
            this.DataSource = this.objectDataSource1;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 119F, 56F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameter1,
            this.parameter2,
            this.parameter3,
            this.parameter4,
            this.parameter5});
            this.Version = StringLookup.Get(14244);
            ((System.ComponentModel.ISupportInitialize)(this.xrTableColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderLine2;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderLine1;
        private DevExpress.XtraReports.Parameters.Parameter parameter1;
        private DevExpress.XtraReports.Parameters.Parameter parameter2;
        private DevExpress.XtraReports.Parameters.Parameter parameter3;
        private DevExpress.XtraReports.Parameters.Parameter parameter4;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
        private DevExpress.XtraReports.UI.XRLabel xrLabelGroupTitle;
        private DevExpress.XtraReports.UI.XRLabel xrLabelGroupSubtitle;
        private DevExpress.XtraReports.UI.XRLabel xrLabelGroupNote;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRTable xrTableColumns;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowColumns;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellColumn2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellColumn3;
        private DevExpress.XtraReports.UI.XRLabel xrLabelTitle;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfoPageNumber;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.UI.CalculatedField calculatedField1;
        private DevExpress.XtraReports.UI.XRLabel xrLabelDetail1;
        private DevExpress.XtraReports.UI.XRLabel xrLabelDetail2;
        private DevExpress.XtraReports.UI.XRLabel xrLabelDetail3;
        private DevExpress.XtraReports.UI.XRLabel xrLabelDetail4;
        private DevExpress.XtraReports.UI.XRLabel xrLine9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellColumn1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private DevExpress.XtraReports.UI.XRLine xrLineSeparator;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfoDate;
        private DevExpress.XtraReports.UI.XRLabel xrLabelFooter;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeaderName;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.Parameters.Parameter parameter5;
    }
}
