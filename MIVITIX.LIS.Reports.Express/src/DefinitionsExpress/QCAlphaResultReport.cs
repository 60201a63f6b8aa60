/*
 * Lays out a DevExpress report that lists QCReportResultDTO rows in a six-column table, grouped
 * and sorted ascending on three fields, with a group title and a column-header sub-band above each
 * group. The top margin carries a title, a logo picture and two small labels. SetLogo fills the
 * logo and places it from the "LOGOAlignment" parameter, so it needs InitializeComponent to have
 * run first.
 */
using System.ComponentModel;
using System.Drawing;
using Aoe;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using DevExpress.DataAccess.ObjectBinding;
using MIVITIX.Core.DataTransferObjects.Reports;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    public class QCAlphaResultReport : XtraReport, ILogoSettable
    {
        private IContainer components;
        private TopMarginBand topMargin;
        private BottomMarginBand bottomMargin;
        private DetailBand detail;
        private Parameter parameter1;
        private Parameter parameter2;
        private Parameter parameter3;
        private Parameter parameter4;
        private Parameter logoAlignmentParameter;
        private XRLabel groupTitleLabel;
        private XRPictureBox logoImage;
        private XRLabel headerBoundLabel;
        private XRLabel headerTextLabel;
        private XRLabel reportTitleLabel;
        private ObjectDataSource objectDataSource;
        private GroupHeaderBand groupHeader;
        private XRTable detailTable;
        private XRTableRow detailRow;
        private XRTableCell detailCell1;
        private XRTableCell detailCell2;
        private XRTableCell detailCell3;
        private XRTableCell detailCell4;
        private XRTableCell detailCell5;
        private XRTableCell detailCell6;
        private SubBand columnHeaderSubBand;
        private XRTable headerTable;
        private XRTableRow headerRow;
        private XRTableCell headerCell1;
        private XRTableCell headerCell2;
        private XRTableCell headerCell3;
        private XRTableCell headerCell4;
        private XRTableCell headerCell5;
        private XRTableCell headerCell6;

        private int ChartCounter { get; set; }

        public QCAlphaResultReport()
        {
            InitializeComponent();
            ChartCounter = 0;
        }

        public void SetLogo(DXImage image)
        {
            logoImage.Image = (Image)image;
            // Missing parameter or null value falls through to centered; only the exact,
            // case-sensitive strings "Left" and "Right" choose another side.
            var alignment = Parameters["LOGOAlignment"]?.Value?.ToString();
            logoImage.ImageAlignment = alignment == "Left" ? ImageAlignment.MiddleLeft :
                                       alignment == "Right" ? ImageAlignment.MiddleRight :
                                       ImageAlignment.MiddleCenter;
        }

        protected override void Dispose(bool disposing)
        {
            // The container was passed to the object data source's constructor, so disposing it
            // also releases that source.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Header and detail cells share the same weights pair by pair, so columns line up; margin
        /// band heights equal the top and bottom Margins values.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            topMargin = new TopMarginBand();
            bottomMargin = new BottomMarginBand();
            detail = new DetailBand();
            parameter1 = new Parameter();
            parameter2 = new Parameter();
            parameter3 = new Parameter();
            parameter4 = new Parameter();
            logoAlignmentParameter = new Parameter();
            groupTitleLabel = new XRLabel();
            objectDataSource = new ObjectDataSource(components);
            logoImage = new XRPictureBox();
            headerBoundLabel = new XRLabel();
            headerTextLabel = new XRLabel();
            reportTitleLabel = new XRLabel();
            groupHeader = new GroupHeaderBand();
            columnHeaderSubBand = new SubBand();
            headerTable = new XRTable();
            headerRow = new XRTableRow();
            headerCell1 = new XRTableCell();
            headerCell2 = new XRTableCell();
            headerCell3 = new XRTableCell();
            headerCell4 = new XRTableCell();
            headerCell5 = new XRTableCell();
            headerCell6 = new XRTableCell();
            detailTable = new XRTable();
            detailRow = new XRTableRow();
            detailCell1 = new XRTableCell();
            detailCell2 = new XRTableCell();
            detailCell3 = new XRTableCell();
            detailCell4 = new XRTableCell();
            detailCell5 = new XRTableCell();
            detailCell6 = new XRTableCell();
            ((ISupportInitialize)objectDataSource).BeginInit();
            ((ISupportInitialize)headerTable).BeginInit();
            ((ISupportInitialize)detailTable).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // topMargin
            // 
            topMargin.Controls.AddRange(new XRControl[] { reportTitleLabel, headerBoundLabel, headerTextLabel, logoImage });
            topMargin.HeightF = 118.25F;
            topMargin.Name = StringLookup.Get(5822);
            // 
            // bottomMargin
            // 
            bottomMargin.HeightF = 57.08364F;
            bottomMargin.Name = StringLookup.Get(6380);
            // 
            // detail
            // 
            detail.Controls.AddRange(new XRControl[] { detailTable });
            detail.HeightF = 24.91671F;
            detail.Name = StringLookup.Get(5809);
            // 
            // parameter1
            // 
            parameter1.Description = StringLookup.Get(2347);
            parameter1.Name = StringLookup.Get(2347);
            // 
            // parameter2
            // 
            parameter2.AllowNull = true;
            parameter2.Description = StringLookup.Get(2362);
            parameter2.Name = StringLookup.Get(2362);
            parameter2.Visible = false;
            // 
            // parameter3
            // 
            parameter3.AllowNull = true;
            parameter3.Description = StringLookup.Get(2373);
            parameter3.Name = StringLookup.Get(2373);
            parameter3.Visible = false;
            // 
            // parameter4
            // 
            parameter4.AllowNull = true;
            parameter4.Description = StringLookup.Get(2380);
            parameter4.Name = StringLookup.Get(2380);
            parameter4.Visible = false;
            // 
            // logoAlignmentParameter
            // 
            logoAlignmentParameter.Description = "LOGOAlignment";
            logoAlignmentParameter.Name = "LOGOAlignment";
            logoAlignmentParameter.ValueInfo = StringLookup.Get(2899);
            logoAlignmentParameter.Visible = false;
            // 
            // groupTitleLabel
            // 
            groupTitleLabel.Font = new DXFont(StringLookup.Get(5930), 15.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty(StringLookup.Get(40226), (byte)0) });
            groupTitleLabel.LocationFloat = new PointFloat(9.999998F, 0F);
            groupTitleLabel.Multiline = true;
            groupTitleLabel.Name = StringLookup.Get(6822);
            groupTitleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            groupTitleLabel.SizeF = new SizeF(725F, 30.04176F);
            groupTitleLabel.StylePriority.UseFont = false;
            groupTitleLabel.StylePriority.UseTextAlignment = false;
            groupTitleLabel.Text = StringLookup.Get(65597);
            groupTitleLabel.TextAlignment = TextAlignment.TopLeft;
            // 
            // objectDataSource
            // 
            objectDataSource.DataSource = typeof(QCReportResultDTO);
            objectDataSource.Name = StringLookup.Get(65727);
            // 
            // logoImage
            // 
            logoImage.Borders = BorderSide.None;
            logoImage.LocationFloat = new PointFloat(1.000094F, 30.33333F);
            logoImage.Name = StringLookup.Get(27750);
            logoImage.SizeF = new SizeF(370.0556F, 50F);
            logoImage.Sizing = ImageSizeMode.Squeeze;
            logoImage.StylePriority.UseBorders = false;
            // 
            // headerBoundLabel
            // 
            headerBoundLabel.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)) });
            headerBoundLabel.Font = new DXFont(StringLookup.Get(5930), 6.75F, DXFontStyle.Bold | DXFontStyle.Italic, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty(StringLookup.Get(40226), (byte)0) });
            headerBoundLabel.ForeColor = Color.SteelBlue;
            headerBoundLabel.LocationFloat = new PointFloat(1.000094F, 80.33333F);
            headerBoundLabel.Name = StringLookup.Get(7384);
            headerBoundLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            headerBoundLabel.SizeF = new SizeF(347.31F, 15.21F);
            headerBoundLabel.StylePriority.UseFont = false;
            headerBoundLabel.StylePriority.UseForeColor = false;
            headerBoundLabel.StylePriority.UseTextAlignment = false;
            headerBoundLabel.TextAlignment = TextAlignment.TopCenter;
            // 
            // headerTextLabel
            // 
            headerTextLabel.Font = new DXFont(StringLookup.Get(5930), 6.75F, DXFontStyle.Bold | DXFontStyle.Italic, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty(StringLookup.Get(40226), (byte)0) });
            headerTextLabel.ForeColor = Color.SteelBlue;
            headerTextLabel.LocationFloat = new PointFloat(1.000102F, 95.54332F);
            headerTextLabel.Name = StringLookup.Get(7016);
            headerTextLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            headerTextLabel.SizeF = new SizeF(347.31F, 15.21F);
            headerTextLabel.StylePriority.UseFont = false;
            headerTextLabel.StylePriority.UseForeColor = false;
            headerTextLabel.StylePriority.UseTextAlignment = false;
            headerTextLabel.Text = StringLookup.Get(5960);
            headerTextLabel.TextAlignment = TextAlignment.TopCenter;
            // 
            // reportTitleLabel
            // 
            reportTitleLabel.BorderWidth = 0F;
            reportTitleLabel.Font = new DXFont(StringLookup.Get(5930), 24F, DXFontStyle.Bold);
            reportTitleLabel.LocationFloat = new PointFloat(449.0002F, 40.33334F);
            reportTitleLabel.Name = StringLookup.Get(7142);
            reportTitleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            reportTitleLabel.SizeF = new SizeF(338.9999F, 39.99999F);
            reportTitleLabel.StylePriority.UseBorderWidth = false;
            reportTitleLabel.StylePriority.UseFont = false;
            reportTitleLabel.StylePriority.UseTextAlignment = false;
            reportTitleLabel.Text = StringLookup.Get(65770);
            reportTitleLabel.TextAlignment = TextAlignment.TopRight;
            // 
            // groupHeader
            // 
            groupHeader.Controls.AddRange(new XRControl[] { groupTitleLabel });
            groupHeader.GroupFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(52585), XRColumnSortOrder.Ascending),
                new GroupField(StringLookup.Get(65801), XRColumnSortOrder.Ascending),
                new GroupField(StringLookup.Get(65830), XRColumnSortOrder.Ascending) });
            groupHeader.HeightF = 31.75001F;
            groupHeader.Name = StringLookup.Get(9695);
            groupHeader.SubBands.AddRange(new SubBand[] { columnHeaderSubBand });
            // 
            // columnHeaderSubBand
            // 
            columnHeaderSubBand.Controls.AddRange(new XRControl[] { headerTable });
            columnHeaderSubBand.HeightF = 20F;
            columnHeaderSubBand.Name = StringLookup.Get(7570);
            // 
            // headerTable
            // 
            headerTable.BackColor = Color.FromArgb(189, 217, 247);
            headerTable.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            headerTable.LocationFloat = new PointFloat(1.000092F, 0F);
            headerTable.Name = StringLookup.Get(7874);
            headerTable.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            headerTable.Rows.AddRange(new XRTableRow[] { headerRow });
            headerTable.SizeF = new SizeF(795.9999F, 20F);
            headerTable.StylePriority.UseBackColor = false;
            headerTable.StylePriority.UseFont = false;
            headerTable.StylePriority.UsePadding = false;
            headerTable.StylePriority.UseTextAlignment = false;
            headerTable.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // headerRow
            // 
            headerRow.Cells.AddRange(new XRTableCell[] { headerCell1, headerCell2, headerCell3, headerCell4, headerCell5, headerCell6 });
            headerRow.Name = StringLookup.Get(7891);
            headerRow.Weight = 1D;
            // 
            // headerCell1
            // 
            headerCell1.Name = StringLookup.Get(8026);
            headerCell1.Text = StringLookup.Get(65849);
            headerCell1.Weight = 1.3723999059954273D;
            // 
            // headerCell2
            // 
            headerCell2.Name = StringLookup.Get(8076);
            headerCell2.StylePriority.UseTextAlignment = false;
            headerCell2.Text = StringLookup.Get(65868);
            headerCell2.TextAlignment = TextAlignment.MiddleCenter;
            headerCell2.Weight = 1.1226422886594472D;
            // 
            // headerCell3
            // 
            headerCell3.Name = StringLookup.Get(8144);
            headerCell3.Padding = new PaddingInfo(3, 2, 0, 0, 100F);
            headerCell3.StylePriority.UsePadding = false;
            headerCell3.StylePriority.UseTextAlignment = false;
            headerCell3.Text = StringLookup.Get(7749);
            headerCell3.TextAlignment = TextAlignment.MiddleRight;
            headerCell3.Weight = 1.731787385402374D;
            // 
            // headerCell4
            // 
            headerCell4.Name = StringLookup.Get(11732);
            headerCell4.StylePriority.UseTextAlignment = false;
            headerCell4.Text = StringLookup.Get(7821);
            headerCell4.TextAlignment = TextAlignment.MiddleCenter;
            headerCell4.Weight = 1.3092288276341983D;
            // 
            // headerCell5
            // 
            headerCell5.Name = StringLookup.Get(11759);
            headerCell5.StylePriority.UseTextAlignment = false;
            headerCell5.Text = StringLookup.Get(8798);
            headerCell5.TextAlignment = TextAlignment.MiddleCenter;
            headerCell5.Weight = 1.343441495714012D;
            // 
            // headerCell6
            // 
            headerCell6.Multiline = true;
            headerCell6.Name = StringLookup.Get(11786);
            headerCell6.StylePriority.UseTextAlignment = false;
            headerCell6.Text = StringLookup.Get(7787);
            headerCell6.TextAlignment = TextAlignment.MiddleCenter;
            headerCell6.Weight = 1.343441495714012D;
            // 
            // detailTable
            // 
            detailTable.BackColor = Color.Transparent;
            detailTable.Font = new DXFont(StringLookup.Get(5930), 9F, DXFontStyle.Bold);
            detailTable.LocationFloat = new PointFloat(1.000092F, 0F);
            detailTable.Name = StringLookup.Get(11484);
            detailTable.Padding = new PaddingInfo(3, 0, 0, 0, 100F);
            detailTable.Rows.AddRange(new XRTableRow[] { detailRow });
            detailTable.SizeF = new SizeF(795.9999F, 20F);
            detailTable.StylePriority.UseBackColor = false;
            detailTable.StylePriority.UseFont = false;
            detailTable.StylePriority.UsePadding = false;
            detailTable.StylePriority.UseTextAlignment = false;
            detailTable.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // detailRow
            // 
            detailRow.Cells.AddRange(new XRTableCell[] { detailCell1, detailCell2, detailCell3, detailCell4, detailCell5, detailCell6 });
            detailRow.Name = StringLookup.Get(11160);
            detailRow.Weight = 1D;
            // 
            // detailCell1
            // 
            detailCell1.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(65875)) });
            detailCell1.Font = new DXFont(StringLookup.Get(5930), 9F);
            detailCell1.Name = StringLookup.Get(12719);
            detailCell1.StylePriority.UseFont = false;
            detailCell1.Weight = 1.3723999059954273D;
            // 
            // detailCell2
            // 
            detailCell2.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(65916)) });
            detailCell2.Font = new DXFont(StringLookup.Get(5930), 9F);
            detailCell2.Name = StringLookup.Get(12746);
            detailCell2.StylePriority.UseFont = false;
            detailCell2.StylePriority.UseTextAlignment = false;
            detailCell2.TextAlignment = TextAlignment.MiddleCenter;
            detailCell2.Weight = 1.1226422886594472D;
            // 
            // detailCell3
            // 
            detailCell3.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(65927)) });
            detailCell3.Font = new DXFont(StringLookup.Get(5930), 9F);
            detailCell3.Name = StringLookup.Get(12927);
            detailCell3.Padding = new PaddingInfo(3, 2, 0, 0, 100F);
            detailCell3.StylePriority.UseFont = false;
            detailCell3.StylePriority.UsePadding = false;
            detailCell3.StylePriority.UseTextAlignment = false;
            detailCell3.TextAlignment = TextAlignment.MiddleRight;
            detailCell3.Weight = 1.731787385402374D;
            // 
            // detailCell4
            // 
            detailCell4.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(65948)) });
            detailCell4.Font = new DXFont(StringLookup.Get(5930), 9F);
            detailCell4.Name = StringLookup.Get(12424);
            detailCell4.StylePriority.UseFont = false;
            detailCell4.StylePriority.UseTextAlignment = false;
            detailCell4.TextAlignment = TextAlignment.MiddleCenter;
            detailCell4.Weight = 1.3092288276341983D;
            // 
            // detailCell5
            // 
            detailCell5.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(65961)) });
            detailCell5.Font = new DXFont(StringLookup.Get(5930), 9F);
            detailCell5.Name = StringLookup.Get(12451);
            detailCell5.StylePriority.UseFont = false;
            detailCell5.StylePriority.UseTextAlignment = false;
            detailCell5.TextAlignment = TextAlignment.MiddleCenter;
            detailCell5.Weight = 1.343441495714012D;
            // 
            // detailCell6
            // 
            detailCell6.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(23910)) });
            detailCell6.Font = new DXFont(StringLookup.Get(5930), 9F);
            detailCell6.Multiline = true;
            detailCell6.Name = StringLookup.Get(12632);
            detailCell6.StylePriority.UseFont = false;
            detailCell6.StylePriority.UseTextAlignment = false;
            detailCell6.TextAlignment = TextAlignment.MiddleCenter;
            detailCell6.Weight = 1.343441495714012D;
            // 
            // QCAlphaResultReport
            // 
            Bands.AddRange(new Band[] { topMargin, bottomMargin, detail, groupHeader });
            ComponentStorage.AddRange(new IComponent[] { objectDataSource });
            DataSource = objectDataSource;
            Font = new DXFont(StringLookup.Get(5930), 9.75F);
            Margins = new DXMargins(28F, 25F, 118.25F, 57.08364F);
            Parameters.AddRange(new Parameter[] { parameter1, parameter2, parameter3, parameter4, logoAlignmentParameter });
            Version = StringLookup.Get(10363);
            ((ISupportInitialize)objectDataSource).EndInit();
            ((ISupportInitialize)headerTable).EndInit();
            ((ISupportInitialize)detailTable).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
