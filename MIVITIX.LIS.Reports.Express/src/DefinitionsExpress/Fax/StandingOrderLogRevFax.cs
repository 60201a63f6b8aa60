#pragma warning disable

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.XtraCharts;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;

    /// <summary>
    /// Prints one page set per LogRevisionSystemName (outer group, level 1). Within it, rows are
    /// grouped by Description, and those groups are ordered by their row count.
    /// </summary>
    public class StandingOrderLogRevFax : DevExpress.XtraReports.UI.XtraReport
    {
        private IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        /// <summary>
        /// FileFolder, BaseFileName, Extension and ShowWatermark get only Name and Description in
        /// InitializeComponent; no type, default value or visibility is set for them.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter FileFolder;
        private DevExpress.XtraReports.Parameters.Parameter BaseFileName;
        private DevExpress.XtraReports.Parameters.Parameter Extension;
        private DevExpress.XtraReports.Parameters.Parameter ShowWatermark;
        /// <summary>
        /// Outer heading band; PageBreak.AfterBand starts a new page after each heading, and
        /// RepeatEveryPage reprints it when a group runs onto later pages.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderBand1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel18;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        /// <summary>
        /// Prints the column headings System Name, Version and Status, repeated on each page of its
        /// group.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderBand3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        /// <summary>
        /// Points at the SOViewModel type, so every bracketed field name in the bindings must match
        /// a member of that type.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        /// <summary>
        /// Expression Page([LogRevisionSystemName]), typed Int16, registered through
        /// CalculatedFields.
        /// </summary>
        private DevExpress.XtraReports.UI.CalculatedField calculatedField1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        /// <summary>
        /// Prints the constant text Volume in each detail row; it has no expression binding.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel16;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        /// <summary>
        /// Its only control is xrLine2, a full-width rule drawn at the top of the footer.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand groupFooterBand1;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        /// <summary>
        /// NumberOfTotal with "Page {0} of {1}" prints, for example, "Page 3 of 5" on the third of
        /// five pages.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        /// <summary>
        /// Bound to [GeneratedDateTime], shown at the left of the bottom margin.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel CopyOfWorkReportText;
        private DevExpress.XtraReports.UI.XRLabel xrLabel17;
        /// <summary>
        /// Set to Visible = false in InitializeComponent, so the parameter is never shown in the
        /// prompt and must be supplied by the caller.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter HideFaxInfo;

        public StandingOrderLogRevFax()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This handler is wired to Detail.BeforePrint in InitializeComponent. Remove that
        /// subscription before deleting this method, or the build breaks.
        /// </summary>
        private void Detail_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// components is never assigned in this class, so the null check is what keeps disposal
        /// from throwing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called for both disposing values so the base report can release its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top margin of 149 covers the 148.625 band height and the bottom margin of 56 covers
        /// 56.2, so both margin bands fit. Changing either band height means changing Margins too.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraReports.UI.XRGroupSortingSummary xrGroupSortingSummary1 = new DevExpress.XtraReports.UI.XRGroupSortingSummary();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            FileFolder = new DevExpress.XtraReports.Parameters.Parameter();
            bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            CopyOfWorkReportText = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            BaseFileName = new DevExpress.XtraReports.Parameters.Parameter();
            Extension = new DevExpress.XtraReports.Parameters.Parameter();
            ShowWatermark = new DevExpress.XtraReports.Parameters.Parameter();
            groupHeaderBand1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            groupHeaderBand3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            calculatedField1 = new DevExpress.XtraReports.UI.CalculatedField();
            groupFooterBand1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            HideFaxInfo = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel5,
            xrLabel6,
            xrLabel10});
            Detail.HeightF = 23.66654F;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            Detail.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.Detail_BeforePrint);
            // 
            // xrLabel5
            // 
            xrLabel5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SampleType]")});
            xrLabel5.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(25.62501F, 0F);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(285.0555F, 23F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel6
            // 
            xrLabel6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SampleTypeDisplayValue]")});
            xrLabel6.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(323.5417F, 0F);
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(235.0555F, 23F);
            xrLabel6.StylePriority.UseFont = false;
            xrLabel6.StylePriority.UseTextAlignment = false;
            xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel10
            // 
            xrLabel10.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(571.4588F, 0F);
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new System.Drawing.SizeF(225.5411F, 22.99999F);
            xrLabel10.StylePriority.UseFont = false;
            xrLabel10.StylePriority.UseTextAlignment = false;
            xrLabel10.Text = "Volume";
            xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // topMarginBand1
            // 
            topMarginBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel17,
            xrLabel3,
            xrLabel7,
            xrLabel22});
            topMarginBand1.HeightF = 148.625F;
            topMarginBand1.Name = "topMarginBand1";
            topMarginBand1.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            topMarginBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel17
            // 
            xrLabel17.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Title]")});
            xrLabel17.Font = new DevExpress.Drawing.DXFont("Times New Roman", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 61F);
            xrLabel17.Multiline = true;
            xrLabel17.Name = "xrLabel17";
            xrLabel17.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel17.SizeF = new System.Drawing.SizeF(379.5973F, 51.12499F);
            xrLabel17.StylePriority.UseFont = false;
            xrLabel17.StylePriority.UseTextAlignment = false;
            xrLabel17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft;
            // 
            // xrLabel3
            // 
            xrLabel3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "[Description]", "XrLabel3.Text = [Description]")});
            xrLabel3.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel3.ForeColor = System.Drawing.Color.Black;
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 127.3333F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseForeColor = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = " Standing Order Log";
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel7
            // 
            xrLabel7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Description]")});
            xrLabel7.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel7.ForeColor = System.Drawing.Color.Black;
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 112.125F);
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.StylePriority.UseForeColor = false;
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel22
            // 
            xrLabel22.Font = new DevExpress.Drawing.DXFont("Times New Roman", 18F);
            xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(410.4169F, 100.375F);
            xrLabel22.Name = "xrLabel22";
            xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel22.SizeF = new System.Drawing.SizeF(385.4579F, 38.24999F);
            xrLabel22.StylePriority.UseFont = false;
            xrLabel22.Text = "CONFIDENTIAL";
            // 
            // FileFolder
            // 
            FileFolder.Description = "FileFolder";
            FileFolder.Name = "FileFolder";
            // 
            // bottomMarginBand1
            // 
            bottomMarginBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrPageInfo2,
            CopyOfWorkReportText,
            xrPageInfo1});
            bottomMarginBand1.HeightF = 56.20832F;
            bottomMarginBand1.Name = "bottomMarginBand1";
            bottomMarginBand1.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            bottomMarginBand1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPageInfo2
            // 
            xrPageInfo2.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.NumberOfTotal;
            xrPageInfo2.SizeF = new System.Drawing.SizeF(173.9583F, 22.83331F);
            xrPageInfo2.StylePriority.UseFont = false;
            xrPageInfo2.StylePriority.UseTextAlignment = false;
            xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrPageInfo2.TextFormatString = "Page {0} of {1}";
            // 
            // CopyOfWorkReportText
            // 
            CopyOfWorkReportText.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[GeneratedDateTime]")});
            CopyOfWorkReportText.Font = new DevExpress.Drawing.DXFont("Arial", 7F);
            CopyOfWorkReportText.ForeColor = System.Drawing.Color.Black;
            CopyOfWorkReportText.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            CopyOfWorkReportText.Name = "CopyOfWorkReportText";
            CopyOfWorkReportText.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            CopyOfWorkReportText.SizeF = new System.Drawing.SizeF(262.5F, 22.83331F);
            CopyOfWorkReportText.StylePriority.UseBackColor = false;
            CopyOfWorkReportText.StylePriority.UseFont = false;
            CopyOfWorkReportText.StylePriority.UseForeColor = false;
            CopyOfWorkReportText.StylePriority.UseTextAlignment = false;
            CopyOfWorkReportText.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(670.9167F, 4F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(126.0832F, 18.83335F);
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // BaseFileName
            // 
            BaseFileName.Description = "BaseFileName";
            BaseFileName.Name = "BaseFileName";
            // 
            // Extension
            // 
            Extension.Description = "Extension";
            Extension.Name = "Extension";
            // 
            // ShowWatermark
            // 
            ShowWatermark.Description = "ShowWatermark";
            ShowWatermark.Name = "ShowWatermark";
            // 
            // groupHeaderBand1
            // 
            groupHeaderBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLine1,
            xrLabel15,
            xrLabel16,
            xrLabel13});
            groupHeaderBand1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("LogRevisionSystemName", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            groupHeaderBand1.HeightF = 72.91666F;
            groupHeaderBand1.Level = 1;
            groupHeaderBand1.Name = "groupHeaderBand1";
            groupHeaderBand1.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            groupHeaderBand1.RepeatEveryPage = true;
            // 
            // xrLine1
            // 
            xrLine1.ForeColor = System.Drawing.Color.Black;
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 65.99998F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new System.Drawing.SizeF(795.8748F, 3.166676F);
            xrLine1.StylePriority.UseForeColor = false;
            // 
            // xrLabel15
            // 
            xrLabel15.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 2.000014F);
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel15.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            xrLabel15.StylePriority.UseFont = false;
            xrLabel15.StylePriority.UseTextAlignment = false;
            xrLabel15.Text = "REVISION HISTORY";
            xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel16
            // 
            xrLabel16.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 25F);
            xrLabel16.Name = "xrLabel16";
            xrLabel16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel16.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            xrLabel16.StylePriority.UseFont = false;
            xrLabel16.StylePriority.UseTextAlignment = false;
            xrLabel16.Text = "Standing Order Log";
            xrLabel16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel13
            // 
            xrLabel13.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(363.6253F, 48F);
            xrLabel13.Name = "xrLabel13";
            xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel13.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
            xrLabel13.StylePriority.UseFont = false;
            xrLabel13.StylePriority.UseTextAlignment = false;
            xrLabel13.Text = "Log Revision Changes";
            xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // groupHeaderBand3
            // 
            groupHeaderBand3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel4,
            xrLabel18,
            xrLabel11});
            groupHeaderBand3.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Description", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            groupHeaderBand3.HeightF = 26.87505F;
            groupHeaderBand3.Name = "groupHeaderBand3";
            groupHeaderBand3.RepeatEveryPage = true;
            xrGroupSortingSummary1.Enabled = true;
            xrGroupSortingSummary1.FieldName = "Description";
            xrGroupSortingSummary1.Function = DevExpress.XtraReports.UI.SortingSummaryFunction.Count;
            groupHeaderBand3.SortingSummary = xrGroupSortingSummary1;
            // 
            // xrLabel4
            // 
            xrLabel4.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 0F);
            xrLabel4.Multiline = true;
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(300.6805F, 22.99999F);
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.StylePriority.UseTextAlignment = false;
            xrLabel4.Text = "System Name";
            xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel18
            // 
            xrLabel18.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            xrLabel18.LocationFloat = new DevExpress.Utils.PointFloat(323.5417F, 0F);
            xrLabel18.Name = "xrLabel18";
            xrLabel18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel18.SizeF = new System.Drawing.SizeF(235.0555F, 21.08335F);
            xrLabel18.StylePriority.UseFont = false;
            xrLabel18.StylePriority.UseTextAlignment = false;
            xrLabel18.Text = "Version";
            xrLabel18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel11
            // 
            xrLabel11.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(571.4586F, 0F);
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel11.SizeF = new System.Drawing.SizeF(225.5414F, 21.08335F);
            xrLabel11.StylePriority.UseFont = false;
            xrLabel11.StylePriority.UseTextAlignment = false;
            xrLabel11.Text = "Status";
            xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLine2
            // 
            xrLine2.ForeColor = System.Drawing.Color.Black;
            xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLine2.Name = "xrLine2";
            xrLine2.SizeF = new System.Drawing.SizeF(795.8748F, 3.166676F);
            xrLine2.StylePriority.UseForeColor = false;
            // 
            // calculatedField1
            // 
            calculatedField1.Expression = "Page([LogRevisionSystemName])";
            calculatedField1.FieldType = DevExpress.XtraReports.UI.FieldType.Int16;
            calculatedField1.Name = "calculatedField1";
            // 
            // groupFooterBand1
            // 
            groupFooterBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLine2});
            groupFooterBand1.HeightF = 10.87494F;
            groupFooterBand1.Name = "groupFooterBand1";
            // 
            // objectDataSource1
            // 
            objectDataSource1.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.Log.SOViewModel);
            objectDataSource1.Name = "objectDataSource1";
            // 
            // HideFaxInfo
            // 
            HideFaxInfo.Description = "HideFaxInfo";
            HideFaxInfo.Name = "HideFaxInfo";
            HideFaxInfo.Visible = false;
            // 
            // StandingOrderLogRevFax
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail,
            topMarginBand1,
            bottomMarginBand1,
            groupHeaderBand1,
            groupHeaderBand3,
            groupFooterBand1});
            CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            calculatedField1});
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            objectDataSource1});
            DataSource = objectDataSource1;
            Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 149F, 56F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            FileFolder,
            BaseFileName,
            Extension,
            ShowWatermark,
            HideFaxInfo});
            Version = "23.1";
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
