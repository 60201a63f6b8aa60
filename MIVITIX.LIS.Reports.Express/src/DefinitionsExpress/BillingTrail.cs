/*
 * Lays out a DevExpress billing report bound to an ObjectDataSource typed as BalanceViewModel. A
 * top margin holds the logo and header labels, and a page header carries the column titles. A
 * group header is grouped on one field in ascending order, and a detail report band prints one
 * five-cell table row per record with a rich-text sub band beneath it. The code-behind keeps one
 * running cost sum in a field: the last detail cell's BeforePrint adds to it and the group
 * footer's BeforePrint clears it, so the sum depends on the report printing rows before their
 * footer. Callers place the logo through SetLogo from ILogoSettable.
 */
using DevExpress.XtraPrinting;
using System;
using DevExpress.Drawing;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using System.Drawing;//(SteelBlue);
using DevExpress.XtraReports.Parameters;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Utils;
using System.Collections.Generic;
using MIVITIX.LIS.Reports.Express.ViewModels.Billing;
using Aoe;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    #region BillingTrail
    public class BillingTrail : XtraReport, ILogoSettable
    {
        #region Constructor

        public BillingTrail()
        {
            // SetLogo uses picLogo and the logoAlignment parameter, which are created here, so it
            // only works after construction finishes.
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the logo image and aligns it from the hidden logoAlignment report parameter.
        /// </summary>
        public void SetLogo(DXImage image)
        {
            picLogo.Image = image;

            // A missing parameter or null value gives null here, which falls through to centre
            // alignment.
            var parameterValue = Parameters["logoAlignment"]?.Value?.ToString();

            // Only the exact lower-case strings "left" and "right" are matched; any other value
            // centres the logo.
            picLogo.ImageAlignment = parameterValue == "left"
                ? ImageAlignment.MiddleLeft
                : parameterValue == "right"
                    ? ImageAlignment.MiddleRight
                    : ImageAlignment.MiddleCenter;
        }

        #endregion

        #region Events

        /// <summary>
        /// Wired to xrTableCell85's BeforePrint but does nothing, so that cell keeps its
        /// expression-bound text.
        /// </summary>
        private void xrTableCell85_BeforePrint(object sender, CancelEventArgs e)
        {

        }
        /// <summary>
        /// Running cost sum for the current group, shared by the two handlers below; it is set back
        /// to zero whenever the group footer prints.
        /// </summary>
        double total = 0;
        /// <summary>
        /// The cast to XRLabel works because XRTableCell derives from XRLabel, and the only handler
        /// wired here is xrTableCell88's.
        /// </summary>
        private void xrTableCell88_BeforePrint(object sender, CancelEventArgs e)
        {

            // Adds this row's IndividualCost to the group's running sum and shows the sum so far,
            // rounded to 2 places. Example: rows 1.005, 2.5 show 1 (or 1.01) then 3.51. A null
            // IndividualCost converts to 0 and leaves the sum unchanged.
            total = total + Convert.ToDouble(((XRLabel)sender).Report.GetCurrentColumnValue("IndividualCost"));
            ((XRLabel)sender).Text = string.Format("{0}", Math.Round(total, 2));

        }
     

        private void xrTableCell88_BeforePrint_2(object sender, CancelEventArgs e)
        {
            // Wired to the group footer's BeforePrint, so the next account's running sum starts again
            // from zero. The footer prints once per group, so page breaks inside a group keep the
            // sum.
            total = 0;
        }

                #endregion

        #region Designer

        private IContainer components;
        /// <summary>
        /// Its height is zero, so the main detail band prints nothing and every row comes from
        /// detailReportBand.
        /// </summary>
        private DetailBand detailBand;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private XRLabel lblHeaderLower;
        private XRLabel lblHeaderUpper;
        private XRPictureBox picLogo;
        private Parameter reportParameter1;
        private Parameter reportParameter2;
        private Parameter reportParameter3;
        private Parameter reportParameter4;
        private GroupHeaderBand groupHeaderBand;
        private XRLabel lblTitle;
        private XRPageInfo pageInfoPages;
        private XRPageInfo pageInfoDate;
        private XRLabel lblFooter;
        private XRLabel lblGroupSubtitle;
        private XRLabel lblGroupTitle;
        private ObjectDataSource objectDataSource;
        private DetailReportBand detailReportBand;
        private DetailBand detailReportDetailBand;
        private XRTable detailTable;
        private XRTableRow detailRow;
        private XRTableCell detailCell1;
        private XRTableCell detailCell2;
        private XRTableCell detailCell3;
        private XRTableCell xrTableCell85;
        private CalculatedField calculatedField;
        /// <summary>
        /// Its text is replaced on every print by the running sum, so it has no Text or text
        /// binding of its own.
        /// </summary>
        private XRTableCell xrTableCell88;
        private PageHeaderBand pageHeaderBand;
        private XRTable headerTable;
        private XRTableRow headerRow;
        private XRTableCell headerCell1;
        private XRTableCell headerCell2;
        private XRTableCell headerCell3;
        private XRTableCell headerCell4;
        private XRTableCell headerCell5;
        private XRTableCell headerCell6;
        private GroupFooterBand groupFooterBand;
        private XRLine separatorLine;
        private SubBand subBand;
        private XRRichText richTextNotes;
        /// <summary>
        /// SetLogo looks this parameter up by the name "logoAlignment", so renaming it makes the
        /// lookup return null and the logo is centred.
        /// </summary>
        private Parameter paramLogoAlignment;

        /// <summary>
        /// The components container holds objectDataSource, so disposing the container releases the
        /// data source before the base report is disposed.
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
        /// The BeginInit and EndInit pairs wrap all property setting, so the tables, rich text,
        /// data source and report apply their settings together once every value is assigned.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BillingTrail));
            this.detailBand = new DetailBand();
            this.topMarginBand = new TopMarginBand();
            this.lblHeaderLower = new XRLabel();
            this.lblHeaderUpper = new XRLabel();
            this.picLogo = new XRPictureBox();
            this.lblTitle = new XRLabel();
            this.reportParameter1 = new Parameter();
            this.bottomMarginBand = new BottomMarginBand();
            this.pageInfoPages = new XRPageInfo();
            this.pageInfoDate = new XRPageInfo();
            this.lblFooter = new XRLabel();
            this.reportParameter4 = new Parameter();
            this.reportParameter2 = new Parameter();
            this.reportParameter3 = new Parameter();
            this.groupHeaderBand = new GroupHeaderBand();
            this.lblGroupSubtitle = new XRLabel();
            this.lblGroupTitle = new XRLabel();
            this.detailReportBand = new DetailReportBand();
            this.detailReportDetailBand = new DetailBand();
            this.detailTable = new XRTable();
            this.detailRow = new XRTableRow();
            this.detailCell1 = new XRTableCell();
            this.detailCell2 = new XRTableCell();
            this.detailCell3 = new XRTableCell();
            this.xrTableCell85 = new XRTableCell();
            this.xrTableCell88 = new XRTableCell();
            this.subBand = new SubBand();
            this.richTextNotes = new XRRichText();
            this.objectDataSource = new ObjectDataSource(this.components);
            this.calculatedField = new CalculatedField();
            this.pageHeaderBand = new PageHeaderBand();
            this.headerTable = new XRTable();
            this.headerRow = new XRTableRow();
            this.headerCell1 = new XRTableCell();
            this.headerCell2 = new XRTableCell();
            this.headerCell3 = new XRTableCell();
            this.headerCell4 = new XRTableCell();
            this.headerCell5 = new XRTableCell();
            this.headerCell6 = new XRTableCell();
            this.groupFooterBand = new GroupFooterBand();
            this.separatorLine = new XRLine();
            this.paramLogoAlignment = new Parameter();
            ((ISupportInitialize)(this.detailTable)).BeginInit();
            ((ISupportInitialize)(this.richTextNotes)).BeginInit();
            ((ISupportInitialize)(this.objectDataSource)).BeginInit();
            ((ISupportInitialize)(this.headerTable)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand
            // 
            this.detailBand.HeightF = 0F;
            this.detailBand.Name = StringLookup.Get(5809);
            this.detailBand.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.detailBand.TextAlignment = TextAlignment.TopLeft;
            // 
            // topMarginBand
            // 
            this.topMarginBand.Controls.AddRange(new XRControl[] {
            this.lblHeaderLower,
            this.lblHeaderUpper,
            this.picLogo,
            this.lblTitle});
            this.topMarginBand.HeightF = 136.125F;
            this.topMarginBand.Name = StringLookup.Get(5822);
            this.topMarginBand.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.topMarginBand.TextAlignment = TextAlignment.TopLeft;
            // 
            // lblHeaderLower
            // 
            this.lblHeaderLower.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.lblHeaderLower.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.lblHeaderLower.ForeColor = Color.SteelBlue;
            this.lblHeaderLower.LocationFloat = new PointFloat(3.999996F, 113.7917F);
            this.lblHeaderLower.Name = StringLookup.Get(5941);
            this.lblHeaderLower.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblHeaderLower.SizeF = new SizeF(347.3056F, 13.54166F);
            this.lblHeaderLower.StylePriority.UseFont = false;
            this.lblHeaderLower.StylePriority.UseForeColor = false;
            this.lblHeaderLower.StylePriority.UseTextAlignment = false;
            this.lblHeaderLower.Text = StringLookup.Get(5960);
            this.lblHeaderLower.TextAlignment = TextAlignment.TopCenter;
            // 
            // lblHeaderUpper
            // 
            this.lblHeaderUpper.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.lblHeaderUpper.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.lblHeaderUpper.ForeColor = Color.SteelBlue;
            this.lblHeaderUpper.LocationFloat = new PointFloat(3.999996F, 98.58331F);
            this.lblHeaderUpper.Name = StringLookup.Get(6107);
            this.lblHeaderUpper.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblHeaderUpper.SizeF = new SizeF(347.3056F, 15.20834F);
            this.lblHeaderUpper.StylePriority.UseFont = false;
            this.lblHeaderUpper.StylePriority.UseForeColor = false;
            this.lblHeaderUpper.StylePriority.UseTextAlignment = false;
            this.lblHeaderUpper.TextAlignment = TextAlignment.TopCenter;
            // 
            // picLogo
            // 
            this.picLogo.Borders = BorderSide.None;
            this.picLogo.LocationFloat = new PointFloat(0F, 48.54167F);
            this.picLogo.Name = StringLookup.Get(6126);
            this.picLogo.SizeF = new SizeF(370.0556F, 50F);
            this.picLogo.Sizing = ImageSizeMode.Squeeze;
            this.picLogo.StylePriority.UseBorders = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new DXFont(StringLookup.Get(5930), 16F, DXFontStyle.Bold);
            this.lblTitle.LocationFloat = new PointFloat(388.8056F, 81.62502F);
            this.lblTitle.Name = StringLookup.Get(6314);
            this.lblTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblTitle.SizeF = new SizeF(408.1944F, 38.24998F);
            this.lblTitle.StylePriority.UseFont = false;
            this.lblTitle.StylePriority.UseTextAlignment = false;
            this.lblTitle.Text = StringLookup.Get(14276);
            this.lblTitle.TextAlignment = TextAlignment.MiddleRight;
            // 
            // reportParameter1
            // 
            this.reportParameter1.Description = StringLookup.Get(2347);
            this.reportParameter1.Name = StringLookup.Get(2347);
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new XRControl[] {
            this.pageInfoPages,
            this.pageInfoDate,
            this.lblFooter});
            this.bottomMarginBand.HeightF = 61.41663F;
            this.bottomMarginBand.Name = StringLookup.Get(6380);
            this.bottomMarginBand.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMarginBand.TextAlignment = TextAlignment.TopLeft;
            // 
            // pageInfoPages
            // 
            this.pageInfoPages.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.pageInfoPages.LocationFloat = new PointFloat(621.9584F, 3.999964F);
            this.pageInfoPages.Name = StringLookup.Get(6405);
            this.pageInfoPages.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoPages.SizeF = new SizeF(175.0415F, 18.83335F);
            this.pageInfoPages.StylePriority.UseFont = false;
            this.pageInfoPages.StylePriority.UseTextAlignment = false;
            this.pageInfoPages.TextAlignment = TextAlignment.TopRight;
            this.pageInfoPages.TextFormatString = StringLookup.Get(6428);
            // 
            // pageInfoDate
            // 
            this.pageInfoDate.Font = new DXFont(StringLookup.Get(5930), 9.75F);
            this.pageInfoDate.LocationFloat = new PointFloat(304.2166F, 3.999964F);
            this.pageInfoDate.Name = StringLookup.Get(6459);
            this.pageInfoDate.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoDate.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.pageInfoDate.SizeF = new SizeF(216.6667F, 22.83331F);
            this.pageInfoDate.StylePriority.UseFont = false;
            this.pageInfoDate.StylePriority.UseTextAlignment = false;
            this.pageInfoDate.TextAlignment = TextAlignment.MiddleCenter;
            this.pageInfoDate.TextFormatString = StringLookup.Get(6482);
            // 
            // lblFooter
            // 
            this.lblFooter.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539))});
            this.lblFooter.Font = new DXFont(StringLookup.Get(5930), 8F);
            this.lblFooter.ForeColor = Color.SteelBlue;
            this.lblFooter.LocationFloat = new PointFloat(1.589457E-05F, 0F);
            this.lblFooter.Name = StringLookup.Get(6572);
            this.lblFooter.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblFooter.SizeF = new SizeF(236.4583F, 22.83331F);
            this.lblFooter.StylePriority.UseBackColor = false;
            this.lblFooter.StylePriority.UseFont = false;
            this.lblFooter.StylePriority.UseForeColor = false;
            this.lblFooter.StylePriority.UseTextAlignment = false;
            this.lblFooter.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // reportParameter4
            // 
            this.reportParameter4.Description = StringLookup.Get(2380);
            this.reportParameter4.Name = StringLookup.Get(2380);
            // 
            // reportParameter2
            // 
            this.reportParameter2.Description = StringLookup.Get(2373);
            this.reportParameter2.Name = StringLookup.Get(2373);
            // 
            // reportParameter3
            // 
            this.reportParameter3.Description = StringLookup.Get(2362);
            this.reportParameter3.Name = StringLookup.Get(2362);
            // 
            // groupHeaderBand
            // 
            this.groupHeaderBand.Controls.AddRange(new XRControl[] {
            this.lblGroupSubtitle,
            this.lblGroupTitle});
            this.groupHeaderBand.GroupFields.AddRange(new GroupField[] {
            new GroupField(StringLookup.Get(14303), XRColumnSortOrder.Ascending)});
            this.groupHeaderBand.HeightF = 33F;
            this.groupHeaderBand.KeepTogether = true;
            this.groupHeaderBand.Name = StringLookup.Get(6897);
            this.groupHeaderBand.RepeatEveryPage = true;
            this.groupFooterBand.BeforePrint += new BeforePrintEventHandler(this.xrTableCell88_BeforePrint_2);
            // 
            // lblGroupSubtitle
            // 
            this.lblGroupSubtitle.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(14348))});
            this.lblGroupSubtitle.Font = new DXFont(StringLookup.Get(5930), 7F, DXFontStyle.Italic);
            this.lblGroupSubtitle.LocationFloat = new PointFloat(3.999996F, 20F);
            this.lblGroupSubtitle.Name = StringLookup.Get(6822);
            this.lblGroupSubtitle.Padding = new PaddingInfo(2, 2, 1, 0, 100F);
            this.lblGroupSubtitle.SizeF = new SizeF(384.375F, 13F);
            this.lblGroupSubtitle.StylePriority.UseFont = false;
            this.lblGroupSubtitle.StylePriority.UsePadding = false;
            this.lblGroupSubtitle.StylePriority.UseTextAlignment = false;
            this.lblGroupSubtitle.Text = StringLookup.Get(6822);
            this.lblGroupSubtitle.TextAlignment = TextAlignment.TopLeft;
            // 
            // lblGroupTitle
            // 
            this.lblGroupTitle.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(14387))});
            this.lblGroupTitle.Font = new DXFont(StringLookup.Get(5930), 10F, DXFontStyle.Italic);
            this.lblGroupTitle.LocationFloat = new PointFloat(3.999996F, 0F);
            this.lblGroupTitle.Name = StringLookup.Get(6778);
            this.lblGroupTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblGroupTitle.SizeF = new SizeF(384.375F, 20F);
            this.lblGroupTitle.StylePriority.UseFont = false;
            this.lblGroupTitle.StylePriority.UseTextAlignment = false;
            this.lblGroupTitle.Text = StringLookup.Get(6778);
            this.lblGroupTitle.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // detailReportBand
            // 
            this.detailReportBand.Bands.AddRange(new Band[] {
            this.detailReportDetailBand});
            this.detailReportBand.DataMember = StringLookup.Get(14412);
            this.detailReportBand.DataSource = this.objectDataSource;
            this.detailReportBand.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14437), StringLookup.Get(14456)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14594), StringLookup.Get(14613)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(14757))});
            this.detailReportBand.Level = 0;
            this.detailReportBand.Name = StringLookup.Get(8227);
            // 
            // detailReportDetailBand
            // 
            this.detailReportDetailBand.Controls.AddRange(new XRControl[] {
            this.detailTable});
            this.detailReportDetailBand.HeightF = 20.83333F;
            this.detailReportDetailBand.KeepTogether = true;
            this.detailReportDetailBand.Name = StringLookup.Get(8252);
            this.detailReportDetailBand.SubBands.AddRange(new SubBand[] {
            this.subBand});
            // 
            // detailTable
            // 
            this.detailTable.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.detailTable.LocationFloat = new PointFloat(141.1666F, 0F);
            this.detailTable.Name = StringLookup.Get(11484);
            this.detailTable.Rows.AddRange(new XRTableRow[] {
            this.detailRow});
            this.detailTable.SizeF = new SizeF(655.8332F, 20F);
            this.detailTable.StylePriority.UseFont = false;
            this.detailTable.StylePriority.UseTextAlignment = false;
            this.detailTable.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // detailRow
            // 
            this.detailRow.Cells.AddRange(new XRTableCell[] {
            this.detailCell1,
            this.detailCell2,
            this.detailCell3,
            this.xrTableCell85,
            this.xrTableCell88});
            this.detailRow.Name = StringLookup.Get(11160);
            this.detailRow.Weight = 11.5D;
            // 
            // detailCell1
            // 
            this.detailCell1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(14889)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(14902))});
            this.detailCell1.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.detailCell1.Name = StringLookup.Get(11732);
            this.detailCell1.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.detailCell1.StylePriority.UseFont = false;
            this.detailCell1.StylePriority.UsePadding = false;
            this.detailCell1.Text = StringLookup.Get(11732);
            this.detailCell1.Weight = 1.0309278350515463D;
            // 
            // detailCell2
            // 
            this.detailCell2.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15007)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(14902))});
            this.detailCell2.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.detailCell2.Name = StringLookup.Get(11759);
            this.detailCell2.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.detailCell2.StylePriority.UseFont = false;
            this.detailCell2.StylePriority.UsePadding = false;
            this.detailCell2.Text = StringLookup.Get(11759);
            this.detailCell2.Weight = 1.0309278350515463D;
            // 
            // detailCell3
            // 
            this.detailCell3.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(10782)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(14902))});
            this.detailCell3.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.detailCell3.Name = StringLookup.Get(12719);
            this.detailCell3.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.detailCell3.StylePriority.UseFont = false;
            this.detailCell3.StylePriority.UsePadding = false;
            this.detailCell3.Text = StringLookup.Get(12719);
            this.detailCell3.Weight = 1.0309278350515463D;
            // 
            // xrTableCell85
            // 
            this.xrTableCell85.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(15042)),
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(14902))});
            this.xrTableCell85.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell85.Name = StringLookup.Get(12746);
            this.xrTableCell85.Padding = new PaddingInfo(2, 3, 0, 0, 100F);
            this.xrTableCell85.StylePriority.UseFont = false;
            this.xrTableCell85.StylePriority.UsePadding = false;
            this.xrTableCell85.StylePriority.UseTextAlignment = false;
            this.xrTableCell85.Text = StringLookup.Get(12746);
            this.xrTableCell85.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell85.Weight = 1.0309278350515463D;
            this.xrTableCell85.BeforePrint += new BeforePrintEventHandler(this.xrTableCell85_BeforePrint);
            // 
            // xrTableCell88
            // 
            this.xrTableCell88.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(14738), StringLookup.Get(14902))});
            this.xrTableCell88.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.xrTableCell88.Name = StringLookup.Get(7690);
            this.xrTableCell88.Padding = new PaddingInfo(2, 3, 0, 0, 100F);
            this.xrTableCell88.StylePriority.UseFont = false;
            this.xrTableCell88.StylePriority.UsePadding = false;
            this.xrTableCell88.StylePriority.UseTextAlignment = false;
            this.xrTableCell88.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell88.Weight = 1.0309278350515463D;
            this.xrTableCell88.BeforePrint += new BeforePrintEventHandler(this.xrTableCell88_BeforePrint);
            // 
            // subBand
            // 
            this.subBand.Controls.AddRange(new XRControl[] {
            this.richTextNotes});
            this.subBand.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(7472), StringLookup.Get(15069))});
            this.subBand.HeightF = 23F;
            this.subBand.Name = StringLookup.Get(15148);
            // 
            // richTextNotes
            // 
            this.richTextNotes.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(10202), StringLookup.Get(15179))});
            this.richTextNotes.Font = new DXFont(StringLookup.Get(10242), 9.75F);
            this.richTextNotes.LocationFloat = new PointFloat(141.1666F, 0F);
            this.richTextNotes.Name = StringLookup.Get(11394);
            this.richTextNotes.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.richTextNotes.SerializableRtfString = resources.GetString(StringLookup.Get(11417));
            this.richTextNotes.SizeF = new SizeF(655.8331F, 23F);
            // 
            // objectDataSource
            // 
            this.objectDataSource.DataSource = typeof(BalanceViewModel);
            this.objectDataSource.Name = StringLookup.Get(10978);
            // 
            // calculatedField
            // 
            this.calculatedField.DataMember = StringLookup.Get(14412);
            this.calculatedField.Name = StringLookup.Get(15198);
            // 
            // pageHeaderBand
            // 
            this.pageHeaderBand.Controls.AddRange(new XRControl[] {
            this.headerTable});
            this.pageHeaderBand.HeightF = 25F;
            this.pageHeaderBand.Name = StringLookup.Get(13682);
            // 
            // headerTable
            // 
            this.headerTable.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.headerTable.LocationFloat = new PointFloat(9.536743E-06F, 0F);
            this.headerTable.Name = StringLookup.Get(7874);
            this.headerTable.Rows.AddRange(new XRTableRow[] {
            this.headerRow});
            this.headerTable.SizeF = new SizeF(796.9999F, 25F);
            this.headerTable.StylePriority.UseFont = false;
            this.headerTable.StylePriority.UseTextAlignment = false;
            this.headerTable.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // headerRow
            // 
            this.headerRow.Cells.AddRange(new XRTableCell[] {
            this.headerCell1,
            this.headerCell2,
            this.headerCell3,
            this.headerCell4,
            this.headerCell5,
            this.headerCell6});
            this.headerRow.Name = StringLookup.Get(7891);
            this.headerRow.Weight = 11.5D;
            // 
            // headerCell1
            // 
            this.headerCell1.BackColor = Color.FromArgb(189, 217, 247);
            this.headerCell1.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.headerCell1.Name = StringLookup.Get(12927);
            this.headerCell1.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.headerCell1.StylePriority.UseBackColor = false;
            this.headerCell1.StylePriority.UseFont = false;
            this.headerCell1.StylePriority.UsePadding = false;
            this.headerCell1.Text = StringLookup.Get(15231);
            this.headerCell1.Weight = 1.1095246326340475D;
            // 
            // headerCell2
            // 
            this.headerCell2.BackColor = Color.FromArgb(189, 217, 247);
            this.headerCell2.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.headerCell2.Name = StringLookup.Get(7972);
            this.headerCell2.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.headerCell2.StylePriority.UseBackColor = false;
            this.headerCell2.StylePriority.UseFont = false;
            this.headerCell2.StylePriority.UsePadding = false;
            this.headerCell2.Text = StringLookup.Get(15246);
            this.headerCell2.Weight = 1.0309278350515463D;
            // 
            // headerCell3
            // 
            this.headerCell3.BackColor = Color.FromArgb(189, 217, 247);
            this.headerCell3.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.headerCell3.Name = StringLookup.Get(8026);
            this.headerCell3.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.headerCell3.StylePriority.UseBackColor = false;
            this.headerCell3.StylePriority.UseFont = false;
            this.headerCell3.StylePriority.UsePadding = false;
            this.headerCell3.Text = StringLookup.Get(15255);
            this.headerCell3.Weight = 1.0309278350515463D;
            // 
            // headerCell4
            // 
            this.headerCell4.BackColor = Color.FromArgb(189, 217, 247);
            this.headerCell4.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.headerCell4.Name = StringLookup.Get(8076);
            this.headerCell4.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.headerCell4.StylePriority.UseBackColor = false;
            this.headerCell4.StylePriority.UseFont = false;
            this.headerCell4.StylePriority.UsePadding = false;
            this.headerCell4.Text = StringLookup.Get(15288);
            this.headerCell4.Weight = 1.0309278350515463D;
            // 
            // headerCell5
            // 
            this.headerCell5.BackColor = Color.FromArgb(189, 217, 247);
            this.headerCell5.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.headerCell5.Name = StringLookup.Get(8144);
            this.headerCell5.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            this.headerCell5.StylePriority.UseBackColor = false;
            this.headerCell5.StylePriority.UseFont = false;
            this.headerCell5.StylePriority.UsePadding = false;
            this.headerCell5.StylePriority.UseTextAlignment = false;
            this.headerCell5.Text = StringLookup.Get(15317);
            this.headerCell5.TextAlignment = TextAlignment.MiddleRight;
            this.headerCell5.Weight = 1.0309278350515463D;
            // 
            // headerCell6
            // 
            this.headerCell6.BackColor = Color.FromArgb(189, 217, 247);
            this.headerCell6.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.headerCell6.Name = StringLookup.Get(11786);
            this.headerCell6.Padding = new PaddingInfo(3, 3, 0, 0, 100F);
            this.headerCell6.StylePriority.UseBackColor = false;
            this.headerCell6.StylePriority.UseFont = false;
            this.headerCell6.StylePriority.UsePadding = false;
            this.headerCell6.StylePriority.UseTextAlignment = false;
            this.headerCell6.Text = StringLookup.Get(15330);
            this.headerCell6.TextAlignment = TextAlignment.MiddleRight;
            this.headerCell6.Weight = 1.0309278350515463D;
            // 
            // groupFooterBand
            // 
            this.groupFooterBand.Controls.AddRange(new XRControl[] {
            this.separatorLine});
            this.groupFooterBand.HeightF = 10.41667F;
            this.groupFooterBand.Name = StringLookup.Get(11013);
            // 
            // separatorLine
            // 
            this.separatorLine.ForeColor = Color.DarkGray;
            this.separatorLine.LocationFloat = new PointFloat(1.589457E-05F, 0F);
            this.separatorLine.Name = StringLookup.Get(6639);
            this.separatorLine.SizeF = new SizeF(797F, 10.41667F);
            this.separatorLine.StylePriority.UseForeColor = false;
            // 
            // paramLogoAlignment
            // 
            this.paramLogoAlignment.Description = "logoAlignment";
            this.paramLogoAlignment.Name = "logoAlignment";
            this.paramLogoAlignment.ValueInfo = StringLookup.Get(2899);
            this.paramLogoAlignment.Visible = false;
            // 
            // BillingTrail
            // 
            this.Bands.AddRange(new Band[] {
            this.detailBand,
            this.topMarginBand,
            this.bottomMarginBand,
            this.groupHeaderBand,
            this.detailReportBand,
            this.pageHeaderBand,
            this.groupFooterBand});
            this.CalculatedFields.AddRange(new CalculatedField[] {
            this.calculatedField});
            this.ComponentStorage.AddRange(new IComponent[] {
            this.objectDataSource});
            this.DataSource = this.objectDataSource;
            this.Margins = new DXMargins(27F, 26F, 136F, 61F);
            this.Parameters.AddRange(new Parameter[] {
            this.reportParameter1,
            this.reportParameter2,
            this.reportParameter3,
            this.reportParameter4,
            this.paramLogoAlignment});
            this.SnapGridSize = 6F;
            this.Version = StringLookup.Get(14244);
            ((ISupportInitialize)(this.detailTable)).EndInit();
            ((ISupportInitialize)(this.richTextNotes)).EndInit();
            ((ISupportInitialize)(this.objectDataSource)).EndInit();
            ((ISupportInitialize)(this.headerTable)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }

        #endregion



    }
    #endregion



}
