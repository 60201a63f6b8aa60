/*
 * Lays out a printable report as a DevExpress XtraReport whose bands and controls are all built in
 * InitializeComponent, so the constructor must run it before the report is used. The report and
 * three detail reports read one ObjectDataSource, each detail report on its own data member. Rows
 * are sorted and grouped on three fields, from GroupHeader1 outermost to GroupHeader3 innermost,
 * and each detail report prints under those groups in level order 0, 1, 2. Header and footer text
 * sit in the margin bands and are filled by expression bindings and page info. Seven report
 * parameters are registered for the caller to set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.ViewModels;
using DevExpress.XtraReports.Parameters;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    /// <summary>
    /// Ties the class to the AbnormalSummary value of ReportTypeEnum through
    /// ReportTemplateAttribute.
    /// </summary>
    [ReportTemplate(ReportTypeEnum.AbnormalSummary)]
    public class AbnormalSummaryFax : XtraReport, Aoe.ILogoSettable
    {
        /// <summary>
        /// Owns AbnormalResultDataSource, which is created with this container, so Dispose releases
        /// it along with the report.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Height 0, so the main detail band prints nothing and row content appears only through
        /// the three detail reports.
        /// </summary>
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabel27;
        private XRLabel xrLabel26;
        /// <summary>
        /// Address, Fax, Phone and Url each use one lookup string for both Name and Description, so
        /// the prompt label matches the parameter name.
        /// </summary>
        private Parameter Address;
        private Parameter Fax;
        private Parameter Phone;
        private Parameter Url;
        private GroupHeaderBand GroupHeader1;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRLabel xrLabel3;
        /// <summary>
        /// Level 1 and repeats on every page but, unlike GroupHeader1, forces no page break.
        /// </summary>
        private GroupHeaderBand GroupHeader2;
        private XRLabel xrLabel10;
        private XRPageInfo xrPageInfo1;
        private XRPageInfo xrPageInfo2;
        private XRLabel xrLabel13;
        private XRLabel xrLabel5;
        private XRLabel xrLabel6;
        /// <summary>
        /// Prints its SubBands in list order: SubBand1's multiline label first, then SubBand2's
        /// column-heading table.
        /// </summary>
        private GroupHeaderBand GroupHeader3;
        private XRLabel xrLabel7;
        /// <summary>
        /// xrTable1 and xrTable2 share x≈75.54 and width≈721.46 with five equal-weight cells, so
        /// each heading sits over its value column (721.46 / 5 ≈ 144.3 wide).
        /// </summary>
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell5;
        private XRTable xrTable2;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private DetailReportBand DetailReport;
        private DetailBand Detail1;
        /// <summary>
        /// Typed by AbnormalResultViewModel, so it supplies the field schema, and rows are assigned
        /// at runtime. The report and all three detail reports share this one source.
        /// </summary>
        private ObjectDataSource AbnormalResultDataSource;
        private XRLabel xrLabel9;
        private XRLabel xrLabel8;
        private XRLabel xrLabel4;
        private XRLabel xrLabel11;
        private XRLine xrLine1;
        private XRLabel xrLabel12;
        /// <summary>
        /// DetailReport1 and DetailReport2 carry an expression binding on the band itself, which
        /// DetailReport does not.
        /// </summary>
        private DetailReportBand DetailReport1;
        private DetailBand Detail2;
        private DetailReportBand DetailReport2;
        private DetailBand Detail3;
        private GroupHeaderBand GroupHeader4;
        private XRTable xrTable14;
        private XRTableRow xrTableRow31;
        private XRTableCell xrTableCell98;
        private XRTableRow xrTableRow32;
        private XRTableCell xrTableCell99;
        private XRTableCell xrTableCell100;
        private XRTableCell xrTableCell101;
        private XRTableCell xrTableCell102;
        private GroupHeaderBand GroupHeader5;
        /// <summary>
        /// Row35 uses the same cell weights as xrTable17, sum 3.3118, so header and detail columns
        /// line up; the first column is about 792.08 × 1.0994 / 3.3118 ≈ 263 wide.
        /// </summary>
        private XRTable xrTable16;
        private XRTableRow xrTableRow34;
        private XRTableCell xrTableCell107;
        private XRTableRow xrTableRow35;
        private XRTableCell xrTableCell108;
        private XRTableCell xrTableCell109;
        private XRTableCell xrTableCell110;
        private XRTable xrTable17;
        private XRTableRow xrTableRow36;
        private XRTableCell xrTableCell111;
        private XRTableCell xrTableCell112;
        private XRTableCell xrTableCell113;
        /// <summary>
        /// Weights sum to 3.4486 over 793, making the first cell ≈ 262; xrTable14's headings,
        /// weights summing to 4.0 over 792.08, start at ≈ 263, so the columns align only
        /// approximately.
        /// </summary>
        private XRTable xrTable15;
        private XRTableRow xrTableRow33;
        private XRTableCell xrTableCell103;
        private XRTableCell xrTableCell104;
        private XRTableCell xrTableCell105;
        private XRTableCell xrTableCell106;
        private Parameter IsCritical;
        private XRLabel xrLabel57;
        /// <summary>
        /// Hidden from the parameter prompt, so its value can only be set in code.
        /// </summary>
        private Parameter LabnamHeader;
        /// <summary>
        /// Hidden from the parameter prompt, and its ValueInfo comes from a lookup string.
        /// </summary>
        private Parameter HeaderAddressAlign;
        private SubBand SubBand1;
        private SubBand SubBand2;
        private XRLabel xrLabel14;

        public AbnormalSummaryFax()
        {
            // Every band, control and parameter field stays null until this call.
            InitializeComponent();
        }

        /// <summary>
        /// ILogoSettable requires this method, but the image is ignored because this layout draws no
        /// logo.
        /// </summary>
        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
            
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null if InitializeComponent failed before creating it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is set, so the report's own resources are always
            // released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Group levels count outward from 0. GroupHeader1 (level 2) is the outermost group,
        /// repeats on every page and forces a page break after itself, while GroupHeader3 (level 0)
        /// is the innermost. The margins of 130 and 56 are the TopMargin and BottomMargin band
        /// heights (129.875, 56.208) rounded up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Detail = new DetailBand();
            this.TopMargin = new TopMarginBand();
            this.xrLabel57 = new XRLabel();
            this.xrLabel27 = new XRLabel();
            this.xrLabel26 = new XRLabel();
            this.xrLabel10 = new XRLabel();
            this.Address = new Parameter();
            this.BottomMargin = new BottomMarginBand();
            this.xrPageInfo1 = new XRPageInfo();
            this.xrPageInfo2 = new XRPageInfo();
            this.xrLabel13 = new XRLabel();
            this.Url = new Parameter();
            this.Fax = new Parameter();
            this.Phone = new Parameter();
            this.GroupHeader1 = new GroupHeaderBand();
            this.xrLine1 = new XRLine();
            this.xrLabel12 = new XRLabel();
            this.xrLabel1 = new XRLabel();
            this.xrLabel2 = new XRLabel();
            this.xrLabel3 = new XRLabel();
            this.GroupHeader2 = new GroupHeaderBand();
            this.xrLabel9 = new XRLabel();
            this.xrLabel5 = new XRLabel();
            this.xrLabel6 = new XRLabel();
            this.xrLabel8 = new XRLabel();
            this.GroupHeader3 = new GroupHeaderBand();
            this.xrLabel7 = new XRLabel();
            this.xrTable1 = new XRTable();
            this.xrTableRow1 = new XRTableRow();
            this.xrTableCell1 = new XRTableCell();
            this.xrTableCell2 = new XRTableCell();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableCell4 = new XRTableCell();
            this.xrTableCell5 = new XRTableCell();
            this.xrLabel4 = new XRLabel();
            this.xrLabel11 = new XRLabel();
            this.xrTable2 = new XRTable();
            this.xrTableRow2 = new XRTableRow();
            this.xrTableCell6 = new XRTableCell();
            this.xrTableCell7 = new XRTableCell();
            this.xrTableCell8 = new XRTableCell();
            this.xrTableCell9 = new XRTableCell();
            this.xrTableCell10 = new XRTableCell();
            this.DetailReport = new DetailReportBand();
            this.Detail1 = new DetailBand();
            this.AbnormalResultDataSource = new ObjectDataSource(this.components);
            this.DetailReport1 = new DetailReportBand();
            this.Detail2 = new DetailBand();
            this.xrTable15 = new XRTable();
            this.xrTableRow33 = new XRTableRow();
            this.xrTableCell103 = new XRTableCell();
            this.xrTableCell104 = new XRTableCell();
            this.xrTableCell105 = new XRTableCell();
            this.xrTableCell106 = new XRTableCell();
            this.GroupHeader4 = new GroupHeaderBand();
            this.xrTable14 = new XRTable();
            this.xrTableRow31 = new XRTableRow();
            this.xrTableCell98 = new XRTableCell();
            this.xrTableRow32 = new XRTableRow();
            this.xrTableCell99 = new XRTableCell();
            this.xrTableCell100 = new XRTableCell();
            this.xrTableCell101 = new XRTableCell();
            this.xrTableCell102 = new XRTableCell();
            this.DetailReport2 = new DetailReportBand();
            this.Detail3 = new DetailBand();
            this.xrTable17 = new XRTable();
            this.xrTableRow36 = new XRTableRow();
            this.xrTableCell111 = new XRTableCell();
            this.xrTableCell112 = new XRTableCell();
            this.xrTableCell113 = new XRTableCell();
            this.GroupHeader5 = new GroupHeaderBand();
            this.xrTable16 = new XRTable();
            this.xrTableRow34 = new XRTableRow();
            this.xrTableCell107 = new XRTableCell();
            this.xrTableRow35 = new XRTableRow();
            this.xrTableCell108 = new XRTableCell();
            this.xrTableCell109 = new XRTableCell();
            this.xrTableCell110 = new XRTableCell();
            this.IsCritical = new Parameter();
            this.LabnamHeader = new Parameter();
            this.HeaderAddressAlign = new Parameter();
            this.SubBand1 = new SubBand();
            this.SubBand2 = new SubBand();
            this.xrLabel14 = new XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AbnormalResultDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable16)).BeginInit();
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
            this.xrLabel57,
            this.xrLabel27,
            this.xrLabel26,
            this.xrLabel10});
            this.TopMargin.HeightF = 129.875F;
            this.TopMargin.Name = StringLookup.Get(5822);
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabel57
            // 
            this.xrLabel57.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(31646))});
            this.xrLabel57.Font = new DXFont(StringLookup.Get(10242), 16F, DXFontStyle.Bold);
            this.xrLabel57.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 33.91663F);
            this.xrLabel57.Multiline = true;
            this.xrLabel57.Name = StringLookup.Get(31673);
            this.xrLabel57.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel57.SizeF = new SizeF(473.3473F, 64.66665F);
            this.xrLabel57.StylePriority.UseFont = false;
            this.xrLabel57.StylePriority.UseTextAlignment = false;
            this.xrLabel57.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel27
            // 
            this.xrLabel27.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabel27.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel27.ForeColor = Color.Black;
            this.xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 113.7917F);
            this.xrLabel27.Name = StringLookup.Get(5941);
            this.xrLabel27.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel27.SizeF = new SizeF(347.3056F, 13.54166F);
            this.xrLabel27.StylePriority.UseFont = false;
            this.xrLabel27.StylePriority.UseForeColor = false;
            this.xrLabel27.StylePriority.UseTextAlignment = false;
            this.xrLabel27.Text = StringLookup.Get(5960);
            this.xrLabel27.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel26
            // 
            this.xrLabel26.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.xrLabel26.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel26.ForeColor = Color.Black;
            this.xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 98.58331F);
            this.xrLabel26.Name = StringLookup.Get(6107);
            this.xrLabel26.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel26.SizeF = new SizeF(347.3056F, 15.20834F);
            this.xrLabel26.StylePriority.UseFont = false;
            this.xrLabel26.StylePriority.UseForeColor = false;
            this.xrLabel26.StylePriority.UseTextAlignment = false;
            this.xrLabel26.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel10
            // 
            this.xrLabel10.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6153))});
            this.xrLabel10.Font = new DXFont(StringLookup.Get(6291), 16F);
            this.xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(488.322F, 81.62502F);
            this.xrLabel10.Name = StringLookup.Get(6314);
            this.xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel10.SizeF = new SizeF(308.6781F, 38.24998F);
            this.xrLabel10.StylePriority.UseFont = false;
            this.xrLabel10.StylePriority.UseTextAlignment = false;
            this.xrLabel10.Text = StringLookup.Get(6333);
            this.xrLabel10.TextAlignment = TextAlignment.TopRight;
            // 
            // Address
            // 
            this.Address.Description = StringLookup.Get(2347);
            this.Address.Name = StringLookup.Get(2347);
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new XRControl[] {
            this.xrPageInfo1,
            this.xrPageInfo2,
            this.xrLabel13});
            this.BottomMargin.HeightF = 56.20832F;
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
            this.xrPageInfo2.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            this.xrPageInfo2.Name = StringLookup.Get(6459);
            this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.PageInfo = PageInfo.DateTime;
            this.xrPageInfo2.SizeF = new SizeF(231.25F, 22.83331F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = TextAlignment.MiddleCenter;
            this.xrPageInfo2.TextFormatString = StringLookup.Get(6482);
            // 
            // xrLabel13
            // 
            this.xrLabel13.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539))});
            this.xrLabel13.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrLabel13.ForeColor = Color.Black;
            this.xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.xrLabel13.Name = StringLookup.Get(6572);
            this.xrLabel13.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel13.SizeF = new SizeF(187.5F, 22.83331F);
            this.xrLabel13.StylePriority.UseBackColor = false;
            this.xrLabel13.StylePriority.UseFont = false;
            this.xrLabel13.StylePriority.UseForeColor = false;
            this.xrLabel13.StylePriority.UseTextAlignment = false;
            this.xrLabel13.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // Url
            // 
            this.Url.Description = StringLookup.Get(2380);
            this.Url.Name = StringLookup.Get(2380);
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
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new XRControl[] {
            this.xrLine1,
            this.xrLabel12,
            this.xrLabel1,
            this.xrLabel2,
            this.xrLabel3});
            this.GroupHeader1.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(6591), XRColumnSortOrder.Ascending)});
            this.GroupHeader1.HeightF = 94.79166F;
            this.GroupHeader1.Level = 2;
            this.GroupHeader1.Name = StringLookup.Get(6614);
            this.GroupHeader1.PageBreak = PageBreak.AfterBand;
            this.GroupHeader1.RepeatEveryPage = true;
            // 
            // xrLine1
            // 
            this.xrLine1.BackColor = Color.Transparent;
            this.xrLine1.BorderColor = Color.Transparent;
            this.xrLine1.BorderWidth = 0.5F;
            this.xrLine1.ForeColor = Color.Black;
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 83.99998F);
            this.xrLine1.Name = StringLookup.Get(6639);
            this.xrLine1.SizeF = new SizeF(796.9998F, 5F);
            this.xrLine1.StylePriority.UseBackColor = false;
            this.xrLine1.StylePriority.UseBorderColor = false;
            this.xrLine1.StylePriority.UseBorderWidth = false;
            this.xrLine1.StylePriority.UseForeColor = false;
            // 
            // xrLabel12
            // 
            this.xrLabel12.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Italic);
            this.xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 65.99998F);
            this.xrLabel12.Name = StringLookup.Get(6654);
            this.xrLabel12.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel12.SizeF = new SizeF(433.3747F, 18F);
            this.xrLabel12.StylePriority.UseFont = false;
            this.xrLabel12.StylePriority.UseTextAlignment = false;
            this.xrLabel12.Text = StringLookup.Get(6673);
            this.xrLabel12.TextAlignment = TextAlignment.TopRight;
            // 
            // xrLabel1
            // 
            this.xrLabel1.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 2.000014F);
            this.xrLabel1.Name = StringLookup.Get(6710);
            this.xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new SizeF(433.3747F, 23F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.Text = StringLookup.Get(6727);
            this.xrLabel1.TextAlignment = TextAlignment.TopRight;
            // 
            // xrLabel2
            // 
            this.xrLabel2.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Italic);
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 25F);
            this.xrLabel2.Name = StringLookup.Get(6778);
            this.xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new SizeF(433.3747F, 23F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.Text = StringLookup.Get(6795);
            this.xrLabel2.TextAlignment = TextAlignment.TopRight;
            // 
            // xrLabel3
            // 
            this.xrLabel3.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Italic);
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 48F);
            this.xrLabel3.Name = StringLookup.Get(6822);
            this.xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new SizeF(433.3747F, 18F);
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.StylePriority.UseTextAlignment = false;
            this.xrLabel3.Text = StringLookup.Get(6839);
            this.xrLabel3.TextAlignment = TextAlignment.TopRight;
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Controls.AddRange(new XRControl[] {
            this.xrLabel9,
            this.xrLabel5,
            this.xrLabel6,
            this.xrLabel8});
            this.GroupHeader2.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(6872), XRColumnSortOrder.Ascending)});
            this.GroupHeader2.HeightF = 61.08329F;
            this.GroupHeader2.Level = 1;
            this.GroupHeader2.Name = StringLookup.Get(6897);
            this.GroupHeader2.RepeatEveryPage = true;
            // 
            // xrLabel9
            // 
            this.xrLabel9.Font = new DXFont(StringLookup.Get(5930), 11F, DXFontStyle.Bold);
            this.xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(61.29163F, 0F);
            this.xrLabel9.Name = StringLookup.Get(6922);
            this.xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel9.SizeF = new SizeF(308.7639F, 23F);
            this.xrLabel9.StylePriority.UseFont = false;
            this.xrLabel9.StylePriority.UseTextAlignment = false;
            this.xrLabel9.Text = StringLookup.Get(6939);
            this.xrLabel9.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel5
            // 
            this.xrLabel5.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Italic);
            this.xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(3.999964F, 22.99995F);
            this.xrLabel5.Name = StringLookup.Get(7016);
            this.xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel5.SizeF = new SizeF(366.0556F, 18F);
            this.xrLabel5.StylePriority.UseFont = false;
            this.xrLabel5.StylePriority.UseTextAlignment = false;
            this.xrLabel5.Text = StringLookup.Get(7033);
            this.xrLabel5.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel6
            // 
            this.xrLabel6.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Italic);
            this.xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(4.000028F, 40.99995F);
            this.xrLabel6.Name = StringLookup.Get(7142);
            this.xrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel6.SizeF = new SizeF(366.0555F, 18F);
            this.xrLabel6.StylePriority.UseFont = false;
            this.xrLabel6.StylePriority.UseTextAlignment = false;
            this.xrLabel6.Text = StringLookup.Get(7159);
            this.xrLabel6.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel8
            // 
            this.xrLabel8.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(3.999964F, 0F);
            this.xrLabel8.Name = StringLookup.Get(7262);
            this.xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel8.SizeF = new SizeF(57.29166F, 23F);
            this.xrLabel8.StylePriority.UseFont = false;
            this.xrLabel8.StylePriority.UseTextAlignment = false;
            this.xrLabel8.Text = StringLookup.Get(7279);
            this.xrLabel8.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // GroupHeader3
            // 
            this.GroupHeader3.Controls.AddRange(new XRControl[] {
            this.xrLabel7,
            this.xrLabel4,
            this.xrLabel11});
            this.GroupHeader3.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(7296), XRColumnSortOrder.Ascending)});
            this.GroupHeader3.HeightF = 23.62506F;
            this.GroupHeader3.Name = StringLookup.Get(7313);
            this.GroupHeader3.SubBands.AddRange(new SubBand[] {
            this.SubBand1,
            this.SubBand2});
            // 
            // xrLabel7
            // 
            this.xrLabel7.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(87.8611F, 0F);
            this.xrLabel7.Name = StringLookup.Get(7338);
            this.xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel7.SizeF = new SizeF(148.1806F, 23F);
            this.xrLabel7.StylePriority.UseFont = false;
            this.xrLabel7.StylePriority.UseTextAlignment = false;
            this.xrLabel7.Text = StringLookup.Get(7355);
            this.xrLabel7.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTable1
            // 
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(75.5422F, 0F);
            this.xrTable1.Name = StringLookup.Get(7650);
            this.xrTable1.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow1});
            this.xrTable1.SizeF = new SizeF(721.4579F, 25F);
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell1,
            this.xrTableCell2,
            this.xrTableCell3,
            this.xrTableCell4,
            this.xrTableCell5});
            this.xrTableRow1.Name = StringLookup.Get(7667);
            this.xrTableRow1.Weight = 1D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.BackColor = Color.WhiteSmoke;
            this.xrTableCell1.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell1.Name = StringLookup.Get(7690);
            this.xrTableCell1.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell1.StylePriority.UseBackColor = false;
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.StylePriority.UsePadding = false;
            this.xrTableCell1.StylePriority.UseTextAlignment = false;
            this.xrTableCell1.Text = StringLookup.Get(7715);
            this.xrTableCell1.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell1.Weight = 1D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.BackColor = Color.WhiteSmoke;
            this.xrTableCell2.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell2.Name = StringLookup.Get(7724);
            this.xrTableCell2.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell2.StylePriority.UseBackColor = false;
            this.xrTableCell2.StylePriority.UseFont = false;
            this.xrTableCell2.StylePriority.UsePadding = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.Text = StringLookup.Get(7749);
            this.xrTableCell2.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell2.Weight = 1D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.BackColor = Color.WhiteSmoke;
            this.xrTableCell3.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell3.Name = StringLookup.Get(7762);
            this.xrTableCell3.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell3.StylePriority.UseBackColor = false;
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.StylePriority.UsePadding = false;
            this.xrTableCell3.StylePriority.UseTextAlignment = false;
            this.xrTableCell3.Text = StringLookup.Get(7787);
            this.xrTableCell3.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell3.Weight = 1D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.BackColor = Color.WhiteSmoke;
            this.xrTableCell4.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell4.Name = StringLookup.Get(7796);
            this.xrTableCell4.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell4.StylePriority.UseBackColor = false;
            this.xrTableCell4.StylePriority.UseFont = false;
            this.xrTableCell4.StylePriority.UsePadding = false;
            this.xrTableCell4.StylePriority.UseTextAlignment = false;
            this.xrTableCell4.Text = StringLookup.Get(7821);
            this.xrTableCell4.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell4.Weight = 1D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.BackColor = Color.WhiteSmoke;
            this.xrTableCell5.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell5.Name = StringLookup.Get(7830);
            this.xrTableCell5.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell5.StylePriority.UseBackColor = false;
            this.xrTableCell5.StylePriority.UseFont = false;
            this.xrTableCell5.StylePriority.UsePadding = false;
            this.xrTableCell5.StylePriority.UseTextAlignment = false;
            this.xrTableCell5.Text = StringLookup.Get(7855);
            this.xrTableCell5.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell5.Weight = 1D;
            // 
            // xrLabel4
            // 
            this.xrLabel4.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Bold);
            this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(36.81943F, 0F);
            this.xrLabel4.Name = StringLookup.Get(7384);
            this.xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel4.SizeF = new SizeF(51.04167F, 23F);
            this.xrLabel4.StylePriority.UseFont = false;
            this.xrLabel4.StylePriority.UseTextAlignment = false;
            this.xrLabel4.Text = StringLookup.Get(7401);
            this.xrLabel4.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrLabel11
            // 
            this.xrLabel11.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(236.0416F, 3.178914E-05F);
            this.xrLabel11.Name = StringLookup.Get(7414);
            this.xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel11.SizeF = new SizeF(100F, 23F);
            this.xrLabel11.StylePriority.UseFont = false;
            this.xrLabel11.StylePriority.UseTextAlignment = false;
            this.xrLabel11.Text = StringLookup.Get(7433);
            this.xrLabel11.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTable2
            // 
            this.xrTable2.Font = new DXFont(StringLookup.Get(5930), 10F);
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(75.5418F, 0F);
            this.xrTable2.Name = StringLookup.Get(7874);
            this.xrTable2.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow2});
            this.xrTable2.SizeF = new SizeF(721.458F, 25F);
            this.xrTable2.StylePriority.UseFont = false;
            this.xrTable2.StylePriority.UseTextAlignment = false;
            this.xrTable2.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell6,
            this.xrTableCell7,
            this.xrTableCell8,
            this.xrTableCell9,
            this.xrTableCell10});
            this.xrTableRow2.Name = StringLookup.Get(7891);
            this.xrTableRow2.Weight = 1D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.Name = StringLookup.Get(7914);
            this.xrTableCell6.Text = StringLookup.Get(7939);
            this.xrTableCell6.Weight = 1D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.Name = StringLookup.Get(7972);
            this.xrTableCell7.Text = StringLookup.Get(7997);
            this.xrTableCell7.Weight = 1D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.Name = StringLookup.Get(8026);
            this.xrTableCell8.Text = StringLookup.Get(8051);
            this.xrTableCell8.Weight = 1D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.Name = StringLookup.Get(8076);
            this.xrTableCell9.Text = StringLookup.Get(8101);
            this.xrTableCell9.Weight = 1D;
            // 
            // xrTableCell10
            // 
            this.xrTableCell10.Name = StringLookup.Get(8144);
            this.xrTableCell10.Text = StringLookup.Get(8171);
            this.xrTableCell10.Weight = 1D;
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new Band[] {
            this.Detail1});
            this.DetailReport.DataMember = StringLookup.Get(8216);
            this.DetailReport.DataSource = this.AbnormalResultDataSource;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = StringLookup.Get(8227);
            // 
            // Detail1
            // 
            this.Detail1.Controls.AddRange(new XRControl[] {
            this.xrTable2});
            this.Detail1.HeightF = 25F;
            this.Detail1.Name = StringLookup.Get(8252);
            // 
            // AbnormalResultDataSource
            // 
            this.AbnormalResultDataSource.DataSource = typeof(AbnormalResultViewModel);
            this.AbnormalResultDataSource.Name = StringLookup.Get(8267);
            // 
            // DetailReport1
            // 
            this.DetailReport1.Bands.AddRange(new Band[] {
            this.Detail2,
            this.GroupHeader4});
            this.DetailReport1.DataMember = StringLookup.Get(8316);
            this.DetailReport1.DataSource = this.AbnormalResultDataSource;
            this.DetailReport1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(8365))});
            this.DetailReport1.Level = 1;
            this.DetailReport1.Name = StringLookup.Get(8476);
            // 
            // Detail2
            // 
            this.Detail2.Controls.AddRange(new XRControl[] {
            this.xrTable15});
            this.Detail2.HeightF = 22.91667F;
            this.Detail2.Name = StringLookup.Get(8503);
            // 
            // xrTable15
            // 
            this.xrTable15.LocationFloat = new DevExpress.Utils.PointFloat(2F, 1.458335F);
            this.xrTable15.Name = StringLookup.Get(8518);
            this.xrTable15.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow33});
            this.xrTable15.SizeF = new SizeF(793F, 20F);
            // 
            // xrTableRow33
            // 
            this.xrTableRow33.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell103,
            this.xrTableCell104,
            this.xrTableCell105,
            this.xrTableCell106});
            this.xrTableRow33.Name = StringLookup.Get(8537);
            this.xrTableRow33.Weight = 1D;
            // 
            // xrTableCell103
            // 
            this.xrTableCell103.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrTableCell103.Name = StringLookup.Get(8562);
            this.xrTableCell103.StylePriority.UseFont = false;
            this.xrTableCell103.StylePriority.UseTextAlignment = false;
            this.xrTableCell103.Text = StringLookup.Get(8591);
            this.xrTableCell103.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell103.Weight = 1.1390848400604474D;
            // 
            // xrTableCell104
            // 
            this.xrTableCell104.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(8624))});
            this.xrTableCell104.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrTableCell104.Name = StringLookup.Get(8655);
            this.xrTableCell104.StylePriority.UseFont = false;
            this.xrTableCell104.StylePriority.UseTextAlignment = false;
            this.xrTableCell104.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell104.Weight = 0.9834259389548459D;
            // 
            // xrTableCell105
            // 
            this.xrTableCell105.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(8684))});
            this.xrTableCell105.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrTableCell105.Name = StringLookup.Get(8705);
            this.xrTableCell105.StylePriority.UseFont = false;
            this.xrTableCell105.StylePriority.UseTextAlignment = false;
            this.xrTableCell105.Text = StringLookup.Get(7749);
            this.xrTableCell105.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell105.Weight = 0.6587785720083288D;
            // 
            // xrTableCell106
            // 
            this.xrTableCell106.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(8734))});
            this.xrTableCell106.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrTableCell106.Name = StringLookup.Get(8769);
            this.xrTableCell106.StylePriority.UseFont = false;
            this.xrTableCell106.StylePriority.UseTextAlignment = false;
            this.xrTableCell106.Text = StringLookup.Get(8798);
            this.xrTableCell106.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell106.Weight = 0.6672973515301756D;
            // 
            // GroupHeader4
            // 
            this.GroupHeader4.Controls.AddRange(new XRControl[] {
            this.xrTable14});
            this.GroupHeader4.HeightF = 46.875F;
            this.GroupHeader4.Name = StringLookup.Get(8829);
            // 
            // xrTable14
            // 
            this.xrTable14.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.xrTable14.Name = StringLookup.Get(8854);
            this.xrTable14.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow31,
            this.xrTableRow32});
            this.xrTable14.SizeF = new SizeF(792.08F, 46F);
            this.xrTable14.StylePriority.UseTextAlignment = false;
            this.xrTable14.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTableRow31
            // 
            this.xrTableRow31.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell98});
            this.xrTableRow31.Name = StringLookup.Get(8873);
            this.xrTableRow31.StylePriority.UseTextAlignment = false;
            this.xrTableRow31.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableRow31.Weight = 1.15D;
            // 
            // xrTableCell98
            // 
            this.xrTableCell98.BackColor = Color.Transparent;
            this.xrTableCell98.Borders = BorderSide.All;
            this.xrTableCell98.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.xrTableCell98.Name = StringLookup.Get(8898);
            this.xrTableCell98.StylePriority.UseBackColor = false;
            this.xrTableCell98.StylePriority.UseBorders = false;
            this.xrTableCell98.StylePriority.UseFont = false;
            this.xrTableCell98.StylePriority.UseTextAlignment = false;
            this.xrTableCell98.Text = StringLookup.Get(8925);
            this.xrTableCell98.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell98.Weight = 6D;
            // 
            // xrTableRow32
            // 
            this.xrTableRow32.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell99,
            this.xrTableCell100,
            this.xrTableCell101,
            this.xrTableCell102});
            this.xrTableRow32.Name = StringLookup.Get(9055);
            this.xrTableRow32.Weight = 1.15D;
            // 
            // xrTableCell99
            // 
            this.xrTableCell99.BackColor = Color.Transparent;
            this.xrTableCell99.Borders = BorderSide.All;
            this.xrTableCell99.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell99.Name = StringLookup.Get(9080);
            this.xrTableCell99.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell99.StylePriority.UseBackColor = false;
            this.xrTableCell99.StylePriority.UseBorders = false;
            this.xrTableCell99.StylePriority.UseFont = false;
            this.xrTableCell99.StylePriority.UsePadding = false;
            this.xrTableCell99.Text = StringLookup.Get(9107);
            this.xrTableCell99.Weight = 1.3278030962582756D;
            // 
            // xrTableCell100
            // 
            this.xrTableCell100.BackColor = Color.Transparent;
            this.xrTableCell100.Borders = BorderSide.All;
            this.xrTableCell100.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell100.Name = StringLookup.Get(9148);
            this.xrTableCell100.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell100.StylePriority.UseBackColor = false;
            this.xrTableCell100.StylePriority.UseBorders = false;
            this.xrTableCell100.StylePriority.UseFont = false;
            this.xrTableCell100.StylePriority.UsePadding = false;
            this.xrTableCell100.Text = StringLookup.Get(9177);
            this.xrTableCell100.Weight = 1.1382204192907903D;
            // 
            // xrTableCell101
            // 
            this.xrTableCell101.BackColor = Color.Transparent;
            this.xrTableCell101.Borders = BorderSide.All;
            this.xrTableCell101.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell101.Name = StringLookup.Get(9220);
            this.xrTableCell101.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell101.StylePriority.UseBackColor = false;
            this.xrTableCell101.StylePriority.UseBorders = false;
            this.xrTableCell101.StylePriority.UseFont = false;
            this.xrTableCell101.StylePriority.UsePadding = false;
            this.xrTableCell101.Text = StringLookup.Get(9249);
            this.xrTableCell101.Weight = 0.7638298237901453D;
            // 
            // xrTableCell102
            // 
            this.xrTableCell102.BackColor = Color.Transparent;
            this.xrTableCell102.Borders = BorderSide.All;
            this.xrTableCell102.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell102.Multiline = true;
            this.xrTableCell102.Name = StringLookup.Get(9280);
            this.xrTableCell102.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell102.StylePriority.UseBackColor = false;
            this.xrTableCell102.StylePriority.UseBorders = false;
            this.xrTableCell102.StylePriority.UseFont = false;
            this.xrTableCell102.StylePriority.UsePadding = false;
            this.xrTableCell102.Text = StringLookup.Get(9309);
            this.xrTableCell102.Weight = 0.7701466606607889D;
            // 
            // DetailReport2
            // 
            this.DetailReport2.Bands.AddRange(new Band[] {
            this.Detail3,
            this.GroupHeader5});
            this.DetailReport2.DataMember = StringLookup.Get(9362);
            this.DetailReport2.DataSource = this.AbnormalResultDataSource;
            this.DetailReport2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(9411))});
            this.DetailReport2.Level = 2;
            this.DetailReport2.Name = StringLookup.Get(9522);
            // 
            // Detail3
            // 
            this.Detail3.Controls.AddRange(new XRControl[] {
            this.xrTable17});
            this.Detail3.HeightF = 20F;
            this.Detail3.Name = StringLookup.Get(9549);
            // 
            // xrTable17
            // 
            this.xrTable17.LocationFloat = new DevExpress.Utils.PointFloat(2.459991F, 0F);
            this.xrTable17.Name = StringLookup.Get(9564);
            this.xrTable17.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow36});
            this.xrTable17.SizeF = new SizeF(792.08F, 20F);
            this.xrTable17.StylePriority.UseTextAlignment = false;
            this.xrTable17.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTableRow36
            // 
            this.xrTableRow36.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell111,
            this.xrTableCell112,
            this.xrTableCell113});
            this.xrTableRow36.Name = StringLookup.Get(9583);
            this.xrTableRow36.Weight = 1D;
            // 
            // xrTableCell111
            // 
            this.xrTableCell111.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(8624))});
            this.xrTableCell111.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrTableCell111.Name = StringLookup.Get(9608);
            this.xrTableCell111.StylePriority.UseFont = false;
            this.xrTableCell111.StylePriority.UseTextAlignment = false;
            this.xrTableCell111.Text = StringLookup.Get(7715);
            this.xrTableCell111.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell111.Weight = 1.0993539860612913D;
            // 
            // xrTableCell112
            // 
            this.xrTableCell112.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(8684))});
            this.xrTableCell112.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrTableCell112.Name = StringLookup.Get(9637);
            this.xrTableCell112.StylePriority.UseFont = false;
            this.xrTableCell112.Text = StringLookup.Get(9249);
            this.xrTableCell112.Weight = 0.9455144810678824D;
            // 
            // xrTableCell113
            // 
            this.xrTableCell113.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(8734))});
            this.xrTableCell113.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.xrTableCell113.Multiline = true;
            this.xrTableCell113.Name = StringLookup.Get(9666);
            this.xrTableCell113.StylePriority.UseFont = false;
            this.xrTableCell113.Text = StringLookup.Get(9309);
            this.xrTableCell113.Weight = 1.2669274457700777D;
            // 
            // GroupHeader5
            // 
            this.GroupHeader5.Controls.AddRange(new XRControl[] {
            this.xrTable16});
            this.GroupHeader5.HeightF = 50F;
            this.GroupHeader5.Name = StringLookup.Get(9695);
            // 
            // xrTable16
            // 
            this.xrTable16.LocationFloat = new DevExpress.Utils.PointFloat(1.5F, 2F);
            this.xrTable16.Name = StringLookup.Get(9720);
            this.xrTable16.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow34,
            this.xrTableRow35});
            this.xrTable16.SizeF = new SizeF(794F, 46F);
            // 
            // xrTableRow34
            // 
            this.xrTableRow34.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell107});
            this.xrTableRow34.Name = StringLookup.Get(9739);
            this.xrTableRow34.StylePriority.UseTextAlignment = false;
            this.xrTableRow34.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableRow34.Weight = 1.15D;
            // 
            // xrTableCell107
            // 
            this.xrTableCell107.BackColor = Color.Transparent;
            this.xrTableCell107.Borders = BorderSide.All;
            this.xrTableCell107.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Bold);
            this.xrTableCell107.Name = StringLookup.Get(9764);
            this.xrTableCell107.StylePriority.UseBackColor = false;
            this.xrTableCell107.StylePriority.UseBorders = false;
            this.xrTableCell107.StylePriority.UseFont = false;
            this.xrTableCell107.StylePriority.UseTextAlignment = false;
            this.xrTableCell107.Text = StringLookup.Get(9793);
            this.xrTableCell107.TextAlignment = TextAlignment.MiddleCenter;
            this.xrTableCell107.Weight = 6D;
            // 
            // xrTableRow35
            // 
            this.xrTableRow35.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell108,
            this.xrTableCell109,
            this.xrTableCell110});
            this.xrTableRow35.Name = StringLookup.Get(9918);
            this.xrTableRow35.Weight = 1.15D;
            // 
            // xrTableCell108
            // 
            this.xrTableCell108.BackColor = Color.WhiteSmoke;
            this.xrTableCell108.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell108.Name = StringLookup.Get(9943);
            this.xrTableCell108.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell108.StylePriority.UseBackColor = false;
            this.xrTableCell108.StylePriority.UseFont = false;
            this.xrTableCell108.StylePriority.UsePadding = false;
            this.xrTableCell108.StylePriority.UseTextAlignment = false;
            this.xrTableCell108.Text = StringLookup.Get(7715);
            this.xrTableCell108.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell108.Weight = 1.0993539860612913D;
            // 
            // xrTableCell109
            // 
            this.xrTableCell109.BackColor = Color.WhiteSmoke;
            this.xrTableCell109.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell109.Name = StringLookup.Get(9972);
            this.xrTableCell109.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell109.StylePriority.UseBackColor = false;
            this.xrTableCell109.StylePriority.UseFont = false;
            this.xrTableCell109.StylePriority.UsePadding = false;
            this.xrTableCell109.StylePriority.UseTextAlignment = false;
            this.xrTableCell109.Text = StringLookup.Get(9249);
            this.xrTableCell109.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell109.Weight = 0.9455144810678824D;
            // 
            // xrTableCell110
            // 
            this.xrTableCell110.BackColor = Color.WhiteSmoke;
            this.xrTableCell110.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.xrTableCell110.Multiline = true;
            this.xrTableCell110.Name = StringLookup.Get(10001);
            this.xrTableCell110.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.xrTableCell110.StylePriority.UseBackColor = false;
            this.xrTableCell110.StylePriority.UseFont = false;
            this.xrTableCell110.StylePriority.UsePadding = false;
            this.xrTableCell110.StylePriority.UseTextAlignment = false;
            this.xrTableCell110.Text = StringLookup.Get(9309);
            this.xrTableCell110.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell110.Weight = 1.2669274457700777D;
            // 
            // IsCritical
            // 
            this.IsCritical.Name = StringLookup.Get(10030);
            this.IsCritical.Type = typeof(bool);
            this.IsCritical.ValueInfo = StringLookup.Get(10051);
            // 
            // LabnamHeader
            // 
            this.LabnamHeader.Name = StringLookup.Get(2424);
            this.LabnamHeader.Visible = false;
            // 
            // HeaderAddressAlign
            // 
            this.HeaderAddressAlign.Description = StringLookup.Get(2387);
            this.HeaderAddressAlign.Name = StringLookup.Get(2387);
            this.HeaderAddressAlign.ValueInfo = StringLookup.Get(2899);
            this.HeaderAddressAlign.Visible = false;
            // 
            // SubBand1
            // 
            this.SubBand1.Controls.AddRange(new XRControl[] {
            this.xrLabel14});
            this.SubBand1.HeightF = 23F;
            this.SubBand1.Name = StringLookup.Get(7570);
            // 
            // SubBand2
            // 
            this.SubBand2.Controls.AddRange(new XRControl[] {
            this.xrTable1});
            this.SubBand2.HeightF = 25F;
            this.SubBand2.Name = StringLookup.Get(7633);
            // 
            // xrLabel14
            // 
            this.xrLabel14.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(7587))});
            this.xrLabel14.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(75.54182F, 0F);
            this.xrLabel14.Multiline = true;
            this.xrLabel14.Name = StringLookup.Get(7614);
            this.xrLabel14.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel14.SizeF = new SizeF(721.4581F, 23F);
            this.xrLabel14.StylePriority.UseFont = false;
            // 
            // AbnormalSummaryFax
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupHeader1,
            this.GroupHeader2,
            this.GroupHeader3,
            this.DetailReport,
            this.DetailReport1,
            this.DetailReport2});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.AbnormalResultDataSource});
            this.DataSource = this.AbnormalResultDataSource;
            this.Margins = new DXMargins(27F, 26F, 130F, 56F);
            this.Parameters.AddRange(new Parameter[] {
            this.Address,
            this.Fax,
            this.Phone,
            this.Url,
            this.IsCritical,
            this.LabnamHeader,
            this.HeaderAddressAlign});
            this.SnapGridSize = 6F;
            this.Version = StringLookup.Get(19566);
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AbnormalResultDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
