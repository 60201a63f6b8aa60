/*
 * Builds a printable account statement as a DevExpress report whose data source is typed as
 * BalanceViewModel. GroupHeader1 groups by key and then by partner name, and GroupHeader3 groups
 * by key alone to print the column headings. The nested DetailReport1 prints one table row per
 * statement line, and GroupFooter1 prints group-level totals. The running balance is not bound; it
 * is computed in code through three BeforePrint handlers that share cumAmt and lastGroupKey. The
 * report handler clears the key, the GroupHeader1 handler zeroes the balance on a new group, and
 * the balanceFCell handler adds each line's budgetBalanceAmount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;

using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.XtraPrinting.Shape;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.ViewModels.Billing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// Statement report bound to BalanceViewModel through objectDataSource1. Statement lines come
    /// from the businessPartnerAccountStatement.statementLines detail report, and groups are keyed
    /// on "key" and the business partner name.
    /// </summary>
    public class Statements : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        /// <summary>
        /// Constructing the report builds every band, control, parameter and calculated field.
        /// objectDataSource1 is given only the BalanceViewModel type here, so the object that
        /// supplies rows has to be assigned before the report prints.
        /// </summary>
        public Statements()
        {
            // This must run before SetLogo is called, because the logo picture box is created here
            // and is null until then.
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the picture in the page header logo box. The cast from DXImage to
        /// System.Drawing.Image throws if the given image cannot be converted.
        /// </summary>
        public void SetLogo(DXImage image)
        {
            Image reportLogo = (Image)image;
            // The box uses Squeeze sizing, so an image larger than 370 by 50 is scaled down to
            // fit, while a smaller one keeps its own size.
            logo.Image = reportLogo;
        }

        #region Groups
        /// <summary>
        /// Attached to the report's BeforePrint event. It clears the last seen group key so the
        /// first group of each run resets the running balance; it does not cancel printing.
        /// </summary>
        private void group1_BeforePrint(object sender, CancelEventArgs e)
        {
            // Without this, a second print of the same instance would keep the old cumAmt if its
            // first group had the same key as the previous run's last group.
            lastGroupKey = null;
        }

        /// <summary>
        /// Handler for balanceFCell, the only detail cell without a Text binding. Its text comes
        /// entirely from cumAmt, so the result depends on rows printing in order and on the reset
        /// in group4_BeforePrint_1 running first.
        /// </summary>
        private void group4_BeforePrint(object sender, CancelEventArgs e)
        {
            // Each statement line adds its own amount to the shared total. For example, lines of
            // 100, -30 and 12.5 print 100.00, 70.00 and 82.50. A null column value converts to 0,
            // while a value that is not numeric throws.
            cumAmt += Convert.ToDouble(((XRLabel)sender).Report.GetCurrentColumnValue("budgetBalanceAmount"));
            var cam = (XRLabel)(sender);
            // The sum is rounded to two places and formatted with the looked-up format string
            // before it is assigned. The outer "{0:N2}" then receives a string, so it passes that
            // text through unchanged.
            cam.Text = string.Format("{0:N2}", System.Math.Round(cumAmt, 2).ToString(StringLookup.Get(28188)));
        }

        private void group4_BeforePrint_1(object sender, CancelEventArgs e)
        {
            // Reset when GroupHeader1 prints, so the running balance restarts at zero for each
            // account group. GroupHeader1 has RepeatEveryPage set, so the group key is compared
            // and a repeated header on a new page keeps the running balance.
            var groupKey = Tuple.Create(GetCurrentColumnValue("key"), GetCurrentColumnValue("businessPartnerAccountStatement.businessPartnerName"));
            // Tuple.Equals compares each component with Equals, so boxed values that are equal
            // match. A null lastGroupKey never matches, so the first header of a run always
            // resets. For example, (A, X) followed by a repeat of (A, X) returns here, and then
            // (B, Y) resets the total.
            if (groupKey.Equals(lastGroupKey))
            {
                return;
            }
            // The key is stored before the reset so that repeats of this header on later pages
            // take the early return.
            lastGroupKey = groupKey;
            cumAmt = 0;
        }
        #endregion Groups

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and holds objectDataSource1, so
            // disposing it also releases the data source.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Dispose runs whether disposing is true or false, so XtraReport's own
            // cleanup always happens.
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Statements));
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle4 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle3 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle2 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraPrinting.Shape.ShapeRectangle shapeRectangle1 = new DevExpress.XtraPrinting.Shape.ShapeRectangle();
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary3 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary4 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary5 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary6 = new DevExpress.XtraReports.UI.XRSummary();

            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.detailTable = new DevExpress.XtraReports.UI.XRTable();
            this.detailTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.amountHCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.amountFCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.taxHCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.taxFCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.balanceHCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.balanceFCell = new DevExpress.XtraReports.UI.XRTableCell();

            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.lb_experience = new DevExpress.XtraReports.UI.XRLabel();
            this.lb_details = new DevExpress.XtraReports.UI.XRLabel();
            this.logo_field = new DevExpress.XtraReports.Parameters.Parameter();
            this.logo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.title = new DevExpress.XtraReports.UI.XRLabel();

            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.printed_on = new DevExpress.XtraReports.UI.XRPageInfo();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.lb_accNumber = new DevExpress.XtraReports.UI.XRLabel();
            this.lb_postalCode = new DevExpress.XtraReports.UI.XRLabel();
            this.ks_parentpost = new DevExpress.XtraReports.UI.XRRichText();
            this.lb_postAddress = new DevExpress.XtraReports.UI.XRLabel();
            this.summaryTable = new DevExpress.XtraReports.UI.XRTable();
            this.summaryTitleRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.summaryTitleCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.iconRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.iconCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.protableContainer = new DevExpress.XtraReports.UI.XRTable();
            this.tableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellK = new DevExpress.XtraReports.UI.XRTableCell();
            this.amountPicBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shape7 = new DevExpress.XtraReports.UI.XRShape();
            this.cell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.taxpicBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shape2 = new DevExpress.XtraReports.UI.XRShape();
            this.cell11 = new DevExpress.XtraReports.UI.XRTableCell();
            this.balancePicBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shape5 = new DevExpress.XtraReports.UI.XRShape();
            this.cell13 = new DevExpress.XtraReports.UI.XRTableCell();
            this.paymentPicBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.shape1 = new DevExpress.XtraReports.UI.XRShape();
            this.tableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.balanceLabelCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.billingInfoLabelCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.adjustmentsLabelCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell10 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.cell12 = new DevExpress.XtraReports.UI.XRTableCell();
            this.title_fname = new DevExpress.XtraReports.UI.XRLabel();
            this.printed_on_dt = new DevExpress.XtraReports.UI.XRPageInfo();
            this.GroupTitleCaptionLbl = new DevExpress.XtraReports.UI.XRLabel();
            this.year = new DevExpress.XtraReports.Parameters.Parameter();
            this.debit = new DevExpress.XtraReports.Parameters.Parameter();
            this.credit = new DevExpress.XtraReports.Parameters.Parameter();
            this.untermi = new DevExpress.XtraReports.Parameters.Parameter();

            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.footerTable = new DevExpress.XtraReports.UI.XRTable();
            this.footerTableRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.freportTitle = new DevExpress.XtraReports.UI.XRTableCell();
            this.fAmountHCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.fTaxHCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.fPaymentHCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.fAmountFCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.fTaxFCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.footerTotalRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.totalCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.totalCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.year_param = new DevExpress.XtraReports.Parameters.Parameter();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.headerTable = new DevExpress.XtraReports.UI.XRTable();
            this.tableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.headerCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.DetailReport1 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.DetailReportBandDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.SubBand1 = new DevExpress.XtraReports.UI.SubBand();
            this.footnote = new DevExpress.XtraReports.UI.XRRichText();
            this.objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.xrCalculatedField1 = new DevExpress.XtraReports.UI.CalculatedField();
            this.xrCalculatedField2 = new DevExpress.XtraReports.UI.CalculatedField();
            this.xrCalculatedField3 = new DevExpress.XtraReports.UI.CalculatedField();
            this.xrCalculatedField4 = new DevExpress.XtraReports.UI.CalculatedField();
            this.xrCalculatedField5 = new DevExpress.XtraReports.UI.CalculatedField();
            this.xrCalculatedField6 = new DevExpress.XtraReports.UI.CalculatedField();
            this.xrCalculatedField7 = new DevExpress.XtraReports.UI.CalculatedField();
            this.xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            this.reportParam = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.detailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ks_parentpost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.protableContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footnote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.HeightF = 0F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.SortFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("testCategoryName", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // DetailTable
            // 
            this.detailTable.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.detailTable.Name = "detailTable";
            this.detailTable.OddStyleName = "AlternateRows";
            this.detailTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.detailTableRow});
            this.detailTable.SizeF = new System.Drawing.SizeF(796.9998F, 25F);
            // 
            // DetailTableRow
            // 
            this.detailTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.amountHCell,
            this.amountFCell,
            this.taxHCell,
            this.taxFCell,
            this.balanceHCell,
            this.balanceFCell});
            this.detailTableRow.Name = "detailTableRow";
            this.detailTableRow.Weight = 11.5D;
            // 
            // amountHCell
            // 
            this.amountHCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[amountBilled]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "BackColor", "Iif(ToInt(RowNumber) % 2 == 0, Color.White, Color.WhiteSmoke)"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "ForeColor", "Iif(ToInt(RowNumber) % 2 == 0, Color.Black, Color.Black)")});
            this.amountHCell.Font = new DevExpress.Drawing.DXFont("Arial", 8.75F);
            this.amountHCell.Name = "amountHCell";
            this.amountHCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.amountHCell.StylePriority.UseFont = false;
            this.amountHCell.StylePriority.UsePadding = false;
            this.amountHCell.StylePriority.UseTextAlignment = false;
            this.amountHCell.Text = "amountHCell";
            this.amountHCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.amountHCell.Weight = 0.25188916876574308D;
            // 
            // amountFCell
            // 
            this.amountFCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[amountPaid]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "BackColor", "Iif(ToInt(RowNumber) % 2 == 0, Color.White, Color.WhiteSmoke)"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "ForeColor", "Iif(ToInt(RowNumber) % 2 == 0, Color.Black, Color.Black)")});
            this.amountFCell.Font = new DevExpress.Drawing.DXFont("Arial", 8.75F);
            this.amountFCell.Name = "amountFCell";
            this.amountFCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.amountFCell.StylePriority.UseFont = false;
            this.amountFCell.StylePriority.UsePadding = false;
            this.amountFCell.StylePriority.UseTextAlignment = false;
            this.amountFCell.Text = "amountFCell";
            this.amountFCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.amountFCell.Weight = 0.25188916876574308D;
            // 
            // taxHCell
            // 
            this.taxHCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[adjustment]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "BackColor", "Iif(ToInt(RowNumber) % 2 == 0, Color.White, Color.WhiteSmoke)"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "ForeColor", "Iif(ToInt(RowNumber) % 2 == 0, Color.Black, Color.Black)")});
            this.taxHCell.Font = new DevExpress.Drawing.DXFont("Arial", 8.75F);
            this.taxHCell.Name = "taxHCell";
            this.taxHCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.taxHCell.StylePriority.UseFont = false;
            this.taxHCell.StylePriority.UsePadding = false;
            this.taxHCell.StylePriority.UseTextAlignment = false;
            this.taxHCell.Text = "taxHCell";
            this.taxHCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.taxHCell.Weight = 0.25188916876574308D;
            // 
            // taxFCell
            // 
            this.taxFCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[refunded]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "BackColor", "Iif(ToInt(RowNumber) % 2 == 0, Color.White, Color.WhiteSmoke)"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "ForeColor", "Iif(ToInt(RowNumber) % 2 == 0, Color.Black, Color.Black)")});
            this.taxFCell.Font = new DevExpress.Drawing.DXFont("Arial", 8.75F);
            this.taxFCell.Name = "taxFCell";
            this.taxFCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.taxFCell.StylePriority.UseFont = false;
            this.taxFCell.StylePriority.UsePadding = false;
            this.taxFCell.StylePriority.UseTextAlignment = false;
            this.taxFCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.taxFCell.TextFormatString = StringLookup.Get(20142);
            this.taxFCell.Weight = 0.25188916876574308D;
            // 
            // balanceHCell
            // 
            this.balanceHCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[budgetBalanceAmount]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "BackColor", "Iif(ToInt(RowNumber) % 2 == 0, Color.White, Color.WhiteSmoke)"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "ForeColor", "Iif(ToInt(RowNumber) % 2 == 0, Color.Black, Color.Black)")});
            this.balanceHCell.Font = new DevExpress.Drawing.DXFont("Arial", 8.75F);
            this.balanceHCell.Name = "balanceHCell";
            this.balanceHCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.balanceHCell.StylePriority.UseFont = false;
            this.balanceHCell.StylePriority.UsePadding = false;
            this.balanceHCell.StylePriority.UseTextAlignment = false;
            this.balanceHCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.balanceHCell.TextFormatString = StringLookup.Get(20142);
            this.balanceHCell.Weight = 0.25188916876574308D;
            // 
            // balanceFCell
            // 
            this.balanceFCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "BackColor", "Iif(ToInt(RowNumber) % 2 == 0, Color.White, Color.WhiteSmoke)"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "ForeColor", "Iif(ToInt(RowNumber) % 2 == 0, Color.Black, Color.Black)")});
            this.balanceFCell.Font = new DevExpress.Drawing.DXFont("Arial", 8.75F);
            this.balanceFCell.Name = "balanceFCell";
            this.balanceFCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.balanceFCell.StylePriority.UseFont = false;
            this.balanceFCell.StylePriority.UsePadding = false;
            this.balanceFCell.StylePriority.UseTextAlignment = false;
            this.balanceFCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.balanceFCell.Weight = 0.25188916876574308D;
            this.balanceFCell.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.group4_BeforePrint);
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 25F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lb_experience
            // 
            this.lb_experience.Font = new DevExpress.Drawing.DXFont("Arial", 7F, (DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic));
            this.lb_experience.ForeColor = System.Drawing.Color.SteelBlue;
            this.lb_experience.LocationFloat = new DevExpress.Utils.PointFloat(4.000012F, 62.04163F);
            this.lb_experience.Name = "lb_experience";
            this.lb_experience.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lb_experience.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.lb_experience.StylePriority.UseFont = false;
            this.lb_experience.StylePriority.UseForeColor = false;
            this.lb_experience.StylePriority.UseTextAlignment = false;
            this.lb_experience.Text = StringLookup.Get(5960);
            this.lb_experience.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // lb_details
            // 
            this.lb_details.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", StringLookup.Get(6066))});
            this.lb_details.Font = new DevExpress.Drawing.DXFont("Arial", 7F, (DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic));
            this.lb_details.ForeColor = System.Drawing.Color.SteelBlue;
            this.lb_details.LocationFloat = new DevExpress.Utils.PointFloat(4.000012F, 50.04165F);
            this.lb_details.Name = "lb_details";
            this.lb_details.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lb_details.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.lb_details.StylePriority.UseFont = false;
            this.lb_details.StylePriority.UseForeColor = false;
            this.lb_details.StylePriority.UseTextAlignment = false;
            this.lb_details.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // logo_field
            // 
            this.logo_field.Description = "Name";
            this.logo_field.Name = "Name";
            // 
            // logo
            // 
            this.logo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.logo.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.logo.Name = "logPicBox";
            this.logo.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            this.logo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            this.logo.StylePriority.UseBorders = false;
            // 
            // title
            // 
            this.title.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 18F);
            this.title.LocationFloat = new DevExpress.Utils.PointFloat(388.5F, 42.04165F);
            this.title.Name = "title";
            this.title.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.title.SizeF = new System.Drawing.SizeF(408.4998F, 32F);
            this.title.StylePriority.UseFont = false;
            this.title.StylePriority.UseTextAlignment = false;
            this.title.Text = "STATEMENT";
            this.title.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.printed_on,
            this.printed_on_dt,
            this.GroupTitleCaptionLbl});
            this.BottomMargin.HeightF = 56F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // printed_on
            // 
            this.printed_on.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.printed_on.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            this.printed_on.Name = "printed_on";
            this.printed_on.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.printed_on.RunningBand = this.GroupHeader1;
            this.printed_on.SizeF = new System.Drawing.SizeF(143.7915F, 18.83335F);
            this.printed_on.StylePriority.UseFont = false;
            this.printed_on.StylePriority.UseTextAlignment = false;
            this.printed_on.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.printed_on.TextFormatString = "{0:ddd. dd/MM/yyyy; h:mm:ss tt}";
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lb_accNumber,
            this.lb_postalCode,
            this.ks_parentpost,
            this.lb_postAddress,
            this.summaryTable,
            this.title_fname});
            this.GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("key", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("businessPartnerAccountStatement.businessPartnerName", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader1.HeightF = 188.5417F;
            this.GroupHeader1.Level = 1;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.GroupHeader1.RepeatEveryPage = true;
            this.GroupHeader1.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.group4_BeforePrint_1);
            // 
            // lb_accNumber
            // 
            this.lb_accNumber.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(76318), 8F);
            this.lb_accNumber.LocationFloat = new DevExpress.Utils.PointFloat(477.9507F, 0F);
            this.lb_accNumber.Name = "lb_accNumber";
            this.lb_accNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lb_accNumber.SizeF = new System.Drawing.SizeF(170.2575F, 16.47224F);
            this.lb_accNumber.StylePriority.UseFont = false;
            this.lb_accNumber.StylePriority.UseTextAlignment = false;
            this.lb_accNumber.Text = "ACCOUNT NUMBER";
            this.lb_accNumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // lb_postalCode
            //
            this.lb_postalCode.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", StringLookup.Get(13502), "[key]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[key]")});
            this.lb_postalCode.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(76318), 8F);
            this.lb_postalCode.ForeColor = System.Drawing.Color.Navy;
            this.lb_postalCode.LocationFloat = new DevExpress.Utils.PointFloat(648.2083F, 0F);
            this.lb_postalCode.Name = "lb_postalCode";
            this.lb_postalCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lb_postalCode.SizeF = new System.Drawing.SizeF(143.7916F, 16.47224F);
            this.lb_postalCode.StylePriority.UseFont = false;
            this.lb_postalCode.StylePriority.UseForeColor = false;
            this.lb_postalCode.StylePriority.UseTextAlignment = false;
            this.lb_postalCode.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // ks_parentpost
            // 
            this.ks_parentpost.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.ks_parentpost.LocationFloat = new DevExpress.Utils.PointFloat(453.0415F, 16.47218F);
            this.ks_parentpost.Name = "ks_parentpost";
            this.ks_parentpost.SerializableRtfString = resources.GetString("ks_parentpost.RtfString");
            this.ks_parentpost.SizeF = new System.Drawing.SizeF(338.9582F, 16.04169F);
            this.ks_parentpost.StylePriority.UseBorderColor = false;
            this.ks_parentpost.StylePriority.UseFont = false;
            // 
            // lb_postAddress
            // 
            this.lb_postAddress.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[businessPartnerAccountStatement.businessPartnerPostalAddress] +\n \',\' +\n[businessPartnerAccountStatement.businessPartnerPhysicalAddress]\n+\n \',\' +\n[businessPartnerAccountStatement.businessPartnerCity]")});
            this.lb_postAddress.Font = new DevExpress.Drawing.DXFont("Arial", 10F, DevExpress.Drawing.DXFontStyle.Italic);
            this.lb_postAddress.LocationFloat = new DevExpress.Utils.PointFloat(25.25187F, 57.62501F);
            this.lb_postAddress.Name = "lb_postAddress";
            this.lb_postAddress.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lb_postAddress.SizeF = new System.Drawing.SizeF(316.3195F, 63.34724F);
            this.lb_postAddress.StylePriority.UseFont = false;
            this.lb_postAddress.Text = "lb_postAddress";
            // 
            // summaryTable
            // 
            this.summaryTable.BorderColor = System.Drawing.Color.Silver;
            this.summaryTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.summaryTable.BorderWidth = 0.5F;
            this.summaryTable.LocationFloat = new DevExpress.Utils.PointFloat(426.5084F, 32.7083F);
            this.summaryTable.Name = StringLookup.Get(7650);
            this.summaryTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.summaryTitleRow,
            this.iconRow,
            this.tableRow5,
            this.tableRow4,
            this.tableRow2});
            this.summaryTable.SizeF = new System.Drawing.SizeF(365.4915F, 152.0834F);
            this.summaryTable.StylePriority.UseBorderColor = false;
            this.summaryTable.StylePriority.UseBorders = false;
            this.summaryTable.StylePriority.UseBorderWidth = false;
            // 
            // summaryTitleRow
            // 
            this.summaryTitleRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.summaryTitleCell});
            this.summaryTitleRow.Name = StringLookup.Get(7667);
            this.summaryTitleRow.Weight = 0.6575344218122801D;
            // 
            // summaryTitleCell
            // 
            this.summaryTitleCell.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.summaryTitleCell.Name = StringLookup.Get(7690);
            this.summaryTitleCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.summaryTitleCell.StylePriority.UseFont = false;
            this.summaryTitleCell.StylePriority.UsePadding = false;
            this.summaryTitleCell.StylePriority.UseTextAlignment = false;
            this.summaryTitleCell.Text = StringLookup.Get(20539);
            this.summaryTitleCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.summaryTitleCell.Weight = 2D;
            // 
            // iconRow
            // 
            this.iconRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.iconCell});
            this.iconRow.Name = StringLookup.Get(12364);
            this.iconRow.Weight = 1.4273971266929495D;
            // 
            // iconCell
            // 
            this.iconCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.protableContainer});
            this.iconCell.Name = StringLookup.Get(7762);
            this.iconCell.Weight = 2D;
            // 
            // protableContainer
            // 
            this.protableContainer.LocationFloat = new DevExpress.Utils.PointFloat(2.991486F, 0F);
            this.protableContainer.Name = "ProtableContainer";
            this.protableContainer.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tableRow3});
            this.protableContainer.SizeF = new System.Drawing.SizeF(352.5001F, 38.66665F);
            // 
            // tableRow3
            // 
            this.tableRow3.BorderColor = System.Drawing.Color.Transparent;
            this.tableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellK,
            this.cell9,
            this.cell11,
            this.cell13});
            this.tableRow3.Name = "tableRow3";
            this.tableRow3.StylePriority.UseBorderColor = false;
            this.tableRow3.Weight = 1.546666023763119D;
            // 
            // cellK
            // 
            this.cellK.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.amountPicBox,
            this.shape7});
            this.cellK.Name = StringLookup.Get(7724);
            this.cellK.Weight = 1D;
            // 
            // amountPicBox
            // 
            this.amountPicBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("amountPicBox.ImageSource"));
            this.amountPicBox.LocationFloat = new DevExpress.Utils.PointFloat(10F, 5.333324F);
            this.amountPicBox.Name = "amountPicBox";
            this.amountPicBox.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.amountPicBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shape7
            // 
            this.shape7.BorderWidth = 1F;
            this.shape7.LocationFloat = new DevExpress.Utils.PointFloat(63.25012F, 11.99999F);
            this.shape7.Name = "shape4";
            this.shape7.Shape = shapeRectangle4;
            this.shape7.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shape7.StylePriority.UseBorderWidth = false;
            // 
            // cell9
            // 
            this.cell9.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.taxpicBox,
            this.shape2});
            this.cell9.Name = StringLookup.Get(7796);
            this.cell9.Weight = 1D;
            // 
            // taxpicBox
            // 
            this.taxpicBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("taxpicBox.ImageSource"));
            this.taxpicBox.LocationFloat = new DevExpress.Utils.PointFloat(9.999969F, 5.333324F);
            this.taxpicBox.Name = "taxpicBox";
            this.taxpicBox.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.taxpicBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shape2
            // 
            this.shape2.BorderWidth = 1F;
            this.shape2.LocationFloat = new DevExpress.Utils.PointFloat(64.22729F, 11.99999F);
            this.shape2.Name = "shape2";
            this.shape2.Shape = shapeRectangle3;
            this.shape2.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shape2.StylePriority.UseBorderWidth = false;
            // 
            // cell11
            // 
            this.cell11.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.balancePicBox,
            this.shape5});
            this.cell11.Name = StringLookup.Get(17487);
            this.cell11.Weight = 1D;
            // 
            // balancePicBox
            // 
            this.balancePicBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("balancePicBox.ImageSource"));
            this.balancePicBox.LocationFloat = new DevExpress.Utils.PointFloat(6.389872F, 5.333324F);
            this.balancePicBox.Name = "balancePicBox";
            this.balancePicBox.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.balancePicBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shape5
            // 
            this.shape5.BorderWidth = 1F;
            this.shape5.LocationFloat = new DevExpress.Utils.PointFloat(60.4407F, 11.99999F);
            this.shape5.Name = "shape5";
            this.shape5.Shape = shapeRectangle2;
            this.shape5.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shape5.StylePriority.UseBorderWidth = false;
            // 
            // cell13
            // 
            this.cell13.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.paymentPicBox,
            this.shape1});
            this.cell13.Name = StringLookup.Get(17545);
            this.cell13.Weight = 0.9852605256781558D;
            // 
            // paymentPicBox
            // 
            this.paymentPicBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("paymentPicBox.ImageSource"));
            this.paymentPicBox.LocationFloat = new DevExpress.Utils.PointFloat(9.999911F, 5.333324F);
            this.paymentPicBox.Name = "paymentPicBox";
            this.paymentPicBox.SizeF = new System.Drawing.SizeF(50F, 28F);
            this.paymentPicBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // shape1
            // 
            this.shape1.BorderWidth = 1F;
            this.shape1.LocationFloat = new DevExpress.Utils.PointFloat(64.99994F, 11.99999F);
            this.shape1.Name = "shape1";
            this.shape1.Shape = shapeRectangle1;
            this.shape1.SizeF = new System.Drawing.SizeF(20.13889F, 16.66667F);
            this.shape1.StylePriority.UseBorderWidth = false;
            // 
            // tableRow5
            // 
            this.tableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.balanceLabelCell,
            this.billingInfoLabelCell});
            this.tableRow5.Name = "tableRow5";
            this.tableRow5.Weight = 0.9493143069913844D;
            // 
            // balanceLabelCell
            // 
            this.balanceLabelCell.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.balanceLabelCell.Name = StringLookup.Get(17129);
            this.balanceLabelCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.balanceLabelCell.StylePriority.UseFont = false;
            this.balanceLabelCell.StylePriority.UsePadding = false;
            this.balanceLabelCell.Text = "Balance after PAYMENT";
            this.balanceLabelCell.Weight = 1D;
            // 
            // billingInfoLabelCell
            // 
            this.billingInfoLabelCell.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.billingInfoLabelCell.Name = StringLookup.Get(17209);
            this.billingInfoLabelCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.billingInfoLabelCell.StylePriority.UseFont = false;
            this.billingInfoLabelCell.StylePriority.UsePadding = false;
            this.billingInfoLabelCell.Text = "Billing information as of Report Date";
            this.billingInfoLabelCell.Weight = 1D;
            // 
            // tableRow4
            // 
            this.tableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.adjustmentsLabelCell,
            this.cell10});
            this.tableRow4.Name = "tableRow4";
            this.tableRow4.Weight = 0.9771696386933757D;
            // 
            // adjustmentsLabelCell
            // 
            this.adjustmentsLabelCell.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.adjustmentsLabelCell.Name = StringLookup.Get(17354);
            this.adjustmentsLabelCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.adjustmentsLabelCell.StylePriority.UseFont = false;
            this.adjustmentsLabelCell.StylePriority.UsePadding = false;
            this.adjustmentsLabelCell.Text = "Adjustments";
            this.adjustmentsLabelCell.Weight = 1D;
            // 
            // cell10
            // 
            this.cell10.Font = new DevExpress.Drawing.DXFont("Arial", 6F);
            this.cell10.Name = "cell10";
            this.cell10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.cell10.StylePriority.UseFont = false;
            this.cell10.StylePriority.UsePadding = false;
            this.cell10.Text = "Total Amount PAID";
            this.cell10.Weight = 1D;
            // 
            // tableRow2
            // 
            this.tableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cell4,
            this.cell12});
            this.tableRow2.Name = "tableRow2";
            this.tableRow2.Weight = 0.9885845058100102D;
            // 
            // cell4
            // 
            this.cell4.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cell4.Name = StringLookup.Get(17408);
            this.cell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 1, 1, 1, 100F);
            this.cell4.StylePriority.UseFont = false;
            this.cell4.StylePriority.UsePadding = false;
            this.cell4.StylePriority.UseTextAlignment = false;
            this.cell4.Text = StringLookup.Get(21079);
            this.cell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomRight;
            this.cell4.Weight = 1D;
            // 
            // cell12
            // 
            this.cell12.Name = StringLookup.Get(17435);
            this.cell12.Padding = new DevExpress.XtraPrinting.PaddingInfo(1, 0, 0, 0, 100F);
            this.cell12.StylePriority.UsePadding = false;
            this.cell12.Weight = 1D;
            // 
            // title_fname
            // 
            this.title_fname.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[businessPartnerAccountStatement.businessPartnerName]")});
            this.title_fname.Font = new DevExpress.Drawing.DXFont("Arial", 14F, (DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic));
            this.title_fname.LocationFloat = new DevExpress.Utils.PointFloat(25.25187F, 34.62499F);
            this.title_fname.Name = StringLookup.Get(7142);
            this.title_fname.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.title_fname.SizeF = new System.Drawing.SizeF(316.3195F, 23F);
            this.title_fname.StylePriority.UseFont = false;
            this.title_fname.Text = StringLookup.Get(7142);
            // 
            // printed_on_dt
            // 
            this.printed_on_dt.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.printed_on_dt.LocationFloat = new DevExpress.Utils.PointFloat(302.1667F, 0F);
            this.printed_on_dt.Name = "printed_on_dt";
            this.printed_on_dt.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.printed_on_dt.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.printed_on_dt.SizeF = new System.Drawing.SizeF(187.3332F, 22.83331F);
            this.printed_on_dt.StylePriority.UseFont = false;
            this.printed_on_dt.StylePriority.UseTextAlignment = false;
            this.printed_on_dt.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.printed_on_dt.TextFormatString = StringLookup.Get(6482);
            // 
            // dateTitleLabel
            // 
            this.GroupTitleCaptionLbl.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Parameters.printed_on]"),
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", StringLookup.Get(13502), "[Parameters.printed_on]")});
            this.GroupTitleCaptionLbl.Font = new DevExpress.Drawing.DXFont("Arial", 7F);
            this.GroupTitleCaptionLbl.ForeColor = System.Drawing.Color.SteelBlue;
            this.GroupTitleCaptionLbl.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.GroupTitleCaptionLbl.Name = "dateTitleLabel";
            this.GroupTitleCaptionLbl.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.GroupTitleCaptionLbl.SizeF = new System.Drawing.SizeF(243.75F, 22.83331F);
            this.GroupTitleCaptionLbl.StylePriority.UseBackColor = false;
            this.GroupTitleCaptionLbl.StylePriority.UseFont = false;
            this.GroupTitleCaptionLbl.StylePriority.UseForeColor = false;
            this.GroupTitleCaptionLbl.StylePriority.UseTextAlignment = false;
            this.GroupTitleCaptionLbl.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // year
            // 
            this.year.Name = StringLookup.Get(21539);
            // 
            // debit
            // 
            this.debit.Description = StringLookup.Get(2380);
            this.debit.Name = StringLookup.Get(2380);
            // 
            // credit
            // 
            this.credit.Description = StringLookup.Get(2373);
            this.credit.Name = StringLookup.Get(2373);
            // 
            // untermi
            // 
            this.untermi.Description = StringLookup.Get(2362);
            this.untermi.Name = StringLookup.Get(2362);
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.footerTable});
            this.GroupFooter1.HeightF = 96.875F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // footerTable
            // 
            this.footerTable.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.footerTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 18.74998F);
            this.footerTable.Name = "footerTable";
            this.footerTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.footerTableRow,
            this.footerTotalRow});
            this.footerTable.SizeF = new System.Drawing.SizeF(796.9998F, 68.12502F);
            this.footerTable.StylePriority.UseFont = false;
            this.footerTable.StylePriority.UseTextAlignment = false;
            this.footerTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // footerTableRow
            // 
            this.footerTableRow.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.footerTableRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.freportTitle,
            this.fAmountHCell,
            this.fTaxHCell,
            this.fPaymentHCell,
            this.fAmountFCell,
            this.fTaxFCell});
            this.footerTableRow.Name = "footerTableRow";
            this.footerTableRow.StylePriority.UseBackColor = false;
            this.footerTableRow.StylePriority.UseBorderColor = false;
            this.footerTableRow.StylePriority.UseTextAlignment = false;
            this.footerTableRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.footerTableRow.Weight = 1.6000010681152343D;
            // 
            // freportTitle
            // 
            this.freportTitle.Name = "freportTitle";
            this.freportTitle.Text = "TOTAL";
            this.freportTitle.Weight = 1D;
            // 
            // fAmountHCell
            // 
            this.fAmountHCell.Multiline = true;
            this.fAmountHCell.Name = "fAmountHCell";
            this.fAmountHCell.Text = "BILLED";
            this.fAmountHCell.Weight = 1D;
            // 
            // fTaxHCell
            // 
            this.fTaxHCell.Multiline = true;
            this.fTaxHCell.Name = "fTaxHCell";
            this.fTaxHCell.Text = StringLookup.Get(76515);
            this.fTaxHCell.Weight = 1D;
            // 
            // fPaymentHCell
            // 
            this.fPaymentHCell.Multiline = true;
            this.fPaymentHCell.Name = "fPaymentHCell";
            this.fPaymentHCell.Text = StringLookup.Get(76558);
            this.fPaymentHCell.Weight = 1D;
            // 
            // fAmountFCell
            // 
            this.fAmountFCell.Multiline = true;
            this.fAmountFCell.Name = "fAmountFCell";
            this.fAmountFCell.Text = "PAID";
            this.fAmountFCell.Weight = 1.0784189040870134D;
            // 
            // fTaxFCell
            // 
            this.fTaxFCell.Name = "fTaxFCell";
            this.fTaxFCell.Text = StringLookup.Get(76648);
            this.fTaxFCell.Weight = 0.92158109591298663D;
            // 
            // footerTotalRow
            // 
            this.footerTotalRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.totalCell1,
            this.totalCell2,
            this.totalCell3,
            this.totalCell4,
            this.totalCell5,
            this.totalCell6});
            this.footerTotalRow.Name = StringLookup.Get(7891);
            this.footerTotalRow.StylePriority.UseTextAlignment = false;
            this.footerTotalRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.footerTotalRow.Weight = 1.1249998474121095D;
            // 
            // totalCell1
            // 
            this.totalCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", StringLookup.Get(76681))});
            this.totalCell1.Name = StringLookup.Get(8076);
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.totalCell1.Summary = xrSummary1;
            this.totalCell1.TextFormatString = StringLookup.Get(20142);
            this.totalCell1.Weight = 1D;
            // 
            // totalCell2
            //
            this.totalCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", StringLookup.Get(76728))});
            this.totalCell2.Name = StringLookup.Get(12451);
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.totalCell2.Summary = xrSummary2;
            this.totalCell2.TextFormatString = StringLookup.Get(20142);
            this.totalCell2.Weight = 1D;
            // 
            // totalCell3
            // 
            this.totalCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", StringLookup.Get(76781))});
            this.totalCell3.Name = StringLookup.Get(12632);
            xrSummary3.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.totalCell3.Summary = xrSummary3;
            this.totalCell3.TextFormatString = StringLookup.Get(20142);
            this.totalCell3.Weight = 1D;
            // 
            // totalCell4
            //
            this.totalCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", StringLookup.Get(76832))});
            this.totalCell4.Name = StringLookup.Get(12129);
            xrSummary4.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.totalCell4.Summary = xrSummary4;
            this.totalCell4.TextFormatString = StringLookup.Get(20142);
            this.totalCell4.Weight = 1D;
            //
            // totalCell5
            // 
            this.totalCell5.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", StringLookup.Get(76885))});
            this.totalCell5.Name = StringLookup.Get(12156);
            xrSummary5.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.totalCell5.Summary = xrSummary5;
            this.totalCell5.TextFormatString = StringLookup.Get(20142);
            this.totalCell5.Weight = 1.0784184446001255D;
            // 
            // totalCell6
            // 
            this.totalCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", StringLookup.Get(29323))});
            this.totalCell6.Name = StringLookup.Get(12337);
            xrSummary6.Running = DevExpress.XtraReports.UI.SummaryRunning.Group;
            this.totalCell6.Summary = xrSummary6;
            this.totalCell6.TextFormatString = StringLookup.Get(20142);
            this.totalCell6.Weight = 0.92158155539987458D;
            // 
            // raw4
            //            
            this.year_param.Name = "raw4";
            this.year_param.Type = typeof(bool);
            this.year_param.ValueInfo = "False";
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.title,
            this.lb_experience,
            this.lb_details,
            this.logo});
            this.PageHeader.HeightF = 79.16666F;
            this.PageHeader.Name = StringLookup.Get(13682);
            // 
            // GroupHeader3
            // 
            this.GroupHeader3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.headerTable});
            this.GroupHeader3.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("key", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader3.HeightF = 25F;
            this.GroupHeader3.Name = StringLookup.Get(6614);
            this.GroupHeader3.RepeatEveryPage = true;
            // 
            // headerTable
            //
            this.headerTable.BackColor = System.Drawing.Color.Gainsboro;
            this.headerTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.headerTable.Name = "headerTable";
            this.headerTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tableRow1});
            this.headerTable.SizeF = new System.Drawing.SizeF(796.9998F, 25F);
            this.headerTable.StylePriority.UseBackColor = false;
            // 
            // tableRow1
            // 
            this.tableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.headerCell1,
            this.headerCell2,
            this.headerCell3,
            this.headerCell4,
            this.headerCell5,
            this.headerCell6});
            this.tableRow1.Name = "tableRow1";
            this.tableRow1.Weight = 11.5D;
            // 
            // headerCell1
            // 
            this.headerCell1.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.headerCell1.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.headerCell1.InteractiveSorting.FieldName = "testCategoryName";
            this.headerCell1.InteractiveSorting.TargetBand = this.Detail;
            this.headerCell1.Name = StringLookup.Get(12719);
            this.headerCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerCell1.StylePriority.UseBackColor = false;
            this.headerCell1.StylePriority.UseFont = false;
            this.headerCell1.StylePriority.UsePadding = false;
            this.headerCell1.StylePriority.UseTextAlignment = false;
            this.headerCell1.Text = "testCategoryName";
            this.headerCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.headerCell1.Weight = 0.25188916876574308D;
            // 
            // headerCell2
            // 
            this.headerCell2.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.headerCell2.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.headerCell2.Name = StringLookup.Get(12746);
            this.headerCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerCell2.StylePriority.UseBackColor = false;
            this.headerCell2.StylePriority.UseFont = false;
            this.headerCell2.StylePriority.UsePadding = false;
            this.headerCell2.StylePriority.UseTextAlignment = false;
            this.headerCell2.Text = StringLookup.Get(21366);
            this.headerCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.headerCell2.Weight = 0.25188916876574308D;
            // 
            // headerCell3
            // 
            this.headerCell3.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.headerCell3.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.headerCell3.Name = StringLookup.Get(12927);
            this.headerCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerCell3.StylePriority.UseBackColor = false;
            this.headerCell3.StylePriority.UseFont = false;
            this.headerCell3.StylePriority.UsePadding = false;
            this.headerCell3.StylePriority.UseTextAlignment = false;
            this.headerCell3.Text = StringLookup.Get(21375);
            this.headerCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.headerCell3.Weight = 0.25188916876574308D;
            // 
            // headerCell4
            // 
            this.headerCell4.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.headerCell4.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.headerCell4.Name = StringLookup.Get(12424);
            this.headerCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerCell4.StylePriority.UseBackColor = false;
            this.headerCell4.StylePriority.UseFont = false;
            this.headerCell4.StylePriority.UsePadding = false;
            this.headerCell4.StylePriority.UseTextAlignment = false;
            this.headerCell4.Text = StringLookup.Get(28849);
            this.headerCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCell4.Weight = 0.25188916876574308D;
            // 
            // headerCell5
            // 
            this.headerCell5.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.headerCell5.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.headerCell5.Name = StringLookup.Get(7914);
            this.headerCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerCell5.StylePriority.UseBackColor = false;
            this.headerCell5.StylePriority.UseFont = false;
            this.headerCell5.StylePriority.UsePadding = false;
            this.headerCell5.StylePriority.UseTextAlignment = false;
            this.headerCell5.Text = StringLookup.Get(28862);
            this.headerCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCell5.Weight = 0.25188916876574308D;
            // 
            // headerCell6
            // 
            this.headerCell6.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.headerCell6.Font = new DevExpress.Drawing.DXFont("Arial", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.headerCell6.Name = StringLookup.Get(7972);
            this.headerCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerCell6.StylePriority.UseBackColor = false;
            this.headerCell6.StylePriority.UseFont = false;
            this.headerCell6.StylePriority.UsePadding = false;
            this.headerCell6.StylePriority.UseTextAlignment = false;
            this.headerCell6.Text = StringLookup.Get(15330);
            this.headerCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCell6.Weight = 0.25188916876574308D;
            // 
            // DetailReport1
            // 
            this.DetailReport1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.DetailReportBandDetail});
            this.DetailReport1.DataMember = "businessPartnerAccountStatement.statementLines";
            this.DetailReport1.DataSource = this.objectDataSource1;
            this.DetailReport1.Level = 0;
            this.DetailReport1.Name = "DetailReport1";
            // 
            // DetailReportBandDetail
            // 
            this.DetailReportBandDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.detailTable});
            this.DetailReportBandDetail.HeightF = 25F;
            this.DetailReportBandDetail.KeepTogether = true;
            this.DetailReportBandDetail.KeepTogetherWithDetailReports = true;
            this.DetailReportBandDetail.Name = "DetailReportBandDetail";
            this.DetailReportBandDetail.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.SubBand1});
            // 
            // SubBand1
            // 
            this.SubBand1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.footnote});
            this.SubBand1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Visible", "Iif(Len([testReferenceBlockComment]) > 0, true, false)")});
            this.SubBand1.HeightF = 23F;
            this.SubBand1.Name = "SubBand1";
            // 
            // footnote
            // 
            this.footnote.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", StringLookup.Get(10202), StringLookup.Get(15179))});
            this.footnote.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(10242), 9.75F);
            this.footnote.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.footnote.Name = "ks_footnote";
            this.footnote.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footnote.SerializableRtfString = resources.GetString("ks_footnote.RtfString");
            this.footnote.SizeF = new System.Drawing.SizeF(797F, 23F);
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.Billing.BalanceViewModel);
            this.objectDataSource1.Name = "objectDataSource1";
            // 
            // xrCalculatedField1
            //
            this.xrCalculatedField1.DataMember = "businessPartnerAccountStatement.statementLines";
            this.xrCalculatedField1.DisplayName = StringLookup.Get(28875);
            this.xrCalculatedField1.Expression = "Iif(Len([businessPartner.patientMappedForLabNumbers.Value]) = 8,[businessPartner.p" +
            "atientMappedForLabNumbers.Value],\r\nFormatString(\'{0:00000000}\',[businessPartner" +
            ".patientMappedForLabNumbers.Value]))";
            this.xrCalculatedField1.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.xrCalculatedField1.Name = StringLookup.Get(28875);
            // 
            // xrCalculatedField2
            //
            this.xrCalculatedField2.DataMember = "businessPartnerAccountStatement.statementLines";
            this.xrCalculatedField2.Expression = "Iif(ToInt(RowNumber) % 2 == 0,[Parameters.printed_on_dt],[Parameters.printed_on])";
            this.xrCalculatedField2.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.xrCalculatedField2.Name = "cum_budgetBalanceAmount";
            // 
            // xrCalculatedField3
            //
            this.xrCalculatedField3.Expression = "[cum_budgetBalanceAmount]";
            this.xrCalculatedField3.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.xrCalculatedField3.Name = "cum_amountBilled";
            // 
            // xrCalculatedField4
            //
            this.xrCalculatedField4.Expression = "[cum_amountBilled]";
            this.xrCalculatedField4.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.xrCalculatedField4.Name = "cum_amountPaid";
            // 
            // xrCalculatedField5
            //
            this.xrCalculatedField5.Expression = "[cum_amountPaid]";
            this.xrCalculatedField5.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.xrCalculatedField5.Name = "cum_balanceCarriedForward";
            // 
            // xrCalculatedField6
            //
            this.xrCalculatedField6.Expression = "[cum_balanceCarriedForward]";
            this.xrCalculatedField6.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.xrCalculatedField6.Name = "cum_refunded";
            // 
            // xrCalculatedField7
            //
            this.xrCalculatedField7.Expression = StringLookup.Get(77697);
            this.xrCalculatedField7.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.xrCalculatedField7.Name = StringLookup.Get(77754);
            // 
            // xrControlStyle1
            // 
            this.xrControlStyle1.Name = "AlternateRows";
            this.xrControlStyle1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // reportParam
            // 
            this.reportParam.Description = StringLookup.Get(77795);
            this.reportParam.Name = StringLookup.Get(77818);
            // 
            // Statements
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupHeader1,
            this.GroupFooter1,
            this.PageHeader,
            this.GroupHeader3,
            this.DetailReport1});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.xrCalculatedField1,
            this.xrCalculatedField2,
            this.xrCalculatedField3,
            this.xrCalculatedField4,
            this.xrCalculatedField5,
            this.xrCalculatedField6,
            this.xrCalculatedField7});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource1});
            this.DataSource = this.objectDataSource1;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 25F, 56F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.logo_field,
            this.credit,
            this.untermi,
            this.debit,
            this.year_param,
            this.year,
            this.reportParam});
            this.SnapGridSize = 6F;
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.xrControlStyle1});
            this.Version = "23.1";
            this.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.group1_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.detailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ks_parentpost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.protableContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footnote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
        #region Services
        #region Fields 
        /// <summary>
        /// Running balance for the current account group. It is written only by the two handlers
        /// above, and its state carries from one printed row to the next.
        /// </summary>
        private double cumAmt;

        /// <summary>
        /// Group key of the last GroupHeader1 print, used to tell a new group from a repeated header.
        /// </summary>
        private Tuple<object, object> lastGroupKey;
        #endregion

        /// <summary>
        /// Holds objectDataSource1, which is created with this container, so disposing the
        /// container in Dispose also disposes the data source.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel lb_experience;
        private DevExpress.XtraReports.UI.XRLabel lb_details;
        private DevExpress.XtraReports.UI.XRPictureBox logo;
        private DevExpress.XtraReports.Parameters.Parameter logo_field;
        private DevExpress.XtraReports.Parameters.Parameter credit;
        private DevExpress.XtraReports.Parameters.Parameter untermi;
        private DevExpress.XtraReports.Parameters.Parameter debit;
        private DevExpress.XtraReports.UI.XRLabel title;
        /// <summary>
        /// RunningBand is GroupHeader1, so the page information in this control is counted
        /// separately for each account group.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPageInfo printed_on;
        /// <summary>
        /// Shows the current date and time through PageInfo.DateTime, formatted with a looked-up
        /// format string.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPageInfo printed_on_dt;
        private DevExpress.XtraReports.UI.XRLabel GroupTitleCaptionLbl;
        /// <summary>
        /// Level 1 makes this the outer group, keyed on key and partner name. It breaks the page
        /// after printing and repeats on every page, and each print runs the reset handler.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRLabel title_fname;
        /// <summary>
        /// Rows are shaded by expression bindings on each cell: even RowNumber gives White and odd
        /// gives WhiteSmoke.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable detailTable;
        private DevExpress.XtraReports.UI.XRTableRow detailTableRow;
        private DevExpress.XtraReports.UI.XRTableCell amountHCell;
        private DevExpress.XtraReports.UI.XRTableCell amountFCell;
        private DevExpress.XtraReports.UI.XRTableCell taxHCell;
        private DevExpress.XtraReports.UI.XRTableCell taxFCell;
        private DevExpress.XtraReports.UI.XRTable summaryTable;
        private DevExpress.XtraReports.UI.XRTableRow summaryTitleRow;
        private DevExpress.XtraReports.UI.XRTableCell summaryTitleCell;
        private DevExpress.XtraReports.UI.XRTableRow iconRow;
        private DevExpress.XtraReports.UI.XRTableCell iconCell;
        private DevExpress.XtraReports.UI.XRTable protableContainer;
        private DevExpress.XtraReports.UI.XRTableRow tableRow3;
        private DevExpress.XtraReports.UI.XRTableCell cellK;
        private DevExpress.XtraReports.UI.XRTableCell cell9;
        private DevExpress.XtraReports.UI.XRTableCell cell11;
        private DevExpress.XtraReports.UI.XRTableCell cell13;
        private DevExpress.XtraReports.UI.XRTableRow tableRow5;
        private DevExpress.XtraReports.UI.XRTableCell balanceLabelCell;
        private DevExpress.XtraReports.UI.XRTableCell billingInfoLabelCell;
        private DevExpress.XtraReports.UI.XRTableRow tableRow4;
        private DevExpress.XtraReports.UI.XRTableCell adjustmentsLabelCell;
        private DevExpress.XtraReports.UI.XRTableCell cell10;
        private DevExpress.XtraReports.UI.XRTableRow tableRow2;
        private DevExpress.XtraReports.UI.XRTableCell cell4;
        private DevExpress.XtraReports.UI.XRTableCell cell12;
        private DevExpress.XtraReports.UI.XRLabel lb_postAddress;
        private DevExpress.XtraReports.UI.XRShape shape2;
        /// <summary>
        /// Its total cells use summaries with Running set to Group, so their totals restart at each
        /// group boundary instead of running across the whole report.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRShape shape7;
        private DevExpress.XtraReports.UI.XRShape shape5;
        private DevExpress.XtraReports.UI.XRShape shape1;
        /// <summary>
        /// A boolean parameter named "raw4" whose default value is False.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter year_param;
        private DevExpress.XtraReports.Parameters.Parameter year;
        private DevExpress.XtraReports.UI.XRPictureBox amountPicBox;
        private DevExpress.XtraReports.UI.XRPictureBox taxpicBox;
        private DevExpress.XtraReports.UI.XRPictureBox balancePicBox;
        private DevExpress.XtraReports.UI.XRPictureBox paymentPicBox;
        /// <summary>
        /// Serves both as the report's DataSource and as DetailReport1's source, and statementLines
        /// is reached through the detail report's DataMember.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        /// <summary>
        /// Groups on key alone and repeats on every page, so the column headings reappear on each
        /// page of a group.
        /// </summary>
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
        private DevExpress.XtraReports.UI.XRTable headerTable;
        private DevExpress.XtraReports.UI.XRTableRow tableRow1;
        private DevExpress.XtraReports.UI.XRTableCell headerCell1;
        private DevExpress.XtraReports.UI.XRTableCell headerCell2;
        private DevExpress.XtraReports.UI.XRTableCell headerCell3;
        private DevExpress.XtraReports.UI.XRTableCell headerCell4;
        /// <summary>
        /// Level 0 with the DataMember businessPartnerAccountStatement.statementLines, so it prints
        /// inside each outer group, once for each statement line.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.DetailBand DetailReportBandDetail;
        /// <summary>
        /// Its Visible binding shows the footnote only when testReferenceBlockComment has a length
        /// greater than zero. For an empty comment, the 23-unit band is hidden.
        /// </summary>
        private DevExpress.XtraReports.UI.SubBand SubBand1;
        private DevExpress.XtraReports.UI.CalculatedField xrCalculatedField1;
        /// <summary>
        /// Named cum_budgetBalanceAmount, it picks between two parameter values depending on
        /// whether RowNumber is even or odd.
        /// </summary>
        private DevExpress.XtraReports.UI.CalculatedField xrCalculatedField2;
        private DevExpress.XtraReports.UI.XRTableCell balanceHCell;
        /// <summary>
        /// The only detail cell with no Text binding; its text is written by group4_BeforePrint on
        /// every row.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell balanceFCell;
        private DevExpress.XtraReports.UI.XRTableCell headerCell5;
        private DevExpress.XtraReports.UI.XRTableCell headerCell6;
        private DevExpress.XtraReports.UI.XRTable footerTable;
        private DevExpress.XtraReports.UI.XRTableRow footerTotalRow;
        /// <summary>
        /// These six cells get their text from looked-up expressions and format their values with
        /// the same looked-up format string as the detail amounts.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell totalCell1;
        private DevExpress.XtraReports.UI.XRTableCell totalCell2;
        private DevExpress.XtraReports.UI.XRTableCell totalCell3;
        private DevExpress.XtraReports.UI.XRTableCell totalCell4;
        private DevExpress.XtraReports.UI.XRTableCell totalCell5;
        /// <summary>
        /// Fields 3 through 6 each return the previous field, so all of them resolve to the value
        /// of cum_budgetBalanceAmount.
        /// </summary>
        private DevExpress.XtraReports.UI.CalculatedField xrCalculatedField3;
        private DevExpress.XtraReports.UI.CalculatedField xrCalculatedField4;
        private DevExpress.XtraReports.UI.CalculatedField xrCalculatedField5;
        private DevExpress.XtraReports.UI.CalculatedField xrCalculatedField6;
        private DevExpress.XtraReports.UI.CalculatedField xrCalculatedField7;
        private DevExpress.XtraReports.UI.XRTableRow footerTableRow;
        private DevExpress.XtraReports.UI.XRTableCell freportTitle;
        private DevExpress.XtraReports.UI.XRTableCell fAmountHCell;
        private DevExpress.XtraReports.UI.XRTableCell fTaxHCell;
        private DevExpress.XtraReports.UI.XRTableCell fPaymentHCell;
        private DevExpress.XtraReports.UI.XRTableCell fAmountFCell;
        private DevExpress.XtraReports.UI.XRTableCell fTaxFCell;
        private DevExpress.XtraReports.UI.XRTableCell totalCell6;
        private DevExpress.XtraReports.UI.XRControlStyle xrControlStyle1;
        /// <summary>
        /// A fixed caption printed beside lb_postalCode, whose text and second binding both come
        /// from the group's key.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel lb_accNumber;
        private DevExpress.XtraReports.UI.XRLabel lb_postalCode;
        private DevExpress.XtraReports.UI.XRRichText ks_parentpost;
        private DevExpress.XtraReports.Parameters.Parameter reportParam;
        private DevExpress.XtraReports.UI.XRRichText footnote;

        #endregion Designer generated code
    }

}
