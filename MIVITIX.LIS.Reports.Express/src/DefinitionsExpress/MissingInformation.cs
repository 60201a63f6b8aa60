/*
 * Builds a DevExpress report with two nested group headers and a hidden, zero-height detail band,
 * so every printed row comes from a group header or its sub bands. The constructor lays out all
 * bands, controls and parameters. SetLogo then fills the top-margin picture. The BeforePrint
 * handler feeds the required-fields subreport from the report's own DataSource. The report prints
 * nothing when that source is empty.
 */
using System.Drawing;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using Aoe;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.SubReports;
using MIVITIX.LIS.Reports.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using DevExpress.XtraReports.Parameters;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// Groups by client at level 1 with a page break after each client header, then by record
    /// inside it with the missing fields listed beneath each record.
    /// </summary>
    public class MissingInformation : XtraReport, ILogoSettable
    {
        private System.ComponentModel.IContainer components;
        private DetailBand detail;
        private TopMarginBand topMargin;
        private BottomMarginBand bottomMargin;
        private XRLabel companyInfoLabel;
        private XRLabel companyNameLabel;
        private XRPictureBox logo;
        private DevExpress.XtraReports.Parameters.Parameter reportParameter1;
        private DevExpress.XtraReports.Parameters.Parameter reportParameter2;
        private DevExpress.XtraReports.Parameters.Parameter reportParameter3;
        private DevExpress.XtraReports.Parameters.Parameter reportParameter4;
        private GroupHeaderBand clientGroupHeader;
        private XRLabel titleLabel;
        private XRPageInfo pageNumberInfo;
        private XRPageInfo printDateInfo;
        private XRLabel footerLabel;
        private XRLabel groupInfoLabel;
        private XRLabel groupSubtitleLabel;
        private XRLabel groupHeadingLabel;
        private SubBand columnHeadersSubBand;
        private XRTable columnHeadersTable;
        private XRTableRow columnHeadersRow;
        private XRTableCell columnHeaderCell1;
        private XRTableCell columnHeaderCell2;
        private XRTableCell columnHeaderCell3;
        /// <summary>
        /// Groups by two fields, the first descending and the second ascending. The second field is
        /// also the value passed to the subreport's parameter. KeepTogether keeps each record's
        /// table and its subreport sub band on one page where they fit.
        /// </summary>
        private GroupHeaderBand itemGroupHeader;
        private XRSubreport requiredInfoSubreport;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource;
        private XRTable itemTable;
        private XRTableRow itemRow1;
        private XRTableCell itemCell1;
        private XRTableCell itemCell2;
        private XRTableCell itemCell3;
        private XRTableRow itemRow2;
        private XRTableCell itemCell4;
        private XRTableCell itemCell5;
        private XRTableCell itemCell6;
        private SubBand requiredInfoSubBand;
        private XRLabel groupCaptionLabel;
        private XRLabel groupValueLabel;
        private DevExpress.XtraReports.Parameters.Parameter hiddenParameter1;
        private DevExpress.XtraReports.Parameters.Parameter hiddenParameter2;
        /// <summary>
        /// Its Name is ParameterNames.CompanyLogoAlignment, the key SetLogo looks up. Renaming it
        /// makes SetLogo fall back to a centered logo.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter logoAlignmentParameter;

        public MissingInformation()
        {
            // Creates the logo control and the parameters that SetLogo and the BeforePrint handler
            // use, so neither can run before this constructor completes.
            InitializeComponent();
        }

        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
            // The alignment is read on each call, so the parameter must be set before SetLogo for
            // it to take effect.
            logo.Image = (System.Drawing.Image)image;
            object parameter = Parameters[ParameterNames.CompanyLogoAlignment]?.Value;
            // Matches the parameter's text against the enum names; a missing parameter, null value
            // or any other text centers the logo.
            logo.ImageAlignment = parameter?.ToString() == XtraReportPositions.LogoPositionRight ?
                ImageAlignment.MiddleRight : (parameter?.ToString() == XtraReportPositions.LogoPositionLeft ?
                ImageAlignment.MiddleLeft : ImageAlignment.MiddleCenter);
        }

        /// <summary>
        /// Runs once before the whole report prints, not per group, so the subreport source is set
        /// a single time.
        /// </summary>
        private void XtraReport_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // InitializeComponent assigns objectDataSource, which only names the DTO type, as the
            // DataSource. Callers must replace it with the record sequence before printing.
            var missingInfo = DataSource as IEnumerable<MissingInformationRequiredInfoDTO>;
            // The subreport gets one flat list of every record's RequiredInfo; its parameter
            // binding on the same field as the second item group field is what narrows it to the
            // current record. A DataSource that is not this enumerable makes the cast null and
            // this line throws.
            requiredInfoSubreport.ReportSource.DataSource = missingInfo.SelectMany(m => m.RequiredInfo);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the object data source, so disposing it here releases that too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BeginInit/EndInit pairs bracket the setup of both tables, the data source and the
        /// report, so their settings are applied together once all properties are set. Every band
        /// joins the report through Bands.AddRange near the end. The group header with Level 1 is
        /// the outer group, and the item header is nested inside it. BeforePrint is attached last,
        /// so it fires only on reports built through this method.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            detail = new DetailBand();
            topMargin = new TopMarginBand();
            companyInfoLabel = new XRLabel();
            companyNameLabel = new XRLabel();
            logo = new XRPictureBox();
            titleLabel = new XRLabel();
            reportParameter1 = new DevExpress.XtraReports.Parameters.Parameter();
            bottomMargin = new BottomMarginBand();
            pageNumberInfo = new XRPageInfo();
            printDateInfo = new XRPageInfo();
            footerLabel = new XRLabel();
            reportParameter4 = new DevExpress.XtraReports.Parameters.Parameter();
            reportParameter2 = new DevExpress.XtraReports.Parameters.Parameter();
            reportParameter3 = new DevExpress.XtraReports.Parameters.Parameter();
            clientGroupHeader = new GroupHeaderBand();
            groupValueLabel = new XRLabel();
            groupCaptionLabel = new XRLabel();
            groupInfoLabel = new XRLabel();
            groupSubtitleLabel = new XRLabel();
            groupHeadingLabel = new XRLabel();
            columnHeadersSubBand = new SubBand();
            columnHeadersTable = new XRTable();
            columnHeadersRow = new XRTableRow();
            columnHeaderCell1 = new XRTableCell();
            columnHeaderCell2 = new XRTableCell();
            columnHeaderCell3 = new XRTableCell();
            itemGroupHeader = new GroupHeaderBand();
            itemTable = new XRTable();
            itemRow1 = new XRTableRow();
            itemCell1 = new XRTableCell();
            itemCell2 = new XRTableCell();
            itemCell3 = new XRTableCell();
            itemRow2 = new XRTableRow();
            itemCell4 = new XRTableCell();
            itemCell5 = new XRTableCell();
            itemCell6 = new XRTableCell();
            requiredInfoSubBand = new SubBand();
            requiredInfoSubreport = new XRSubreport();
            objectDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            hiddenParameter1 = new DevExpress.XtraReports.Parameters.Parameter();
            hiddenParameter2 = new DevExpress.XtraReports.Parameters.Parameter();
            logoAlignmentParameter = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)columnHeadersTable).BeginInit();
            ((System.ComponentModel.ISupportInitialize)itemTable).BeginInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();

            detail.HeightF = 0F;
            detail.Name = StringLookup.Get(5809);
            detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            detail.Visible = false;

            topMargin.Controls.AddRange(new XRControl[] { companyInfoLabel, companyNameLabel, logo, titleLabel });
            topMargin.HeightF = 116.3333F;
            topMargin.Name = StringLookup.Get(5822);
            topMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            topMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

            companyInfoLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891)) });
            companyInfoLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            companyInfoLabel.ForeColor = System.Drawing.Color.SteelBlue;
            companyInfoLabel.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 93.58334F);
            companyInfoLabel.Name = StringLookup.Get(5941);
            companyInfoLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            companyInfoLabel.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            companyInfoLabel.StylePriority.UseFont = false;
            companyInfoLabel.StylePriority.UseForeColor = false;
            companyInfoLabel.StylePriority.UseTextAlignment = false;
            companyInfoLabel.Text = StringLookup.Get(5960);
            companyInfoLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;

            companyNameLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891)) });
            companyNameLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            companyNameLabel.ForeColor = System.Drawing.Color.SteelBlue;
            companyNameLabel.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 78.37495F);
            companyNameLabel.Name = StringLookup.Get(6107);
            companyNameLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            companyNameLabel.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            companyNameLabel.StylePriority.UseFont = false;
            companyNameLabel.StylePriority.UseForeColor = false;
            companyNameLabel.StylePriority.UseTextAlignment = false;
            companyNameLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;

            logo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            logo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 28.33331F);
            logo.Name = StringLookup.Get(6126);
            logo.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            logo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            logo.StylePriority.UseBorders = false;

            titleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 16F);
            titleLabel.LocationFloat = new DevExpress.Utils.PointFloat(414.8473F, 68.08334F);
            titleLabel.Name = StringLookup.Get(6314);
            titleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            titleLabel.SizeF = new System.Drawing.SizeF(382.1527F, 38.24998F);
            titleLabel.StylePriority.UseFont = false;
            titleLabel.StylePriority.UseTextAlignment = false;
            titleLabel.Text = StringLookup.Get(56243);
            titleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;

            reportParameter1.Description = StringLookup.Get(2347);
            reportParameter1.Name = StringLookup.Get(2347);

            bottomMargin.Controls.AddRange(new XRControl[] { pageNumberInfo, printDateInfo, footerLabel });
            bottomMargin.HeightF = 56.20832F;
            bottomMargin.Name = StringLookup.Get(6380);
            bottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            bottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

            pageNumberInfo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            pageNumberInfo.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            pageNumberInfo.Name = StringLookup.Get(6405);
            pageNumberInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            pageNumberInfo.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            pageNumberInfo.StylePriority.UseFont = false;
            pageNumberInfo.StylePriority.UseTextAlignment = false;
            pageNumberInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            pageNumberInfo.TextFormatString = StringLookup.Get(6428);

            printDateInfo.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F);
            printDateInfo.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            printDateInfo.Name = StringLookup.Get(6459);
            printDateInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            printDateInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            printDateInfo.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            printDateInfo.StylePriority.UseFont = false;
            printDateInfo.StylePriority.UseTextAlignment = false;
            printDateInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            printDateInfo.TextFormatString = StringLookup.Get(6482);

            footerLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6539)) });
            footerLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 8F);
            footerLabel.ForeColor = System.Drawing.Color.SteelBlue;
            footerLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            footerLabel.Name = StringLookup.Get(6572);
            footerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            footerLabel.SizeF = new System.Drawing.SizeF(187.5F, 22.83331F);
            footerLabel.StylePriority.UseBackColor = false;
            footerLabel.StylePriority.UseFont = false;
            footerLabel.StylePriority.UseForeColor = false;
            footerLabel.StylePriority.UseTextAlignment = false;
            footerLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;

            reportParameter4.Description = StringLookup.Get(2380);
            reportParameter4.Name = StringLookup.Get(2380);
            reportParameter2.Description = StringLookup.Get(2373);
            reportParameter2.Name = StringLookup.Get(2373);
            reportParameter3.Description = StringLookup.Get(2362);
            reportParameter3.Name = StringLookup.Get(2362);

            clientGroupHeader.Controls.AddRange(new XRControl[] { groupValueLabel, groupCaptionLabel, groupInfoLabel, groupSubtitleLabel, groupHeadingLabel });
            clientGroupHeader.GroupFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(22950), XRColumnSortOrder.Ascending) });
            clientGroupHeader.HeightF = 84.24994F;
            clientGroupHeader.Level = 1;
            clientGroupHeader.Name = StringLookup.Get(6614);
            clientGroupHeader.PageBreak = PageBreak.AfterBand;
            clientGroupHeader.RepeatEveryPage = true;
            clientGroupHeader.SubBands.AddRange(new SubBand[] { columnHeadersSubBand });

            groupValueLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(56296)) });
            groupValueLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            groupValueLabel.LocationFloat = new DevExpress.Utils.PointFloat(370.0556F, 63.99997F);
            groupValueLabel.Name = StringLookup.Get(7016);
            groupValueLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            groupValueLabel.SizeF = new System.Drawing.SizeF(426.9444F, 20.24997F);
            groupValueLabel.StylePriority.UseFont = false;
            groupValueLabel.StylePriority.UseTextAlignment = false;
            groupValueLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;

            groupCaptionLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            groupCaptionLabel.LocationFloat = new DevExpress.Utils.PointFloat(370.0556F, 43.75F);
            groupCaptionLabel.Name = StringLookup.Get(7384);
            groupCaptionLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            groupCaptionLabel.SizeF = new System.Drawing.SizeF(426.9444F, 20.24997F);
            groupCaptionLabel.StylePriority.UseFont = false;
            groupCaptionLabel.StylePriority.UseTextAlignment = false;
            groupCaptionLabel.Text = StringLookup.Get(56389);
            groupCaptionLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;

            groupInfoLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(56510)) });
            groupInfoLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            groupInfoLabel.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 45.99997F);
            groupInfoLabel.Name = StringLookup.Get(6822);
            groupInfoLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            groupInfoLabel.SizeF = new System.Drawing.SizeF(347.3056F, 38.24997F);
            groupInfoLabel.StylePriority.UseFont = false;
            groupInfoLabel.StylePriority.UseTextAlignment = false;
            groupInfoLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

            groupSubtitleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12F, DevExpress.Drawing.DXFontStyle.Italic);
            groupSubtitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 22.99999F);
            groupSubtitleLabel.Name = StringLookup.Get(6778);
            groupSubtitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            groupSubtitleLabel.SizeF = new System.Drawing.SizeF(347.3055F, 23F);
            groupSubtitleLabel.StylePriority.UseFont = false;
            groupSubtitleLabel.StylePriority.UseTextAlignment = false;
            groupSubtitleLabel.Text = StringLookup.Get(6795);
            groupSubtitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

            groupHeadingLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 11F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            groupHeadingLabel.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 0F);
            groupHeadingLabel.Name = StringLookup.Get(6710);
            groupHeadingLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            groupHeadingLabel.SizeF = new System.Drawing.SizeF(347.3055F, 23F);
            groupHeadingLabel.StylePriority.UseFont = false;
            groupHeadingLabel.StylePriority.UseTextAlignment = false;
            groupHeadingLabel.Text = StringLookup.Get(6727);
            groupHeadingLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;

            columnHeadersSubBand.Controls.AddRange(new XRControl[] { columnHeadersTable });
            columnHeadersSubBand.HeightF = 43.12499F;
            columnHeadersSubBand.Name = StringLookup.Get(7570);

            columnHeadersTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            columnHeadersTable.Name = StringLookup.Get(7650);
            columnHeadersTable.Rows.AddRange(new XRTableRow[] { columnHeadersRow });
            columnHeadersTable.SizeF = new System.Drawing.SizeF(797F, 43.12499F);

            columnHeadersRow.Cells.AddRange(new XRTableCell[] { columnHeaderCell1, columnHeaderCell2, columnHeaderCell3 });
            columnHeadersRow.Name = StringLookup.Get(7667);
            columnHeadersRow.Weight = 0.8117645622702205D;

            columnHeaderCell1.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            columnHeaderCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            columnHeaderCell1.Multiline = true;
            columnHeaderCell1.Name = StringLookup.Get(7690);
            columnHeaderCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 4, 0, 100F);
            columnHeaderCell1.StylePriority.UseBackColor = false;
            columnHeaderCell1.StylePriority.UseFont = false;
            columnHeaderCell1.StylePriority.UsePadding = false;
            columnHeaderCell1.StylePriority.UseTextAlignment = false;
            columnHeaderCell1.Text = StringLookup.Get(56555);
            columnHeaderCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            columnHeaderCell1.Weight = 2.9494342471677575D;

            columnHeaderCell2.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            columnHeaderCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            columnHeaderCell2.Multiline = true;
            columnHeaderCell2.Name = StringLookup.Get(7724);
            columnHeaderCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 4, 0, 100F);
            columnHeaderCell2.StylePriority.UseBackColor = false;
            columnHeaderCell2.StylePriority.UseFont = false;
            columnHeaderCell2.StylePriority.UsePadding = false;
            columnHeaderCell2.StylePriority.UseTextAlignment = false;
            columnHeaderCell2.Text = StringLookup.Get(56610);
            columnHeaderCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            columnHeaderCell2.Weight = 2.7453291912186817D;

            columnHeaderCell3.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            columnHeaderCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            columnHeaderCell3.Multiline = true;
            columnHeaderCell3.Name = StringLookup.Get(7796);
            columnHeaderCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 4, 0, 100F);
            columnHeaderCell3.StylePriority.UseBackColor = false;
            columnHeaderCell3.StylePriority.UseFont = false;
            columnHeaderCell3.StylePriority.UsePadding = false;
            columnHeaderCell3.StylePriority.UseTextAlignment = false;
            columnHeaderCell3.Text = StringLookup.Get(56639);
            columnHeaderCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            columnHeaderCell3.Weight = 3.57874659765283D;

            itemGroupHeader.Controls.AddRange(new XRControl[] { itemTable });
            itemGroupHeader.GroupFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(56678), XRColumnSortOrder.Descending),
                new GroupField(StringLookup.Get(56709), XRColumnSortOrder.Ascending) });
            itemGroupHeader.HeightF = 39.58333F;
            itemGroupHeader.KeepTogether = true;
            itemGroupHeader.Name = StringLookup.Get(6897);
            itemGroupHeader.SubBands.AddRange(new SubBand[] { requiredInfoSubBand });

            itemTable.BorderColor = System.Drawing.Color.LightGray;
            itemTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
            itemTable.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9F);
            itemTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            itemTable.Name = StringLookup.Get(11484);
            itemTable.Rows.AddRange(new XRTableRow[] { itemRow1, itemRow2 });
            itemTable.SizeF = new System.Drawing.SizeF(796.9999F, 39.58333F);
            itemTable.StylePriority.UseBorderColor = false;
            itemTable.StylePriority.UseBorders = false;
            itemTable.StylePriority.UseFont = false;
            itemTable.StylePriority.UseTextAlignment = false;
            itemTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;

            itemRow1.Cells.AddRange(new XRTableCell[] { itemCell1, itemCell2, itemCell3 });
            itemRow1.Name = StringLookup.Get(11160);
            itemRow1.Weight = 1D;

            itemCell1.BorderColor = System.Drawing.Color.Silver;
            itemCell1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right;
            itemCell1.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(56736)) });
            itemCell1.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            itemCell1.Multiline = true;
            itemCell1.Name = StringLookup.Get(7972);
            itemCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            itemCell1.StylePriority.UseBorderColor = false;
            itemCell1.StylePriority.UseBorders = false;
            itemCell1.StylePriority.UseFont = false;
            itemCell1.Weight = 0.9541482699632089D;

            itemCell2.BorderColor = System.Drawing.Color.Silver;
            itemCell2.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            itemCell2.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(56777)) });
            itemCell2.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            itemCell2.Multiline = true;
            itemCell2.Name = StringLookup.Get(8026);
            itemCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            itemCell2.StylePriority.UseBorderColor = false;
            itemCell2.StylePriority.UseBorders = false;
            itemCell2.StylePriority.UseFont = false;
            itemCell2.Weight = 0.8881201291525547D;

            itemCell3.BorderColor = System.Drawing.Color.Silver;
            itemCell3.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right;
            itemCell3.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(56810)) });
            itemCell3.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            itemCell3.Multiline = true;
            itemCell3.Name = StringLookup.Get(8076);
            itemCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            itemCell3.StylePriority.UseBorderColor = false;
            itemCell3.StylePriority.UseBorders = false;
            itemCell3.StylePriority.UseFont = false;
            itemCell3.Weight = 1.1577316008842364D;

            itemRow2.Cells.AddRange(new XRTableCell[] { itemCell4, itemCell5, itemCell6 });
            itemRow2.Name = StringLookup.Get(11501);
            itemRow2.Weight = 1D;

            itemCell4.BorderColor = System.Drawing.Color.Silver;
            itemCell4.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            itemCell4.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(56867)) });
            itemCell4.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F);
            itemCell4.Multiline = true;
            itemCell4.Name = StringLookup.Get(8144);
            itemCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            itemCell4.StylePriority.UseBorderColor = false;
            itemCell4.StylePriority.UseBorders = false;
            itemCell4.StylePriority.UseFont = false;
            itemCell4.StylePriority.UsePadding = false;
            itemCell4.Weight = 0.9541482699632089D;

            itemCell5.BorderColor = System.Drawing.Color.Silver;
            itemCell5.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            itemCell5.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(56974)) });
            itemCell5.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F);
            itemCell5.Multiline = true;
            itemCell5.Name = StringLookup.Get(11732);
            itemCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            itemCell5.StylePriority.UseBorderColor = false;
            itemCell5.StylePriority.UseBorders = false;
            itemCell5.StylePriority.UseFont = false;
            itemCell5.StylePriority.UsePadding = false;
            itemCell5.Weight = 0.8881201291525547D;

            itemCell6.BorderColor = System.Drawing.Color.Silver;
            itemCell6.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            itemCell6.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(57007)) });
            itemCell6.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10F);
            itemCell6.Multiline = true;
            itemCell6.Name = StringLookup.Get(11759);
            itemCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            itemCell6.StylePriority.UseBorderColor = false;
            itemCell6.StylePriority.UseBorders = false;
            itemCell6.StylePriority.UseFont = false;
            itemCell6.StylePriority.UsePadding = false;
            itemCell6.Weight = 1.1577316008842364D;

            requiredInfoSubBand.Controls.AddRange(new XRControl[] { requiredInfoSubreport });
            requiredInfoSubBand.HeightF = 33.54174F;
            requiredInfoSubBand.Name = StringLookup.Get(7633);

            requiredInfoSubreport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            requiredInfoSubreport.Name = StringLookup.Get(57046);
            requiredInfoSubreport.ParameterBindings.Add(new ParameterBinding(StringLookup.Get(10458), null, StringLookup.Get(56709)));
            requiredInfoSubreport.ReportSource = new subMissingInformationRequiredFieldColumn();
            requiredInfoSubreport.SizeF = new System.Drawing.SizeF(796.9999F, 32.99999F);

            objectDataSource.DataSource = typeof(MissingInformationRequiredInfoDTO);
            objectDataSource.Name = StringLookup.Get(10978);

            hiddenParameter1.AllowNull = true;
            hiddenParameter1.Name = StringLookup.Get(21843);
            hiddenParameter1.Visible = false;

            hiddenParameter2.AllowNull = true;
            hiddenParameter2.Name = StringLookup.Get(21864);
            hiddenParameter2.Visible = false;

            logoAlignmentParameter.Description = StringLookup.Get(12954);
            logoAlignmentParameter.Name = ParameterNames.CompanyLogoAlignment;
            logoAlignmentParameter.ValueInfo = StringLookup.Get(2899);
            logoAlignmentParameter.Visible = false;

            Bands.AddRange(new Band[] { detail, topMargin, bottomMargin, clientGroupHeader, itemGroupHeader });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource });
            DataSource = objectDataSource;
            Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 116F, 56F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
                reportParameter1, reportParameter2, reportParameter3, reportParameter4,
                hiddenParameter1, hiddenParameter2, logoAlignmentParameter });
            ReportPrintOptions.PrintOnEmptyDataSource = false;
            SnapGridSize = 6F;
            Version = StringLookup.Get(14244);
            BeforePrint += new BeforePrintEventHandler(XtraReport_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)columnHeadersTable).EndInit();
            ((System.ComponentModel.ISupportInitialize)itemTable).EndInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
