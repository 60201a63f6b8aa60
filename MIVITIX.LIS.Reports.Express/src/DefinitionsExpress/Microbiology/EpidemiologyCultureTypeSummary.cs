/*
 * Defines a DevExpress printed report that lists records of EpidemiologyCultureTypeSummaryDTO
 * through an object data source. Three nested group header bands share one group field and are
 * stacked by level: a page title that forces a page break before each group, a block of four
 * labels, and a shaded column header, each repeated on every page. A zero-height group header
 * sorts records by a second field. Each record prints as a three-row, four-column table, and a
 * group footer adds a bordered totals row. A filter string and a hidden integer parameter restrict
 * the records, and nothing prints when the data source is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using Aoe;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.DataTransferObjects.Reports.Epidemiology;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    public class EpidemiologyCultureTypeSummary : DevExpress.XtraReports.UI.XtraReport
    {
        private IContainer components;
        private DetailBand detail;
        private TopMarginBand topMargin;
        private BottomMarginBand bottomMargin;
        private GroupHeaderBand columnHeaderBand;
        private GroupFooterBand groupFooterBand;
        private ObjectDataSource objectDataSource;
        private XRTable headerTable;
        private XRTableRow headerRow;
        private XRTableCell headerCell1;
        private XRTableCell headerCell2;
        private XRTableCell headerCell3;
        private XRTableCell headerCell4;
        private XRTable detailTable;
        private XRTableRow detailRow1;
        private XRTableCell detailRow1Cell1;
        private XRTableCell detailRow1Cell2;
        private XRTableCell detailRow1Cell3;
        private XRTableCell detailRow1Cell4;
        private XRTableRow detailRow2;
        private XRTableCell detailRow2Cell1;
        private XRTableCell detailRow2Cell2;
        private XRTableCell detailRow2Cell3;
        private XRTableCell detailRow2Cell4;
        private XRTableRow detailRow3;
        private XRTableCell detailRow3Cell1;
        private XRTableCell detailRow3Cell2;
        private XRTableCell detailRow3Cell3;
        private XRTableCell detailRow3Cell4;
        private GroupHeaderBand titleHeaderBand;
        private XRLabel headerLabel3;
        private XRLabel headerLabel2;
        private XRLabel headerLabel1;
        private XRLabel headerLabel4;
        /// <summary>
        /// Hidden integer parameter, so the preview does not prompt the user for it.
        /// </summary>
        private Parameter reportParameter;
        /// <summary>
        /// Has zero height, so it only adds grouping and ascending order and prints nothing.
        /// </summary>
        private GroupHeaderBand sortGroupHeaderBand;
        private XRTable footerTable;
        private XRTableRow footerRow;
        private XRTableCell footerCell1;
        private XRTableCell footerCell2;
        private XRTableCell footerCell3;
        private XRTableCell footerCell4;
        private GroupHeaderBand pageGroupHeaderBand;
        private XRLabel titleLabel;

        public EpidemiologyCultureTypeSummary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The container owns objectDataSource, which was constructed with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Header, detail and footer tables are each 797 wide and use the same four cell weights,
        /// so their columns line up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.detail = new DetailBand();
            this.detailTable = new XRTable();
            this.detailRow1 = new XRTableRow();
            this.detailRow1Cell1 = new XRTableCell();
            this.detailRow1Cell2 = new XRTableCell();
            this.detailRow1Cell3 = new XRTableCell();
            this.detailRow1Cell4 = new XRTableCell();
            this.detailRow2 = new XRTableRow();
            this.detailRow2Cell1 = new XRTableCell();
            this.detailRow2Cell2 = new XRTableCell();
            this.detailRow2Cell3 = new XRTableCell();
            this.detailRow2Cell4 = new XRTableCell();
            this.detailRow3 = new XRTableRow();
            this.detailRow3Cell1 = new XRTableCell();
            this.detailRow3Cell2 = new XRTableCell();
            this.detailRow3Cell3 = new XRTableCell();
            this.detailRow3Cell4 = new XRTableCell();
            this.topMargin = new TopMarginBand();
            this.bottomMargin = new BottomMarginBand();
            this.columnHeaderBand = new GroupHeaderBand();
            this.headerTable = new XRTable();
            this.headerRow = new XRTableRow();
            this.headerCell1 = new XRTableCell();
            this.headerCell2 = new XRTableCell();
            this.headerCell3 = new XRTableCell();
            this.headerCell4 = new XRTableCell();
            this.groupFooterBand = new GroupFooterBand();
            this.footerTable = new XRTable();
            this.footerRow = new XRTableRow();
            this.footerCell1 = new XRTableCell();
            this.footerCell2 = new XRTableCell();
            this.footerCell3 = new XRTableCell();
            this.footerCell4 = new XRTableCell();
            this.titleHeaderBand = new GroupHeaderBand();
            this.headerLabel3 = new XRLabel();
            this.headerLabel2 = new XRLabel();
            this.headerLabel1 = new XRLabel();
            this.headerLabel4 = new XRLabel();
            this.reportParameter = new Parameter();
            this.sortGroupHeaderBand = new GroupHeaderBand();
            this.pageGroupHeaderBand = new GroupHeaderBand();
            this.titleLabel = new XRLabel();
            this.objectDataSource = new ObjectDataSource(this.components);
            ((ISupportInitialize)(this.detailTable)).BeginInit();
            ((ISupportInitialize)(this.headerTable)).BeginInit();
            ((ISupportInitialize)(this.footerTable)).BeginInit();
            ((ISupportInitialize)(this.objectDataSource)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // detail
            // 
            this.detail.Controls.AddRange(new XRControl[] { this.detailTable });
            this.detail.HeightF = 61.87503F;
            this.detail.Name = StringLookup.Get(5809);
            this.detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // detailTable
            // 
            this.detailTable.BackColor = Color.Transparent;
            this.detailTable.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.detailTable.LocationFloat = new PointFloat(0F, 0F);
            this.detailTable.Name = StringLookup.Get(11484);
            this.detailTable.Rows.AddRange(new XRTableRow[] { this.detailRow1, this.detailRow2, this.detailRow3 });
            this.detailTable.SizeF = new SizeF(797F, 60F);
            this.detailTable.StylePriority.UseBackColor = false;
            this.detailTable.StylePriority.UseFont = false;
            this.detailTable.StylePriority.UseTextAlignment = false;
            this.detailTable.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // detailRow1
            // 
            this.detailRow1.Cells.AddRange(new XRTableCell[] { this.detailRow1Cell1, this.detailRow1Cell2, this.detailRow1Cell3, this.detailRow1Cell4 });
            this.detailRow1.Name = StringLookup.Get(11160);
            this.detailRow1.Weight = 0.8666666539510091D;
            // 
            // detailRow1Cell1
            // 
            this.detailRow1Cell1.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(23705)) });
            this.detailRow1Cell1.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.detailRow1Cell1.Name = StringLookup.Get(8144);
            this.detailRow1Cell1.StylePriority.UseFont = false;
            this.detailRow1Cell1.Weight = 2.7057720170300987D;
            // 
            // detailRow1Cell2
            // 
            this.detailRow1Cell2.Name = StringLookup.Get(11732);
            this.detailRow1Cell2.Weight = 0.9295784293333889D;
            // 
            // detailRow1Cell3
            // 
            this.detailRow1Cell3.Name = StringLookup.Get(11786);
            this.detailRow1Cell3.Weight = 1.0190993445482237D;
            // 
            // detailRow1Cell4
            // 
            this.detailRow1Cell4.Name = StringLookup.Get(12746);
            this.detailRow1Cell4.Weight = 1.0279514665684149D;
            // 
            // detailRow2
            // 
            this.detailRow2.Cells.AddRange(new XRTableCell[] { this.detailRow2Cell1, this.detailRow2Cell2, this.detailRow2Cell3, this.detailRow2Cell4 });
            this.detailRow2.Name = StringLookup.Get(11501);
            this.detailRow2.Weight = 0.8666666730244955D;
            // 
            // detailRow2Cell1
            // 
            this.detailRow2Cell1.Name = StringLookup.Get(12451);
            this.detailRow2Cell1.Weight = 2.7057720170300987D;
            // 
            // detailRow2Cell2
            // 
            this.detailRow2Cell2.Name = StringLookup.Get(12632);
            this.detailRow2Cell2.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.detailRow2Cell2.StylePriority.UsePadding = false;
            this.detailRow2Cell2.Text = StringLookup.Get(24674);
            this.detailRow2Cell2.Weight = 0.9295784293333889D;
            // 
            // detailRow2Cell3
            // 
            this.detailRow2Cell3.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24691)) });
            this.detailRow2Cell3.Name = StringLookup.Get(12129);
            this.detailRow2Cell3.StylePriority.UseTextAlignment = false;
            this.detailRow2Cell3.TextAlignment = TextAlignment.MiddleCenter;
            this.detailRow2Cell3.Weight = 1.0190993445482237D;
            // 
            // detailRow2Cell4
            // 
            this.detailRow2Cell4.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(85213)) });
            this.detailRow2Cell4.Name = StringLookup.Get(12156);
            this.detailRow2Cell4.Padding = new PaddingInfo(0, 5, 0, 0, 100F);
            this.detailRow2Cell4.StylePriority.UsePadding = false;
            this.detailRow2Cell4.StylePriority.UseTextAlignment = false;
            this.detailRow2Cell4.TextAlignment = TextAlignment.MiddleRight;
            this.detailRow2Cell4.Weight = 1.0279514665684149D;
            // 
            // detailRow3
            // 
            this.detailRow3.Cells.AddRange(new XRTableCell[] { this.detailRow3Cell1, this.detailRow3Cell2, this.detailRow3Cell3, this.detailRow3Cell4 });
            this.detailRow3.Name = StringLookup.Get(11855);
            this.detailRow3.Weight = 0.8666666730244952D;
            // 
            // detailRow3Cell1
            // 
            this.detailRow3Cell1.Name = StringLookup.Get(12337);
            this.detailRow3Cell1.Weight = 2.7057720170300987D;
            // 
            // detailRow3Cell2
            // 
            this.detailRow3Cell2.Name = StringLookup.Get(16586);
            this.detailRow3Cell2.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.detailRow3Cell2.StylePriority.UsePadding = false;
            this.detailRow3Cell2.Text = StringLookup.Get(24858);
            this.detailRow3Cell2.Weight = 0.9295784293333889D;
            // 
            // detailRow3Cell3
            // 
            this.detailRow3Cell3.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(24875)) });
            this.detailRow3Cell3.Name = StringLookup.Get(17102);
            this.detailRow3Cell3.StylePriority.UseTextAlignment = false;
            this.detailRow3Cell3.TextAlignment = TextAlignment.MiddleCenter;
            this.detailRow3Cell3.Weight = 1.0190993445482237D;
            // 
            // detailRow3Cell4
            // 
            this.detailRow3Cell4.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(85266)) });
            this.detailRow3Cell4.Name = StringLookup.Get(17129);
            this.detailRow3Cell4.Padding = new PaddingInfo(0, 5, 0, 0, 100F);
            this.detailRow3Cell4.StylePriority.UsePadding = false;
            this.detailRow3Cell4.StylePriority.UseTextAlignment = false;
            this.detailRow3Cell4.TextAlignment = TextAlignment.MiddleRight;
            this.detailRow3Cell4.Weight = 1.0279514665684149D;
            // 
            // topMargin
            // 
            this.topMargin.HeightF = 70.70834F;
            this.topMargin.Name = StringLookup.Get(5822);
            this.topMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.topMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // bottomMargin
            // 
            this.bottomMargin.HeightF = 50F;
            this.bottomMargin.Name = StringLookup.Get(6380);
            this.bottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.bottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // columnHeaderBand
            // 
            this.columnHeaderBand.Controls.AddRange(new XRControl[] { this.headerTable });
            this.columnHeaderBand.GroupFields.AddRange(new GroupField[] { new GroupField(StringLookup.Get(22950), XRColumnSortOrder.Ascending) });
            this.columnHeaderBand.HeightF = 25F;
            this.columnHeaderBand.Level = 1;
            this.columnHeaderBand.Name = StringLookup.Get(59838);
            this.columnHeaderBand.RepeatEveryPage = true;
            // 
            // headerTable
            // 
            this.headerTable.BackColor = Color.FromArgb(189, 217, 247);
            this.headerTable.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.headerTable.LocationFloat = new PointFloat(0F, 0F);
            this.headerTable.Name = StringLookup.Get(11838);
            this.headerTable.Rows.AddRange(new XRTableRow[] { this.headerRow });
            this.headerTable.SizeF = new SizeF(797F, 25F);
            this.headerTable.StylePriority.UseBackColor = false;
            this.headerTable.StylePriority.UseFont = false;
            this.headerTable.StylePriority.UseTextAlignment = false;
            this.headerTable.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // headerRow
            // 
            this.headerRow.Cells.AddRange(new XRTableCell[] { this.headerCell1, this.headerCell2, this.headerCell3, this.headerCell4 });
            this.headerRow.Name = StringLookup.Get(11709);
            this.headerRow.Weight = 1D;
            // 
            // headerCell1
            // 
            this.headerCell1.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.headerCell1.Name = StringLookup.Get(17487);
            this.headerCell1.StylePriority.UseFont = false;
            this.headerCell1.Text = StringLookup.Get(24602);
            this.headerCell1.Weight = 2.7057720170300987D;
            // 
            // headerCell2
            // 
            this.headerCell2.Name = StringLookup.Get(17545);
            this.headerCell2.Weight = 0.9295784293333889D;
            // 
            // headerCell3
            // 
            this.headerCell3.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.headerCell3.Name = StringLookup.Get(17609);
            this.headerCell3.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            this.headerCell3.StylePriority.UseFont = false;
            this.headerCell3.StylePriority.UsePadding = false;
            this.headerCell3.StylePriority.UseTextAlignment = false;
            this.headerCell3.Text = StringLookup.Get(24912);
            this.headerCell3.TextAlignment = TextAlignment.MiddleCenter;
            this.headerCell3.Weight = 1.0190993445482237D;
            // 
            // headerCell4
            // 
            this.headerCell4.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.headerCell4.Name = StringLookup.Get(17636);
            this.headerCell4.Padding = new PaddingInfo(3, 5, 0, 0, 100F);
            this.headerCell4.StylePriority.UseFont = false;
            this.headerCell4.StylePriority.UsePadding = false;
            this.headerCell4.StylePriority.UseTextAlignment = false;
            this.headerCell4.Text = StringLookup.Get(24929);
            this.headerCell4.TextAlignment = TextAlignment.MiddleRight;
            this.headerCell4.Weight = 1.0279514665684149D;
            // 
            // groupFooterBand
            // 
            this.groupFooterBand.Controls.AddRange(new XRControl[] { this.footerTable });
            this.groupFooterBand.HeightF = 25.62498F;
            this.groupFooterBand.Name = StringLookup.Get(11013);
            // 
            // footerTable
            // 
            this.footerTable.BackColor = Color.Transparent;
            this.footerTable.Font = new DXFont(StringLookup.Get(5930), 9F);
            this.footerTable.LocationFloat = new PointFloat(0F, 0F);
            this.footerTable.Name = StringLookup.Get(7650);
            this.footerTable.Rows.AddRange(new XRTableRow[] { this.footerRow });
            this.footerTable.SizeF = new SizeF(797F, 20F);
            this.footerTable.StylePriority.UseBackColor = false;
            this.footerTable.StylePriority.UseFont = false;
            this.footerTable.StylePriority.UseTextAlignment = false;
            this.footerTable.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // footerRow
            // 
            this.footerRow.Cells.AddRange(new XRTableCell[] { this.footerCell1, this.footerCell2, this.footerCell3, this.footerCell4 });
            this.footerRow.Name = StringLookup.Get(7667);
            this.footerRow.Weight = 0.8666666539510091D;
            // 
            // footerCell1
            // 
            this.footerCell1.Borders = BorderSide.Top;
            this.footerCell1.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.footerCell1.Name = StringLookup.Get(7690);
            this.footerCell1.StylePriority.UseBorders = false;
            this.footerCell1.StylePriority.UseFont = false;
            this.footerCell1.Weight = 2.7057720170300987D;
            // 
            // footerCell2
            // 
            this.footerCell2.Borders = BorderSide.Top;
            this.footerCell2.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.footerCell2.Name = StringLookup.Get(7724);
            this.footerCell2.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.footerCell2.StylePriority.UseBorders = false;
            this.footerCell2.StylePriority.UseFont = false;
            this.footerCell2.StylePriority.UsePadding = false;
            this.footerCell2.Text = StringLookup.Get(80931);
            this.footerCell2.Weight = 0.9295784293333889D;
            // 
            // footerCell3
            // 
            this.footerCell3.Borders = BorderSide.Top;
            this.footerCell3.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(85319)) });
            this.footerCell3.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            this.footerCell3.Name = StringLookup.Get(7762);
            this.footerCell3.StylePriority.UseBorders = false;
            this.footerCell3.StylePriority.UseFont = false;
            this.footerCell3.StylePriority.UseTextAlignment = false;
            this.footerCell3.TextAlignment = TextAlignment.MiddleCenter;
            this.footerCell3.Weight = 1.0190993445482237D;
            // 
            // footerCell4
            // 
            this.footerCell4.Borders = BorderSide.Top;
            this.footerCell4.Name = StringLookup.Get(7796);
            this.footerCell4.StylePriority.UseBorders = false;
            this.footerCell4.Weight = 1.0279514665684149D;
            // 
            // titleHeaderBand
            // 
            this.titleHeaderBand.Controls.AddRange(new XRControl[] { this.headerLabel3, this.headerLabel2, this.headerLabel1, this.headerLabel4 });
            this.titleHeaderBand.GroupFields.AddRange(new GroupField[] { new GroupField(StringLookup.Get(22950), XRColumnSortOrder.Ascending) });
            this.titleHeaderBand.HeightF = 81.99997F;
            this.titleHeaderBand.Level = 2;
            this.titleHeaderBand.Name = StringLookup.Get(28005);
            this.titleHeaderBand.RepeatEveryPage = true;
            // 
            // headerLabel3
            // 
            this.headerLabel3.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Italic);
            this.headerLabel3.LocationFloat = new PointFloat(0F, 46F);
            this.headerLabel3.Name = StringLookup.Get(6822);
            this.headerLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.headerLabel3.SizeF = new SizeF(433.3747F, 18F);
            this.headerLabel3.StylePriority.UseFont = false;
            this.headerLabel3.StylePriority.UseTextAlignment = false;
            this.headerLabel3.Text = StringLookup.Get(6839);
            this.headerLabel3.TextAlignment = TextAlignment.TopLeft;
            // 
            // headerLabel2
            // 
            this.headerLabel2.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Italic);
            this.headerLabel2.LocationFloat = new PointFloat(0F, 22.99998F);
            this.headerLabel2.Name = StringLookup.Get(6778);
            this.headerLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.headerLabel2.SizeF = new SizeF(433.3747F, 23F);
            this.headerLabel2.StylePriority.UseFont = false;
            this.headerLabel2.StylePriority.UseTextAlignment = false;
            this.headerLabel2.Text = StringLookup.Get(6795);
            this.headerLabel2.TextAlignment = TextAlignment.TopLeft;
            // 
            // headerLabel1
            // 
            this.headerLabel1.Font = new DXFont(StringLookup.Get(5930), 12F, DXFontStyle.Bold | DXFontStyle.Italic);
            this.headerLabel1.LocationFloat = new PointFloat(0F, 0F);
            this.headerLabel1.Name = StringLookup.Get(6710);
            this.headerLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.headerLabel1.SizeF = new SizeF(433.3747F, 23F);
            this.headerLabel1.StylePriority.UseFont = false;
            this.headerLabel1.StylePriority.UseTextAlignment = false;
            this.headerLabel1.Text = StringLookup.Get(6727);
            this.headerLabel1.TextAlignment = TextAlignment.TopLeft;
            // 
            // headerLabel4
            // 
            this.headerLabel4.Font = new DXFont(StringLookup.Get(5930), 9.75F, DXFontStyle.Italic);
            this.headerLabel4.LocationFloat = new PointFloat(0F, 63.99997F);
            this.headerLabel4.Name = StringLookup.Get(6654);
            this.headerLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.headerLabel4.SizeF = new SizeF(433.3747F, 18F);
            this.headerLabel4.StylePriority.UseFont = false;
            this.headerLabel4.StylePriority.UseTextAlignment = false;
            this.headerLabel4.Text = StringLookup.Get(6673);
            this.headerLabel4.TextAlignment = TextAlignment.TopLeft;
            // 
            // reportParameter
            // 
            this.reportParameter.Description = StringLookup.Get(10458);
            this.reportParameter.Name = StringLookup.Get(10458);
            this.reportParameter.Type = typeof(int);
            this.reportParameter.ValueInfo = StringLookup.Get(66641);
            this.reportParameter.Visible = false;
            // 
            // sortGroupHeaderBand
            // 
            this.sortGroupHeaderBand.GroupFields.AddRange(new GroupField[] { new GroupField(StringLookup.Get(22920), XRColumnSortOrder.Ascending) });
            this.sortGroupHeaderBand.HeightF = 0F;
            this.sortGroupHeaderBand.Name = StringLookup.Get(85394);
            // 
            // pageGroupHeaderBand
            // 
            this.pageGroupHeaderBand.Controls.AddRange(new XRControl[] { this.titleLabel });
            this.pageGroupHeaderBand.GroupFields.AddRange(new GroupField[] { new GroupField(StringLookup.Get(22950), XRColumnSortOrder.Ascending) });
            this.pageGroupHeaderBand.HeightF = 27.66666F;
            this.pageGroupHeaderBand.Level = 3;
            this.pageGroupHeaderBand.Name = StringLookup.Get(6614);
            this.pageGroupHeaderBand.PageBreak = PageBreak.BeforeBand;
            this.pageGroupHeaderBand.RepeatEveryPage = true;
            // 
            // titleLabel
            // 
            this.titleLabel.Font = new DXFont(StringLookup.Get(5930), 16F, DXFontStyle.Bold);
            this.titleLabel.LocationFloat = new PointFloat(0F, 0F);
            this.titleLabel.Multiline = true;
            this.titleLabel.Name = StringLookup.Get(7384);
            this.titleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.titleLabel.SizeF = new SizeF(800F, 27.66666F);
            this.titleLabel.StylePriority.UseFont = false;
            this.titleLabel.StylePriority.UseTextAlignment = false;
            this.titleLabel.Text = StringLookup.Get(85427);
            this.titleLabel.TextAlignment = TextAlignment.TopCenter;
            // 
            // objectDataSource
            // 
            this.objectDataSource.DataSource = typeof(EpidemiologyCultureTypeSummaryDTO);
            this.objectDataSource.Name = StringLookup.Get(10978);
            // 
            // EpidemiologyCultureTypeSummary
            // 
            this.Bands.AddRange(new Band[] { this.detail, this.topMargin, this.bottomMargin, this.columnHeaderBand, this.groupFooterBand, this.titleHeaderBand, this.sortGroupHeaderBand, this.pageGroupHeaderBand });
            this.ComponentStorage.AddRange(new IComponent[] { this.objectDataSource });
            this.DataSource = this.objectDataSource;
            this.FilterString = StringLookup.Get(83047);
            this.Margins = new DXMargins(25F, 25F, 71F, 50F);
            this.Parameters.AddRange(new Parameter[] { this.reportParameter });
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = StringLookup.Get(14244);
            ((ISupportInitialize)(this.detailTable)).EndInit();
            ((ISupportInitialize)(this.headerTable)).EndInit();
            ((ISupportInitialize)(this.footerTable)).EndInit();
            ((ISupportInitialize)(this.objectDataSource)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
