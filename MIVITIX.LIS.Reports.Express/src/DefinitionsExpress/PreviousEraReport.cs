#region Namespaces

using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using MIVITIX.LIS.Reports.Core;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.DataTransferObjects.Reports.Billing;
using DevExpress.XtraReports.Parameters;

#endregion

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// Provides the previous era report 
    /// </summary>
    public partial class PreviousERA : DevExpress.XtraReports.UI.XtraReport, Aoe.ILogoSettable
    {
        #region auto-designer-generated (do not modify in other way then using auto-designer)
        /// <summary>
        /// Auto-designer-generated
        /// </summary>
        #warning Please do not modify this code
        // If you need to modify this method, then use XRDesignForm for such actions.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.topMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
            this.titleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.subtitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.logoPictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.headerLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.bottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.footerLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.pageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.pageCountInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.detailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.reportParameter1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.reportParameter2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.reportParameter3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.reportParameter4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.reportParameter5 = new DevExpress.XtraReports.Parameters.Parameter();
            this.groupHeaderBand = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.summaryTable = new DevExpress.XtraReports.UI.XRTable();
            this.summaryRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryRow1Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryRow2Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow2Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow2Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryRow3Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow3Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow3Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryRow4Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryRow5Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryRow6Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow6Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow6Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryRow7Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow7Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.summaryRow7Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailTable = new DevExpress.XtraReports.UI.XRTable();
            this.subDetailRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.subDetailRow1Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.subDetailRow2Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailRow2Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailRow2Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.subDetailRow3Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailRow3Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailRow3Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.subDetailRow4Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.subDetailRow5Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.subDetailRow6Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailRow6Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailRow6Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            this.subDetailRow7Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailRow7Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.subDetailRow7Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailReportBand = new DevExpress.XtraReports.UI.DetailReportBand();
            this.nestedDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.detailTable = new DevExpress.XtraReports.UI.XRTable();
            this.detailRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.detailRow1Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow1Cell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow4Cell11 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow1Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow1Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow1Cell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow1Cell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.groupFooterCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow2Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow4Cell13 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow4Cell12 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow2Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow2Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow2Cell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow2Cell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow2Cell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow2Cell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.detailRow3Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow3Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow3Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow3Cell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow3Cell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow3Cell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow3Cell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow3Cell8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow3Cell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow3Cell10 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.detailRow4Cell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow4Cell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow4Cell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow4Cell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow4Cell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow4Cell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow4Cell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow4Cell8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow4Cell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailRow4Cell10 = new DevExpress.XtraReports.UI.XRTableCell();
            this.objectDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.groupFooterBand = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.groupFooterTable = new DevExpress.XtraReports.UI.XRTable();
            this.groupFooterRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.groupFooterCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupFooterCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupFooterCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupFooterCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.groupFooterCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subDetailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFooterTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // topMarginBand
            // 
            this.topMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.titleLabel,
            this.subtitleLabel,
            this.logoPictureBox,
            this.headerLabel});
            this.topMarginBand.Name = "TopMargin";
            // 
            // titleLabel
            // 
            this.titleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([CompanyAddress3],\'\')")});
            this.titleLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.titleLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.titleLabel.LocationFloat = new DevExpress.Utils.PointFloat(5.039533F, 72.91669F);
            this.titleLabel.Name = "txtAddress3";
            this.titleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.titleLabel.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            this.titleLabel.StylePriority.UseFont = false;
            this.titleLabel.StylePriority.UseForeColor = false;
            this.titleLabel.StylePriority.UseTextAlignment = false;
            this.titleLabel.Text = "1 Sample Road, Unit 1, Sampletown, XX 00000";
            this.titleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([CompanyAddress2],\'\')"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([CompanyAddress3],\'\')")});
            this.subtitleLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.subtitleLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.subtitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(5.039533F, 57.70837F);
            this.subtitleLabel.Name = "txtAddress2";
            this.subtitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.subtitleLabel.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            this.subtitleLabel.StylePriority.UseFont = false;
            this.subtitleLabel.StylePriority.UseForeColor = false;
            this.subtitleLabel.StylePriority.UseTextAlignment = false;
            this.subtitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.logoPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(1.039521F, 7.666729F);
            this.logoPictureBox.Name = "txtAddress1";
            this.logoPictureBox.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            this.logoPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            this.logoPictureBox.StylePriority.UseBorders = false;
            // 
            // headerLabel
            // 
            this.headerLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 18F, DevExpress.Drawing.DXFontStyle.Bold);
            this.headerLabel.LocationFloat = new DevExpress.Utils.PointFloat(685.749F, 47.01403F);
            this.headerLabel.Name = "lblMIVITIX";
            this.headerLabel.SizeF = new System.Drawing.SizeF(362.2504F, 39.44431F);
            this.headerLabel.StylePriority.UseFont = false;
            this.headerLabel.StylePriority.UseTextAlignment = false;
            this.headerLabel.Text = "Statistical Report";
            this.headerLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // bottomMarginBand
            // 
            this.bottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.footerLabel,
            this.pageInfo,
            this.pageCountInfo});
            this.bottomMarginBand.Name = "BottomMargin";
            // 
            // footerLabel
            // 
            this.footerLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([CompanyAddress1],\'\')"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([CompanyAddress1],\'\')")});
            this.footerLabel.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            this.footerLabel.ForeColor = System.Drawing.Color.Navy;
            this.footerLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 9.999974F);
            this.footerLabel.Name = "xrLabel4";
            this.footerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerLabel.SizeF = new System.Drawing.SizeF(287.9849F, 18F);
            this.footerLabel.StylePriority.UseFont = false;
            this.footerLabel.StylePriority.UseForeColor = false;
            this.footerLabel.StylePriority.UseTextAlignment = false;
            this.footerLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // pageInfo
            // 
            this.pageInfo.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            this.pageInfo.LocationFloat = new DevExpress.Utils.PointFloat(448.0332F, 9.999974F);
            this.pageInfo.Name = "xrPageInfo3";
            this.pageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.pageInfo.SizeF = new System.Drawing.SizeF(226.052F, 18F);
            this.pageInfo.StylePriority.UseFont = false;
            this.pageInfo.StylePriority.UseTextAlignment = false;
            this.pageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageInfo.TextFormatString = "{0:d}";
            // 
            // pageCountInfo
            // 
            this.pageCountInfo.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F);
            this.pageCountInfo.LocationFloat = new DevExpress.Utils.PointFloat(778.666F, 9.999974F);
            this.pageCountInfo.Name = "xrPageInfo4";
            this.pageCountInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageCountInfo.SizeF = new System.Drawing.SizeF(269.3334F, 18F);
            this.pageCountInfo.StylePriority.UseFont = false;
            this.pageCountInfo.StylePriority.UseTextAlignment = false;
            this.pageCountInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.pageCountInfo.TextFormatString = "Page {0} of {1}";
            // 
            // detailBand
            // 
            this.detailBand.HeightF = 0F;
            this.detailBand.Name = "Detail";
            // 
            // reportParameter1
            // 
            this.reportParameter1.Description = "CompanyName";
            this.reportParameter1.Name = "CompanyName";
            // 
            // reportParameter2
            // 
            this.reportParameter2.Description = "CompanyAddress1";
            this.reportParameter2.Name = "CompanyAddress1";
            // 
            // reportParameter3
            // 
            this.reportParameter3.Description = "CompanyAddress2";
            this.reportParameter3.Name = "CompanyAddress2";
            // 
            // reportParameter4
            // 
            this.reportParameter4.Description = "CompanyAddress3";
            this.reportParameter4.Name = "CompanyAddress3";
            // 
            // reportParameter5
            // 
            this.reportParameter5.Description = "PrintTestInfo";
            this.reportParameter5.Name = "PrintTestInfo";
            this.reportParameter5.ValueInfo = "string";
            this.reportParameter5.Visible = false;
            // 
            // groupHeaderBand
            // 
            this.groupHeaderBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.summaryTable,
            this.subDetailTable});
            this.groupHeaderBand.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("empty1", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.groupHeaderBand.HeightF = 184.375F;
            this.groupHeaderBand.Name = "GroupHeader1";
            this.groupHeaderBand.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.groupHeaderBand.RepeatEveryPage = true;
            // 
            // summaryTable
            // 
            this.summaryTable.BorderColor = System.Drawing.Color.Silver;
            this.summaryTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.summaryTable.BorderWidth = 0.5F;
            this.summaryTable.LocationFloat = new DevExpress.Utils.PointFloat(524.5195F, 0F);
            this.summaryTable.Name = "xrTable2";
            this.summaryTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.summaryTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.summaryRow1,
            this.summaryRow2,
            this.summaryRow3,
            this.summaryRow4,
            this.summaryRow5,
            this.summaryRow6,
            this.summaryRow7});
            this.summaryTable.SizeF = new System.Drawing.SizeF(523.48F, 175F);
            this.summaryTable.StylePriority.UseBorderColor = false;
            this.summaryTable.StylePriority.UseBorders = false;
            this.summaryTable.StylePriority.UseBorderWidth = false;
            this.summaryTable.StylePriority.UseTextAlignment = false;
            this.summaryTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // summaryRow1
            // 
            this.summaryRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryRow1Cell1});
            this.summaryRow1.Name = "xrTableRow8";
            this.summaryRow1.Weight = 1D;
            // 
            // summaryRow1Cell1
            // 
            this.summaryRow1Cell1.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.summaryRow1Cell1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryRow1Cell1.Multiline = true;
            this.summaryRow1Cell1.Name = "xrTableCell8";
            this.summaryRow1Cell1.StylePriority.UseBackColor = false;
            this.summaryRow1Cell1.StylePriority.UseFont = false;
            this.summaryRow1Cell1.StylePriority.UseTextAlignment = false;
            this.summaryRow1Cell1.Text = "Report Summary";
            this.summaryRow1Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.summaryRow1Cell1.Weight = 4D;
            // 
            // summaryRow2
            // 
            this.summaryRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryRow2Cell1,
            this.summaryRow2Cell2,
            this.summaryRow2Cell3});
            this.summaryRow2.Name = "xrTableRow4";
            this.summaryRow2.Weight = 1D;
            // 
            // summaryRow2Cell1
            // 
            this.summaryRow2Cell1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryRow2Cell1.Multiline = true;
            this.summaryRow2Cell1.Name = "xrTableCell2";
            this.summaryRow2Cell1.StylePriority.UseFont = false;
            this.summaryRow2Cell1.Text = "TestDec1:";
            this.summaryRow2Cell1.Weight = 2D;
            // 
            // summaryRow2Cell2
            // 
            this.summaryRow2Cell2.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryRow2Cell2.Multiline = true;
            this.summaryRow2Cell2.Name = "xrTableCell6";
            this.summaryRow2Cell2.StylePriority.UseFont = false;
            this.summaryRow2Cell2.Text = "TestLabelOne:";
            this.summaryRow2Cell2.Weight = 1D;
            // 
            // summaryRow2Cell3
            // 
            this.summaryRow2Cell3.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryRow2Cell3.Multiline = true;
            this.summaryRow2Cell3.Name = "xrTableCell10";
            this.summaryRow2Cell3.StylePriority.UseFont = false;
            this.summaryRow2Cell3.Text = "TestLabelTwo:";
            this.summaryRow2Cell3.Weight = 1D;
            // 
            // summaryRow3
            // 
            this.summaryRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryRow3Cell1,
            this.summaryRow3Cell2,
            this.summaryRow3Cell3});
            this.summaryRow3.Name = "xrTableRow9";
            this.summaryRow3.Weight = 1D;
            // 
            // summaryRow3Cell1
            // 
            this.summaryRow3Cell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([TestContent1],\'\')")});
            this.summaryRow3Cell1.Multiline = true;
            this.summaryRow3Cell1.Name = "xrTableCell13";
            this.summaryRow3Cell1.Weight = 2D;
            // 
            // summaryRow3Cell2
            // 
            this.summaryRow3Cell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([TestContent2],\'\')")});
            this.summaryRow3Cell2.Multiline = true;
            this.summaryRow3Cell2.Name = "xrTableCell14";
            this.summaryRow3Cell2.TextFormatString = "{0:d}";
            this.summaryRow3Cell2.Weight = 1D;
            // 
            // summaryRow3Cell3
            // 
            this.summaryRow3Cell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([TestContent3],\'\')")});
            this.summaryRow3Cell3.Multiline = true;
            this.summaryRow3Cell3.Name = "xrTableCell15";
            this.summaryRow3Cell3.Weight = 1D;
            // 
            // summaryRow4
            // 
            this.summaryRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryRow4Cell1});
            this.summaryRow4.Name = "xrTableRow3";
            this.summaryRow4.Weight = 1D;
            // 
            // summaryRow4Cell1
            // 
            this.summaryRow4Cell1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryRow4Cell1.Multiline = true;
            this.summaryRow4Cell1.Name = "xrTableCell7";
            this.summaryRow4Cell1.StylePriority.UseFont = false;
            this.summaryRow4Cell1.Text = "TestLabel1:";
            this.summaryRow4Cell1.Weight = 4D;
            // 
            // summaryRow5
            // 
            this.summaryRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryRow5Cell1});
            this.summaryRow5.Name = "xrTableRow10";
            this.summaryRow5.Weight = 1D;
            // 
            // summaryRow5Cell1
            // 
            this.summaryRow5Cell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([TestContent1Label],\'\')")});
            this.summaryRow5Cell1.Multiline = true;
            this.summaryRow5Cell1.Name = "xrTableCell18";
            this.summaryRow5Cell1.Weight = 4D;
            // 
            // summaryRow6
            // 
            this.summaryRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryRow6Cell1,
            this.summaryRow6Cell2,
            this.summaryRow6Cell3});
            this.summaryRow6.Name = "xrTableRow7";
            this.summaryRow6.Weight = 1D;
            // 
            // summaryRow6Cell1
            // 
            this.summaryRow6Cell1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryRow6Cell1.Multiline = true;
            this.summaryRow6Cell1.Name = "xrTableCell16";
            this.summaryRow6Cell1.StylePriority.UseFont = false;
            this.summaryRow6Cell1.Text = "TestLabelThree:";
            this.summaryRow6Cell1.Weight = 2D;
            // 
            // summaryRow6Cell2
            // 
            this.summaryRow6Cell2.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryRow6Cell2.Multiline = true;
            this.summaryRow6Cell2.Name = "xrTableCell17";
            this.summaryRow6Cell2.StylePriority.UseFont = false;
            this.summaryRow6Cell2.Text = "TestLabelFour:";
            this.summaryRow6Cell2.Weight = 1D;
            // 
            // summaryRow6Cell3
            // 
            this.summaryRow6Cell3.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.summaryRow6Cell3.Multiline = true;
            this.summaryRow6Cell3.Name = "xrTableCell19";
            this.summaryRow6Cell3.StylePriority.UseFont = false;
            this.summaryRow6Cell3.Text = "TestLabelFive:";
            this.summaryRow6Cell3.Weight = 1D;
            // 
            // summaryRow7
            // 
            this.summaryRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryRow7Cell1,
            this.summaryRow7Cell2,
            this.summaryRow7Cell3});
            this.summaryRow7.Name = "xrTableRow12";
            this.summaryRow7.Weight = 1D;
            // 
            // summaryRow7Cell1
            // 
            this.summaryRow7Cell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([TestContent3Label],\'\')")});
            this.summaryRow7Cell1.Multiline = true;
            this.summaryRow7Cell1.Name = "xrTableCell23";
            this.summaryRow7Cell1.Weight = 2D;
            // 
            // summaryRow7Cell2
            // 
            this.summaryRow7Cell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([TestContent4Label],\'\')")});
            this.summaryRow7Cell2.Multiline = true;
            this.summaryRow7Cell2.Name = "xrTableCell24";
            this.summaryRow7Cell2.Weight = 1D;
            // 
            // summaryRow7Cell3
            // 
            this.summaryRow7Cell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([TestContent5Label],\'\')")});
            this.summaryRow7Cell3.Multiline = true;
            this.summaryRow7Cell3.Name = "xrTableCell25";
            this.summaryRow7Cell3.Weight = 1D;
            // 
            // subDetailTable
            // 
            this.subDetailTable.BorderColor = System.Drawing.Color.Silver;
            this.subDetailTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.subDetailTable.BorderWidth = 0.5F;
            this.subDetailTable.LocationFloat = new DevExpress.Utils.PointFloat(1.039521F, 0F);
            this.subDetailTable.Name = "xrTable1";
            this.subDetailTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.subDetailTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.subDetailRow1,
            this.subDetailRow2,
            this.subDetailRow3,
            this.subDetailRow4,
            this.subDetailRow5,
            this.subDetailRow6,
            this.subDetailRow7});
            this.subDetailTable.SizeF = new System.Drawing.SizeF(509.3749F, 175F);
            this.subDetailTable.StylePriority.UseBorderColor = false;
            this.subDetailTable.StylePriority.UseBorders = false;
            this.subDetailTable.StylePriority.UseBorderWidth = false;
            this.subDetailTable.StylePriority.UseTextAlignment = false;
            this.subDetailTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // subDetailRow1
            // 
            this.subDetailRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.subDetailRow1Cell1});
            this.subDetailRow1.Name = "xrTableRow1";
            this.subDetailRow1.Weight = 1D;
            // 
            // subDetailRow1Cell1
            // 
            this.subDetailRow1Cell1.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.subDetailRow1Cell1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.subDetailRow1Cell1.Multiline = true;
            this.subDetailRow1Cell1.Name = "xrTableCell1";
            this.subDetailRow1Cell1.StylePriority.UseBackColor = false;
            this.subDetailRow1Cell1.StylePriority.UseFont = false;
            this.subDetailRow1Cell1.StylePriority.UseTextAlignment = false;
            this.subDetailRow1Cell1.Text = "Report Detail";
            this.subDetailRow1Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.subDetailRow1Cell1.Weight = 4D;
            // 
            // subDetailRow2
            // 
            this.subDetailRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.subDetailRow2Cell1,
            this.subDetailRow2Cell2,
            this.subDetailRow2Cell3});
            this.subDetailRow2.Name = "xrTableRow2";
            this.subDetailRow2.Weight = 1D;
            // 
            // subDetailRow2Cell1
            // 
            this.subDetailRow2Cell1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.subDetailRow2Cell1.Multiline = true;
            this.subDetailRow2Cell1.Name = "xrTableCell3";
            this.subDetailRow2Cell1.StylePriority.UseFont = false;
            this.subDetailRow2Cell1.Text = "Blank  CF:";
            this.subDetailRow2Cell1.Weight = 2D;
            // 
            // subDetailRow2Cell2
            // 
            this.subDetailRow2Cell2.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.subDetailRow2Cell2.Multiline = true;
            this.subDetailRow2Cell2.Name = "xrTableCell4";
            this.subDetailRow2Cell2.StylePriority.UseFont = false;
            this.subDetailRow2Cell2.Text = "TestLabelOne:";
            this.subDetailRow2Cell2.Weight = 1D;
            // 
            // subDetailRow2Cell3
            // 
            this.subDetailRow2Cell3.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.subDetailRow2Cell3.Multiline = true;
            this.subDetailRow2Cell3.Name = "xrTableCell5";
            this.subDetailRow2Cell3.StylePriority.UseFont = false;
            this.subDetailRow2Cell3.Text = "TestLabelTwo:";
            this.subDetailRow2Cell3.Weight = 1D;
            // 
            // subDetailRow3
            // 
            this.subDetailRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.subDetailRow3Cell1,
            this.subDetailRow3Cell2,
            this.subDetailRow3Cell3});
            this.subDetailRow3.Name = "xrTableRow5";
            this.subDetailRow3.Weight = 1D;
            // 
            // subDetailRow3Cell1
            // 
            this.subDetailRow3Cell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([AmountCF],\'\')")});
            this.subDetailRow3Cell1.Multiline = true;
            this.subDetailRow3Cell1.Name = "xrTableCell20";
            this.subDetailRow3Cell1.Weight = 2D;
            // 
            // subDetailRow3Cell2
            // 
            this.subDetailRow3Cell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([Blank2CF],\'\')")});
            this.subDetailRow3Cell2.Multiline = true;
            this.subDetailRow3Cell2.Name = "xrTableCell21";
            this.subDetailRow3Cell2.TextFormatString = "{0:d}";
            this.subDetailRow3Cell2.Weight = 1D;
            // 
            // subDetailRow3Cell3
            // 
            this.subDetailRow3Cell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([Blank3CF],\'\')")});
            this.subDetailRow3Cell3.Multiline = true;
            this.subDetailRow3Cell3.Name = "xrTableCell22";
            this.subDetailRow3Cell3.Weight = 1D;
            // 
            // subDetailRow4
            // 
            this.subDetailRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.subDetailRow4Cell1});
            this.subDetailRow4.Name = "subDetailRow4";
            this.subDetailRow4.Weight = 1D;
            // 
            // subDetailRow4Cell1
            // 
            this.subDetailRow4Cell1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.subDetailRow4Cell1.Multiline = true;
            this.subDetailRow4Cell1.Name = "subDetailRow4Cell1";
            this.subDetailRow4Cell1.StylePriority.UseFont = false;
            this.subDetailRow4Cell1.Text = "CompanyName";
            this.subDetailRow4Cell1.Weight = 4D;
            // 
            // subDetailRow5
            // 
            this.subDetailRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.subDetailRow5Cell1});
            this.subDetailRow5.Name = "subDetailRow5";
            this.subDetailRow5.Weight = 1D;
            // 
            // subDetailRow5Cell1
            // 
            this.subDetailRow5Cell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([TestContent2Label],\'\')")});
            this.subDetailRow5Cell1.Multiline = true;
            this.subDetailRow5Cell1.Name = "subDetailRow5Cell1";
            this.subDetailRow5Cell1.Weight = 4D;
            // 
            // subDetailRow6
            // 
            this.subDetailRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.subDetailRow6Cell1,
            this.subDetailRow6Cell2,
            this.subDetailRow6Cell3});
            this.subDetailRow6.Name = "xrTableRow19";
            this.subDetailRow6.Weight = 1D;
            // 
            // subDetailRow6Cell1
            // 
            this.subDetailRow6Cell1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.subDetailRow6Cell1.Multiline = true;
            this.subDetailRow6Cell1.Name = "xrTableCell40";
            this.subDetailRow6Cell1.StylePriority.UseFont = false;
            this.subDetailRow6Cell1.Text = "Code:";
            this.subDetailRow6Cell1.Weight = 1.1745036620201654D;
            // 
            // subDetailRow6Cell2
            // 
            this.subDetailRow6Cell2.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.subDetailRow6Cell2.Multiline = true;
            this.subDetailRow6Cell2.Name = "xrTableCell41";
            this.subDetailRow6Cell2.StylePriority.UseFont = false;
            this.subDetailRow6Cell2.Text = "Amt:";
            this.subDetailRow6Cell2.Weight = 1.3162940321176486D;
            // 
            // subDetailRow6Cell3
            // 
            this.subDetailRow6Cell3.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.subDetailRow6Cell3.Multiline = true;
            this.subDetailRow6Cell3.Name = "xrTableCell42";
            this.subDetailRow6Cell3.StylePriority.UseFont = false;
            this.subDetailRow6Cell3.Text = "Description:";
            this.subDetailRow6Cell3.Weight = 1.509202305862186D;
            // 
            // subDetailRow7
            // 
            this.subDetailRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.subDetailRow7Cell1,
            this.subDetailRow7Cell2,
            this.subDetailRow7Cell3});
            this.subDetailRow7.Name = "xrTableRow21";
            this.subDetailRow7.Weight = 1D;
            // 
            // subDetailRow7Cell1
            // 
            this.subDetailRow7Cell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([CorrespondenceCode],\'\')")});
            this.subDetailRow7Cell1.Multiline = true;
            this.subDetailRow7Cell1.Name = "xrTableCell51";
            this.subDetailRow7Cell1.Weight = 1.174503901667448D;
            // 
            // subDetailRow7Cell2
            // 
            this.subDetailRow7Cell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([CorrespondenceAmt],\'\')")});
            this.subDetailRow7Cell2.Multiline = true;
            this.subDetailRow7Cell2.Name = "xrTableCell52";
            this.subDetailRow7Cell2.Weight = 1.3162937924703662D;
            // 
            // subDetailRow7Cell3
            // 
            this.subDetailRow7Cell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([CorrespondenceDesc],\'\')")});
            this.subDetailRow7Cell3.Multiline = true;
            this.subDetailRow7Cell3.Name = "xrTableCell53";
            this.subDetailRow7Cell3.Weight = 1.509202305862186D;
            // 
            // detailReportBand
            // 
            this.detailReportBand.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.nestedDetailBand});
            this.detailReportBand.DataMember = "PreviousERAReports";
            this.detailReportBand.DataSource = this.objectDataSource;
            this.detailReportBand.Level = 0;
            this.detailReportBand.Name = "DetailReport";
            // 
            // nestedDetailBand
            // 
            this.nestedDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.detailTable});
            this.nestedDetailBand.HeightF = 107.2917F;
            this.nestedDetailBand.Name = "Detail1";
            // 
            // detailTable
            // 
            this.detailTable.LocationFloat = new DevExpress.Utils.PointFloat(1.039521F, 7.291664F);
            this.detailTable.Name = "xrTable3";
            this.detailTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.detailTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.detailRow1,
            this.detailRow2,
            this.detailRow3,
            this.detailRow4});
            this.detailTable.SizeF = new System.Drawing.SizeF(1046.96F, 100F);
            // 
            // detailRow1
            // 
            this.detailRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.detailRow1Cell1,
            this.detailRow1Cell6,
            this.detailRow4Cell11,
            this.detailRow1Cell2,
            this.detailRow1Cell3,
            this.detailRow1Cell4,
            this.detailRow1Cell5});
            this.detailRow1.Name = "xrTableRow15";
            this.detailRow1.Weight = 1D;
            // 
            // detailRow1Cell1
            // 
            this.detailRow1Cell1.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow1Cell1.BorderColor = System.Drawing.Color.Silver;
            this.detailRow1Cell1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow1Cell1.BorderWidth = 0.5F;
            this.detailRow1Cell1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow1Cell1.Multiline = true;
            this.detailRow1Cell1.Name = "xrTableCell26";
            this.detailRow1Cell1.StylePriority.UseBackColor = false;
            this.detailRow1Cell1.StylePriority.UseBorderColor = false;
            this.detailRow1Cell1.StylePriority.UseBorders = false;
            this.detailRow1Cell1.StylePriority.UseBorderWidth = false;
            this.detailRow1Cell1.StylePriority.UseFont = false;
            this.detailRow1Cell1.StylePriority.UseTextAlignment = false;
            this.detailRow1Cell1.Text = "Field:";
            this.detailRow1Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailRow1Cell1.Weight = 2D;
            // 
            // detailRow1Cell6
            // 
            this.detailRow1Cell6.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow1Cell6.BorderColor = System.Drawing.Color.Silver;
            this.detailRow1Cell6.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow1Cell6.BorderWidth = 0.5F;
            this.detailRow1Cell6.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow1Cell6.Multiline = true;
            this.detailRow1Cell6.Name = "xrTableCell27";
            this.detailRow1Cell6.StylePriority.UseBackColor = false;
            this.detailRow1Cell6.StylePriority.UseBorderColor = false;
            this.detailRow1Cell6.StylePriority.UseBorders = false;
            this.detailRow1Cell6.StylePriority.UseBorderWidth = false;
            this.detailRow1Cell6.StylePriority.UseFont = false;
            this.detailRow1Cell6.StylePriority.UseTextAlignment = false;
            this.detailRow1Cell6.Text = "Check/EFT #:";
            this.detailRow1Cell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailRow1Cell6.Weight = 1.4056928507201374D;
            // 
            // detailRow4Cell11
            // 
            this.detailRow4Cell11.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow4Cell11.BorderColor = System.Drawing.Color.Silver;
            this.detailRow4Cell11.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow4Cell11.BorderWidth = 0.5F;
            this.detailRow4Cell11.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow4Cell11.Multiline = true;
            this.detailRow4Cell11.Name = "xrTableCell28";
            this.detailRow4Cell11.StylePriority.UseBackColor = false;
            this.detailRow4Cell11.StylePriority.UseBorderColor = false;
            this.detailRow4Cell11.StylePriority.UseBorders = false;
            this.detailRow4Cell11.StylePriority.UseBorderWidth = false;
            this.detailRow4Cell11.StylePriority.UseFont = false;
            this.detailRow4Cell11.StylePriority.UseTextAlignment = false;
            this.detailRow4Cell11.Text = "Description";
            this.detailRow4Cell11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailRow4Cell11.Weight = 3.594307149279863D;
            // 
            // detailRow1Cell2
            // 
            this.detailRow1Cell2.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow1Cell2.BorderColor = System.Drawing.Color.Silver;
            this.detailRow1Cell2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow1Cell2.BorderWidth = 0.5F;
            this.detailRow1Cell2.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow1Cell2.Multiline = true;
            this.detailRow1Cell2.Name = "xrTableCell29";
            this.detailRow1Cell2.StylePriority.UseBackColor = false;
            this.detailRow1Cell2.StylePriority.UseBorderColor = false;
            this.detailRow1Cell2.StylePriority.UseBorders = false;
            this.detailRow1Cell2.StylePriority.UseBorderWidth = false;
            this.detailRow1Cell2.StylePriority.UseFont = false;
            this.detailRow1Cell2.StylePriority.UseTextAlignment = false;
            this.detailRow1Cell2.Text = "Service Dt:";
            this.detailRow1Cell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailRow1Cell2.Weight = 1D;
            // 
            // detailRow1Cell3
            // 
            this.detailRow1Cell3.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow1Cell3.BorderColor = System.Drawing.Color.Silver;
            this.detailRow1Cell3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow1Cell3.BorderWidth = 0.5F;
            this.detailRow1Cell3.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow1Cell3.Multiline = true;
            this.detailRow1Cell3.Name = "xrTableCell30";
            this.detailRow1Cell3.StylePriority.UseBackColor = false;
            this.detailRow1Cell3.StylePriority.UseBorderColor = false;
            this.detailRow1Cell3.StylePriority.UseBorders = false;
            this.detailRow1Cell3.StylePriority.UseBorderWidth = false;
            this.detailRow1Cell3.StylePriority.UseFont = false;
            this.detailRow1Cell3.StylePriority.UseTextAlignment = false;
            this.detailRow1Cell3.Text = "Check/EFT Dt:";
            this.detailRow1Cell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailRow1Cell3.Weight = 4D;
            // 
            // detailRow1Cell4
            // 
            this.detailRow1Cell4.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow1Cell4.BorderColor = System.Drawing.Color.Silver;
            this.detailRow1Cell4.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow1Cell4.BorderWidth = 0.5F;
            this.detailRow1Cell4.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow1Cell4.Multiline = true;
            this.detailRow1Cell4.Name = "xrTableCell31";
            this.detailRow1Cell4.StylePriority.UseBackColor = false;
            this.detailRow1Cell4.StylePriority.UseBorderColor = false;
            this.detailRow1Cell4.StylePriority.UseBorders = false;
            this.detailRow1Cell4.StylePriority.UseBorderWidth = false;
            this.detailRow1Cell4.StylePriority.UseFont = false;
            this.detailRow1Cell4.StylePriority.UseTextAlignment = false;
            this.detailRow1Cell4.Text = "Amount:";
            this.detailRow1Cell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailRow1Cell4.Weight = 1D;
            // 
            // detailRow1Cell5
            // 
            this.detailRow1Cell5.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow1Cell5.BorderColor = System.Drawing.Color.Silver;
            this.detailRow1Cell5.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow1Cell5.BorderWidth = 0.5F;
            this.detailRow1Cell5.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow1Cell5.Multiline = true;
            this.detailRow1Cell5.Name = "xrTableCell32";
            this.detailRow1Cell5.StylePriority.UseBackColor = false;
            this.detailRow1Cell5.StylePriority.UseBorderColor = false;
            this.detailRow1Cell5.StylePriority.UseBorders = false;
            this.detailRow1Cell5.StylePriority.UseBorderWidth = false;
            this.detailRow1Cell5.StylePriority.UseFont = false;
            this.detailRow1Cell5.StylePriority.UseTextAlignment = false;
            this.detailRow1Cell5.Text = "Amt:";
            this.detailRow1Cell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow1Cell5.Weight = 1D;
            // 
            // detailRow2
            // 
            this.detailRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.groupFooterCell6,
            this.detailRow2Cell1,
            this.detailRow4Cell13,
            this.detailRow4Cell12,
            this.detailRow2Cell2,
            this.detailRow2Cell3,
            this.detailRow2Cell4,
            this.detailRow2Cell5,
            this.detailRow2Cell6,
            this.detailRow2Cell7});
            this.detailRow2.Name = "xrTableRow17";
            this.detailRow2.Weight = 1D;
            // 
            // groupFooterCell6
            // 
            this.groupFooterCell6.BorderColor = System.Drawing.Color.Silver;
            this.groupFooterCell6.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.groupFooterCell6.BorderWidth = 0.5F;
            this.groupFooterCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([Field],\'\')")});
            this.groupFooterCell6.Multiline = true;
            this.groupFooterCell6.Name = "xrTableCell33";
            this.groupFooterCell6.StylePriority.UseBorderColor = false;
            this.groupFooterCell6.StylePriority.UseBorders = false;
            this.groupFooterCell6.StylePriority.UseBorderWidth = false;
            this.groupFooterCell6.StylePriority.UseTextAlignment = false;
            this.groupFooterCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.groupFooterCell6.Weight = 2D;
            // 
            // detailRow2Cell1
            // 
            this.detailRow2Cell1.BorderColor = System.Drawing.Color.Silver;
            this.detailRow2Cell1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow2Cell1.BorderWidth = 0.5F;
            this.detailRow2Cell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([ChkEftNum],\'\')")});
            this.detailRow2Cell1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow2Cell1.Multiline = true;
            this.detailRow2Cell1.Name = "xrTableCell34";
            this.detailRow2Cell1.StylePriority.UseBorderColor = false;
            this.detailRow2Cell1.StylePriority.UseBorders = false;
            this.detailRow2Cell1.StylePriority.UseBorderWidth = false;
            this.detailRow2Cell1.StylePriority.UseFont = false;
            this.detailRow2Cell1.StylePriority.UseTextAlignment = false;
            this.detailRow2Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailRow2Cell1.Weight = 1.4056932588026905D;
            // 
            // detailRow4Cell13
            // 
            this.detailRow4Cell13.BorderColor = System.Drawing.Color.Silver;
            this.detailRow4Cell13.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow4Cell13.BorderWidth = 0.5F;
            this.detailRow4Cell13.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([Description],\'\')")});
            this.detailRow4Cell13.Font = new DevExpress.Drawing.DXFont("Times New Roman", 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow4Cell13.Multiline = true;
            this.detailRow4Cell13.Name = "xrTableCell35";
            this.detailRow4Cell13.StylePriority.UseBorderColor = false;
            this.detailRow4Cell13.StylePriority.UseBorders = false;
            this.detailRow4Cell13.StylePriority.UseBorderWidth = false;
            this.detailRow4Cell13.StylePriority.UseFont = false;
            this.detailRow4Cell13.StylePriority.UseTextAlignment = false;
            this.detailRow4Cell13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailRow4Cell13.Weight = 3.5943067411973093D;
            // 
            // detailRow4Cell12
            // 
            this.detailRow4Cell12.BorderColor = System.Drawing.Color.Silver;
            this.detailRow4Cell12.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow4Cell12.BorderWidth = 0.5F;
            this.detailRow4Cell12.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([SvcDt],\'\')")});
            this.detailRow4Cell12.Multiline = true;
            this.detailRow4Cell12.Name = "xrTableCell36";
            this.detailRow4Cell12.StylePriority.UseBorderColor = false;
            this.detailRow4Cell12.StylePriority.UseBorders = false;
            this.detailRow4Cell12.StylePriority.UseBorderWidth = false;
            this.detailRow4Cell12.StylePriority.UseTextAlignment = false;
            this.detailRow4Cell12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailRow4Cell12.Weight = 1D;
            // 
            // detailRow2Cell2
            // 
            this.detailRow2Cell2.BorderColor = System.Drawing.Color.Silver;
            this.detailRow2Cell2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow2Cell2.BorderWidth = 0.5F;
            this.detailRow2Cell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([CheckDt],\'\')")});
            this.detailRow2Cell2.Multiline = true;
            this.detailRow2Cell2.Name = "xrTableCell37";
            this.detailRow2Cell2.StylePriority.UseBorderColor = false;
            this.detailRow2Cell2.StylePriority.UseBorders = false;
            this.detailRow2Cell2.StylePriority.UseBorderWidth = false;
            this.detailRow2Cell2.StylePriority.UseTextAlignment = false;
            this.detailRow2Cell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailRow2Cell2.Weight = 1D;
            // 
            // detailRow2Cell3
            // 
            this.detailRow2Cell3.BorderColor = System.Drawing.Color.Silver;
            this.detailRow2Cell3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow2Cell3.BorderWidth = 0.5F;
            this.detailRow2Cell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([Amount],\'\')")});
            this.detailRow2Cell3.Multiline = true;
            this.detailRow2Cell3.Name = "xrTableCell38";
            this.detailRow2Cell3.StylePriority.UseBorderColor = false;
            this.detailRow2Cell3.StylePriority.UseBorders = false;
            this.detailRow2Cell3.StylePriority.UseBorderWidth = false;
            this.detailRow2Cell3.StylePriority.UseTextAlignment = false;
            this.detailRow2Cell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailRow2Cell3.Weight = 1D;
            // 
            // detailRow2Cell4
            // 
            this.detailRow2Cell4.BorderColor = System.Drawing.Color.Silver;
            this.detailRow2Cell4.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow2Cell4.BorderWidth = 0.5F;
            this.detailRow2Cell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([Lot],\'\')")});
            this.detailRow2Cell4.Multiline = true;
            this.detailRow2Cell4.Name = "xrTableCell39";
            this.detailRow2Cell4.StylePriority.UseBorderColor = false;
            this.detailRow2Cell4.StylePriority.UseBorders = false;
            this.detailRow2Cell4.StylePriority.UseBorderWidth = false;
            this.detailRow2Cell4.StylePriority.UseTextAlignment = false;
            this.detailRow2Cell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailRow2Cell4.Weight = 1D;
            // 
            // detailRow2Cell5
            // 
            this.detailRow2Cell5.BorderColor = System.Drawing.Color.Silver;
            this.detailRow2Cell5.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow2Cell5.BorderWidth = 0.5F;
            this.detailRow2Cell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([MedReviewCD],\'\')")});
            this.detailRow2Cell5.Multiline = true;
            this.detailRow2Cell5.Name = "xrTableCell43";
            this.detailRow2Cell5.StylePriority.UseBorderColor = false;
            this.detailRow2Cell5.StylePriority.UseBorders = false;
            this.detailRow2Cell5.StylePriority.UseBorderWidth = false;
            this.detailRow2Cell5.StylePriority.UseTextAlignment = false;
            this.detailRow2Cell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailRow2Cell5.Weight = 1D;
            // 
            // detailRow2Cell6
            // 
            this.detailRow2Cell6.BorderColor = System.Drawing.Color.Silver;
            this.detailRow2Cell6.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow2Cell6.BorderWidth = 0.5F;
            this.detailRow2Cell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([MedReviewCDAmt],\'\')")});
            this.detailRow2Cell6.Multiline = true;
            this.detailRow2Cell6.Name = "xrTableCell44";
            this.detailRow2Cell6.StylePriority.UseBorderColor = false;
            this.detailRow2Cell6.StylePriority.UseBorders = false;
            this.detailRow2Cell6.StylePriority.UseBorderWidth = false;
            this.detailRow2Cell6.StylePriority.UseTextAlignment = false;
            this.detailRow2Cell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.detailRow2Cell6.Weight = 1D;
            // 
            // detailRow2Cell7
            // 
            this.detailRow2Cell7.BorderColor = System.Drawing.Color.Silver;
            this.detailRow2Cell7.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow2Cell7.BorderWidth = 0.5F;
            this.detailRow2Cell7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([MedReviewCDDtl],\'\')")});
            this.detailRow2Cell7.Multiline = true;
            this.detailRow2Cell7.Name = "xrTableCell45";
            this.detailRow2Cell7.StylePriority.UseBorderColor = false;
            this.detailRow2Cell7.StylePriority.UseBorders = false;
            this.detailRow2Cell7.StylePriority.UseBorderWidth = false;
            this.detailRow2Cell7.StylePriority.UseTextAlignment = false;
            this.detailRow2Cell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow2Cell7.Weight = 1D;
            // 
            // detailRow3
            // 
            this.detailRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.detailRow3Cell1,
            this.detailRow3Cell2,
            this.detailRow3Cell3,
            this.detailRow3Cell4,
            this.detailRow3Cell5,
            this.detailRow3Cell6,
            this.detailRow3Cell7,
            this.detailRow3Cell8,
            this.detailRow3Cell9,
            this.detailRow3Cell10});
            this.detailRow3.Name = "xrTableRow11";
            this.detailRow3.Weight = 1D;
            // 
            // detailRow3Cell1
            // 
            this.detailRow3Cell1.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow3Cell1.BorderColor = System.Drawing.Color.Silver;
            this.detailRow3Cell1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow3Cell1.BorderWidth = 0.5F;
            this.detailRow3Cell1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow3Cell1.Multiline = true;
            this.detailRow3Cell1.Name = "xrTableCell58";
            this.detailRow3Cell1.StylePriority.UseBackColor = false;
            this.detailRow3Cell1.StylePriority.UseBorderColor = false;
            this.detailRow3Cell1.StylePriority.UseBorders = false;
            this.detailRow3Cell1.StylePriority.UseBorderWidth = false;
            this.detailRow3Cell1.StylePriority.UseFont = false;
            this.detailRow3Cell1.StylePriority.UseTextAlignment = false;
            this.detailRow3Cell1.Text = "Code:";
            this.detailRow3Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow3Cell1.Weight = 1D;
            // 
            // detailRow3Cell2
            // 
            this.detailRow3Cell2.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow3Cell2.BorderColor = System.Drawing.Color.Silver;
            this.detailRow3Cell2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow3Cell2.BorderWidth = 0.5F;
            this.detailRow3Cell2.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow3Cell2.Multiline = true;
            this.detailRow3Cell2.Name = "xrTableCell59";
            this.detailRow3Cell2.StylePriority.UseBackColor = false;
            this.detailRow3Cell2.StylePriority.UseBorderColor = false;
            this.detailRow3Cell2.StylePriority.UseBorders = false;
            this.detailRow3Cell2.StylePriority.UseBorderWidth = false;
            this.detailRow3Cell2.StylePriority.UseFont = false;
            this.detailRow3Cell2.StylePriority.UseTextAlignment = false;
            this.detailRow3Cell2.Text = "Amt:";
            this.detailRow3Cell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow3Cell2.Weight = 1D;
            // 
            // detailRow3Cell3
            // 
            this.detailRow3Cell3.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow3Cell3.BorderColor = System.Drawing.Color.Silver;
            this.detailRow3Cell3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow3Cell3.BorderWidth = 0.5F;
            this.detailRow3Cell3.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow3Cell3.Multiline = true;
            this.detailRow3Cell3.Name = "xrTableCell60";
            this.detailRow3Cell3.StylePriority.UseBackColor = false;
            this.detailRow3Cell3.StylePriority.UseBorderColor = false;
            this.detailRow3Cell3.StylePriority.UseBorders = false;
            this.detailRow3Cell3.StylePriority.UseBorderWidth = false;
            this.detailRow3Cell3.StylePriority.UseFont = false;
            this.detailRow3Cell3.StylePriority.UseTextAlignment = false;
            this.detailRow3Cell3.Text = "Code:";
            this.detailRow3Cell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow3Cell3.Weight = 1D;
            // 
            // detailRow3Cell4
            // 
            this.detailRow3Cell4.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow3Cell4.BorderColor = System.Drawing.Color.Silver;
            this.detailRow3Cell4.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow3Cell4.BorderWidth = 0.5F;
            this.detailRow3Cell4.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow3Cell4.Multiline = true;
            this.detailRow3Cell4.Name = "xrTableCell61";
            this.detailRow3Cell4.StylePriority.UseBackColor = false;
            this.detailRow3Cell4.StylePriority.UseBorderColor = false;
            this.detailRow3Cell4.StylePriority.UseBorders = false;
            this.detailRow3Cell4.StylePriority.UseBorderWidth = false;
            this.detailRow3Cell4.StylePriority.UseFont = false;
            this.detailRow3Cell4.StylePriority.UseTextAlignment = false;
            this.detailRow3Cell4.Text = "Amt:";
            this.detailRow3Cell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow3Cell4.Weight = 1D;
            // 
            // detailRow3Cell5
            // 
            this.detailRow3Cell5.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow3Cell5.BorderColor = System.Drawing.Color.Silver;
            this.detailRow3Cell5.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow3Cell5.BorderWidth = 0.5F;
            this.detailRow3Cell5.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow3Cell5.Multiline = true;
            this.detailRow3Cell5.Name = "xrTableCell62";
            this.detailRow3Cell5.StylePriority.UseBackColor = false;
            this.detailRow3Cell5.StylePriority.UseBorderColor = false;
            this.detailRow3Cell5.StylePriority.UseBorders = false;
            this.detailRow3Cell5.StylePriority.UseBorderWidth = false;
            this.detailRow3Cell5.StylePriority.UseFont = false;
            this.detailRow3Cell5.StylePriority.UseTextAlignment = false;
            this.detailRow3Cell5.Text = "Code:";
            this.detailRow3Cell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow3Cell5.Weight = 1D;
            // 
            // detailRow3Cell6
            // 
            this.detailRow3Cell6.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow3Cell6.BorderColor = System.Drawing.Color.Silver;
            this.detailRow3Cell6.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow3Cell6.BorderWidth = 0.5F;
            this.detailRow3Cell6.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow3Cell6.Multiline = true;
            this.detailRow3Cell6.Name = "xrTableCell63";
            this.detailRow3Cell6.StylePriority.UseBackColor = false;
            this.detailRow3Cell6.StylePriority.UseBorderColor = false;
            this.detailRow3Cell6.StylePriority.UseBorders = false;
            this.detailRow3Cell6.StylePriority.UseBorderWidth = false;
            this.detailRow3Cell6.StylePriority.UseFont = false;
            this.detailRow3Cell6.StylePriority.UseTextAlignment = false;
            this.detailRow3Cell6.Text = "Amt:";
            this.detailRow3Cell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow3Cell6.Weight = 1D;
            // 
            // detailRow3Cell7
            // 
            this.detailRow3Cell7.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow3Cell7.BorderColor = System.Drawing.Color.Silver;
            this.detailRow3Cell7.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow3Cell7.BorderWidth = 0.5F;
            this.detailRow3Cell7.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow3Cell7.Multiline = true;
            this.detailRow3Cell7.Name = "xrTableCell64";
            this.detailRow3Cell7.StylePriority.UseBackColor = false;
            this.detailRow3Cell7.StylePriority.UseBorderColor = false;
            this.detailRow3Cell7.StylePriority.UseBorders = false;
            this.detailRow3Cell7.StylePriority.UseBorderWidth = false;
            this.detailRow3Cell7.StylePriority.UseFont = false;
            this.detailRow3Cell7.StylePriority.UseTextAlignment = false;
            this.detailRow3Cell7.Text = "Code:";
            this.detailRow3Cell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow3Cell7.Weight = 1D;
            // 
            // detailRow3Cell8
            // 
            this.detailRow3Cell8.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow3Cell8.BorderColor = System.Drawing.Color.Silver;
            this.detailRow3Cell8.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow3Cell8.BorderWidth = 0.5F;
            this.detailRow3Cell8.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow3Cell8.Multiline = true;
            this.detailRow3Cell8.Name = "xrTableCell65";
            this.detailRow3Cell8.StylePriority.UseBackColor = false;
            this.detailRow3Cell8.StylePriority.UseBorderColor = false;
            this.detailRow3Cell8.StylePriority.UseBorders = false;
            this.detailRow3Cell8.StylePriority.UseBorderWidth = false;
            this.detailRow3Cell8.StylePriority.UseFont = false;
            this.detailRow3Cell8.StylePriority.UseTextAlignment = false;
            this.detailRow3Cell8.Text = "Amt:";
            this.detailRow3Cell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow3Cell8.Weight = 1D;
            // 
            // detailRow3Cell9
            // 
            this.detailRow3Cell9.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow3Cell9.BorderColor = System.Drawing.Color.Silver;
            this.detailRow3Cell9.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow3Cell9.BorderWidth = 0.5F;
            this.detailRow3Cell9.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow3Cell9.Multiline = true;
            this.detailRow3Cell9.Name = "xrTableCell66";
            this.detailRow3Cell9.StylePriority.UseBackColor = false;
            this.detailRow3Cell9.StylePriority.UseBorderColor = false;
            this.detailRow3Cell9.StylePriority.UseBorders = false;
            this.detailRow3Cell9.StylePriority.UseBorderWidth = false;
            this.detailRow3Cell9.StylePriority.UseFont = false;
            this.detailRow3Cell9.StylePriority.UseTextAlignment = false;
            this.detailRow3Cell9.Text = "Description:";
            this.detailRow3Cell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.detailRow3Cell9.Weight = 3D;
            // 
            // detailRow3Cell10
            // 
            this.detailRow3Cell10.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.detailRow3Cell10.BorderColor = System.Drawing.Color.Silver;
            this.detailRow3Cell10.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow3Cell10.BorderWidth = 0.5F;
            this.detailRow3Cell10.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow3Cell10.Multiline = true;
            this.detailRow3Cell10.Name = "xrTableCell67";
            this.detailRow3Cell10.StylePriority.UseBackColor = false;
            this.detailRow3Cell10.StylePriority.UseBorderColor = false;
            this.detailRow3Cell10.StylePriority.UseBorders = false;
            this.detailRow3Cell10.StylePriority.UseBorderWidth = false;
            this.detailRow3Cell10.StylePriority.UseFont = false;
            this.detailRow3Cell10.StylePriority.UseTextAlignment = false;
            this.detailRow3Cell10.Text = "Deductible:";
            this.detailRow3Cell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow3Cell10.Weight = 3D;
            // 
            // detailRow4
            // 
            this.detailRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.detailRow4Cell1,
            this.detailRow4Cell2,
            this.detailRow4Cell3,
            this.detailRow4Cell4,
            this.detailRow4Cell5,
            this.detailRow4Cell6,
            this.detailRow4Cell7,
            this.detailRow4Cell8,
            this.detailRow4Cell9,
            this.detailRow4Cell10});
            this.detailRow4.Name = "xrTableRow13";
            this.detailRow4.Weight = 1D;
            // 
            // detailRow4Cell1
            // 
            this.detailRow4Cell1.BorderColor = System.Drawing.Color.Silver;
            this.detailRow4Cell1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow4Cell1.BorderWidth = 0.5F;
            this.detailRow4Cell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([ProviderNum],\'\')")});
            this.detailRow4Cell1.Multiline = true;
            this.detailRow4Cell1.Name = "xrTableCell69";
            this.detailRow4Cell1.StylePriority.UseBorderColor = false;
            this.detailRow4Cell1.StylePriority.UseBorders = false;
            this.detailRow4Cell1.StylePriority.UseBorderWidth = false;
            this.detailRow4Cell1.StylePriority.UseTextAlignment = false;
            this.detailRow4Cell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow4Cell1.Weight = 1D;
            // 
            // detailRow4Cell2
            // 
            this.detailRow4Cell2.BorderColor = System.Drawing.Color.Silver;
            this.detailRow4Cell2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow4Cell2.BorderWidth = 0.5F;
            this.detailRow4Cell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([TestAmt03],\'\')")});
            this.detailRow4Cell2.Multiline = true;
            this.detailRow4Cell2.Name = "xrTableCell70";
            this.detailRow4Cell2.StylePriority.UseBorderColor = false;
            this.detailRow4Cell2.StylePriority.UseBorders = false;
            this.detailRow4Cell2.StylePriority.UseBorderWidth = false;
            this.detailRow4Cell2.StylePriority.UseTextAlignment = false;
            this.detailRow4Cell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow4Cell2.Weight = 1D;
            // 
            // detailRow4Cell3
            // 
            this.detailRow4Cell3.BorderColor = System.Drawing.Color.Silver;
            this.detailRow4Cell3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow4Cell3.BorderWidth = 0.5F;
            this.detailRow4Cell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([MedReviewCDDesc],\'\')")});
            this.detailRow4Cell3.Multiline = true;
            this.detailRow4Cell3.Name = "xrTableCell71";
            this.detailRow4Cell3.StylePriority.UseBorderColor = false;
            this.detailRow4Cell3.StylePriority.UseBorders = false;
            this.detailRow4Cell3.StylePriority.UseBorderWidth = false;
            this.detailRow4Cell3.StylePriority.UseTextAlignment = false;
            this.detailRow4Cell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow4Cell3.Weight = 1D;
            // 
            // detailRow4Cell4
            // 
            this.detailRow4Cell4.BorderColor = System.Drawing.Color.Silver;
            this.detailRow4Cell4.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow4Cell4.BorderWidth = 0.5F;
            this.detailRow4Cell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([MedReviewCDDtlAmt],\'\')")});
            this.detailRow4Cell4.Multiline = true;
            this.detailRow4Cell4.Name = "xrTableCell72";
            this.detailRow4Cell4.StylePriority.UseBorderColor = false;
            this.detailRow4Cell4.StylePriority.UseBorders = false;
            this.detailRow4Cell4.StylePriority.UseBorderWidth = false;
            this.detailRow4Cell4.StylePriority.UseTextAlignment = false;
            this.detailRow4Cell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow4Cell4.Weight = 1D;
            // 
            // detailRow4Cell5
            // 
            this.detailRow4Cell5.BorderColor = System.Drawing.Color.Silver;
            this.detailRow4Cell5.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow4Cell5.BorderWidth = 0.5F;
            this.detailRow4Cell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([MedReviewCDDesc02],\'\')")});
            this.detailRow4Cell5.Multiline = true;
            this.detailRow4Cell5.Name = "xrTableCell73";
            this.detailRow4Cell5.StylePriority.UseBorderColor = false;
            this.detailRow4Cell5.StylePriority.UseBorders = false;
            this.detailRow4Cell5.StylePriority.UseBorderWidth = false;
            this.detailRow4Cell5.StylePriority.UseTextAlignment = false;
            this.detailRow4Cell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow4Cell5.Weight = 1D;
            // 
            // detailRow4Cell6
            // 
            this.detailRow4Cell6.BorderColor = System.Drawing.Color.Silver;
            this.detailRow4Cell6.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow4Cell6.BorderWidth = 0.5F;
            this.detailRow4Cell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([MedReviewCDDtlAmt02],\'\')")});
            this.detailRow4Cell6.Multiline = true;
            this.detailRow4Cell6.Name = "xrTableCell74";
            this.detailRow4Cell6.StylePriority.UseBorderColor = false;
            this.detailRow4Cell6.StylePriority.UseBorders = false;
            this.detailRow4Cell6.StylePriority.UseBorderWidth = false;
            this.detailRow4Cell6.StylePriority.UseTextAlignment = false;
            this.detailRow4Cell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow4Cell6.Weight = 1D;
            // 
            // detailRow4Cell7
            // 
            this.detailRow4Cell7.BorderColor = System.Drawing.Color.Silver;
            this.detailRow4Cell7.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow4Cell7.BorderWidth = 0.5F;
            this.detailRow4Cell7.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([CorrespondenceDesc02],\'\')")});
            this.detailRow4Cell7.Multiline = true;
            this.detailRow4Cell7.Name = "xrTableCell75";
            this.detailRow4Cell7.StylePriority.UseBorderColor = false;
            this.detailRow4Cell7.StylePriority.UseBorders = false;
            this.detailRow4Cell7.StylePriority.UseBorderWidth = false;
            this.detailRow4Cell7.StylePriority.UseTextAlignment = false;
            this.detailRow4Cell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow4Cell7.Weight = 1D;
            // 
            // detailRow4Cell8
            // 
            this.detailRow4Cell8.BorderColor = System.Drawing.Color.Silver;
            this.detailRow4Cell8.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow4Cell8.BorderWidth = 0.5F;
            this.detailRow4Cell8.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([LineTotAmt02],\'\')")});
            this.detailRow4Cell8.Multiline = true;
            this.detailRow4Cell8.Name = "xrTableCell76";
            this.detailRow4Cell8.StylePriority.UseBorderColor = false;
            this.detailRow4Cell8.StylePriority.UseBorders = false;
            this.detailRow4Cell8.StylePriority.UseBorderWidth = false;
            this.detailRow4Cell8.StylePriority.UseTextAlignment = false;
            this.detailRow4Cell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow4Cell8.Weight = 1D;
            // 
            // detailRow4Cell9
            // 
            this.detailRow4Cell9.BorderColor = System.Drawing.Color.Silver;
            this.detailRow4Cell9.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow4Cell9.BorderWidth = 0.5F;
            this.detailRow4Cell9.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([TestContent5],\'\')")});
            this.detailRow4Cell9.Multiline = true;
            this.detailRow4Cell9.Name = "xrTableCell77";
            this.detailRow4Cell9.StylePriority.UseBorderColor = false;
            this.detailRow4Cell9.StylePriority.UseBorders = false;
            this.detailRow4Cell9.StylePriority.UseBorderWidth = false;
            this.detailRow4Cell9.StylePriority.UseTextAlignment = false;
            this.detailRow4Cell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.detailRow4Cell9.TextFormatString = "{0:d}";
            this.detailRow4Cell9.Weight = 3D;
            // 
            // detailRow4Cell10
            // 
            this.detailRow4Cell10.BorderColor = System.Drawing.Color.Silver;
            this.detailRow4Cell10.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.detailRow4Cell10.BorderWidth = 0.5F;
            this.detailRow4Cell10.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([AdjGroup],\'\')")});
            this.detailRow4Cell10.Font = new DevExpress.Drawing.DXFont("Times New Roman", 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailRow4Cell10.Multiline = true;
            this.detailRow4Cell10.Name = "xrTableCell78";
            this.detailRow4Cell10.StylePriority.UseBorderColor = false;
            this.detailRow4Cell10.StylePriority.UseBorders = false;
            this.detailRow4Cell10.StylePriority.UseBorderWidth = false;
            this.detailRow4Cell10.StylePriority.UseFont = false;
            this.detailRow4Cell10.StylePriority.UseTextAlignment = false;
            this.detailRow4Cell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.detailRow4Cell10.Weight = 3D;
            // 
            // objectDataSource
            // 
            this.objectDataSource.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Reports.Billing.PreviousERAReportDTO);
            this.objectDataSource.Name = "objectDataSource1";
            // 
            // groupFooterBand
            // 
            this.groupFooterBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.groupFooterTable});
            this.groupFooterBand.HeightF = 25F;
            this.groupFooterBand.Name = "GroupFooter1";
            // 
            // groupFooterTable
            // 
            this.groupFooterTable.LocationFloat = new DevExpress.Utils.PointFloat(1.039521F, 0F);
            this.groupFooterTable.Name = "xrTable7";
            this.groupFooterTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.groupFooterTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.groupFooterRow});
            this.groupFooterTable.SizeF = new System.Drawing.SizeF(1046.96F, 25F);
            // 
            // groupFooterRow
            // 
            this.groupFooterRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.groupFooterCell1,
            this.groupFooterCell2,
            this.groupFooterCell3,
            this.groupFooterCell4,
            this.groupFooterCell5});
            this.groupFooterRow.Name = "xrTableRow23";
            this.groupFooterRow.Weight = 1D;
            // 
            // groupFooterCell1
            // 
            this.groupFooterCell1.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.groupFooterCell1.BorderColor = System.Drawing.Color.Silver;
            this.groupFooterCell1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.groupFooterCell1.BorderWidth = 0.5F;
            this.groupFooterCell1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.groupFooterCell1.Multiline = true;
            this.groupFooterCell1.Name = "xrTableCell89";
            this.groupFooterCell1.StylePriority.UseBackColor = false;
            this.groupFooterCell1.StylePriority.UseBorderColor = false;
            this.groupFooterCell1.StylePriority.UseBorders = false;
            this.groupFooterCell1.StylePriority.UseBorderWidth = false;
            this.groupFooterCell1.StylePriority.UseFont = false;
            this.groupFooterCell1.StylePriority.UseTextAlignment = false;
            this.groupFooterCell1.Text = "TestLabel1:";
            this.groupFooterCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.groupFooterCell1.Weight = 4D;
            // 
            // groupFooterCell2
            // 
            this.groupFooterCell2.BorderColor = System.Drawing.Color.Silver;
            this.groupFooterCell2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.groupFooterCell2.BorderWidth = 0.5F;
            this.groupFooterCell2.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.groupFooterCell2.Multiline = true;
            this.groupFooterCell2.Name = "xrTableCell90";
            this.groupFooterCell2.StylePriority.UseBorderColor = false;
            this.groupFooterCell2.StylePriority.UseBorders = false;
            this.groupFooterCell2.StylePriority.UseBorderWidth = false;
            this.groupFooterCell2.StylePriority.UseFont = false;
            this.groupFooterCell2.StylePriority.UseTextAlignment = false;
            this.groupFooterCell2.Text = "TotalAmt:";
            this.groupFooterCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.groupFooterCell2.Weight = 2.250725745756378D;
            // 
            // groupFooterCell3
            // 
            this.groupFooterCell3.BorderColor = System.Drawing.Color.Silver;
            this.groupFooterCell3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.groupFooterCell3.BorderWidth = 0.5F;
            this.groupFooterCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([DisallowedAmtTotal],\'\')")});
            this.groupFooterCell3.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.groupFooterCell3.Multiline = true;
            this.groupFooterCell3.Name = "xrTableCell91";
            this.groupFooterCell3.StylePriority.UseBorderColor = false;
            this.groupFooterCell3.StylePriority.UseBorders = false;
            this.groupFooterCell3.StylePriority.UseBorderWidth = false;
            this.groupFooterCell3.StylePriority.UseFont = false;
            this.groupFooterCell3.StylePriority.UseTextAlignment = false;
            this.groupFooterCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.groupFooterCell3.Weight = 2.236796254268107D;
            // 
            // groupFooterCell4
            // 
            this.groupFooterCell4.BorderColor = System.Drawing.Color.Silver;
            this.groupFooterCell4.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.groupFooterCell4.BorderWidth = 0.5F;
            this.groupFooterCell4.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.groupFooterCell4.Multiline = true;
            this.groupFooterCell4.Name = "xrTableCell92";
            this.groupFooterCell4.StylePriority.UseBorderColor = false;
            this.groupFooterCell4.StylePriority.UseBorders = false;
            this.groupFooterCell4.StylePriority.UseBorderWidth = false;
            this.groupFooterCell4.StylePriority.UseFont = false;
            this.groupFooterCell4.StylePriority.UseTextAlignment = false;
            this.groupFooterCell4.Text = "PrvlAmtTotal:";
            this.groupFooterCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.groupFooterCell4.Weight = 2.791062116584535D;
            // 
            // groupFooterCell5
            // 
            this.groupFooterCell5.BorderColor = System.Drawing.Color.Silver;
            this.groupFooterCell5.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.groupFooterCell5.BorderWidth = 0.5F;
            this.groupFooterCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "nvl([PrvlAmtTotal],\'\')")});
            this.groupFooterCell5.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.groupFooterCell5.Multiline = true;
            this.groupFooterCell5.Name = "xrTableCell93";
            this.groupFooterCell5.StylePriority.UseBorderColor = false;
            this.groupFooterCell5.StylePriority.UseBorders = false;
            this.groupFooterCell5.StylePriority.UseBorderWidth = false;
            this.groupFooterCell5.StylePriority.UseFont = false;
            this.groupFooterCell5.StylePriority.UseTextAlignment = false;
            this.groupFooterCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.groupFooterCell5.Weight = 2.72141588339098D;
            // 
            // PreviousERA
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.topMarginBand,
            this.bottomMarginBand,
            this.detailBand,
            this.groupHeaderBand,
            this.detailReportBand,
            this.groupFooterBand});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource});
            this.DataSource = this.objectDataSource;
            this.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F);
            this.Landscape = true;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 25F, 100F, 100F);
            this.PageHeight = 850;
            this.PageWidth = 1100;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.reportParameter1,
            this.reportParameter2,
            this.reportParameter3,
            this.reportParameter4,
            this.reportParameter5});
            this.Version = "17.2";
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subDetailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFooterTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
