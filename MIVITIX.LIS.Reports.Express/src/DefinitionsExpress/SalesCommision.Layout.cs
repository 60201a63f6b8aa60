/*
 * Defines a grouped DevExpress report layout whose sub-bands show or hide depending on whether
 * IDTRemitAuth is blank.
 */
#pragma warning disable 1591

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    partial class SalesCommision
    {
        /// <summary>
        /// BeginInit and EndInit wrap all settings, so each component finishes initializing only
        /// after every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary3 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary4 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary5 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary6 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary7 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary8 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary9 = new DevExpress.XtraReports.UI.XRSummary();
            this.detailSection = new DevExpress.XtraReports.UI.DetailBand();
            this.commissionSubBand1 = new DevExpress.XtraReports.UI.SubBand();
            this.commissionTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.commissionRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.commissionCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.commissionCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.commissionCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.commissionCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.commissionCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.commissionCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.commissionSubBand2 = new DevExpress.XtraReports.UI.SubBand();
            this.commissionTable2 = new DevExpress.XtraReports.UI.XRTable();
            this.commissionRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.commissionCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.commissionCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.commissionCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.commissionCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            this.commissionCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            this.commissionCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            this.topMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.reportTitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.periodLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.logoPicture = new DevExpress.XtraReports.UI.XRPictureBox();
            this.startDateParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.bottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.pageNumberInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.printDateInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.groupTitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.regionParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.endDateParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.salesRepParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.reportHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.reportHeaderLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.reportHeaderSubBand = new DevExpress.XtraReports.UI.SubBand();
            this.salesRepTotalLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.regionHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.regionTable = new DevExpress.XtraReports.UI.XRTable();
            this.regionHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.regionNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.regionCodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.salesRepNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.regionDataRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.regionDataCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.regionDataCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.regionDataCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.regionDataCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.regionTotalRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.regionTotalCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.regionTotalCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.regionTotalCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.regionTotalCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.regionTotalCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.regionTotalCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.salesRepHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.salesDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.salesRepFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.crossBandBox = new DevExpress.XtraReports.UI.XRCrossBandBox();
            this.regionFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.summaryTable = new DevExpress.XtraReports.UI.XRTable();
            this.summaryRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.reportFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.summaryLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.summaryLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.districtHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.districtSubBand = new DevExpress.XtraReports.UI.SubBand();
            this.districtTable = new DevExpress.XtraReports.UI.XRTable();
            this.districtRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.districtCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.districtCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.districtCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.districtCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.districtCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.targetSubBand = new DevExpress.XtraReports.UI.SubBand();
            this.targetTable = new DevExpress.XtraReports.UI.XRTable();
            this.targetRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.targetCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.targetCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.targetCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.targetCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.targetCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.targetCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.districtFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.districtFooterTable = new DevExpress.XtraReports.UI.XRTable();
            this.districtFooterRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.districtFooterCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.districtFooterCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.districtFooterCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.districtFooterCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.districtFooterCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.grandTotalRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.grandTotalCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.grandTotalCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.grandTotalCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.grandTotalCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.grandTotalCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.grandTotalCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.commissionTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commissionTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.districtTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.districtFooterTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detailSection
            // 
            this.detailSection.HeightF = 0F;
            this.detailSection.Name = "Detail";
            this.detailSection.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.detailSection.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.commissionSubBand1,
            this.commissionSubBand2});
            this.detailSection.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.detailSection.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.IncrementPrintCount);
            // 
            // commissionSubBand1
            // 
            this.commissionSubBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.commissionTable1});
            this.commissionSubBand1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\" ? true : false")});
            this.commissionSubBand1.HeightF = 20F;
            this.commissionSubBand1.Name = "SubDetailRCHeader";
            // 
            // commissionTable1
            // 
            this.commissionTable1.LocationFloat = new DevExpress.Utils.PointFloat(1.019653F, 0F);
            this.commissionTable1.Name = "xrTable1";
            this.commissionTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.commissionRow1});
            this.commissionTable1.SizeF = new System.Drawing.SizeF(794.9607F, 20F);
            // 
            // commissionRow1
            // 
            this.commissionRow1.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.commissionRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.commissionCell1,
            this.commissionCell2,
            this.commissionCell3,
            this.commissionCell4,
            this.commissionCell5,
            this.commissionCell6});
            this.commissionRow1.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.commissionRow1.Name = "xrTableRow3";
            this.commissionRow1.StylePriority.UseBackColor = false;
            this.commissionRow1.StylePriority.UseFont = false;
            this.commissionRow1.Weight = 0.8D;
            // 
            // commissionCell1
            // 
            this.commissionCell1.BackColor = System.Drawing.Color.Empty;
            this.commissionCell1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.commissionCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\"? \"Authorization Code:\" + [" +
                    "IDTRemitAuth] : \"\"")});
            this.commissionCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.commissionCell1.Name = "xrTableCell3";
            this.commissionCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.commissionCell1.StylePriority.UseBackColor = false;
            this.commissionCell1.StylePriority.UseBorders = false;
            this.commissionCell1.StylePriority.UseFont = false;
            this.commissionCell1.StylePriority.UsePadding = false;
            this.commissionCell1.StylePriority.UseTextAlignment = false;
            this.commissionCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.commissionCell1.Weight = 1.9999998464448567D;
            this.commissionCell1.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CancelRepeatedPrint);
            // 
            // commissionCell2
            // 
            this.commissionCell2.BackColor = System.Drawing.Color.Empty;
            this.commissionCell2.BorderColor = System.Drawing.Color.Silver;
            this.commissionCell2.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            this.commissionCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\"? \"Rec. Date:\" + [IDTRecD" +
                    "ate] : \"\"")});
            this.commissionCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.commissionCell2.Name = "xrTableCell4";
            this.commissionCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.commissionCell2.StylePriority.UseBackColor = false;
            this.commissionCell2.StylePriority.UseBorderColor = false;
            this.commissionCell2.StylePriority.UseBorders = false;
            this.commissionCell2.StylePriority.UseFont = false;
            this.commissionCell2.StylePriority.UsePadding = false;
            this.commissionCell2.StylePriority.UseTextAlignment = false;
            this.commissionCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.commissionCell2.Weight = 1.2965260183450793D;
            // 
            // commissionCell3
            // 
            this.commissionCell3.BackColor = System.Drawing.Color.Empty;
            this.commissionCell3.BorderColor = System.Drawing.Color.Silver;
            this.commissionCell3.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            this.commissionCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\"? \"Begin Date:\" + [IDTBeginD" +
                    "ate] : \"\"")});
            this.commissionCell3.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.commissionCell3.Name = "xrTableCell5";
            this.commissionCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.commissionCell3.StylePriority.UseBackColor = false;
            this.commissionCell3.StylePriority.UseBorderColor = false;
            this.commissionCell3.StylePriority.UseBorders = false;
            this.commissionCell3.StylePriority.UseFont = false;
            this.commissionCell3.StylePriority.UsePadding = false;
            this.commissionCell3.StylePriority.UseTextAlignment = false;
            this.commissionCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.commissionCell3.TextFormatString = "{0:n2}";
            this.commissionCell3.Weight = 0.6943738815907116D;
            // 
            // commissionCell4
            // 
            this.commissionCell4.BackColor = System.Drawing.Color.Empty;
            this.commissionCell4.BorderColor = System.Drawing.Color.Silver;
            this.commissionCell4.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            this.commissionCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\"? \"End Date:\" + [IDTEndDat" +
                    "e] : \"\"")});
            this.commissionCell4.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.commissionCell4.Name = "xrTableCell6";
            this.commissionCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.commissionCell4.StylePriority.UseBackColor = false;
            this.commissionCell4.StylePriority.UseBorderColor = false;
            this.commissionCell4.StylePriority.UseBorders = false;
            this.commissionCell4.StylePriority.UseFont = false;
            this.commissionCell4.StylePriority.UsePadding = false;
            this.commissionCell4.StylePriority.UseTextAlignment = false;
            this.commissionCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.commissionCell4.TextFormatString = "{0:n2}";
            this.commissionCell4.Weight = 0.6375413571986689D;
            // 
            // commissionCell5
            // 
            this.commissionCell5.BackColor = System.Drawing.Color.Empty;
            this.commissionCell5.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            this.commissionCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\"? \"Days:\" + [IDTNbrOfDays" +
                    "] : \"\"")});
            this.commissionCell5.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.commissionCell5.Name = "xrTableCell7";
            this.commissionCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.commissionCell5.StylePriority.UseBackColor = false;
            this.commissionCell5.StylePriority.UseBorders = false;
            this.commissionCell5.StylePriority.UseFont = false;
            this.commissionCell5.StylePriority.UsePadding = false;
            this.commissionCell5.StylePriority.UseTextAlignment = false;
            this.commissionCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.commissionCell5.TextFormatString = "{0:n2}";
            this.commissionCell5.Weight = 0.670315629525798D;
            // 
            // commissionCell6
            // 
            this.commissionCell6.BackColor = System.Drawing.Color.Empty;
            this.commissionCell6.BorderColor = System.Drawing.Color.Silver;
            this.commissionCell6.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            this.commissionCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\"?\"Day #:\" + [IDTNbrOfDays" +
                    "Used] : \"\"")});
            this.commissionCell6.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.commissionCell6.Name = "xrTableCell8";
            this.commissionCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.commissionCell6.StylePriority.UseBackColor = false;
            this.commissionCell6.StylePriority.UseBorderColor = false;
            this.commissionCell6.StylePriority.UseBorders = false;
            this.commissionCell6.StylePriority.UseFont = false;
            this.commissionCell6.StylePriority.UsePadding = false;
            this.commissionCell6.StylePriority.UseTextAlignment = false;
            this.commissionCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.commissionCell6.TextFormatString = "{0:n2}";
            this.commissionCell6.Weight = 0.7012428062294557D;
            // 
            // commissionSubBand2
            // 
            this.commissionSubBand2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.commissionTable2});
            this.commissionSubBand2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\" ? true : false")});
            this.commissionSubBand2.HeightF = 20F;
            this.commissionSubBand2.Name = "SubDetailRCDetail";
            // 
            // commissionTable2
            // 
            this.commissionTable2.LocationFloat = new DevExpress.Utils.PointFloat(1.019653F, 0F);
            this.commissionTable2.Name = "xrTable2";
            this.commissionTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.commissionRow2});
            this.commissionTable2.SizeF = new System.Drawing.SizeF(794.9607F, 20F);
            // 
            // commissionRow2
            // 
            this.commissionRow2.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.commissionRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.commissionCell7,
            this.commissionCell8,
            this.commissionCell9,
            this.commissionCell10,
            this.commissionCell11,
            this.commissionCell12});
            this.commissionRow2.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.commissionRow2.Name = "xrTableRow4";
            this.commissionRow2.StylePriority.UseBackColor = false;
            this.commissionRow2.StylePriority.UseFont = false;
            this.commissionRow2.Weight = 0.8D;
            // 
            // commissionCell7
            // 
            this.commissionCell7.BackColor = System.Drawing.Color.Empty;
            this.commissionCell7.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.commissionCell7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\"? \"Requesting Prov R.I.D.#\"" +
                    " +  \" \" + [IDTProvRID] : \"\"")});
            this.commissionCell7.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.commissionCell7.Name = "xrTableCell9";
            this.commissionCell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.commissionCell7.StylePriority.UseBackColor = false;
            this.commissionCell7.StylePriority.UseBorders = false;
            this.commissionCell7.StylePriority.UseFont = false;
            this.commissionCell7.StylePriority.UsePadding = false;
            this.commissionCell7.StylePriority.UseTextAlignment = false;
            this.commissionCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.commissionCell7.Weight = 1.9999998464448567D;
            // 
            // commissionCell8
            // 
            this.commissionCell8.BackColor = System.Drawing.Color.Empty;
            this.commissionCell8.BorderColor = System.Drawing.Color.Silver;
            this.commissionCell8.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            this.commissionCell8.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.commissionCell8.Name = "xrTableCell10";
            this.commissionCell8.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.commissionCell8.StylePriority.UseBackColor = false;
            this.commissionCell8.StylePriority.UseBorderColor = false;
            this.commissionCell8.StylePriority.UseBorders = false;
            this.commissionCell8.StylePriority.UseFont = false;
            this.commissionCell8.StylePriority.UsePadding = false;
            this.commissionCell8.StylePriority.UseTextAlignment = false;
            this.commissionCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.commissionCell8.Weight = 1.2965260183450793D;
            // 
            // commissionCell9
            // 
            this.commissionCell9.BackColor = System.Drawing.Color.Empty;
            this.commissionCell9.BorderColor = System.Drawing.Color.Silver;
            this.commissionCell9.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            this.commissionCell9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\"? \"Begin Date:\" + [IDTBeginD" +
                    "ate] : \"\"")});
            this.commissionCell9.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.commissionCell9.Name = "xrTableCell11";
            this.commissionCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.commissionCell9.StylePriority.UseBackColor = false;
            this.commissionCell9.StylePriority.UseBorderColor = false;
            this.commissionCell9.StylePriority.UseBorders = false;
            this.commissionCell9.StylePriority.UseFont = false;
            this.commissionCell9.StylePriority.UsePadding = false;
            this.commissionCell9.StylePriority.UseTextAlignment = false;
            this.commissionCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.commissionCell9.TextFormatString = "{0:n2}";
            this.commissionCell9.Weight = 0.6943738815907116D;
            // 
            // commissionCell10
            // 
            this.commissionCell10.BackColor = System.Drawing.Color.Empty;
            this.commissionCell10.BorderColor = System.Drawing.Color.Silver;
            this.commissionCell10.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            this.commissionCell10.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\"? \"End Date:\" + [IDTEndDat" +
                    "e] : \"\"")});
            this.commissionCell10.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.commissionCell10.Name = "xrTableCell12";
            this.commissionCell10.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.commissionCell10.StylePriority.UseBackColor = false;
            this.commissionCell10.StylePriority.UseBorderColor = false;
            this.commissionCell10.StylePriority.UseBorders = false;
            this.commissionCell10.StylePriority.UseFont = false;
            this.commissionCell10.StylePriority.UsePadding = false;
            this.commissionCell10.StylePriority.UseTextAlignment = false;
            this.commissionCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.commissionCell10.TextFormatString = "{0:n2}";
            this.commissionCell10.Weight = 0.6375413571986689D;
            // 
            // commissionCell11
            // 
            this.commissionCell11.BackColor = System.Drawing.Color.Empty;
            this.commissionCell11.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            this.commissionCell11.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\"? \"Days:\" + [IDTNbrOfDays" +
                    "] : \"\"")});
            this.commissionCell11.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.commissionCell11.Name = "xrTableCell13";
            this.commissionCell11.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.commissionCell11.StylePriority.UseBackColor = false;
            this.commissionCell11.StylePriority.UseBorders = false;
            this.commissionCell11.StylePriority.UseFont = false;
            this.commissionCell11.StylePriority.UsePadding = false;
            this.commissionCell11.StylePriority.UseTextAlignment = false;
            this.commissionCell11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.commissionCell11.TextFormatString = "{0:n2}";
            this.commissionCell11.Weight = 0.670315629525798D;
            // 
            // commissionCell12
            // 
            this.commissionCell12.BackColor = System.Drawing.Color.Empty;
            this.commissionCell12.BorderColor = System.Drawing.Color.Silver;
            this.commissionCell12.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            this.commissionCell12.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\"?\"Day #:\" + [IDTNbrOfDays" +
                    "Used] : \"\"")});
            this.commissionCell12.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.commissionCell12.Name = "xrTableCell14";
            this.commissionCell12.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.commissionCell12.StylePriority.UseBackColor = false;
            this.commissionCell12.StylePriority.UseBorderColor = false;
            this.commissionCell12.StylePriority.UseBorders = false;
            this.commissionCell12.StylePriority.UseFont = false;
            this.commissionCell12.StylePriority.UsePadding = false;
            this.commissionCell12.StylePriority.UseTextAlignment = false;
            this.commissionCell12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.commissionCell12.TextFormatString = "{0:n2}";
            this.commissionCell12.Weight = 0.7012428062294557D;
            // 
            // topMargin
            // 
            this.topMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.reportTitleLabel,
            this.periodLabel,
            this.logoPicture});
            this.topMargin.HeightF = 129.875F;
            this.topMargin.Name = "TopMargin";
            this.topMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.topMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // reportTitleLabel
            // 
            this.reportTitleLabel.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.reportTitleLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.reportTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 113.7917F);
            this.reportTitleLabel.Name = "xrLabel18";
            this.reportTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.reportTitleLabel.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            this.reportTitleLabel.StylePriority.UseFont = false;
            this.reportTitleLabel.StylePriority.UseForeColor = false;
            this.reportTitleLabel.StylePriority.UseTextAlignment = false;
            this.reportTitleLabel.Text = "Confidential Information Contained";
            this.reportTitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // periodLabel
            // 
            this.periodLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "MIVITIX.LIS.Reports.Express.Format.FormatReportHeaderFacilty(?FacilityList , ?Report" +
                    "Scope )")});
            this.periodLabel.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.periodLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.periodLabel.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 98.58331F);
            this.periodLabel.Name = "xrLabel17";
            this.periodLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.periodLabel.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            this.periodLabel.StylePriority.UseFont = false;
            this.periodLabel.StylePriority.UseForeColor = false;
            this.periodLabel.StylePriority.UseTextAlignment = false;
            this.periodLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // logoPicture
            // 
            this.logoPicture.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.logoPicture.LocationFloat = new DevExpress.Utils.PointFloat(0F, 48.54167F);
            this.logoPicture.Name = "xrPictureBox1";
            this.logoPicture.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            this.logoPicture.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            this.logoPicture.StylePriority.UseBorders = false;
            // 
            // startDateParameter
            // 
            this.startDateParameter.Description = "ReportTitle";
            this.startDateParameter.Name = "ReportTitle";
            // 
            // bottomMargin
            // 
            this.bottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pageNumberInfo,
            this.printDateInfo,
            this.groupTitleLabel});
            this.bottomMargin.HeightF = 56.20832F;
            this.bottomMargin.Name = "BottomMargin";
            this.bottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageNumberInfo
            // 
            this.pageNumberInfo.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.pageNumberInfo.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            this.pageNumberInfo.Name = "xrPageInfo3";
            this.pageNumberInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageNumberInfo.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            this.pageNumberInfo.StylePriority.UseFont = false;
            this.pageNumberInfo.StylePriority.UseTextAlignment = false;
            this.pageNumberInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.pageNumberInfo.TextFormatString = "Page {0} of {1}";
            // 
            // printDateInfo
            // 
            this.printDateInfo.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.printDateInfo.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            this.printDateInfo.Name = "xrPageInfo2";
            this.printDateInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.printDateInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.printDateInfo.SizeF = new System.Drawing.SizeF(155.2083F, 22.83331F);
            this.printDateInfo.StylePriority.UseFont = false;
            this.printDateInfo.StylePriority.UseTextAlignment = false;
            this.printDateInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.printDateInfo.TextFormatString = "{0:t}";
            // 
            // groupTitleLabel
            // 
            this.groupTitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "MIVITIX.LIS.Reports.Express.Format.FormatReportUser(?UserName)")});
            this.groupTitleLabel.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.groupTitleLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.groupTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.groupTitleLabel.Name = "xrLabel4";
            this.groupTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.groupTitleLabel.SizeF = new System.Drawing.SizeF(187.5F, 22.83331F);
            this.groupTitleLabel.StylePriority.UseBackColor = false;
            this.groupTitleLabel.StylePriority.UseFont = false;
            this.groupTitleLabel.StylePriority.UseForeColor = false;
            this.groupTitleLabel.StylePriority.UseTextAlignment = false;
            this.groupTitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // regionParameter
            // 
            this.regionParameter.Description = "ReportScope";
            this.regionParameter.Name = "ReportScope";
            // 
            // endDateParameter
            // 
            this.endDateParameter.Description = "UserName";
            this.endDateParameter.Name = "UserName";
            // 
            // salesRepParameter
            // 
            this.salesRepParameter.Description = "FacilityList";
            this.salesRepParameter.Name = "FacilityList";
            // 
            // reportHeader
            // 
            this.reportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.reportHeaderLabel});
            this.reportHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("LocationCodeText", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.reportHeader.HeightF = 23.95833F;
            this.reportHeader.Level = 3;
            this.reportHeader.Name = "GroupHeaderLocation";
            this.reportHeader.RepeatEveryPage = true;
            this.reportHeader.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.reportHeaderSubBand});
            // 
            // reportHeaderLabel
            // 
            this.reportHeaderLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "MIVITIX.LIS.Reports.Express.Format.FormatLocation([LocationNameText], [LocationName" +
                    "])")});
            this.reportHeaderLabel.Font = new DevExpress.Drawing.DXFont("Arial", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            this.reportHeaderLabel.LocationFloat = new DevExpress.Utils.PointFloat(362.0001F, 0F);
            this.reportHeaderLabel.Name = "lblLocation";
            this.reportHeaderLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.reportHeaderLabel.SizeF = new System.Drawing.SizeF(433.9803F, 23F);
            this.reportHeaderLabel.StylePriority.UseFont = false;
            this.reportHeaderLabel.StylePriority.UseTextAlignment = false;
            this.reportHeaderLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // reportHeaderSubBand
            // 
            this.reportHeaderSubBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.salesRepTotalLabel});
            this.reportHeaderSubBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\" ? false : true")});
            this.reportHeaderSubBand.HeightF = 23F;
            this.reportHeaderSubBand.Name = "SubDetailLocation";
            // 
            // salesRepTotalLabel
            // 
            this.salesRepTotalLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "MIVITIX.LIS.Reports.Express.Format.FormatLocation([LocationNameText], [LocationName" +
                    "])")});
            this.salesRepTotalLabel.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.salesRepTotalLabel.LocationFloat = new DevExpress.Utils.PointFloat(342.2084F, 0F);
            this.salesRepTotalLabel.Name = "lblLocation1";
            this.salesRepTotalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.salesRepTotalLabel.SizeF = new System.Drawing.SizeF(453.772F, 23F);
            this.salesRepTotalLabel.StylePriority.UseFont = false;
            this.salesRepTotalLabel.StylePriority.UseTextAlignment = false;
            this.salesRepTotalLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // regionHeader
            // 
            this.regionHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.regionTable});
            this.regionHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("NetworkIDTText", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.regionHeader.HeightF = 80.45832F;
            this.regionHeader.Level = 2;
            this.regionHeader.Name = "GroupHeaderPOI";
            this.regionHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.regionHeader.RepeatEveryPage = true;
            // 
            // regionTable
            // 
            this.regionTable.BorderColor = System.Drawing.Color.LightGray;
            this.regionTable.BorderWidth = 0.5F;
            this.regionTable.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.regionTable.LocationFloat = new DevExpress.Utils.PointFloat(1.019653F, 0F);
            this.regionTable.Name = "xrTable14";
            this.regionTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.regionTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.regionHeaderRow,
            this.regionDataRow,
            this.regionTotalRow});
            this.regionTable.SizeF = new System.Drawing.SizeF(794.9607F, 74.99999F);
            this.regionTable.StylePriority.UseBorderColor = false;
            this.regionTable.StylePriority.UseBorderWidth = false;
            this.regionTable.StylePriority.UseFont = false;
            this.regionTable.StylePriority.UsePadding = false;
            this.regionTable.StylePriority.UseTextAlignment = false;
            this.regionTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // regionHeaderRow
            // 
            this.regionHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.regionNameCell,
            this.regionCodeCell,
            this.salesRepNameCell});
            this.regionHeaderRow.Name = "xrTableRow19";
            this.regionHeaderRow.Weight = 1D;
            // 
            // regionNameCell
            // 
            this.regionNameCell.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.regionNameCell.BorderColor = System.Drawing.Color.LightGray;
            this.regionNameCell.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.regionNameCell.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.regionNameCell.Name = "xrTableCell51";
            this.regionNameCell.StylePriority.UseBackColor = false;
            this.regionNameCell.StylePriority.UseBorderColor = false;
            this.regionNameCell.StylePriority.UseBorders = false;
            this.regionNameCell.StylePriority.UseFont = false;
            this.regionNameCell.StylePriority.UseTextAlignment = false;
            this.regionNameCell.Text = "Authorization Codes association to R.C.#, Dt, Serv. Dt, Req. Dt and Rec. Dt";
            this.regionNameCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.regionNameCell.Weight = 0.3668417603288237D;
            // 
            // regionCodeCell
            // 
            this.regionCodeCell.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.regionCodeCell.BorderColor = System.Drawing.Color.LightGray;
            this.regionCodeCell.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.regionCodeCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Len([IDTResolutionCode]) > 0 ? \"Resol. Code ID: [\"+ [IDTResolutionCode] + \"]\"" +
                    " :\"\"")});
            this.regionCodeCell.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.regionCodeCell.Name = "xrTableCell52";
            this.regionCodeCell.StylePriority.UseBackColor = false;
            this.regionCodeCell.StylePriority.UseBorderColor = false;
            this.regionCodeCell.StylePriority.UseBorders = false;
            this.regionCodeCell.StylePriority.UseFont = false;
            this.regionCodeCell.StylePriority.UseTextAlignment = false;
            this.regionCodeCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.regionCodeCell.Weight = 3.8522237709185276D;
            // 
            // salesRepNameCell
            // 
            this.salesRepNameCell.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.salesRepNameCell.BorderColor = System.Drawing.Color.LightGray;
            this.salesRepNameCell.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.salesRepNameCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "")});
            this.salesRepNameCell.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.salesRepNameCell.Name = "xrTableCell53";
            this.salesRepNameCell.StylePriority.UseBackColor = false;
            this.salesRepNameCell.StylePriority.UseBorderColor = false;
            this.salesRepNameCell.StylePriority.UseBorders = false;
            this.salesRepNameCell.StylePriority.UseFont = false;
            this.salesRepNameCell.StylePriority.UseTextAlignment = false;
            this.salesRepNameCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.salesRepNameCell.Weight = 1.860615756570338D;
            // 
            // regionDataRow
            // 
            this.regionDataRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.regionDataCell1,
            this.regionDataCell2,
            this.regionDataCell3,
            this.regionDataCell4});
            this.regionDataRow.Name = "xrTableRow20";
            this.regionDataRow.Weight = 1D;
            // 
            // regionDataCell1
            // 
            this.regionDataCell1.BorderColor = System.Drawing.Color.LightGray;
            this.regionDataCell1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.regionDataCell1.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.regionDataCell1.Name = "xrTableCell54";
            this.regionDataCell1.StylePriority.UseBorderColor = false;
            this.regionDataCell1.StylePriority.UseBorders = false;
            this.regionDataCell1.StylePriority.UseFont = false;
            this.regionDataCell1.Text = "Customer Name:";
            this.regionDataCell1.Weight = 0.6845950037083118D;
            // 
            // regionDataCell2
            // 
            this.regionDataCell2.BorderColor = System.Drawing.Color.LightGray;
            this.regionDataCell2.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.regionDataCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LastFullName]+\', \' +[FirstFullName]")});
            this.regionDataCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.regionDataCell2.Multiline = true;
            this.regionDataCell2.Name = "xrTableCell55";
            this.regionDataCell2.StylePriority.UseBorderColor = false;
            this.regionDataCell2.StylePriority.UseBorders = false;
            this.regionDataCell2.StylePriority.UseFont = false;
            this.regionDataCell2.Weight = 2.3154049962916883D;
            // 
            // regionDataCell3
            // 
            this.regionDataCell3.BorderColor = System.Drawing.Color.LightGray;
            this.regionDataCell3.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.regionDataCell3.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.regionDataCell3.Name = "xrTableCell56";
            this.regionDataCell3.StylePriority.UseBorderColor = false;
            this.regionDataCell3.StylePriority.UseBorders = false;
            this.regionDataCell3.StylePriority.UseFont = false;
            this.regionDataCell3.Weight = 1D;
            // 
            // regionDataCell4
            // 
            this.regionDataCell4.BorderColor = System.Drawing.Color.LightGray;
            this.regionDataCell4.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.regionDataCell4.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.regionDataCell4.Name = "xrTableCell57";
            this.regionDataCell4.StylePriority.UseBorderColor = false;
            this.regionDataCell4.StylePriority.UseBorders = false;
            this.regionDataCell4.StylePriority.UseFont = false;
            this.regionDataCell4.Weight = 2.0796812878176887D;
            // 
            // regionTotalRow
            // 
            this.regionTotalRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.regionTotalCell1,
            this.regionTotalCell2,
            this.regionTotalCell3,
            this.regionTotalCell4,
            this.regionTotalCell5,
            this.regionTotalCell6});
            this.regionTotalRow.Name = "xrTableRow21";
            this.regionTotalRow.Weight = 1D;
            // 
            // regionTotalCell1
            // 
            this.regionTotalCell1.BorderColor = System.Drawing.Color.LightGray;
            this.regionTotalCell1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.regionTotalCell1.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.regionTotalCell1.Name = "xrTableCell58";
            this.regionTotalCell1.StylePriority.UseBorderColor = false;
            this.regionTotalCell1.StylePriority.UseBorders = false;
            this.regionTotalCell1.StylePriority.UseFont = false;
            this.regionTotalCell1.Text = "Product:";
            this.regionTotalCell1.Weight = 0.6845950037083118D;
            // 
            // regionTotalCell2
            // 
            this.regionTotalCell2.BorderColor = System.Drawing.Color.LightGray;
            this.regionTotalCell2.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.regionTotalCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ProductText]")});
            this.regionTotalCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.regionTotalCell2.Name = "xrTableCell59";
            this.regionTotalCell2.StylePriority.UseBorderColor = false;
            this.regionTotalCell2.StylePriority.UseBorders = false;
            this.regionTotalCell2.StylePriority.UseFont = false;
            this.regionTotalCell2.Weight = 2.655710577402399D;
            // 
            // regionTotalCell3
            // 
            this.regionTotalCell3.BorderColor = System.Drawing.Color.LightGray;
            this.regionTotalCell3.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.regionTotalCell3.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.regionTotalCell3.Name = "xrTableCell60";
            this.regionTotalCell3.StylePriority.UseBorderColor = false;
            this.regionTotalCell3.StylePriority.UseBorders = false;
            this.regionTotalCell3.StylePriority.UseFont = false;
            this.regionTotalCell3.Text = "Mbm.No.:";
            this.regionTotalCell3.Weight = 0.3871352393411154D;
            // 
            // regionTotalCell4
            // 
            this.regionTotalCell4.BorderColor = System.Drawing.Color.LightGray;
            this.regionTotalCell4.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.regionTotalCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[MemberNumberText]")});
            this.regionTotalCell4.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.regionTotalCell4.Name = "xrTableCell61";
            this.regionTotalCell4.StylePriority.UseBorderColor = false;
            this.regionTotalCell4.StylePriority.UseBorders = false;
            this.regionTotalCell4.StylePriority.UseFont = false;
            this.regionTotalCell4.Weight = 0.9624661880550013D;
            // 
            // regionTotalCell5
            // 
            this.regionTotalCell5.BorderColor = System.Drawing.Color.LightGray;
            this.regionTotalCell5.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.regionTotalCell5.Font = new DevExpress.Drawing.DXFont("Arial", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.regionTotalCell5.Name = "xrTableCell62";
            this.regionTotalCell5.StylePriority.UseBorderColor = false;
            this.regionTotalCell5.StylePriority.UseBorders = false;
            this.regionTotalCell5.StylePriority.UseFont = false;
            this.regionTotalCell5.Text = "NID:";
            this.regionTotalCell5.Weight = 0.203337905265928D;
            // 
            // regionTotalCell6
            // 
            this.regionTotalCell6.BorderColor = System.Drawing.Color.LightGray;
            this.regionTotalCell6.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.regionTotalCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[NetworkIDText] + \' \' + [NetworkName]")});
            this.regionTotalCell6.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.regionTotalCell6.Name = "xrTableCell63";
            this.regionTotalCell6.StylePriority.UseBorderColor = false;
            this.regionTotalCell6.StylePriority.UseBorders = false;
            this.regionTotalCell6.StylePriority.UseFont = false;
            this.regionTotalCell6.Weight = 1.1864363740449337D;
            // 
            // salesRepHeader
            // 
            this.salesRepHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("CategoryCodeText", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("ResolutionCode", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.salesRepHeader.HeightF = 2F;
            this.salesRepHeader.Name = "GroupHeaderPOICat";
            this.salesRepHeader.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.ResetPrintCount);
            // 
            // salesDataSource
            // 
            this.salesDataSource.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Billing.Reports.SalesComission.SalesComissionReportDTO);
            this.salesDataSource.Name = "objectDataSource1";
            // 
            // salesRepFooter
            // 
            this.salesRepFooter.HeightF = 2F;
            this.salesRepFooter.Name = "GroupFooterLocation";
            // 
            // crossBandBox
            // 
            this.crossBandBox.AnchorVertical = DevExpress.XtraReports.UI.VerticalAnchorStyles.Both;
            this.crossBandBox.BorderColor = System.Drawing.Color.Silver;
            this.crossBandBox.BorderWidth = 1F;
            this.crossBandBox.EndBand = this.salesRepFooter;
            this.crossBandBox.EndPointFloat = new DevExpress.Utils.PointFloat(1.019653F, 2F);
            this.crossBandBox.Name = "xrCrossBandBox2";
            this.crossBandBox.StartBand = this.salesRepHeader;
            this.crossBandBox.StartPointFloat = new DevExpress.Utils.PointFloat(1.019653F, 0F);
            this.crossBandBox.WidthF = 794.9607F;
            // 
            // regionFooter
            // 
            this.regionFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.summaryTable});
            this.regionFooter.HeightF = 20.49999F;
            this.regionFooter.Level = 1;
            this.regionFooter.Name = "GroupFooterPOI";
            // 
            // summaryTable
            // 
            this.summaryTable.LocationFloat = new DevExpress.Utils.PointFloat(1.019653F, 0F);
            this.summaryTable.Name = "xrTable15";
            this.summaryTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.summaryRow});
            this.summaryTable.SizeF = new System.Drawing.SizeF(794.9607F, 20F);
            // 
            // summaryRow
            // 
            this.summaryRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryCell1,
            this.summaryCell2,
            this.summaryCell3,
            this.summaryCell4,
            this.summaryCell5,
            this.summaryCell6});
            this.summaryRow.Name = "xrTableRow22";
            this.summaryRow.Weight = 0.7999999999999999D;
            // 
            // summaryCell1
            // 
            this.summaryCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.summaryCell1.Name = "xrTableCell64";
            this.summaryCell1.StylePriority.UseFont = false;
            this.summaryCell1.StylePriority.UseTextAlignment = false;
            this.summaryCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.summaryCell1.Weight = 2.000000076777572D;
            // 
            // summaryCell2
            // 
            this.summaryCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.summaryCell2.Name = "xrTableCell65";
            this.summaryCell2.StylePriority.UseFont = false;
            this.summaryCell2.StylePriority.UseTextAlignment = false;
            this.summaryCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.summaryCell2.Weight = 1.2965259607619004D;
            // 
            // summaryCell3
            // 
            this.summaryCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "String.Format(\"{0:c2}\", [BillAmt])")});
            this.summaryCell3.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryCell3.Name = "xrTableCell66";
            this.summaryCell3.StylePriority.UseFont = false;
            this.summaryCell3.StylePriority.UseTextAlignment = false;
            xrSummary1.FormatString = "{0:n2}";
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.summaryCell3.Summary = xrSummary1;
            this.summaryCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.summaryCell3.TextFormatString = "{0:n2}";
            this.summaryCell3.Weight = 0.6943737088411754D;
            // 
            // summaryCell4
            // 
            this.summaryCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "String.Format(\"{0:c2}\", [BillAmt] - [POIBilledAmt])")});
            this.summaryCell4.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryCell4.Name = "xrTableCell67";
            this.summaryCell4.StylePriority.UseFont = false;
            this.summaryCell4.StylePriority.UseTextAlignment = false;
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.summaryCell4.Summary = xrSummary2;
            this.summaryCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.summaryCell4.TextFormatString = "{0:n2}";
            this.summaryCell4.Weight = 0.6375397736612546D;
            // 
            // summaryCell5
            // 
            this.summaryCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "String.Format(\"{0:c2}\", [POIBilledAmt])")});
            this.summaryCell5.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryCell5.Name = "xrTableCell68";
            this.summaryCell5.StylePriority.UseFont = false;
            this.summaryCell5.StylePriority.UseTextAlignment = false;
            xrSummary3.FormatString = "{0:n2}";
            xrSummary3.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.summaryCell5.Summary = xrSummary3;
            this.summaryCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.summaryCell5.TextFormatString = "{0:n2}";
            this.summaryCell5.Weight = 0.6703156583173872D;
            // 
            // summaryCell6
            // 
            this.summaryCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "String.Format(\"{0:c2}\", [ProvEstimatedPaymentAmt])")});
            this.summaryCell6.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryCell6.Name = "xrTableCell69";
            this.summaryCell6.StylePriority.UseFont = false;
            this.summaryCell6.StylePriority.UseTextAlignment = false;
            xrSummary4.FormatString = "{0:n2}";
            xrSummary4.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.summaryCell6.Summary = xrSummary4;
            this.summaryCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.summaryCell6.TextFormatString = "{0:n2}";
            this.summaryCell6.Weight = 0.7012443609752808D;
            // 
            // reportFooter
            // 
            this.reportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.summaryLabel1,
            this.summaryLabel2});
            this.reportFooter.HeightF = 26.04167F;
            this.reportFooter.Level = 3;
            this.reportFooter.Name = "GroupFooterPOICat";
            // 
            // summaryLabel1
            // 
            this.summaryLabel1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "MIVITIX.LIS.Reports.Express.Format.FormatSummaryMonthlyPOI([POIRollUpText])")});
            this.summaryLabel1.Font = new DevExpress.Drawing.DXFont("Arial", 14F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryLabel1.LocationFloat = new DevExpress.Utils.PointFloat(180.2775F, 0F);
            this.summaryLabel1.Name = "xrLabel21";
            this.summaryLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryLabel1.SizeF = new System.Drawing.SizeF(522.7926F, 23F);
            this.summaryLabel1.StylePriority.UseFont = false;
            this.summaryLabel1.StylePriority.UseTextAlignment = false;
            this.summaryLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // summaryLabel2
            // 
            this.summaryLabel2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "String.Format(\"{0:c2}\", [ProvEstimatedPaymentAmt])")});
            this.summaryLabel2.Font = new DevExpress.Drawing.DXFont("Arial", 14F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryLabel2.LocationFloat = new DevExpress.Utils.PointFloat(703.0703F, 0F);
            this.summaryLabel2.Name = "xrLabel23";
            this.summaryLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.summaryLabel2.SizeF = new System.Drawing.SizeF(93.92975F, 23F);
            this.summaryLabel2.StylePriority.UseFont = false;
            this.summaryLabel2.StylePriority.UseTextAlignment = false;
            xrSummary5.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.summaryLabel2.Summary = xrSummary5;
            this.summaryLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.summaryLabel2.TextFormatString = "{0:n2}";
            // 
            // districtHeader
            // 
            this.districtHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("ProviderIDTText", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.districtHeader.HeightF = 0F;
            this.districtHeader.Level = 1;
            this.districtHeader.Name = "GroupHeaderProvider";
            this.districtHeader.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.districtSubBand,
            this.targetSubBand});
            // 
            // districtSubBand
            // 
            this.districtSubBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.districtTable});
            this.districtSubBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\" ? false : true")});
            this.districtSubBand.HeightF = 20F;
            this.districtSubBand.Name = "SubDetailProvider";
            // 
            // districtTable
            // 
            this.districtTable.LocationFloat = new DevExpress.Utils.PointFloat(1.019653F, 0F);
            this.districtTable.Name = "xrTable4";
            this.districtTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.districtRow});
            this.districtTable.SizeF = new System.Drawing.SizeF(794.9607F, 20F);
            // 
            // districtRow
            // 
            this.districtRow.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.districtRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.districtCell1,
            this.targetCell6,
            this.districtCell2,
            this.districtCell3,
            this.districtCell4,
            this.districtCell5});
            this.districtRow.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.districtRow.Name = "xrTableRow7";
            this.districtRow.StylePriority.UseBackColor = false;
            this.districtRow.StylePriority.UseFont = false;
            this.districtRow.Weight = 0.8D;
            // 
            // districtCell1
            // 
            this.districtCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.districtCell1.Name = "xrTableCell22";
            this.districtCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.districtCell1.StylePriority.UseFont = false;
            this.districtCell1.StylePriority.UsePadding = false;
            this.districtCell1.StylePriority.UseTextAlignment = false;
            this.districtCell1.Text = "Member #:";
            this.districtCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.districtCell1.Weight = 1.9999998464448567D;
            // 
            // districtCell2
            // 
            this.districtCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.districtCell2.Name = "xrTableCell24";
            this.districtCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.districtCell2.StylePriority.UseFont = false;
            this.districtCell2.StylePriority.UsePadding = false;
            this.districtCell2.StylePriority.UseTextAlignment = false;
            this.districtCell2.Text = "Total";
            this.districtCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.districtCell2.Weight = 0.6943738815907116D;
            // 
            // districtCell3
            // 
            this.districtCell3.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.districtCell3.Name = "xrTableCell25";
            this.districtCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.districtCell3.StylePriority.UseFont = false;
            this.districtCell3.StylePriority.UsePadding = false;
            this.districtCell3.StylePriority.UseTextAlignment = false;
            this.districtCell3.Text = "CoPay:";
            this.districtCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.districtCell3.Weight = 0.6375413571986689D;
            // 
            // districtCell4
            // 
            this.districtCell4.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.districtCell4.Name = "xrTableCell26";
            this.districtCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.districtCell4.StylePriority.UseFont = false;
            this.districtCell4.StylePriority.UsePadding = false;
            this.districtCell4.StylePriority.UseTextAlignment = false;
            this.districtCell4.Text = "Expected:";
            this.districtCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.districtCell4.Weight = 0.670315629525798D;
            // 
            // districtCell5
            // 
            this.districtCell5.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.districtCell5.Name = "xrTableCell28";
            this.districtCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.districtCell5.StylePriority.UseFont = false;
            this.districtCell5.StylePriority.UsePadding = false;
            this.districtCell5.StylePriority.UseTextAlignment = false;
            this.districtCell5.Text = "AuthAmt:";
            this.districtCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.districtCell5.Weight = 0.7012428062294557D;
            // 
            // targetSubBand
            // 
            this.targetSubBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.targetTable});
            this.targetSubBand.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "[IDTRemitAuth] != null && [IDTRemitAuth].Trim() != \"\" ? true : false")});
            this.targetSubBand.HeightF = 20.62499F;
            this.targetSubBand.Name = "SubDetaiIDTAuth";
            // 
            // targetTable
            // 
            this.targetTable.LocationFloat = new DevExpress.Utils.PointFloat(1.019653F, 0F);
            this.targetTable.Name = "xrTable5";
            this.targetTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.targetRow});
            this.targetTable.SizeF = new System.Drawing.SizeF(793.9191F, 20F);
            // 
            // targetRow
            // 
            this.targetRow.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.targetRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.targetCell1,
            this.targetCell2,
            this.targetCell3,
            this.targetCell4,
            this.targetCell5});
            this.targetRow.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.targetRow.Name = "xrTableRow8";
            this.targetRow.StylePriority.UseBackColor = false;
            this.targetRow.StylePriority.UseFont = false;
            this.targetRow.Weight = 0.8D;
            // 
            // targetCell1
            // 
            this.targetCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.targetCell1.Name = "xrTableCell27";
            this.targetCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.targetCell1.StylePriority.UseFont = false;
            this.targetCell1.StylePriority.UsePadding = false;
            this.targetCell1.StylePriority.UseTextAlignment = false;
            this.targetCell1.Text = "Requesting Prov R.I.D.#";
            this.targetCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.targetCell1.Weight = 2.5875779244993344D;
            // 
            // targetCell2
            // 
            this.targetCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.targetCell2.Name = "xrTableCell29";
            this.targetCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.targetCell2.StylePriority.UseFont = false;
            this.targetCell2.StylePriority.UsePadding = false;
            this.targetCell2.StylePriority.UseTextAlignment = false;
            this.targetCell2.Text = "Total";
            this.targetCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.targetCell2.Weight = 0.5450424154025019D;
            // 
            // targetCell3
            // 
            this.targetCell3.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.targetCell3.Name = "xrTableCell30";
            this.targetCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.targetCell3.StylePriority.UseFont = false;
            this.targetCell3.StylePriority.UsePadding = false;
            this.targetCell3.StylePriority.UseTextAlignment = false;
            this.targetCell3.Text = "CoPay:";
            this.targetCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.targetCell3.Weight = 0.5004302597723262D;
            // 
            // targetCell4
            // 
            this.targetCell4.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.targetCell4.Name = "xrTableCell31";
            this.targetCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.targetCell4.StylePriority.UseFont = false;
            this.targetCell4.StylePriority.UsePadding = false;
            this.targetCell4.StylePriority.UseTextAlignment = false;
            this.targetCell4.Text = "Expected:";
            this.targetCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.targetCell4.Weight = 0.5261586256597872D;
            // 
            // targetCell5
            // 
            this.targetCell5.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.targetCell5.Name = "xrTableCell32";
            this.targetCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            this.targetCell5.StylePriority.UseFont = false;
            this.targetCell5.StylePriority.UsePadding = false;
            this.targetCell5.StylePriority.UseTextAlignment = false;
            this.targetCell5.Text = "AuthAmt:";
            this.targetCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.targetCell5.Weight = 0.544264295655541D;
            // 
            // targetCell6
            // 
            this.targetCell6.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.targetCell6.Name = "xrTableCell23";
            this.targetCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.targetCell6.StylePriority.UseFont = false;
            this.targetCell6.StylePriority.UsePadding = false;
            this.targetCell6.StylePriority.UseTextAlignment = false;
            this.targetCell6.Text = "NID:";
            this.targetCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.targetCell6.Weight = 1.2965260183450793D;
            // 
            // districtFooter
            // 
            this.districtFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.districtFooterTable});
            this.districtFooter.HeightF = 56.08336F;
            this.districtFooter.Level = 2;
            this.districtFooter.Name = "GroupFooterProvider";
            // 
            // districtFooterTable
            // 
            this.districtFooterTable.LocationFloat = new DevExpress.Utils.PointFloat(1.019653F, 12.70824F);
            this.districtFooterTable.Name = "xrTable8";
            this.districtFooterTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.districtFooterRow,
            this.grandTotalRow});
            this.districtFooterTable.SizeF = new System.Drawing.SizeF(794.9607F, 40F);
            // 
            // districtFooterRow
            // 
            this.districtFooterRow.BackColor = System.Drawing.Color.Gainsboro;
            this.districtFooterRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.districtFooterCell1,
            this.districtFooterCell2,
            this.districtFooterCell3,
            this.districtFooterCell4,
            this.districtFooterCell5});
            this.districtFooterRow.Name = "xrTableRow11";
            this.districtFooterRow.StylePriority.UseBackColor = false;
            this.districtFooterRow.StylePriority.UseBorderColor = false;
            this.districtFooterRow.Weight = 0.7999999999999999D;
            // 
            // districtFooterCell1
            // 
            this.districtFooterCell1.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.districtFooterCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "String.Format(\"Grand Total for {0:c2} Payables\", [TotalPayableCalcAmt])")});
            this.districtFooterCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.districtFooterCell1.Name = "xrTableCell37";
            this.districtFooterCell1.StylePriority.UseBackColor = false;
            this.districtFooterCell1.StylePriority.UseFont = false;
            this.districtFooterCell1.StylePriority.UseTextAlignment = false;
            this.districtFooterCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.districtFooterCell1.Weight = 3.296526037539472D;
            // 
            // districtFooterCell2
            // 
            this.districtFooterCell2.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.districtFooterCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.districtFooterCell2.Name = "xrTableCell38";
            this.districtFooterCell2.StylePriority.UseBackColor = false;
            this.districtFooterCell2.StylePriority.UseFont = false;
            this.districtFooterCell2.StylePriority.UseTextAlignment = false;
            this.districtFooterCell2.Text = "Total";
            this.districtFooterCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.districtFooterCell2.Weight = 0.6943737088411754D;
            // 
            // districtFooterCell3
            // 
            this.districtFooterCell3.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.districtFooterCell3.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.districtFooterCell3.Name = "xrTableCell39";
            this.districtFooterCell3.StylePriority.UseBackColor = false;
            this.districtFooterCell3.StylePriority.UseFont = false;
            this.districtFooterCell3.StylePriority.UseTextAlignment = false;
            this.districtFooterCell3.Text = "CoPay:";
            this.districtFooterCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.districtFooterCell3.Weight = 0.6375397736612546D;
            // 
            // districtFooterCell4
            // 
            this.districtFooterCell4.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.districtFooterCell4.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.districtFooterCell4.Name = "xrTableCell40";
            this.districtFooterCell4.StylePriority.UseBackColor = false;
            this.districtFooterCell4.StylePriority.UseFont = false;
            this.districtFooterCell4.StylePriority.UseTextAlignment = false;
            this.districtFooterCell4.Text = "Expected:";
            this.districtFooterCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.districtFooterCell4.Weight = 0.6703156583173872D;
            // 
            // districtFooterCell5
            // 
            this.districtFooterCell5.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.districtFooterCell5.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.districtFooterCell5.Name = "xrTableCell41";
            this.districtFooterCell5.StylePriority.UseBackColor = false;
            this.districtFooterCell5.StylePriority.UseFont = false;
            this.districtFooterCell5.StylePriority.UseTextAlignment = false;
            this.districtFooterCell5.Text = "AuthAmt:";
            this.districtFooterCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.districtFooterCell5.Weight = 0.7012443609752808D;
            // 
            // grandTotalRow
            // 
            this.grandTotalRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.grandTotalCell1,
            this.grandTotalCell2,
            this.grandTotalCell3,
            this.grandTotalCell4,
            this.grandTotalCell5,
            this.grandTotalCell6});
            this.grandTotalRow.Name = "xrTableRow12";
            this.grandTotalRow.Weight = 0.7999999999999999D;
            // 
            // grandTotalCell1
            // 
            this.grandTotalCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.grandTotalCell1.Name = "xrTableCell42";
            this.grandTotalCell1.StylePriority.UseFont = false;
            this.grandTotalCell1.StylePriority.UseTextAlignment = false;
            this.grandTotalCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.grandTotalCell1.Weight = 2.000000076777572D;
            // 
            // grandTotalCell2
            // 
            this.grandTotalCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            this.grandTotalCell2.Name = "xrTableCell43";
            this.grandTotalCell2.StylePriority.UseFont = false;
            this.grandTotalCell2.StylePriority.UseTextAlignment = false;
            this.grandTotalCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.grandTotalCell2.Weight = 1.2965259607619004D;
            // 
            // grandTotalCell3
            // 
            this.grandTotalCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "String.Format(\"{0:c2}\", [BillAmt])")});
            this.grandTotalCell3.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.grandTotalCell3.Name = "xrTableCell44";
            this.grandTotalCell3.StylePriority.UseFont = false;
            this.grandTotalCell3.StylePriority.UseTextAlignment = false;
            xrSummary6.FormatString = "{0:n2}";
            xrSummary6.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.grandTotalCell3.Summary = xrSummary6;
            this.grandTotalCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.grandTotalCell3.TextFormatString = "{0:n2}";
            this.grandTotalCell3.Weight = 0.6943737088411754D;
            // 
            // grandTotalCell4
            // 
            this.grandTotalCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "String.Format(\"{0:c2}\", [BillAmt] - [POIBilledAmt])")});
            this.grandTotalCell4.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.grandTotalCell4.Name = "xrTableCell45";
            this.grandTotalCell4.StylePriority.UseFont = false;
            this.grandTotalCell4.StylePriority.UseTextAlignment = false;
            xrSummary7.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.grandTotalCell4.Summary = xrSummary7;
            this.grandTotalCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.grandTotalCell4.TextFormatString = "{0:n2}";
            this.grandTotalCell4.Weight = 0.6375397736612546D;
            // 
            // grandTotalCell5
            // 
            this.grandTotalCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "String.Format(\"{0:c2}\", [POIBilledAmt])")});
            this.grandTotalCell5.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.grandTotalCell5.Name = "xrTableCell46";
            this.grandTotalCell5.StylePriority.UseFont = false;
            this.grandTotalCell5.StylePriority.UseTextAlignment = false;
            xrSummary8.FormatString = "{0:n2}";
            xrSummary8.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.grandTotalCell5.Summary = xrSummary8;
            this.grandTotalCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.grandTotalCell5.TextFormatString = "{0:n2}";
            this.grandTotalCell5.Weight = 0.6703156583173872D;
            // 
            // grandTotalCell6
            // 
            this.grandTotalCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "String.Format(\"{0:c2}\", [ProvEstimatedPaymentAmt])")});
            this.grandTotalCell6.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.grandTotalCell6.Name = "xrTableCell47";
            this.grandTotalCell6.StylePriority.UseFont = false;
            this.grandTotalCell6.StylePriority.UseTextAlignment = false;
            xrSummary9.FormatString = "{0:n2}";
            xrSummary9.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.grandTotalCell6.Summary = xrSummary9;
            this.grandTotalCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.grandTotalCell6.TextFormatString = "{0:n2}";
            this.grandTotalCell6.Weight = 0.7012443609752808D;
            // 
            // SalesCommision
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.detailSection,
            this.topMargin,
            this.bottomMargin,
            this.reportHeader,
            this.regionHeader,
            this.salesRepHeader,
            this.salesRepFooter,
            this.regionFooter,
            this.reportFooter,
            this.districtHeader,
            this.districtFooter});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.salesDataSource});
            this.CrossBandControls.AddRange(new DevExpress.XtraReports.UI.XRCrossBandControl[] {
            this.crossBandBox});
            this.DataSource = this.salesDataSource;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 129.875F, 56.20832F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.startDateParameter,
            this.endDateParameter,
            this.salesRepParameter,
            this.regionParameter});
            this.SnapGridSize = 6F;
            this.Version = "19.2";
            ((System.ComponentModel.ISupportInitialize)(this.commissionTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commissionTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.districtTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.districtFooterTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}

#pragma warning restore 1591
