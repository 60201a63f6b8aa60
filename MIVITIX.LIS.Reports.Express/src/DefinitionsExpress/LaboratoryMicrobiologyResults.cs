/*
 * Lays out a DevExpress report bound to Aoe.ReportModel that groups by request number, with a page
 * break after each group, and prints patient, request and per-result microbiology bands.
 */
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using DevExpress.Drawing;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraCharts;
    using DevExpress.XtraReports.Parameters;
    using System.Data;
    using DevExpress.DataAccess.ObjectBinding;
    
    public partial class LaboratoryMicrobiologyResults : DevExpress.XtraReports.UI.XtraReport, Aoe.ILogoSettable
    {
        /// <summary>
        /// Tables, rich text boxes, the data source and the report stay between BeginInit and
        /// EndInit while their properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LaboratoryMicrobiologyResults));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.labSenderInformation2 = new DevExpress.XtraReports.UI.XRLabel();
            this.pbLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.PortalAddress = new DevExpress.XtraReports.UI.XRLabel();
            this.labSenderInformation = new DevExpress.XtraReports.UI.XRLabel();
            this.parameterLogoPath = new DevExpress.XtraReports.Parameters.Parameter();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.xrPageInfo4 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrPageInfo3 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.table4 = new DevExpress.XtraReports.UI.XRTable();
            this.tableRow14 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell47 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell50 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell53 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell54 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell56 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell58 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell49 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell51 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell62 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell64 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell66 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell67 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell69 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell70 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell72 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell73 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell75 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableRow27 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell84 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell86 = new DevExpress.XtraReports.UI.XRTableCell();
            this.table7 = new DevExpress.XtraReports.UI.XRTable();
            this.tableRow29 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell91 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell92 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableRow31 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell95 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell96 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell97 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell98 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell99 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell100 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableRow33 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell101 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell102 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell103 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell104 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableRow34 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell105 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell106 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableRow16 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell48 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell52 = new DevExpress.XtraReports.UI.XRTableCell();
            this.table3 = new DevExpress.XtraReports.UI.XRTable();
            this.tableRow12 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell17 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableRow13 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell19 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell21 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell23 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell25 = new DevExpress.XtraReports.UI.XRTableCell();
            this.pritableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell26 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell28 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell30 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell32 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell34 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell36 = new DevExpress.XtraReports.UI.XRTableCell();
            this.reportStyleGroupHeader = new DevExpress.XtraReports.UI.XRControlStyle();
            this.reportStyle20 = new DevExpress.XtraReports.UI.XRControlStyle();
            this.reportStyle15 = new DevExpress.XtraReports.UI.XRControlStyle();
            this.reportStyle13 = new DevExpress.XtraReports.UI.XRControlStyle();
            this.userID = new DevExpress.XtraReports.Parameters.Parameter();
            this.watermark = new DevExpress.XtraReports.Parameters.Parameter();
            this.dateTimeNow = new DevExpress.XtraReports.Parameters.Parameter();
            this.reportStyle90Percent = new DevExpress.XtraReports.UI.XRControlStyle();
            this.table2 = new DevExpress.XtraReports.UI.XRTable();
            this.tableRow10 = new DevExpress.XtraReports.UI.XRTableRow();
            this.lblTestName = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.organism = new DevExpress.XtraReports.UI.XRTableCell();
            this.resultValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.resultFlags = new DevExpress.XtraReports.UI.XRTableCell();
            this.unit = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.picTestFacilityLogo = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.referenceRange = new DevExpress.XtraReports.UI.XRTableRow();
            this.refRangeMultiLine = new DevExpress.XtraReports.UI.XRTableCell();
            this.referenceRange2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.ResultsPageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.CollectionSiteGroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.ResultGroupDetail = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ResultDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.TempRowGroupHeader = new DevExpress.XtraReports.UI.SubBand();
            this.label015 = new DevExpress.XtraReports.UI.XRLabel();
            this.regionRowGroup = new DevExpress.XtraReports.UI.SubBand();
            this.rtRegion = new DevExpress.XtraReports.UI.XRRichText();
            this.QuantityRowGroup = new DevExpress.XtraReports.UI.SubBand();
            this.rtQuantity = new DevExpress.XtraReports.UI.XRRichText();
            this.CommentRowGroup = new DevExpress.XtraReports.UI.SubBand();
            this.rTResultComment = new DevExpress.XtraReports.UI.XRRichText();
            this.NoIsolationFoundRowGroup = new DevExpress.XtraReports.UI.SubBand();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.NoIsolationForRegionRowGroup = new DevExpress.XtraReports.UI.SubBand();
            this.label49 = new DevExpress.XtraReports.UI.XRLabel();
            this.RegionDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.SiteDetailReport = new DevExpress.XtraReports.UI.DetailBand();
            this.labPatientDOB44 = new DevExpress.XtraReports.UI.XRLabel();
            this.ObjectSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.IndividualAntibiotic = new DevExpress.XtraReports.UI.DetailReportBand();
            this.AntibioticTable = new DevExpress.XtraReports.UI.DetailBand();
            this.SiDetail = new DevExpress.XtraReports.UI.XRLabel();
            this.XrIndividualAntibiotic2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.TempRowGroupHeader2 = new DevExpress.XtraReports.UI.SubBand();
            this.rtTerm = new DevExpress.XtraReports.UI.XRRichText();
            this.regionRowGroup2 = new DevExpress.XtraReports.UI.SubBand();
            this.rtRegionName = new DevExpress.XtraReports.UI.XRRichText();
            this.ResultGroupDetail2 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ResultDetail2 = new DevExpress.XtraReports.UI.DetailBand();
            this.labIsolateNumber = new DevExpress.XtraReports.UI.XRLabel();
            this.labOrganism = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.NoFlagCalcField = new DevExpress.XtraReports.UI.CalculatedField();
            this.RefRangeCalcField = new DevExpress.XtraReports.UI.CalculatedField();
            this.NotesCalcField = new DevExpress.XtraReports.UI.CalculatedField();
            this.IsolationsCalcField = new DevExpress.XtraReports.UI.CalculatedField();
            this.CollectionSiteGroupCalcField = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.table4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.table7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.table3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.table2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rTResultComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtRegion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ObjectSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtTerm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtRegionName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.HeightF = 0F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.StyleName = "reportStyle13";
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.Detail.Visible = false;
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labSenderInformation2,
            this.pbLogo,
            this.xrLabel2,
            this.PortalAddress,
            this.labSenderInformation});
            this.TopMargin.HeightF = 125F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // labSenderInformation2
            // 
            this.labSenderInformation2.BorderWidth = 0F;
            this.labSenderInformation2.Font = new DevExpress.Drawing.DXFont("Arial", 18F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labSenderInformation2.LocationFloat = new DevExpress.Utils.PointFloat(415.5834F, 41.20833F);
            this.labSenderInformation2.Name = "labSenderInformation2";
            this.labSenderInformation2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labSenderInformation2.SizeF = new System.Drawing.SizeF(374.4166F, 39F);
            this.labSenderInformation2.StyleName = "reportStyleGroupHeader";
            this.labSenderInformation2.StylePriority.UseBorderWidth = false;
            this.labSenderInformation2.StylePriority.UseFont = false;
            this.labSenderInformation2.StylePriority.UseTextAlignment = false;
            this.labSenderInformation2.Text = " ";
            this.labSenderInformation2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // pbLogo
            // 
            this.pbLogo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.pbLogo.LocationFloat = new DevExpress.Utils.PointFloat(0.4443248F, 30.20833F);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            this.pbLogo.StylePriority.UseBorders = false;
            // 
            // xrLabel2
            // 
            this.xrLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "'\"' + IIF([Test_Facility.Test_Facility_Name] == null,\'\',[Test_Facility.Test_Fac" +
                        "ility_Name]) + \'\"\'")});
            this.xrLabel2.Font = new DevExpress.Drawing.DXFont("Arial", 7F, ((DevExpress.Drawing.DXFontStyle)((DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic))));
            this.xrLabel2.ForeColor = System.Drawing.Color.SteelBlue;
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(4.444337F, 80.24998F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseForeColor = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // PortalAddress
            // 
            this.PortalAddress.Font = new DevExpress.Drawing.DXFont("Arial", 7F, ((DevExpress.Drawing.DXFontStyle)((DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic))));
            this.PortalAddress.ForeColor = System.Drawing.Color.SteelBlue;
            this.PortalAddress.LocationFloat = new DevExpress.Utils.PointFloat(4.444337F, 95.45831F);
            this.PortalAddress.Name = "PortalAddress";
            this.PortalAddress.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.PortalAddress.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            this.PortalAddress.StylePriority.UseFont = false;
            this.PortalAddress.StylePriority.UseForeColor = false;
            this.PortalAddress.StylePriority.UseTextAlignment = false;
            this.PortalAddress.Text = "{0}";
            this.PortalAddress.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // labSenderInformation
            // 
            this.labSenderInformation.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "IIF([Request.RequestNumber]==null,\'\',\'Request: \' + [Request.RequestNumber])")});
            this.labSenderInformation.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.labSenderInformation.LocationFloat = new DevExpress.Utils.PointFloat(618.3889F, 80.20834F);
            this.labSenderInformation.Name = "labSenderInformation";
            this.labSenderInformation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labSenderInformation.SizeF = new System.Drawing.SizeF(171.6111F, 23F);
            this.labSenderInformation.StylePriority.UseFont = false;
            this.labSenderInformation.StylePriority.UseTextAlignment = false;
            this.labSenderInformation.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // parameterLogoPath
            // 
            this.parameterLogoPath.Name = "parameterLogoPath";
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPageInfo4,
            this.xrPageInfo3});
            this.BottomMargin.HeightF = 65F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPageInfo4
            // 
            this.xrPageInfo4.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.xrPageInfo4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 7F);
            this.xrPageInfo4.Name = "xrPageInfo4";
            this.xrPageInfo4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo4.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.xrPageInfo4.SizeF = new System.Drawing.SizeF(313F, 23F);
            this.xrPageInfo4.StyleName = "reportStyle15";
            this.xrPageInfo4.StylePriority.UseFont = false;
            // 
            // xrPageInfo3
            // 
            this.xrPageInfo3.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.xrPageInfo3.LocationFloat = new DevExpress.Utils.PointFloat(449.9999F, 6.999969F);
            this.xrPageInfo3.Name = "xrPageInfo3";
            this.xrPageInfo3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo3.RunningBand = this.GroupHeader1;
            this.xrPageInfo3.SizeF = new System.Drawing.SizeF(339.9999F, 23F);
            this.xrPageInfo3.StyleName = "reportStyle15";
            this.xrPageInfo3.StylePriority.UseFont = false;
            this.xrPageInfo3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrPageInfo3.TextFormatString = "Page {0} of {1}";
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.table4,
            this.table7,
            this.table3});
            this.GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Request.RequestNumber", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader1.HeightF = 207.2917F;
            this.GroupHeader1.Level = 1;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.GroupHeader1.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.GroupHeader1_BeforePrint);
            // 
            // table4
            // 
            this.table4.BorderColor = System.Drawing.Color.LightGray;
            this.table4.BorderWidth = 0.5F;
            this.table4.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.table4.LocationFloat = new DevExpress.Utils.PointFloat(393.4444F, 82.29166F);
            this.table4.Name = "table4";
            this.table4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.table4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tableRow14,
            this.tableCell53,
            this.tableCell64,
            this.tableCell72,
            this.tableRow27});
            this.table4.SizeF = new System.Drawing.SizeF(397F, 125F);
            this.table4.StylePriority.UseBorderColor = false;
            this.table4.StylePriority.UseBorderWidth = false;
            this.table4.StylePriority.UseFont = false;
            this.table4.StylePriority.UsePadding = false;
            this.table4.StylePriority.UseTextAlignment = false;
            this.table4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // tableRow14
            // 
            this.tableRow14.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell47,
            this.tableCell50});
            this.tableRow14.Name = "tableRow14";
            this.tableRow14.Weight = 1D;
            // 
            // tableCell47
            // 
            this.tableCell47.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tableCell47.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell47.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell47.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell47.Name = "tableCell47";
            this.tableCell47.StylePriority.UseBackColor = false;
            this.tableCell47.StylePriority.UseBorderColor = false;
            this.tableCell47.StylePriority.UseBorders = false;
            this.tableCell47.StylePriority.UseFont = false;
            this.tableCell47.Text = "Request Information:";
            this.tableCell47.Weight = 0.6452161170427588D;
            // 
            // tableCell50
            // 
            this.tableCell50.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tableCell50.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell50.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom) 
            | DevExpress.XtraPrinting.BorderSide.Right)));
            this.tableCell50.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell50.Name = "tableCell50";
            this.tableCell50.StylePriority.UseBackColor = false;
            this.tableCell50.StylePriority.UseBorderColor = false;
            this.tableCell50.StylePriority.UseBorders = false;
            this.tableCell50.StylePriority.UseFont = false;
            this.tableCell50.Text = "Collected / Received:";
            this.tableCell50.Weight = 3.0989501427228663D;
            // 
            // tableCell53
            // 
            this.tableCell53.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell54,
            this.tableCell56,
            this.tableCell58,
            this.tableCell49,
            this.tableCell51,
            this.tableCell62});
            this.tableCell53.Name = "tableCell53";
            this.tableCell53.Weight = 1D;
            // 
            // tableCell54
            // 
            this.tableCell54.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell54.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell54.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell54.Name = "tableCell54";
            this.tableCell54.StylePriority.UseBorderColor = false;
            this.tableCell54.StylePriority.UseBorders = false;
            this.tableCell54.StylePriority.UseFont = false;
            this.tableCell54.Text = "Description:";
            this.tableCell54.Weight = 0.5494505234202094D;
            // 
            // tableCell56
            // 
            this.tableCell56.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell56.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell56.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Request.Request_Name] + \'\r\n\'")});
            this.tableCell56.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell56.Multiline = true;
            this.tableCell56.Name = "tableCell56";
            this.tableCell56.StylePriority.UseBorderColor = false;
            this.tableCell56.StylePriority.UseBorders = false;
            this.tableCell56.StylePriority.UseFont = false;
            this.tableCell56.Weight = 0.7409815528643442D;
            // 
            // tableCell58
            // 
            this.tableCell58.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell58.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.tableCell58.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell58.Name = "tableCell58";
            this.tableCell58.StylePriority.UseBorderColor = false;
            this.tableCell58.StylePriority.UseBorders = false;
            this.tableCell58.StylePriority.UseFont = false;
            this.tableCell58.Text = "Method / Procedure:";
            this.tableCell58.Weight = 0.5942862628994945D;
            // 
            // tableCell49
            // 
            this.tableCell49.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell49.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell49.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Request.Request_Status_Code.Description_HTML] + \'\r\n\'")});
            this.tableCell49.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell49.Name = "tableCell49";
            this.tableCell49.StylePriority.UseBorderColor = false;
            this.tableCell49.StylePriority.UseBorders = false;
            this.tableCell49.StylePriority.UseFont = false;
            this.tableCell49.Weight = 0.7298648407915991D;
            // 
            // tableCell51
            // 
            this.tableCell51.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell51.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.tableCell51.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell51.Name = "tableCell51";
            this.tableCell51.StylePriority.UseBorderColor = false;
            this.tableCell51.StylePriority.UseBorders = false;
            this.tableCell51.StylePriority.UseFont = false;
            this.tableCell51.Text = "ID:";
            this.tableCell51.Weight = 0.5647915398949888D;
            // 
            // tableCell62
            // 
            this.tableCell62.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell62.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell62.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", " '\"' +[Request.Request_Status_Code.Request_Status_Code] +\'\"\'")});
            this.tableCell62.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell62.Name = "tableCell62";
            this.tableCell62.StylePriority.UseBorderColor = false;
            this.tableCell62.StylePriority.UseBorders = false;
            this.tableCell62.StylePriority.UseFont = false;
            this.tableCell62.Weight = 0.5647915398949888D;
            // 
            // tableCell64
            // 
            this.tableCell64.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell66,
            this.tableCell67,
            this.tableCell69,
            this.tableCell70});
            this.tableCell64.Name = "tableCell64";
            this.tableCell64.Weight = 1D;
            // 
            // tableCell66
            // 
            this.tableCell66.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell66.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell66.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell66.Name = "tableCell66";
            this.tableCell66.StylePriority.UseBorderColor = false;
            this.tableCell66.StylePriority.UseBorders = false;
            this.tableCell66.StylePriority.UseFont = false;
            this.tableCell66.Text = "Received:";
            this.tableCell66.Weight = 0.7499994455655862D;
            // 
            // tableCell67
            // 
            this.tableCell67.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell67.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell67.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Request.Request_Intake_DD] + \'/\' + [Request.Request_Intake_MM] + \'/\' + [Requ" +
                        "est.Request_Intake_YYYY]")});
            this.tableCell67.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell67.Name = "tableCell67";
            this.tableCell67.StylePriority.UseBorderColor = false;
            this.tableCell67.StylePriority.UseBorders = false;
            this.tableCell67.StylePriority.UseFont = false;
            this.tableCell67.Weight = 1.250000554434414D;
            // 
            // tableCell69
            // 
            this.tableCell69.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell69.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.tableCell69.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell69.Name = "tableCell69";
            this.tableCell69.StylePriority.UseBorderColor = false;
            this.tableCell69.StylePriority.UseBorders = false;
            this.tableCell69.StylePriority.UseFont = false;
            this.tableCell69.Text = "Collected:";
            this.tableCell69.Weight = 0.8720831298828124D;
            // 
            // tableCell70
            // 
            this.tableCell70.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell70.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell70.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Request.Request_Collection_DD] + \'/\' + [Request.Request_Collection_MM] + \'/" +
                        "\' + [Request.Request_Collection_YYYY]")});
            this.tableCell70.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell70.Name = "tableCell70";
            this.tableCell70.StylePriority.UseBorderColor = false;
            this.tableCell70.StylePriority.UseBorders = false;
            this.tableCell70.StylePriority.UseFont = false;
            this.tableCell70.Weight = 0.8720831298828124D;
            // 
            // tableCell72
            // 
            this.tableCell72.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell73,
            this.tableCell75});
            this.tableCell72.Name = "tableCell72";
            this.tableCell72.Weight = 1D;
            // 
            // tableCell73
            // 
            this.tableCell73.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell73.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell73.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell73.Name = "tableCell73";
            this.tableCell73.StylePriority.UseBorderColor = false;
            this.tableCell73.StylePriority.UseBorders = false;
            this.tableCell73.StylePriority.UseFont = false;
            this.tableCell73.Text = "Reference Number:";
            this.tableCell73.Weight = 1.0000000762939516D;
            // 
            // tableCell75
            // 
            this.tableCell75.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell75.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell75.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Request.Request_Name] + \' - \' + [Request.Request_Description]")});
            this.tableCell75.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell75.Name = "tableCell75";
            this.tableCell75.StylePriority.UseBorderColor = false;
            this.tableCell75.StylePriority.UseBorders = false;
            this.tableCell75.StylePriority.UseFont = false;
            this.tableCell75.Weight = 2.7441661834716733D;
            // 
            // tableRow27
            // 
            this.tableRow27.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell84,
            this.tableCell86});
            this.tableRow27.Name = "tableRow27";
            this.tableRow27.Weight = 1D;
            // 
            // tableCell84
            // 
            this.tableCell84.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell84.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell84.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell84.Name = "tableCell84";
            this.tableCell84.StylePriority.UseBorderColor = false;
            this.tableCell84.StylePriority.UseBorders = false;
            this.tableCell84.StylePriority.UseFont = false;
            this.tableCell84.Text = "Reference Number:";
            this.tableCell84.Weight = 0.7499994507786472D;
            // 
            // tableCell86
            // 
            this.tableCell86.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell86.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell86.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Request.Request_Name] + \' - \' + [Request.Request_Description]")});
            this.tableCell86.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell86.Name = "tableCell86";
            this.tableCell86.StylePriority.UseBorderColor = false;
            this.tableCell86.StylePriority.UseBorders = false;
            this.tableCell86.StylePriority.UseFont = false;
            this.tableCell86.Weight = 2.9941668089869777D;
            // 
            // table7
            // 
            this.table7.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tableRow29,
            this.tableRow31,
            this.tableRow33,
            this.tableRow34,
            this.tableRow16});
            this.table7.Name = "table7";
            this.table7.BorderColor = System.Drawing.Color.LightGray;
            this.table7.BorderWidth = 0.5F;
            this.table7.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.table7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 82.29166F);
            this.table7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.table7.SizeF = new System.Drawing.SizeF(384.4442F, 125F);
            this.table7.StylePriority.UseBorderColor = false;
            this.table7.StylePriority.UseBorderWidth = false;
            this.table7.StylePriority.UseFont = false;
            this.table7.StylePriority.UsePadding = false;
            this.table7.StylePriority.UseTextAlignment = false;
            this.table7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // tableRow29
            // 
            this.tableRow29.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell91,
            this.tableCell92});
            this.tableRow29.Name = "tableRow29";
            this.tableRow29.Weight = 1D;
            // 
            // tableCell91
            // 
            this.tableCell91.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tableCell91.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell91.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell91.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell91.Name = "tableCell91";
            this.tableCell91.StylePriority.UseBackColor = false;
            this.tableCell91.StylePriority.UseBorderColor = false;
            this.tableCell91.StylePriority.UseBorders = false;
            this.tableCell91.StylePriority.UseFont = false;
            this.tableCell91.Text = "Collection Information:";
            this.tableCell91.Weight = 0.5740981758615409D;
            // 
            // tableCell92
            // 
            this.tableCell92.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tableCell92.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell92.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom) 
            | DevExpress.XtraPrinting.BorderSide.Right)));
            this.tableCell92.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell92.Name = "tableCell92";
            this.tableCell92.StylePriority.UseBackColor = false;
            this.tableCell92.StylePriority.UseBorderColor = false;
            this.tableCell92.StylePriority.UseBorders = false;
            this.tableCell92.StylePriority.UseFont = false;
            this.tableCell92.Text = "Collection Site Information:";
            this.tableCell92.Weight = 3.1864581595876778D;
            // 
            // tableRow31
            // 
            this.tableRow31.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell95,
            this.tableCell96,
            this.tableCell97,
            this.tableCell98,
            this.tableCell99,
            this.tableCell100});
            this.tableRow31.Name = "tableRow31";
            this.tableRow31.Weight = 1D;
            // 
            // tableCell95
            // 
            this.tableCell95.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell95.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell95.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell95.Name = "tableCell95";
            this.tableCell95.StylePriority.UseBorderColor = false;
            this.tableCell95.StylePriority.UseBorders = false;
            this.tableCell95.StylePriority.UseFont = false;
            this.tableCell95.Text = "Date:";
            this.tableCell95.Weight = 0.21875001532304017D;
            // 
            // tableCell96
            // 
            this.tableCell96.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell96.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell96.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Request.Request_Collection_DD] + \'-\' + [Request.Request_Collection_MM] + \'-" +
                        "\' + [Request.Request_Collection_YYYY]")});
            this.tableCell96.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell96.Name = "tableCell96";
            this.tableCell96.StylePriority.UseBorderColor = false;
            this.tableCell96.StylePriority.UseBorders = false;
            this.tableCell96.StylePriority.UseFont = false;
            this.tableCell96.Weight = 0.7812499846769598D;
            // 
            // tableCell97
            // 
            this.tableCell97.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell97.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.tableCell97.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell97.Name = "tableCell97";
            this.tableCell97.StylePriority.UseBorderColor = false;
            this.tableCell97.StylePriority.UseBorders = false;
            this.tableCell97.StylePriority.UseFont = false;
            this.tableCell97.Text = "ID:";
            this.tableCell97.Weight = 0.26722337741103597D;
            // 
            // tableCell98
            // 
            this.tableCell98.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell98.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell98.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell98.Name = "tableCell98";
            this.tableCell98.StylePriority.UseBorderColor = false;
            this.tableCell98.StylePriority.UseBorders = false;
            this.tableCell98.StylePriority.UseFont = false;
            this.tableCell98.Text = "BLD";
            this.tableCell98.Weight = 0.732776622588964D;
            // 
            // tableCell99
            // 
            this.tableCell99.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell99.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.tableCell99.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell99.Name = "tableCell99";
            this.tableCell99.StylePriority.UseBorderColor = false;
            this.tableCell99.StylePriority.UseBorders = false;
            this.tableCell99.StylePriority.UseFont = false;
            this.tableCell99.Text = "Full Name:";
            this.tableCell99.Weight = 0.5388899716853941D;
            // 
            // tableCell100
            // 
            this.tableCell100.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell100.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell100.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", " [Request.Collection_Site_Name] + \' - \' + [Request.Collection_Site_Location]\r\n" +
                        "")});
            this.tableCell100.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell100.Name = "tableCell100";
            this.tableCell100.StylePriority.UseBorderColor = false;
            this.tableCell100.StylePriority.UseBorders = false;
            this.tableCell100.StylePriority.UseFont = false;
            this.tableCell100.Weight = 1.2216663637638248D;
            // 
            // tableRow33
            // 
            this.tableRow33.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell101,
            this.tableCell102,
            this.tableCell103,
            this.tableCell104});
            this.tableRow33.Name = "tableRow33";
            this.tableRow33.Weight = 1D;
            // 
            // tableCell101
            // 
            this.tableCell101.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell101.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell101.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell101.Name = "tableCell101";
            this.tableCell101.StylePriority.UseBorderColor = false;
            this.tableCell101.StylePriority.UseBorders = false;
            this.tableCell101.StylePriority.UseFont = false;
            this.tableCell101.Text = "Address:";
            this.tableCell101.Weight = 0.47409823918249583D;
            // 
            // tableCell102
            // 
            this.tableCell102.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell102.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell102.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.tableCell102.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell102.Name = "tableCell102";
            this.tableCell102.StylePriority.UseBorderColor = false;
            this.tableCell102.StylePriority.UseBorders = false;
            this.tableCell102.StylePriority.UseFont = false;
            this.tableCell102.Weight = 1.5259017608175043D;
            // 
            // tableCell103
            // 
            this.tableCell103.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell103.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.tableCell103.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell103.Name = "tableCell103";
            this.tableCell103.StylePriority.UseBorderColor = false;
            this.tableCell103.StylePriority.UseBorders = false;
            this.tableCell103.StylePriority.UseFont = false;
            this.tableCell103.Text = "Full Name:";
            this.tableCell103.Weight = 0.5388902768612001D;
            // 
            // tableCell104
            // 
            this.tableCell104.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell104.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell104.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Request.Patient.Forename_1] + \' \' + [Request.Patient.Forename_2] + \' \' + [Requ" +
                        "est.Patient.Forename_3]")});
            this.tableCell104.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell104.Name = "tableCell104";
            this.tableCell104.StylePriority.UseBorderColor = false;
            this.tableCell104.StylePriority.UseBorders = false;
            this.tableCell104.StylePriority.UseFont = false;
            this.tableCell104.Weight = 1.2216660585880188D;
            // 
            // tableRow34
            // 
            this.tableRow34.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell105,
            this.tableCell106});
            this.tableRow34.Name = "tableRow34";
            this.tableRow34.Weight = 1D;
            // 
            // tableCell105
            // 
            this.tableCell105.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell105.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell105.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell105.Name = "tableCell105";
            this.tableCell105.StylePriority.UseBorderColor = false;
            this.tableCell105.StylePriority.UseBorders = false;
            this.tableCell105.StylePriority.UseFont = false;
            this.tableCell105.Text = "SHIN:";
            this.tableCell105.Weight = 0.4740980914524122D;
            // 
            // tableCell106
            // 
            this.tableCell106.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell106.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell106.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell106.Name = "tableCell106";
            this.tableCell106.StylePriority.UseBorderColor = false;
            this.tableCell106.StylePriority.UseBorders = false;
            this.tableCell106.StylePriority.UseFont = false;
            this.tableCell106.Text = "";
            this.tableCell106.Weight = 3.2864582439968064D;
            // 
            // tableRow16
            // 
            this.tableRow16.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell48,
            this.tableCell52});
            this.tableRow16.Name = "tableRow16";
            this.tableRow16.Weight = 1D;
            // 
            // tableCell48
            // 
            this.tableCell48.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell48.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell48.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell48.Name = "tableCell48";
            this.tableCell48.StylePriority.UseBorderColor = false;
            this.tableCell48.StylePriority.UseBorders = false;
            this.tableCell48.StylePriority.UseFont = false;
            this.tableCell48.Text = "Name:";
            this.tableCell48.Weight = 0.5740982521554923D;
            // 
            // tableCell52
            // 
            this.tableCell52.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell52.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell52.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Request.Patient.Surname]")});
            this.tableCell52.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell52.Name = "tableCell52";
            this.tableCell52.StylePriority.UseBorderColor = false;
            this.tableCell52.StylePriority.UseBorders = false;
            this.tableCell52.StylePriority.UseFont = false;
            this.tableCell52.Weight = 3.1864580832937266D;
            // 
            // table3
            // 
            this.table3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tableRow12,
            this.tableRow13,
            this.pritableRow3});
            this.table3.BorderColor = System.Drawing.Color.LightGray;
            this.table3.BorderWidth = 0.5F;
            this.table3.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.table3.LocationFloat = new DevExpress.Utils.PointFloat(0.4443248F, 0F);
            this.table3.Name = "table3";
            this.table3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.table3.SizeF = new System.Drawing.SizeF(790F, 74.99999F);
            this.table3.StylePriority.UseBorderColor = false;
            this.table3.StylePriority.UseBorderWidth = false;
            this.table3.StylePriority.UseFont = false;
            this.table3.StylePriority.UsePadding = false;
            this.table3.StylePriority.UseTextAlignment = false;
            this.table3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // tableRow12
            // 
            this.tableRow12.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.tableCell17});
            this.tableRow12.Name = "tableRow12";
            this.tableRow12.Weight = 1D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.xrTableCell2.BorderColor = System.Drawing.Color.LightGray;
            this.xrTableCell2.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.StylePriority.UseBackColor = false;
            this.xrTableCell2.StylePriority.UseBorderColor = false;
            this.xrTableCell2.StylePriority.UseBorders = false;
            this.xrTableCell2.StylePriority.UseFont = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.Text = "Patient Identification:";
            this.xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell2.Weight = 0.38130783852024175D;
            // 
            // tableCell17
            // 
            this.tableCell17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tableCell17.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell17.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell17.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell17.Name = "tableCell17";
            this.tableCell17.StylePriority.UseBackColor = false;
            this.tableCell17.StylePriority.UseBorderColor = false;
            this.tableCell17.StylePriority.UseBorders = false;
            this.tableCell17.StylePriority.UseFont = false;
            this.tableCell17.StylePriority.UseTextAlignment = false;
            this.tableCell17.Text = "Patient Details:";
            this.tableCell17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.tableCell17.Weight = 5.698373449297447D;
            // 
            // tableRow13
            // 
            this.tableRow13.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell19,
            this.tableCell21,
            this.tableCell23,
            this.tableCell25});
            this.tableRow13.Name = "tableRow13";
            this.tableRow13.Weight = 1D;
            // 
            // tableCell19
            // 
            this.tableCell19.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell19.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell19.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell19.Name = "tableCell19";
            this.tableCell19.StylePriority.UseBorderColor = false;
            this.tableCell19.StylePriority.UseBorders = false;
            this.tableCell19.StylePriority.UseFont = false;
            this.tableCell19.Text = "Surname:";
            this.tableCell19.Weight = 0.6845950037083118D;
            // 
            // tableCell21
            // 
            this.tableCell21.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell21.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.tableCell21.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Request.Patient.Forename_1] + \' \' + [Request.Patient.Forename_2] + \' \' + [Requ" +
                        "est.Patient.Forename_3]")});
            this.tableCell21.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell21.Name = "tableCell21";
            this.tableCell21.StylePriority.UseBorderColor = false;
            this.tableCell21.StylePriority.UseBorders = false;
            this.tableCell21.StylePriority.UseFont = false;
            this.tableCell21.Text = "[Request.Patient.Forename_1] + \' \' + [Request.Patient.Forename_2] + \' \' + [Requ" +
                        "est.Patient.Forename_3]";
            this.tableCell21.Weight = 2.3154049962916883D;
            // 
            // tableCell23
            // 
            this.tableCell23.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell23.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.tableCell23.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell23.Name = "tableCell23";
            this.tableCell23.StylePriority.UseBorderColor = false;
            this.tableCell23.StylePriority.UseBorders = false;
            this.tableCell23.StylePriority.UseFont = false;
            this.tableCell23.Text = "Date of Birth:";
            this.tableCell23.Weight = 1D;
            // 
            // tableCell25
            // 
            this.tableCell25.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell25.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell25.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Request.Patient.Patient_DOB]")});
            this.tableCell25.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell25.Name = "tableCell25";
            this.tableCell25.StylePriority.UseBorderColor = false;
            this.tableCell25.StylePriority.UseBorders = false;
            this.tableCell25.StylePriority.UseFont = false;
            this.tableCell25.Weight = 2.0796812878176887D;
            // 
            // pritableRow3
            // 
            this.pritableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell26,
            this.tableCell28,
            this.tableCell30,
            this.tableCell32,
            this.tableCell34,
            this.tableCell36});
            this.pritableRow3.Name = "pritableRow3";
            this.pritableRow3.Weight = 1D;
            // 
            // tableCell26
            // 
            this.tableCell26.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell26.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell26.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell26.Name = "tableCell26";
            this.tableCell26.StylePriority.UseBorderColor = false;
            this.tableCell26.StylePriority.UseBorders = false;
            this.tableCell26.StylePriority.UseFont = false;
            this.tableCell26.Text = "Name:";
            this.tableCell26.Weight = 0.6845950037083118D;
            // 
            // tableCell28
            // 
            this.tableCell28.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell28.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell28.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell28.Name = "tableCell28";
            this.tableCell28.StylePriority.UseBorderColor = false;
            this.tableCell28.StylePriority.UseBorders = false;
            this.tableCell28.StylePriority.UseFont = false;
            this.tableCell28.Text = "";
            this.tableCell28.Weight = 2.655710577402399D;
            // 
            // tableCell30
            // 
            this.tableCell30.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell30.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.tableCell30.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell30.Name = "tableCell30";
            this.tableCell30.StylePriority.UseBorderColor = false;
            this.tableCell30.StylePriority.UseBorders = false;
            this.tableCell30.StylePriority.UseFont = false;
            this.tableCell30.Text = "SHIN:";
            this.tableCell30.Weight = 0.3871352393411154D;
            // 
            // tableCell32
            // 
            this.tableCell32.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell32.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell32.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell32.Name = "tableCell32";
            this.tableCell32.StylePriority.UseBorderColor = false;
            this.tableCell32.StylePriority.UseBorders = false;
            this.tableCell32.StylePriority.UseFont = false;
            this.tableCell32.Text = "";
            this.tableCell32.Weight = 0.9624661880550013D;
            // 
            // tableCell34
            // 
            this.tableCell34.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell34.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.tableCell34.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell34.Name = "tableCell34";
            this.tableCell34.StylePriority.UseBorderColor = false;
            this.tableCell34.StylePriority.UseBorders = false;
            this.tableCell34.StylePriority.UseFont = false;
            this.tableCell34.Text = "Sex:";
            this.tableCell34.Weight = 0.203337905265928D;
            // 
            // tableCell36
            // 
            this.tableCell36.BorderColor = System.Drawing.Color.LightGray;
            this.tableCell36.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell36.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.tableCell36.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell36.Name = "tableCell36";
            this.tableCell36.StylePriority.UseBorderColor = false;
            this.tableCell36.StylePriority.UseBorders = false;
            this.tableCell36.StylePriority.UseFont = false;
            this.tableCell36.Weight = 1.1864363740449337D;
            // 
            // reportStyleGroupHeader
            // 
            this.reportStyleGroupHeader.BackColor = System.Drawing.Color.Transparent;
            this.reportStyleGroupHeader.BorderColor = System.Drawing.Color.Black;
            this.reportStyleGroupHeader.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.reportStyleGroupHeader.BorderWidth = 1F;
            this.reportStyleGroupHeader.Font = new DevExpress.Drawing.DXFont("Segoe UI", 24F);
            this.reportStyleGroupHeader.ForeColor = System.Drawing.Color.Black;
            this.reportStyleGroupHeader.Name = "reportStyleGroupHeader";
            // 
            // reportStyle20
            // 
            this.reportStyle20.BackColor = System.Drawing.Color.Transparent;
            this.reportStyle20.BorderColor = System.Drawing.Color.Black;
            this.reportStyle20.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.reportStyle20.BorderWidth = 1F;
            this.reportStyle20.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.reportStyle20.ForeColor = System.Drawing.Color.Black;
            this.reportStyle20.Name = "reportStyle20";
            // 
            // reportStyle15
            // 
            this.reportStyle15.BackColor = System.Drawing.Color.Transparent;
            this.reportStyle15.BorderColor = System.Drawing.Color.Black;
            this.reportStyle15.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.reportStyle15.BorderWidth = 1F;
            this.reportStyle15.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
            this.reportStyle15.ForeColor = System.Drawing.Color.Black;
            this.reportStyle15.Name = "reportStyle15";
            // 
            // reportStyle13
            // 
            this.reportStyle13.BackColor = System.Drawing.Color.Transparent;
            this.reportStyle13.BorderColor = System.Drawing.Color.Black;
            this.reportStyle13.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.reportStyle13.BorderWidth = 1F;
            this.reportStyle13.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
            this.reportStyle13.ForeColor = System.Drawing.Color.Black;
            this.reportStyle13.Name = "reportStyle13";
            this.reportStyle13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // userID
            // 
            this.userID.Name = "userID";
            // 
            // watermark
            // 
            this.watermark.Name = "watermark";
            // 
            // dateTimeNow
            // 
            this.dateTimeNow.Name = "dateTimeNow";
            // 
            // reportStyle90Percent
            // 
            this.reportStyle90Percent.Name = "reportStyle90Percent";
            this.reportStyle90Percent.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // table2
            // 
            this.table2.BorderColor = System.Drawing.Color.LightGray;
            this.table2.LocationFloat = new DevExpress.Utils.PointFloat(0.4443248F, 0F);
            this.table2.Name = "table2";
            this.table2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.table2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tableRow10,
            this.tableRow6,
            this.referenceRange});
            this.table2.SizeF = new System.Drawing.SizeF(790F, 68.75F);
            this.table2.StylePriority.UseBorderColor = false;
            this.table2.StylePriority.UsePadding = false;
            // 
            // tableRow10
            // 
            this.tableRow10.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.lblTestName});
            this.tableRow10.Name = "tableRow10";
            this.tableRow10.Weight = 1D;
            // 
            // lblTestName
            // 
            this.lblTestName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.lblTestName.BorderColor = System.Drawing.Color.LightGray;
            this.lblTestName.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblTestName.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.lblTestName.Name = "lblTestName";
            this.lblTestName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.lblTestName.StylePriority.UseBackColor = false;
            this.lblTestName.StylePriority.UseBorderColor = false;
            this.lblTestName.StylePriority.UseBorders = false;
            this.lblTestName.StylePriority.UseFont = false;
            this.lblTestName.StylePriority.UsePadding = false;
            this.lblTestName.StylePriority.UseTextAlignment = false;
            this.lblTestName.Text = "CUL::Investigation:";
            this.lblTestName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lblTestName.Weight = 3D;
            // 
            // tableRow6
            // 
            this.tableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell1,
            this.organism,
            this.resultValue,
            this.resultFlags,
            this.unit,
            this.tableCell3,
            this.picTestFacilityLogo,
            this.tableCell5});
            this.tableRow6.Name = "tableRow6";
            this.tableRow6.Weight = 1D;
            // 
            // tableCell1
            // 
            this.tableCell1.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell1.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell1.Name = "tableCell1";
            this.tableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.tableCell1.StylePriority.UseBorders = false;
            this.tableCell1.StylePriority.UseFont = false;
            this.tableCell1.StylePriority.UsePadding = false;
            this.tableCell1.StylePriority.UseTextAlignment = false;
            this.tableCell1.Text = "Collection Information:";
            this.tableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.tableCell1.Weight = 0.22747378087865192D;
            // 
            // organism
            // 
            this.organism.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.organism.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.organism.Name = "organism";
            this.organism.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.organism.StylePriority.UseBorders = false;
            this.organism.StylePriority.UseFont = false;
            this.organism.StylePriority.UsePadding = false;
            this.organism.StylePriority.UseTextAlignment = false;
            this.organism.Text = "Organism";
            this.organism.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.organism.Weight = 0.4895969897506525D;
            // 
            // resultValue
            // 
            this.resultValue.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.resultValue.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.resultValue.Name = "resultValue";
            this.resultValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.resultValue.StylePriority.UseBorders = false;
            this.resultValue.StylePriority.UseFont = false;
            this.resultValue.StylePriority.UsePadding = false;
            this.resultValue.StylePriority.UseTextAlignment = false;
            this.resultValue.Text = "Result";
            this.resultValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.resultValue.Weight = 0.1143512942293935D;
            // 
            // resultFlags
            // 
            this.resultFlags.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.resultFlags.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.resultFlags.Name = "resultFlags";
            this.resultFlags.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.resultFlags.StylePriority.UseBorders = false;
            this.resultFlags.StylePriority.UseFont = false;
            this.resultFlags.StylePriority.UsePadding = false;
            this.resultFlags.StylePriority.UseTextAlignment = false;
            this.resultFlags.Text = "Flags";
            this.resultFlags.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.resultFlags.Weight = 0.6027194763999111D;
            // 
            // unit
            // 
            this.unit.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.unit.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.unit.Name = "unit";
            this.unit.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.unit.StylePriority.UseBorders = false;
            this.unit.StylePriority.UseFont = false;
            this.unit.StylePriority.UsePadding = false;
            this.unit.StylePriority.UseTextAlignment = false;
            this.unit.Text = "Unit";
            this.unit.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.unit.Weight = 0.17267363043457917D;
            // 
            // tableCell3
            // 
            this.tableCell3.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.tableCell3.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell3.Name = "tableCell3";
            this.tableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.tableCell3.StylePriority.UseBorders = false;
            this.tableCell3.StylePriority.UseFont = false;
            this.tableCell3.StylePriority.UsePadding = false;
            this.tableCell3.StylePriority.UseTextAlignment = false;
            this.tableCell3.Text = "";
            this.tableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.tableCell3.Weight = 0.6965924141534059D;
            // 
            // picTestFacilityLogo
            // 
            this.picTestFacilityLogo.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.picTestFacilityLogo.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.picTestFacilityLogo.Name = "picTestFacilityLogo";
            this.picTestFacilityLogo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.picTestFacilityLogo.StylePriority.UseBorders = false;
            this.picTestFacilityLogo.StylePriority.UseFont = false;
            this.picTestFacilityLogo.StylePriority.UsePadding = false;
            this.picTestFacilityLogo.StylePriority.UseTextAlignment = false;
            this.picTestFacilityLogo.Text = "Investigation";
            this.picTestFacilityLogo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.picTestFacilityLogo.Weight = 0.15466177550329388D;
            // 
            // tableCell5
            // 
            this.tableCell5.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.tableCell5.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell5.Name = "tableCell5";
            this.tableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.tableCell5.StylePriority.UseBorders = false;
            this.tableCell5.StylePriority.UseFont = false;
            this.tableCell5.StylePriority.UsePadding = false;
            this.tableCell5.StylePriority.UseTextAlignment = false;
            this.tableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.tableCell5.Weight = 0.541930638650112D;
            // 
            // referenceRange
            // 
            this.referenceRange.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.refRangeMultiLine,
            this.referenceRange2,
            this.tableCell7,
            this.tableCell9});
            this.referenceRange.Name = "referenceRange";
            this.referenceRange.Weight = 1D;
            // 
            // refRangeMultiLine
            // 
            this.refRangeMultiLine.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.refRangeMultiLine.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.refRangeMultiLine.Name = "refRangeMultiLine";
            this.refRangeMultiLine.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.refRangeMultiLine.StylePriority.UseBorders = false;
            this.refRangeMultiLine.StylePriority.UseFont = false;
            this.refRangeMultiLine.StylePriority.UsePadding = false;
            this.refRangeMultiLine.StylePriority.UseTextAlignment = false;
            this.refRangeMultiLine.Text = "Request Information:";
            this.refRangeMultiLine.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.refRangeMultiLine.Weight = 0.18949910417387755D;
            // 
            // referenceRange2
            // 
            this.referenceRange2.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.referenceRange2.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.referenceRange2.Name = "referenceRange2";
            this.referenceRange2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.referenceRange2.StylePriority.UseBorders = false;
            this.referenceRange2.StylePriority.UseFont = false;
            this.referenceRange2.StylePriority.UsePadding = false;
            this.referenceRange2.StylePriority.UseTextAlignment = false;
            this.referenceRange2.Text = "Collected / Received:";
            this.referenceRange2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.referenceRange2.Weight = 0.8105008958261224D;
            // 
            // tableCell7
            // 
            this.tableCell7.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell7.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.tableCell7.Name = "tableCell7";
            this.tableCell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.tableCell7.StylePriority.UseBorders = false;
            this.tableCell7.StylePriority.UseFont = false;
            this.tableCell7.StylePriority.UsePadding = false;
            this.tableCell7.StylePriority.UseTextAlignment = false;
            this.tableCell7.Text = "Description:";
            this.tableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.tableCell7.Weight = 0.23496839306022543D;
            // 
            // tableCell9
            // 
            this.tableCell9.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tableCell9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Request.Request_Name] + \'\r\n\'")});
            this.tableCell9.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.tableCell9.Name = "tableCell9";
            this.tableCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.tableCell9.StylePriority.UseBorders = false;
            this.tableCell9.StylePriority.UseFont = false;
            this.tableCell9.StylePriority.UsePadding = false;
            this.tableCell9.StylePriority.UseTextAlignment = false;
            this.tableCell9.Text = "[Request.Request_Name] + \'\r\n\'";
            this.tableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.tableCell9.Weight = 1.7650316069397745D;
            // 
            // ResultsPageHeader
            // 
            this.ResultsPageHeader.BackColor = System.Drawing.Color.Empty;
            this.ResultsPageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.table2});
            this.ResultsPageHeader.HeightF = 71.875F;
            this.ResultsPageHeader.Name = "ResultsPageHeader";
            this.ResultsPageHeader.StylePriority.UseBackColor = false;
            this.ResultsPageHeader.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.ResultsPageheader_BeforePrint);
            // 
            // CollectionSiteGroupHeader
            // 
            this.CollectionSiteGroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Request.RequestNumber", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.CollectionSiteGroupHeader.HeightF = 0F;
            this.CollectionSiteGroupHeader.Name = "CollectionSiteGroupHeader";
            this.CollectionSiteGroupHeader.RepeatEveryPage = true;
            // 
            // ResultGroupDetail
            // 
            this.ResultGroupDetail.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ResultDetail,
            this.RegionDetailReport,
            this.IndividualAntibiotic,
            this.GroupHeader2});
            this.ResultGroupDetail.DataMember = "Request.Request_Patient_Result";
            this.ResultGroupDetail.DataSource = this.ObjectSource;
            this.ResultGroupDetail.Level = 0;
            this.ResultGroupDetail.Name = "ResultGroupDetail";
            // 
            // ResultDetail
            // 
            this.ResultDetail.HeightF = 0F;
            this.ResultDetail.Name = "ResultDetail";
            this.ResultDetail.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.TempRowGroupHeader,
            this.regionRowGroup,
            this.QuantityRowGroup,
            this.CommentRowGroup,
            this.NoIsolationFoundRowGroup,
            this.NoIsolationForRegionRowGroup});
            // 
            // TempRowGroupHeader
            // 
            this.TempRowGroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.label015});
            this.TempRowGroupHeader.HeightF = 23.95833F;
            this.TempRowGroupHeader.Name = "TempRowGroupHeader";
            // 
            // label015
            // 
            this.label015.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.label015.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.label015.Name = "label015";
            this.label015.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label015.SizeF = new System.Drawing.SizeF(363.7777F, 23F);
            this.label015.StylePriority.UseFont = false;
            this.label015.Text = "Investigation";
            // 
            // regionRowGroup
            // 
            this.regionRowGroup.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.rtRegion});
            this.regionRowGroup.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "NOT IsNullOrEmpty([Request.Request_Patient_Result.Comment_Region])")});
            this.regionRowGroup.HeightF = 23F;
            this.regionRowGroup.Name = "regionRowGroup";
            // 
            // rtRegion
            // 
            this.rtRegion.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "NOT IsNullOrEmpty(rtRegion.Text)")});
            this.rtRegion.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            this.rtRegion.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.rtRegion.Name = "rtRegion";
            this.rtRegion.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.rtRegion.SerializableRtfString = resources.GetString("rtRegion.SerializableRtfString");
            this.rtRegion.SizeF = new System.Drawing.SizeF(790.9999F, 23F);
            // 
            // QuantityRowGroup
            // 
            this.QuantityRowGroup.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.rtQuantity});
            this.QuantityRowGroup.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "NOT IsNullOrEmpty([Request.Request_Patient_Result.Comment_Region])")});
            this.QuantityRowGroup.HeightF = 23F;
            this.QuantityRowGroup.Name = "QuantityRowGroup";
            // 
            // rtQuantity
            // 
            this.rtQuantity.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "NOT IsNullOrEmpty(rtQuantity.Text)")});
            this.rtQuantity.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            this.rtQuantity.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.rtQuantity.Name = "rtQuantity";
            this.rtQuantity.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.rtQuantity.SerializableRtfString = resources.GetString("rtQuantity.SerializableRtfString");
            this.rtQuantity.SizeF = new System.Drawing.SizeF(789.9998F, 23F);
            // 
            // CommentRowGroup
            // 
            this.CommentRowGroup.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.rTResultComment});
            this.CommentRowGroup.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "NOT IsNullOrEmpty([Request.Request_Patient_Result.Comment_Region])")});
            this.CommentRowGroup.HeightF = 23.95833F;
            this.CommentRowGroup.Name = "CommentRowGroup";
            // 
            // rTResultComment
            // 
            this.rTResultComment.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "NOT IsNullOrEmpty(rTResultComment.Text)")});
            this.rTResultComment.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            this.rTResultComment.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.rTResultComment.Name = "rTResultComment";
            this.rTResultComment.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.rTResultComment.SerializableRtfString = resources.GetString("rTResultComment.SerializableRtfString");
            this.rTResultComment.SizeF = new System.Drawing.SizeF(789.9997F, 23F);
            // 
            // NoIsolationFoundRowGroup
            // 
            this.NoIsolationFoundRowGroup.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel4});
            this.NoIsolationFoundRowGroup.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "NOT IsNullOrEmpty([Request.Request_Patient_Result.Comment_Region])")});
            this.NoIsolationFoundRowGroup.HeightF = 23.95833F;
            this.NoIsolationFoundRowGroup.Name = "NoIsolationFoundRowGroup";
            // 
            // xrLabel4
            // 
            this.xrLabel4.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel4.SizeF = new System.Drawing.SizeF(363.7777F, 23F);
            this.xrLabel4.StylePriority.UseFont = false;
            this.xrLabel4.Text = "Investigation";
            // 
            // NoIsolationForRegionRowGroup
            // 
            this.NoIsolationForRegionRowGroup.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.label49});
            this.NoIsolationForRegionRowGroup.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "NOT IsNullOrEmpty([Request.Request_Patient_Result.Comment_Region])")});
            this.NoIsolationForRegionRowGroup.HeightF = 23F;
            this.NoIsolationForRegionRowGroup.Name = "NoIsolationForRegionRowGroup";
            // 
            // label49
            // 
            this.label49.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.label49.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.label49.Name = "label49";
            this.label49.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.label49.SizeF = new System.Drawing.SizeF(363.7777F, 23F);
            this.label49.StylePriority.UseFont = false;
            this.label49.Text = "Investigation";
            // 
            // RegionDetailReport
            // 
            this.RegionDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.SiteDetailReport});
            this.RegionDetailReport.DataMember = "Request.Request_Patient_Result";
            this.RegionDetailReport.DataSource = this.ObjectSource;
            this.RegionDetailReport.Level = 0;
            this.RegionDetailReport.Name = "RegionDetailReport";
            // 
            // SiteDetailReport
            // 
            this.SiteDetailReport.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labPatientDOB44});
            this.SiteDetailReport.HeightF = 23F;
            this.SiteDetailReport.Name = "SiteDetailReport";
            // 
            // labPatientDOB44
            // 
            this.labPatientDOB44.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.labPatientDOB44.LocationFloat = new DevExpress.Utils.PointFloat(0.4443327F, 0F);
            this.labPatientDOB44.Name = "labPatientDOB44";
            this.labPatientDOB44.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labPatientDOB44.SizeF = new System.Drawing.SizeF(363.3333F, 23F);
            this.labPatientDOB44.StylePriority.UseFont = false;
            this.labPatientDOB44.Text = "Site";
            // 
            // ObjectSource
            // 
            this.ObjectSource.DataSource = typeof(Aoe.ReportModel);
            this.ObjectSource.Name = "ObjectSource";
            // 
            // IndividualAntibiotic
            // 
            this.IndividualAntibiotic.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.AntibioticTable,
            this.ResultGroupDetail2});
            this.IndividualAntibiotic.DataMember = "Request.Request_Patient_Result";
            this.IndividualAntibiotic.DataSource = this.ObjectSource;
            this.IndividualAntibiotic.Level = 1;
            this.IndividualAntibiotic.Name = "IndividualAntibiotic";
            // 
            // AntibioticTable
            // 
            this.AntibioticTable.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.SiDetail,
            this.XrIndividualAntibiotic2,
            this.xrLabel6,
            this.xrLabel7,
            this.xrLabel5});
            this.AntibioticTable.HeightF = 25.00005F;
            this.AntibioticTable.Name = "AntibioticTable";
            this.AntibioticTable.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.TempRowGroupHeader2,
            this.regionRowGroup2});
            // 
            // SiDetail
            // 
            this.SiDetail.BackColor = System.Drawing.Color.Salmon;
            this.SiDetail.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Iif([Request.Request_Patient_Result.Request_Result_SIR_Value] == \'S\',\'Susceptabl" +
                        "e\', \'\')")});
            this.SiDetail.LocationFloat = new DevExpress.Utils.PointFloat(697.976F, 0F);
            this.SiDetail.Name = "SiDetail";
            this.SiDetail.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.SiDetail.SizeF = new System.Drawing.SizeF(74.53528F, 23F);
            this.SiDetail.StylePriority.UseBackColor = false;
            this.SiDetail.Text = "Iif([Request.Request_Patient_Result.Request_Result_SIR_Value] == \'S\',\'Susceptabl" +
                        "e\', \'\')";
            // 
            // XrIndividualAntibiotic2
            // 
            this.XrIndividualAntibiotic2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Iif(Len(Trim([Request.Request_Patient_Result.Request_Result_Value])) == 1, \'  \' +" +
                        " [Request.Request_Patient_Result.Request_Result_Value], [Request.Request_Patien" +
                        "t_Result.Request_Result_Value])")});
            this.XrIndividualAntibiotic2.LocationFloat = new DevExpress.Utils.PointFloat(547.7358F, 2.000046F);
            this.XrIndividualAntibiotic2.Name = "XrIndividualAntibiotic2";
            this.XrIndividualAntibiotic2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.XrIndividualAntibiotic2.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.XrIndividualAntibiotic2.Text = "XrIndividualAntibiotic2";
            // 
            // xrLabel6
            // 
            this.xrLabel6.BackColor = System.Drawing.Color.Salmon;
            this.xrLabel6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "IIF([Request.Request_Patient_Result.Request_Result_SIR_Value] == \'R\',\'Resistant\'" +
                        ",\'\')")});
            this.xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(434.4871F, 2.000046F);
            this.xrLabel6.Name = "xrLabel6";
            this.xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel6.SizeF = new System.Drawing.SizeF(87.12796F, 23F);
            this.xrLabel6.StylePriority.UseBackColor = false;
            this.xrLabel6.Text = "IIF([Request.Request_Patient_Result.Request_Result_SIR_Value] == \'R\',\'Resistant\'" +
                        ",\'\')";
            // 
            // xrLabel7
            // 
            this.xrLabel7.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(0.4443327F, 0F);
            this.xrLabel7.Name = "xrLabel7";
            this.xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel7.SizeF = new System.Drawing.SizeF(363.3333F, 25.00003F);
            this.xrLabel7.StylePriority.UseFont = false;
            this.xrLabel7.Text = "Antibiotic";
            // 
            // xrLabel5
            // 
            this.xrLabel5.BackColor = System.Drawing.Color.DarkOrange;
            this.xrLabel5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Iif([Request.Request_Patient_Result.Request_Result_SIR_Value] == \'I\',\'Intermediate" +
                        "\', \'\')")});
            this.xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(367.1869F, 0F);
            this.xrLabel5.Name = "xrLabel5";
            this.xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel5.SizeF = new System.Drawing.SizeF(56.3855F, 23F);
            this.xrLabel5.StylePriority.UseBackColor = false;
            this.xrLabel5.Text = "xrLabel5";
            // 
            // TempRowGroupHeader2
            // 
            this.TempRowGroupHeader2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.rtTerm});
            this.TempRowGroupHeader2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "not IsNullOrEmpty([Request.Request_Patient_Result.Comment_Region])")});
            this.TempRowGroupHeader2.HeightF = 23F;
            this.TempRowGroupHeader2.Name = "TempRowGroupHeader2";
            // 
            // rtTerm
            // 
            this.rtTerm.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "")});
            this.rtTerm.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            this.rtTerm.LocationFloat = new DevExpress.Utils.PointFloat(2.230676F, 0F);
            this.rtTerm.Name = "rtTerm";
            this.rtTerm.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.rtTerm.SerializableRtfString = resources.GetString("rtTerm.SerializableRtfString");
            this.rtTerm.SizeF = new System.Drawing.SizeF(787.7691F, 23F);
            // 
            // regionRowGroup2
            // 
            this.regionRowGroup2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.rtRegionName});
            this.regionRowGroup2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "NOT IsNullOrEmpty([Request.Request_Patient_Result.Comment_Region])")});
            this.regionRowGroup2.HeightF = 23.95833F;
            this.regionRowGroup2.Name = "regionRowGroup2";
            // 
            // rtRegionName
            // 
            this.rtRegionName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "NOT IsNullOrEmpty(rtRegionName.Text)")});
            this.rtRegionName.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            this.rtRegionName.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.rtRegionName.Name = "rtRegionName";
            this.rtRegionName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.rtRegionName.SerializableRtfString = resources.GetString("rtRegionName.SerializableRtfString");
            this.rtRegionName.SizeF = new System.Drawing.SizeF(789.9997F, 23F);
            // 
            // ResultGroupDetail2
            // 
            this.ResultGroupDetail2.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ResultDetail2});
            this.ResultGroupDetail2.DataMember = "Request.Request_Patient_Result";
            this.ResultGroupDetail2.DataSource = this.ObjectSource;
            this.ResultGroupDetail2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[RegionGroup]")});
            this.ResultGroupDetail2.Level = 0;
            this.ResultGroupDetail2.Name = "ResultGroupDetail2";
            // 
            // ResultDetail2
            // 
            this.ResultDetail2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.labIsolateNumber,
            this.labOrganism});
            this.ResultDetail2.HeightF = 25F;
            this.ResultDetail2.Name = "ResultDetail2";
            // 
            // labIsolateNumber
            // 
            this.labIsolateNumber.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.labIsolateNumber.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.labIsolateNumber.Name = "labIsolateNumber";
            this.labIsolateNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labIsolateNumber.SizeF = new System.Drawing.SizeF(363.7777F, 23F);
            this.labIsolateNumber.StylePriority.UseFont = false;
            this.labIsolateNumber.Text = "Isolate";
            // 
            // labOrganism
            // 
            this.labOrganism.BackColor = System.Drawing.Color.DarkGray;
            this.labOrganism.BorderColor = System.Drawing.Color.Transparent;
            this.labOrganism.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.labOrganism.LocationFloat = new DevExpress.Utils.PointFloat(472.968F, 0F);
            this.labOrganism.Name = "labOrganism";
            this.labOrganism.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.labOrganism.SizeF = new System.Drawing.SizeF(237.5F, 23F);
            this.labOrganism.StylePriority.UseBackColor = false;
            this.labOrganism.StylePriority.UseBorderColor = false;
            this.labOrganism.Text = "labOrganism";
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel3});
            this.GroupHeader2.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader2.HeightF = 23F;
            this.GroupHeader2.Name = "GroupHeader2";
            this.GroupHeader2.RepeatEveryPage = true;
            // 
            // xrLabel3
            // 
            this.xrLabel3.Font = new DevExpress.Drawing.DXFont("Arial", 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0.4443327F, 0F);
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new System.Drawing.SizeF(319.3855F, 23F);
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.Text = "";
            // 
            // NoFlagCalcField
            // 
            this.NoFlagCalcField.DataMember = "Request.Request_Patient_Result";
            this.NoFlagCalcField.Expression = "Iif(IsNOtNullOrEmpty([Request.Request_Patient_Result.Request_Result_Flag]), \'(\' + " +
                "[Request.Request_Patient_Result.Request_Result_Flag] + \')\', \'\')";
            this.NoFlagCalcField.Name = "NoFlagCalcField";
            // 
            // RefRangeCalcField
            // 
            this.RefRangeCalcField.DataMember = "Request.Request_Patient_Result";
            this.RefRangeCalcField.Expression = "\'Reference: \' + IIF(IsNullOrEmpty([MicrobiologyRefRange.Range]), \' - \', [Micro_Ref" +
                "_Range.Range])";
            this.RefRangeCalcField.Name = "RefRangeCalcField";
            // 
            // NotesCalcField
            // 
            this.NotesCalcField.DataMember = "Request.Request_Patient_Result";
            this.NotesCalcField.Expression = " [Note]\r\n";
            this.NotesCalcField.Name = "NotesCalcField";
            // 
            // IsolationsCalcField
            // 
            this.IsolationsCalcField.DataMember = "Request.Request_Patient_Result";
            this.IsolationsCalcField.Expression = "[Concat_Region]";
            this.IsolationsCalcField.Name = "IsolationsCalcField";
            // 
            // CollectionSiteGroupCalcField
            // 
            this.CollectionSiteGroupCalcField.DataMember = "Request.Request_Patient_Result";
            this.CollectionSiteGroupCalcField.Expression = "Iif(IsNullOrEmpty([Request.Request_Patient_Result.Collection_Site]),-1,1)";
            this.CollectionSiteGroupCalcField.Name = "CollectionSiteGroupCalcField";
            // 
            // LaboratoryMicrobiologyResults
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupHeader1,
            this.ResultsPageHeader,
            this.CollectionSiteGroupHeader,
            this.ResultGroupDetail});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.NoFlagCalcField,
            this.RefRangeCalcField,
            this.NotesCalcField,
            this.IsolationsCalcField,
            this.CollectionSiteGroupCalcField});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.ObjectSource});
            this.DataSource = this.ObjectSource;
            this.DrawGrid = false;
            this.Margins = new DevExpress.Drawing.DXMargins(30F, 29F, 125F, 65F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameterLogoPath,
            this.userID,
            this.watermark,
            this.dateTimeNow});
            this.RequestParameters = false;
            this.ShowPreviewMarginLines = false;
            this.ShowPrintMarginsWarning = false;
            this.ShowPrintStatusDialog = false;
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.reportStyleGroupHeader,
            this.reportStyle20,
            this.reportStyle15,
            this.reportStyle13,
            this.reportStyle90Percent});
            this.Version = "17.1";
            ((System.ComponentModel.ISupportInitialize)(this.table4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.table7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.table3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.table2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rTResultComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtRegion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ObjectSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtTerm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtRegionName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

    }
}
