/*
 * Builds a DevExpress rejection notice from MissingInformationViewModel rows. A new page starts
 * after each client header, each accession number gets a summary table, and a band below that
 * holds three side-by-side subreport columns. The Detail band is hidden with zero height, so all
 * visible content comes from the group headers and the margin bands. Before printing, the report
 * splits every row's Result by rejection level and gives one level to each column subreport, which
 * filters by the AccessionNumber passed through its parameter binding. SetLogo places an image in
 * the top margin and aligns it by the hidden LogoPositions parameter.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Aoe;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraPrinting;
using DevExpress.Drawing;
using DevExpress.DataAccess.ObjectBinding;
using MIVITIX.LIS.Reports.Express.ViewModels.MissingInformation;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.SubReports;
using DevExpress.XtraReports.UI;
using RejectionLevel = MIVITIX.Core.DataTransferObjects.Billing.Enums.RejectionLevel;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// Rejection notice grouped by client, then by accession number. The logo can be set from
    /// outside through ILogoSettable.
    /// </summary>
    public class RejectionReport : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        public RejectionReport() =>InitializeComponent();
        /// <summary>
        /// With the designer default LeftTop in the LogoPositions parameter, the logo is aligned
        /// MiddleLeft. Because Sizing is Squeeze, a large image is shrunk to fit the 370 by 50 box.
        /// </summary>
        public void SetLogo(DXImage image)
        {
            // The logo control takes a System.Drawing.Image, so the DXImage has to be converted
            // before it is assigned.
            xrl_Logo.Image = (System.Drawing.Image)image;
            // The parameter value is matched as text against the LogoPositions member names. A
            // missing or unrecognised value, including null, falls through to MiddleCenter.
            var imagePosition = (Parameters[nameof(LogoPositions)]?.Value?.ToString()) switch
            {
                nameof(LogoPositions.LeftTop) => ImageAlignment.MiddleLeft,
                nameof(LogoPositions.RightTop) => ImageAlignment.MiddleRight,
                _ => ImageAlignment.MiddleCenter
            };

            xrl_Logo.ImageAlignment = imagePosition;
        }

        private void RejectionReport_BeforePrint(object sender, CancelEventArgs e)
        {
            // This runs before the report renders, so every column subreport has its data before
            // any group prints.
            var viewModels = DataSource as IEnumerable<MissingInformationViewModel>;
            // The as-cast gives null for anything other than a sequence of
            // MissingInformationViewModel, so DataSource must hold such a sequence by now. The
            // designer's objectDataSource1 only supplies the schema.
            var results = viewModels.Select(s => s.Result).ToList();
            // A result whose Level is none of the three values reaches no column. For example,
            // levels Required, Supporting, Required give two required results, one supporting
            // result and an empty individual array.
            var requiredRejectionResults = results.Where(s => s.Level == RejectionLevel.Required).ToArray();
            var individualRejectionResults = results.Where(s => s.Level == RejectionLevel.Individual).ToArray();
            var supportingRejectionResults = results.Where(s => s.Level == RejectionLevel.Supporting).ToArray();
            // Each column gets every result of one rejection level, not only the current order's.
            // The AccessionNumberParameter binding on each subreport narrows the list to the order
            // being printed.
            xrSubreportLineItem.ReportSource.DataSource = requiredRejectionResults;
            // From left to right, the columns show Required at x=0, Individual at about x=267 and
            // Supporting at about x=525, whatever the subreport names suggest.
            xrSubreportSupportTable.ReportSource.DataSource = individualRejectionResults;
            xrSubreportGroupTitles.ReportSource.DataSource = supportingRejectionResults;
        }

        /// <summary>
        /// Releases the components container that the designer code fills.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path releases the container, which holds objectDataSource1.
            // base.Dispose runs in either case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The TopMargin and BottomMargin band heights equal the top and bottom Margins (129.875
        /// and 56.20832). The header and footer controls sit inside those margins, so changing one
        /// height without the other clips them or leaves a gap.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Detail = new DetailBand();
            TopMargin = new TopMarginBand();
            xrLabelSubtitle = new XRLabel();
            xrLabelHeaderNote = new XRLabel();
            xrLabelHeaderInfo = new XRLabel();
            xrl_Logo = new XRPictureBox();
            xrLabelTitle = new XRLabel();
            parameter1 = new DevExpress.XtraReports.Parameters.Parameter();
            BottomMargin = new BottomMarginBand();
            xrPageInfoPageNumber = new XRPageInfo();
            xrPageInfoDateTime = new XRPageInfo();
            xrLabelFooter = new XRLabel();
            parameter4 = new DevExpress.XtraReports.Parameters.Parameter();
            parameter2 = new DevExpress.XtraReports.Parameters.Parameter();
            parameter3 = new DevExpress.XtraReports.Parameters.Parameter();
            groupHeaderTitle = new GroupHeaderBand();
            xrLabelGroupDetail2 = new XRLabel();
            xrLabelGroupDetail1 = new XRLabel();
            xrLabelGroupLine3 = new XRLabel();
            xrLabelGroupLine2 = new XRLabel();
            xrLabelGroupLine1 = new XRLabel();
            groupHeaderSummary = new GroupHeaderBand();
            xrTableSummary = new XRTable();
            xrTableRow1 = new XRTableRow();
            xrTableCell1 = new XRTableCell();
            xrTableCell2 = new XRTableCell();
            xrTableRow2 = new XRTableRow();
            xrTableCell4 = new XRTableCell();
            xrTableCell5 = new XRTableCell();
            xrTableCell6 = new XRTableCell();
            xrTableRow3 = new XRTableRow();
            xrTableCell7 = new XRTableCell();
            xrTableCell8 = new XRTableCell();
            xrTableCell9 = new XRTableCell();
            groupHeaderSubreports = new GroupHeaderBand();
            xrSubreportGroupTitles = new XRSubreport();
            xrSubreportSupportTable = new XRSubreport();
            xrSubreportLineItem = new XRSubreport();
            logoPositionsParameter = new DevExpress.XtraReports.Parameters.Parameter();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            xrTableCell3 = new XRTableCell();
            ((ISupportInitialize)xrTableSummary).BeginInit();
            ((ISupportInitialize)objectDataSource1).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            Detail.HeightF = 0F;
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = TextAlignment.TopLeft;
            Detail.Visible = false;
            // 
            // TopMargin
            // 
            TopMargin.Controls.AddRange(new XRControl[] {
                xrLabelSubtitle,
                xrLabelHeaderNote,
                xrLabelHeaderInfo,
                xrl_Logo,
                xrLabelTitle});
            TopMargin.HeightF = 129.875F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabelSubtitle
            // 
            xrLabelSubtitle.Font = new DXFont("Arial", 10F, DXFontStyle.Bold);
            xrLabelSubtitle.LocationFloat = new DevExpress.Utils.PointFloat(482.9723F, 86.79166F);
            xrLabelSubtitle.Name = "xrLabelSubtitle";
            xrLabelSubtitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelSubtitle.SizeF = new SizeF(304.0278F, 18F);
            xrLabelSubtitle.StylePriority.UseFont = false;
            xrLabelSubtitle.StylePriority.UseTextAlignment = false;
            xrLabelSubtitle.Text = "Missing Information";
            xrLabelSubtitle.TextAlignment = TextAlignment.TopRight;
            // 
            // xrLabelHeaderNote
            // 
            xrLabelHeaderNote.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Visible", "!IsNullOrEmpty(?parameter1)")});
            xrLabelHeaderNote.Font = new DXFont("Arial", 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            xrLabelHeaderNote.ForeColor = Color.SteelBlue;
            xrLabelHeaderNote.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 113.7917F);
            xrLabelHeaderNote.Name = "xrLabelHeaderNote";
            xrLabelHeaderNote.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelHeaderNote.SizeF = new SizeF(347.3056F, 13.54166F);
            xrLabelHeaderNote.StylePriority.UseFont = false;
            xrLabelHeaderNote.StylePriority.UseForeColor = false;
            xrLabelHeaderNote.StylePriority.UseTextAlignment = false;
            xrLabelHeaderNote.Text = "Generated report";
            xrLabelHeaderNote.TextAlignment = TextAlignment.TopCenter;
            // 
            // xrLabelHeaderInfo
            // 
            xrLabelHeaderInfo.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "?parameter1"),
                new ExpressionBinding("BeforePrint", "Visible", "!IsNullOrEmpty(?parameter1)")});
            xrLabelHeaderInfo.Font = new DXFont("Arial", 7F, DXFontStyle.Bold | DXFontStyle.Italic);
            xrLabelHeaderInfo.ForeColor = Color.SteelBlue;
            xrLabelHeaderInfo.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 98.58331F);
            xrLabelHeaderInfo.Name = "xrLabelHeaderInfo";
            xrLabelHeaderInfo.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelHeaderInfo.SizeF = new SizeF(347.3056F, 15.20834F);
            xrLabelHeaderInfo.StylePriority.UseFont = false;
            xrLabelHeaderInfo.StylePriority.UseForeColor = false;
            xrLabelHeaderInfo.StylePriority.UseTextAlignment = false;
            xrLabelHeaderInfo.TextAlignment = TextAlignment.TopCenter;
            // 
            // xrl_Logo
            // 
            xrl_Logo.Borders = BorderSide.None;
            xrl_Logo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 48.54167F);
            xrl_Logo.Name = "xrl_Logo";
            xrl_Logo.SizeF = new SizeF(370.0556F, 50F);
            xrl_Logo.Sizing = ImageSizeMode.Squeeze;
            xrl_Logo.StylePriority.UseBorders = false;
            // 
            // xrLabelTitle
            // 
            xrLabelTitle.Font = new DXFont("Arial", 22F, DXFontStyle.Bold);
            xrLabelTitle.LocationFloat = new DevExpress.Utils.PointFloat(482.9723F, 48.54167F);
            xrLabelTitle.Name = "xrLabelTitle";
            xrLabelTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelTitle.SizeF = new SizeF(304.0277F, 38.24998F);
            xrLabelTitle.StylePriority.UseFont = false;
            xrLabelTitle.StylePriority.UseTextAlignment = false;
            xrLabelTitle.Text = "Rejection Report";
            xrLabelTitle.TextAlignment = TextAlignment.TopRight;
            // 
            // parameter1
            // 
            parameter1.Description = "parameter1";
            parameter1.Name = "parameter1";
            // 
            // BottomMargin
            // 
            BottomMargin.Controls.AddRange(new XRControl[] {
                xrPageInfoPageNumber,
                xrPageInfoDateTime,
                xrLabelFooter});
            BottomMargin.HeightF = 56.20832F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrPageInfoPageNumber
            // 
            xrPageInfoPageNumber.Font = new DXFont("Arial", 9F);
            xrPageInfoPageNumber.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 0F);
            xrPageInfoPageNumber.Name = "xrPageInfoPageNumber";
            xrPageInfoPageNumber.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfoPageNumber.SizeF = new SizeF(143.7915F, 18.83335F);
            xrPageInfoPageNumber.StylePriority.UseFont = false;
            xrPageInfoPageNumber.StylePriority.UseTextAlignment = false;
            xrPageInfoPageNumber.TextAlignment = TextAlignment.TopRight;
            xrPageInfoPageNumber.TextFormatString = "Page {0} of {1}";
            // 
            // xrPageInfoDateTime
            // 
            xrPageInfoDateTime.Font = new DXFont("Arial", 9.75F);
            xrPageInfoDateTime.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            xrPageInfoDateTime.Name = "xrPageInfoDateTime";
            xrPageInfoDateTime.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfoDateTime.PageInfo = PageInfo.DateTime;
            xrPageInfoDateTime.SizeF = new SizeF(179.9995F, 22.83331F);
            xrPageInfoDateTime.StylePriority.UseFont = false;
            xrPageInfoDateTime.StylePriority.UseTextAlignment = false;
            xrPageInfoDateTime.TextAlignment = TextAlignment.MiddleCenter;
            xrPageInfoDateTime.TextFormatString = "{0:MM/dd/yyyy}";
            // 
            // xrLabelFooter
            // 
            xrLabelFooter.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "?parameter2")});
            xrLabelFooter.Font = new DXFont("Arial", 8F);
            xrLabelFooter.ForeColor = Color.SteelBlue;
            xrLabelFooter.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            xrLabelFooter.Name = "xrLabelFooter";
            xrLabelFooter.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelFooter.SizeF = new SizeF(187.5F, 22.83331F);
            xrLabelFooter.StylePriority.UseBackColor = false;
            xrLabelFooter.StylePriority.UseFont = false;
            xrLabelFooter.StylePriority.UseForeColor = false;
            xrLabelFooter.StylePriority.UseTextAlignment = false;
            xrLabelFooter.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // parameter4
            // 
            parameter4.Description = "parameter4";
            parameter4.Name = "parameter4";
            // 
            // parameter2
            // 
            parameter2.Description = "parameter2";
            parameter2.Name = "parameter2";
            // 
            // parameter3
            // 
            parameter3.Description = "parameter3";
            parameter3.Name = "parameter3";
            // 
            // groupHeaderTitle
            // 
            groupHeaderTitle.Controls.AddRange(new XRControl[] {
                xrLabelGroupDetail2,
                xrLabelGroupDetail1,
                xrLabelGroupLine3,
                xrLabelGroupLine2,
                xrLabelGroupLine1});
            groupHeaderTitle.GroupFields.AddRange(new GroupField[] {
                new GroupField("ClientName", XRColumnSortOrder.Ascending)});
            groupHeaderTitle.HeightF = 99.99996F;
            groupHeaderTitle.Level = 2;
            groupHeaderTitle.Name = "groupHeaderTitle";
            groupHeaderTitle.PageBreak = PageBreak.AfterBand;
            groupHeaderTitle.RepeatEveryPage = true;
            // 
            // xrLabelGroupDetail2
            // 
            xrLabelGroupDetail2.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "[ClientAddress]")});
            xrLabelGroupDetail2.Font = new DXFont("Arial", 9F, DXFontStyle.Italic);
            xrLabelGroupDetail2.LocationFloat = new DevExpress.Utils.PointFloat(5.999996F, 81.99997F);
            xrLabelGroupDetail2.Multiline = true;
            xrLabelGroupDetail2.Name = "xrLabelGroupDetail2";
            xrLabelGroupDetail2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelGroupDetail2.SizeF = new SizeF(491.7079F, 17.99999F);
            xrLabelGroupDetail2.StylePriority.UseFont = false;
            // 
            // xrLabelGroupDetail1
            // 
            xrLabelGroupDetail1.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "[ClientName]")});
            xrLabelGroupDetail1.Font = new DXFont("Arial", 9.75F, DXFontStyle.Italic);
            xrLabelGroupDetail1.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 63.99997F);
            xrLabelGroupDetail1.Multiline = true;
            xrLabelGroupDetail1.Name = "xrLabelGroupDetail1";
            xrLabelGroupDetail1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelGroupDetail1.SizeF = new SizeF(491.7079F, 17.99999F);
            xrLabelGroupDetail1.StylePriority.UseFont = false;
            // 
            // xrLabelGroupLine3
            // 
            xrLabelGroupLine3.Font = new DXFont("Arial", 10F, DXFontStyle.Italic);
            xrLabelGroupLine3.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 45.99997F);
            xrLabelGroupLine3.Name = "xrLabelGroupLine3";
            xrLabelGroupLine3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelGroupLine3.SizeF = new SizeF(491.7079F, 18F);
            xrLabelGroupLine3.StylePriority.UseFont = false;
            xrLabelGroupLine3.StylePriority.UseTextAlignment = false;
            xrLabelGroupLine3.Text = "Please provide the information below.";
            xrLabelGroupLine3.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabelGroupLine2
            // 
            xrLabelGroupLine2.Font = new DXFont("Arial", 12F, DXFontStyle.Italic);
            xrLabelGroupLine2.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 22.99999F);
            xrLabelGroupLine2.Name = "xrLabelGroupLine2";
            xrLabelGroupLine2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelGroupLine2.SizeF = new SizeF(491.7079F, 23F);
            xrLabelGroupLine2.StylePriority.UseFont = false;
            xrLabelGroupLine2.StylePriority.UseTextAlignment = false;
            xrLabelGroupLine2.Text = "The following items are missing:";
            xrLabelGroupLine2.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabelGroupLine1
            // 
            xrLabelGroupLine1.Font = new DXFont("Arial", 12F, DXFontStyle.Bold | DXFontStyle.Italic);
            xrLabelGroupLine1.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 0F);
            xrLabelGroupLine1.Name = "xrLabelGroupLine1";
            xrLabelGroupLine1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabelGroupLine1.SizeF = new SizeF(491.708F, 23F);
            xrLabelGroupLine1.StylePriority.UseFont = false;
            xrLabelGroupLine1.StylePriority.UseTextAlignment = false;
            xrLabelGroupLine1.Text = "Missing Information Notice";
            xrLabelGroupLine1.TextAlignment = TextAlignment.TopLeft;
            // 
            // groupHeaderSummary
            // 
            groupHeaderSummary.Controls.AddRange(new XRControl[] {
                xrTableSummary});
            groupHeaderSummary.GroupFields.AddRange(new GroupField[] {
                new GroupField("AccessionNumber", XRColumnSortOrder.Descending)});
            groupHeaderSummary.HeightF = 72F;
            groupHeaderSummary.Level = 1;
            groupHeaderSummary.Name = "groupHeaderSummary";
            groupHeaderSummary.RepeatEveryPage = true;
            // 
            // xrTableSummary
            // 
            xrTableSummary.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTableSummary.Name = "xrTableSummary";
            xrTableSummary.Rows.AddRange(new XRTableRow[] {
                xrTableRow1,
                xrTableRow2,
                xrTableRow3});
            xrTableSummary.SizeF = new SizeF(797F, 72F);
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new XRTableCell[] {
                xrTableCell1,
                xrTableCell2,
                xrTableCell3});
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.StylePriority.UseTextAlignment = false;
            xrTableRow1.TextAlignment = TextAlignment.MiddleLeft;
            xrTableRow1.Weight = 0.7175089525875851D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell1.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "[AccessionNumber]")});
            xrTableCell1.Font = new DXFont("Arial", 11F, DXFontStyle.Bold);
            xrTableCell1.Multiline = true;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Padding = new PaddingInfo(0, 0, 4, 0, 100F);
            xrTableCell1.StylePriority.UseBackColor = false;
            xrTableCell1.StylePriority.UseFont = false;
            xrTableCell1.StylePriority.UsePadding = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.TextAlignment = TextAlignment.TopLeft;
            xrTableCell1.Weight = 4.062804368755454D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell2.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "[PatientName]")});
            xrTableCell2.Font = new DXFont("Arial", 11F, DXFontStyle.Bold);
            xrTableCell2.Multiline = true;
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.Padding = new PaddingInfo(0, 0, 4, 0, 100F);
            xrTableCell2.StylePriority.UseBackColor = false;
            xrTableCell2.StylePriority.UseFont = false;
            xrTableCell2.StylePriority.UsePadding = false;
            xrTableCell2.StylePriority.UseTextAlignment = false;
            xrTableCell2.TextAlignment = TextAlignment.TopLeft;
            xrTableCell2.Weight = 5.210706131094127D;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new XRTableCell[] {
                xrTableCell4,
                xrTableCell5,
                xrTableCell6});
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.StylePriority.UseTextAlignment = false;
            xrTableRow2.TextAlignment = TextAlignment.MiddleLeft;
            xrTableRow2.Weight = 0.7175089525875853D;
            // 
            // xrTableCell4
            // 
            xrTableCell4.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell4.Font = new DXFont("Arial", 11F, DXFontStyle.Bold);
            xrTableCell4.Multiline = true;
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell4.StylePriority.UseBackColor = false;
            xrTableCell4.StylePriority.UseFont = false;
            xrTableCell4.StylePriority.UsePadding = false;
            xrTableCell4.StylePriority.UseTextAlignment = false;
            xrTableCell4.Text = "Date of Service:";
            xrTableCell4.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell4.Weight = 4.062804473876481D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell5.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "[DateOfService]")});
            xrTableCell5.Font = new DXFont("Arial", 11F);
            xrTableCell5.Multiline = true;
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell5.StylePriority.UseBackColor = false;
            xrTableCell5.StylePriority.UseFont = false;
            xrTableCell5.StylePriority.UsePadding = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            xrTableCell5.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell5.Weight = 5.210705098352479D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell6.Font = new DXFont("Arial", 11F, DXFontStyle.Bold);
            xrTableCell6.Multiline = true;
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell6.StylePriority.UseBackColor = false;
            xrTableCell6.StylePriority.UseFont = false;
            xrTableCell6.StylePriority.UsePadding = false;
            xrTableCell6.StylePriority.UseTextAlignment = false;
            xrTableCell6.TextAlignment = TextAlignment.TopLeft;
            xrTableCell6.Weight = 2.8394050235330175D;
            // 
            // xrTableRow3
            // 
            xrTableRow3.Cells.AddRange(new XRTableCell[] {
                xrTableCell7,
                xrTableCell8,
                xrTableCell9});
            xrTableRow3.Name = "xrTableRow3";
            xrTableRow3.Weight = 0.7175090096100751D;
            // 
            // xrTableCell7
            // 
            xrTableCell7.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell7.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "[OrderingProvider]")});
            xrTableCell7.Font = new DXFont("Arial", 10F);
            xrTableCell7.Multiline = true;
            xrTableCell7.Name = "xrTableCell7";
            xrTableCell7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell7.StylePriority.UseBackColor = false;
            xrTableCell7.StylePriority.UseFont = false;
            xrTableCell7.StylePriority.UsePadding = false;
            xrTableCell7.StylePriority.UseTextAlignment = false;
            xrTableCell7.TextAlignment = TextAlignment.MiddleLeft;
            xrTableCell7.Weight = 4.062804705781636D;
            // 
            // xrTableCell8
            // 
            xrTableCell8.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell8.Font = new DXFont("Arial", 9F);
            xrTableCell8.Multiline = true;
            xrTableCell8.Name = "xrTableCell8";
            xrTableCell8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell8.StylePriority.UseBackColor = false;
            xrTableCell8.StylePriority.UseFont = false;
            xrTableCell8.StylePriority.UsePadding = false;
            xrTableCell8.StylePriority.UseTextAlignment = false;
            xrTableCell8.TextAlignment = TextAlignment.TopLeft;
            xrTableCell8.Weight = 5.210705330257634D;
            // 
            // xrTableCell9
            // 
            xrTableCell9.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell9.Font = new DXFont("Arial", 9F, DXFontStyle.Bold);
            xrTableCell9.Multiline = true;
            xrTableCell9.Name = "xrTableCell9";
            xrTableCell9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell9.StylePriority.UseBackColor = false;
            xrTableCell9.StylePriority.UseFont = false;
            xrTableCell9.StylePriority.UsePadding = false;
            xrTableCell9.StylePriority.UseTextAlignment = false;
            xrTableCell9.TextAlignment = TextAlignment.TopCenter;
            xrTableCell9.Weight = 2.8394045597227073D;
            // 
            // groupHeaderSubreports
            // 
            groupHeaderSubreports.Controls.AddRange(new XRControl[] {
                xrSubreportGroupTitles,
                xrSubreportSupportTable,
                xrSubreportLineItem});
            groupHeaderSubreports.GroupFields.AddRange(new GroupField[] {
                new GroupField("AccessionNumber", XRColumnSortOrder.Ascending)});
            groupHeaderSubreports.HeightF = 24.79185F;
            groupHeaderSubreports.Name = "groupHeaderSubreports";
            // 
            // xrSubreportGroupTitles
            // 
            xrSubreportGroupTitles.LocationFloat = new DevExpress.Utils.PointFloat(524.7575F, 0F);
            xrSubreportGroupTitles.Name = "xrSubreportGroupTitles";
            xrSubreportGroupTitles.ParameterBindings.Add(new ParameterBinding("AccessionNumberParameter", null, "AccessionNumber"));
            xrSubreportGroupTitles.ReportSource = new SubChargeRequiredInfoColumn();
            xrSubreportGroupTitles.SizeF = new SizeF(272.2424F, 23F);
            // 
            // xrSubreportSupportTable
            // 
            xrSubreportSupportTable.LocationFloat = new DevExpress.Utils.PointFloat(267.3226F, 0F);
            xrSubreportSupportTable.Name = "xrSubreportSupportTable";
            xrSubreportSupportTable.ParameterBindings.Add(new ParameterBinding("AccessionNumberParameter", null, "AccessionNumber"));
            xrSubreportSupportTable.ReportSource = new SubRequiredInfoColumn();
            xrSubreportSupportTable.SizeF = new SizeF(257.4349F, 23F);
            // 
            // xrSubreportLineItem
            // 
            xrSubreportLineItem.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrSubreportLineItem.Name = "xrSubreportLineItem";
            xrSubreportLineItem.ParameterBindings.Add(new ParameterBinding("AccessionNumberParameter", null, "AccessionNumber"));
            xrSubreportLineItem.ReportSource = new SubRequiredInfoColumn();
            xrSubreportLineItem.SizeF = new SizeF(267.3225F, 23F);
            // 
            // logoPositionsParameter
            // 
            logoPositionsParameter.Description = nameof(LogoPositions);
            logoPositionsParameter.Name = nameof(LogoPositions);
            logoPositionsParameter.ValueInfo = "LeftTop";
            logoPositionsParameter.Visible = false;
            // 
            // objectDataSource1
            // 
            objectDataSource1.DataSource = typeof(MissingInformationViewModel);
            objectDataSource1.Name = "objectDataSource1";
            // 
            // xrTableCell3
            // 
            xrTableCell3.BackColor = Color.FromArgb(189, 217, 247);
            xrTableCell3.Font = new DXFont("Arial", 11F, DXFontStyle.Bold);
            xrTableCell3.Multiline = true;
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.Padding = new PaddingInfo(0, 0, 4, 0, 100F);
            xrTableCell3.StylePriority.UseBackColor = false;
            xrTableCell3.StylePriority.UseFont = false;
            xrTableCell3.StylePriority.UsePadding = false;
            xrTableCell3.StylePriority.UseTextAlignment = false;
            xrTableCell3.TextAlignment = TextAlignment.TopLeft;
            xrTableCell3.Weight = 2.8394040959123963D;
            // 
            // RejectionReport
            // 
            Bands.AddRange(new Band[] {
                Detail,
                TopMargin,
                BottomMargin,
                groupHeaderTitle,
                groupHeaderSummary,
                groupHeaderSubreports});
            ComponentStorage.AddRange(new IComponent[] {
                objectDataSource1});
            DataSource = objectDataSource1;
            Margins = new DXMargins(27F, 26F, 129.875F, 56.20832F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
                parameter1,
                parameter2,
                parameter3,
                parameter4,
                logoPositionsParameter});
            SnapGridSize = 6F;
            Version = "23.1";
            BeforePrint += RejectionReport_BeforePrint;
            ((ISupportInitialize)xrTableSummary).EndInit();
            ((ISupportInitialize)objectDataSource1).EndInit();
            ((ISupportInitialize)this).EndInit();
        }

        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabelHeaderNote;
        private XRLabel xrLabelHeaderInfo;
        private XRPictureBox xrl_Logo;
        /// <summary>
        /// parameter1 supplies the text of xrLabelHeaderInfo, and both header labels are shown only
        /// when it is non-empty. parameter2 supplies the footer text.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter parameter1;
        private DevExpress.XtraReports.Parameters.Parameter parameter2;
        private DevExpress.XtraReports.Parameters.Parameter parameter3;
        private DevExpress.XtraReports.Parameters.Parameter parameter4;
        private GroupHeaderBand groupHeaderTitle;
        private XRLabel xrLabelTitle;
        private XRPageInfo xrPageInfoPageNumber;
        private XRPageInfo xrPageInfoDateTime;
        private XRLabel xrLabelFooter;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private XRLabel xrLabelGroupLine3;
        private XRLabel xrLabelGroupLine2;
        private XRLabel xrLabelGroupLine1;
        private GroupHeaderBand groupHeaderSummary;
        /// <summary>
        /// Its Level is left at the default 0, so it nests innermost, under groupHeaderSummary (1)
        /// and groupHeaderTitle (2), and prints once per accession number.
        /// </summary>
        private GroupHeaderBand groupHeaderSubreports;
        private XRTable xrTableSummary;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell4;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell5;
        private XRSubreport xrSubreportSupportTable;
        private XRSubreport xrSubreportLineItem;
        private XRLabel xrLabelSubtitle;
        private XRSubreport xrSubreportGroupTitles;
        /// <summary>
        /// SetLogo looks this parameter up by the name LogoPositions, so renaming it makes every
        /// logo centered.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter logoPositionsParameter;
        private XRLabel xrLabelGroupDetail1;
        private XRLabel xrLabelGroupDetail2;
        private XRTableCell xrTableCell3;
    }
}
