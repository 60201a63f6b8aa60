/*
 * Lays out a DevExpress report bound through an object data source to SOViewModel items, grouped
 * in three levels: a title header that repeats on every page and breaks the page after itself, a
 * column-header table, and a per-entry header over the detail rows, with a separator line in the
 * group footer. The entry header resets a row counter that the detail band reads and increments,
 * so the caption and detail labels print only on each entry's first row. SetLogo places an image
 * in the top margin and aligns it from a hidden parameter.
 */
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    using System;
    using System.Collections.Generic;
    using DevExpress.XtraReports.UI;
    using System.Drawing;
    using DevExpress.XtraPrinting;
    using System.ComponentModel;
    using Aoe;
    using DevExpress.DataAccess.ObjectBinding;
    using DevExpress.Drawing;
    using DevExpress.Utils;
    using DevExpress.XtraReports.Parameters;
    using MIVITIX.LIS.Reports.Express.ViewModels.Log;

    
    public class StandingOrderLogDetails : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        /// <summary>
        /// Counts detail rows printed within the current entry group, where zero marks the first
        /// row.
        /// </summary>
        private int rowIndex;
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel headerDetailLabel;
        private XRLabel headerInfoLabel;
        private XRPictureBox logoPictureBox;
        private Parameter parameter1;
        private Parameter parameter2;
        private Parameter parameter3;
        private Parameter parameter4;
        private GroupHeaderBand groupHeaderTitle;
        private XRLabel groupTitleLabel;
        private XRLabel groupSubtitleLabel;
        private XRLabel groupCaptionLabel;
        private GroupHeaderBand groupHeaderEntry;
        private XRTable columnHeaderTable;
        private XRTableRow columnHeaderRow;
        private XRTableCell columnHeaderCell2;
        private XRTableCell columnHeaderCell3;
        private XRLabel reportTitleLabel;
        private XRPageInfo pageInfo;
        private ObjectDataSource objectDataSource;
        private CalculatedField calculatedField;
        private XRLabel entryValueLabel1;
        private XRLabel entryValueLabel2;
        private XRLabel entryValueLabel3;
        private XRLabel entryValueLabel4;
        private XRLabel entryCaptionLabel;
        private XRLabel entryDetailLabel2;
        private XRTableCell columnHeaderCell1;
        private GroupHeaderBand groupHeaderColumns;
        private XRLabel entryDetailLabel1;
        private XRLine separatorLine;
        private GroupFooterBand groupFooter;
        private Parameter logoAlignmentParameter;

        public StandingOrderLogDetails()
        {
            InitializeComponent();
        }

        public void SetLogo(DXImage image)
        {
            logoPictureBox.Image = (Image)image;
            // This is the same key under which InitializeComponent registers the hidden logo
            // alignment parameter. A missing parameter or a null value gives null and falls
            // through to centred.
            var alignment = Parameters[StringLookup.Get(2387)]?.Value?.ToString();
            logoPictureBox.ImageAlignment = alignment == StringLookup.Get(2855)
                ? ImageAlignment.MiddleLeft
                : alignment == StringLookup.Get(2876)
                    ? ImageAlignment.MiddleRight
                    : ImageAlignment.MiddleCenter;
        }

        /// <summary>
        /// With three rows in an entry, row 0 shows the caption and both detail labels. Rows 1 and
        /// 2 show only the value labels.
        /// </summary>
        private void Detail_BeforePrint(object sender, CancelEventArgs e)
        {
            bool isFirstRow = rowIndex == 0;
            entryCaptionLabel.Visible = isFirstRow;
            entryDetailLabel1.Visible = isFirstRow;
            entryDetailLabel2.Visible = isFirstRow;
            rowIndex++;
        }

        /// <summary>
        /// The counter restarts for each entry group, not once for the whole report.
        /// </summary>
        private void groupHeaderEntry_BeforePrint(object sender, CancelEventArgs e)
        {
            rowIndex = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The entry header is zero-height. It only groups and sorts entries by a count summary and
        /// hosts the counter reset.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            XRGroupSortingSummary groupSortingSummary = new XRGroupSortingSummary();
            Detail = new DetailBand();
            entryDetailLabel2 = new XRLabel();
            entryDetailLabel1 = new XRLabel();
            entryCaptionLabel = new XRLabel();
            entryValueLabel1 = new XRLabel();
            entryValueLabel2 = new XRLabel();
            entryValueLabel3 = new XRLabel();
            entryValueLabel4 = new XRLabel();
            TopMargin = new TopMarginBand();
            headerDetailLabel = new XRLabel();
            headerInfoLabel = new XRLabel();
            logoPictureBox = new XRPictureBox();
            reportTitleLabel = new XRLabel();
            parameter1 = new Parameter();
            BottomMargin = new BottomMarginBand();
            pageInfo = new XRPageInfo();
            parameter2 = new Parameter();
            parameter3 = new Parameter();
            parameter4 = new Parameter();
            groupHeaderTitle = new GroupHeaderBand();
            groupTitleLabel = new XRLabel();
            groupSubtitleLabel = new XRLabel();
            groupCaptionLabel = new XRLabel();
            groupHeaderEntry = new GroupHeaderBand();
            separatorLine = new XRLine();
            columnHeaderTable = new XRTable();
            columnHeaderRow = new XRTableRow();
            columnHeaderCell1 = new XRTableCell();
            columnHeaderCell2 = new XRTableCell();
            columnHeaderCell3 = new XRTableCell();
            objectDataSource = new ObjectDataSource(components);
            calculatedField = new CalculatedField();
            groupHeaderColumns = new GroupHeaderBand();
            groupFooter = new GroupFooterBand();
            logoAlignmentParameter = new Parameter();
            ((ISupportInitialize)columnHeaderTable).BeginInit();
            ((ISupportInitialize)objectDataSource).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] { entryDetailLabel2, entryDetailLabel1, entryCaptionLabel, entryValueLabel1, entryValueLabel2, entryValueLabel3, entryValueLabel4 });
            Detail.HeightF = 62.25001f;
            Detail.Name = StringLookup.Get(5809);
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            Detail.TextAlignment = TextAlignment.TopLeft;
            Detail.BeforePrint += new BeforePrintEventHandler(Detail_BeforePrint);
            // 
            // entryDetailLabel2
            // 
            entryDetailLabel2.Font = new DXFont(StringLookup.Get(5930), 8f, DXFontStyle.Italic);
            entryDetailLabel2.LocationFloat = new PointFloat(1.124986f, 37.99998f);
            entryDetailLabel2.Name = StringLookup.Get(75508);
            entryDetailLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            entryDetailLabel2.SizeF = new SizeF(295.2477f, 15f);
            entryDetailLabel2.StylePriority.UseFont = false;
            entryDetailLabel2.StylePriority.UseTextAlignment = false;
            entryDetailLabel2.Text = StringLookup.Get(75547);
            entryDetailLabel2.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // entryDetailLabel1
            // 
            entryDetailLabel1.Font = new DXFont(StringLookup.Get(5930), 8f, DXFontStyle.Italic);
            entryDetailLabel1.LocationFloat = new PointFloat(1.124986f, 23.00002f);
            entryDetailLabel1.Name = StringLookup.Get(75652);
            entryDetailLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            entryDetailLabel1.SizeF = new SizeF(295.2477f, 15f);
            entryDetailLabel1.StylePriority.UseFont = false;
            entryDetailLabel1.StylePriority.UseTextAlignment = false;
            entryDetailLabel1.Text = StringLookup.Get(75691);
            entryDetailLabel1.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // entryCaptionLabel
            // 
            entryCaptionLabel.Font = new DXFont(StringLookup.Get(5930), 10f, DXFontStyle.Bold);
            entryCaptionLabel.LocationFloat = new PointFloat(1.124986f, 0f);
            entryCaptionLabel.Multiline = true;
            entryCaptionLabel.Name = StringLookup.Get(75796);
            entryCaptionLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            entryCaptionLabel.SizeF = new SizeF(295.2477f, 22.99999f);
            entryCaptionLabel.StylePriority.UseFont = false;
            entryCaptionLabel.StylePriority.UseTextAlignment = false;
            entryCaptionLabel.Text = StringLookup.Get(75833);
            entryCaptionLabel.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // entryValueLabel1
            // 
            entryValueLabel1.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(23705)) });
            entryValueLabel1.Font = new DXFont(StringLookup.Get(5930), 9f, DXFontStyle.Bold);
            entryValueLabel1.LocationFloat = new PointFloat(305.2477f, 0f);
            entryValueLabel1.Name = StringLookup.Get(6922);
            entryValueLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            entryValueLabel1.SizeF = new SizeF(243.7893f, 23f);
            entryValueLabel1.StylePriority.UseFont = false;
            entryValueLabel1.StylePriority.UseTextAlignment = false;
            entryValueLabel1.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // entryValueLabel2
            // 
            entryValueLabel2.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(75100)) });
            entryValueLabel2.Font = new DXFont(StringLookup.Get(5930), 9f, DXFontStyle.Bold);
            entryValueLabel2.LocationFloat = new PointFloat(549.0369f, 0f);
            entryValueLabel2.Name = StringLookup.Get(6654);
            entryValueLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            entryValueLabel2.SizeF = new SizeF(247.9628f, 23f);
            entryValueLabel2.StylePriority.UseFont = false;
            entryValueLabel2.StylePriority.UseTextAlignment = false;
            entryValueLabel2.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // entryValueLabel3
            // 
            entryValueLabel3.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(75904)) });
            entryValueLabel3.Font = new DXFont(StringLookup.Get(5930), 8f, DXFontStyle.Italic);
            entryValueLabel3.LocationFloat = new PointFloat(305.2477f, 22.99999f);
            entryValueLabel3.Name = StringLookup.Get(6572);
            entryValueLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            entryValueLabel3.SizeF = new SizeF(243.7893f, 13.62499f);
            entryValueLabel3.StylePriority.UseFont = false;
            entryValueLabel3.StylePriority.UseTextAlignment = false;
            entryValueLabel3.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // entryValueLabel4
            // 
            entryValueLabel4.Font = new DXFont(StringLookup.Get(5930), 8f, DXFontStyle.Italic);
            entryValueLabel4.LocationFloat = new PointFloat(549.0369f, 23.66667f);
            entryValueLabel4.Name = StringLookup.Get(7614);
            entryValueLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            entryValueLabel4.SizeF = new SizeF(247.963f, 13.62499f);
            entryValueLabel4.StylePriority.UseFont = false;
            entryValueLabel4.StylePriority.UseTextAlignment = false;
            entryValueLabel4.Text = StringLookup.Get(75927);
            entryValueLabel4.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // TopMargin
            // 
            TopMargin.Controls.AddRange(new XRControl[] { headerDetailLabel, headerInfoLabel, logoPictureBox, reportTitleLabel });
            TopMargin.HeightF = 148.625f;
            TopMargin.Name = StringLookup.Get(5822);
            TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // headerDetailLabel
            // 
            headerDetailLabel.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891)) });
            headerDetailLabel.Font = new DXFont(StringLookup.Get(5930), 7f, DXFontStyle.Bold | DXFontStyle.Italic);
            headerDetailLabel.ForeColor = Color.SteelBlue;
            headerDetailLabel.LocationFloat = new PointFloat(3.999996f, 127.3333f);
            headerDetailLabel.Name = StringLookup.Get(5941);
            headerDetailLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            headerDetailLabel.SizeF = new SizeF(347.3056f, 13.54166f);
            headerDetailLabel.StylePriority.UseFont = false;
            headerDetailLabel.StylePriority.UseForeColor = false;
            headerDetailLabel.StylePriority.UseTextAlignment = false;
            headerDetailLabel.Text = StringLookup.Get(5960);
            headerDetailLabel.TextAlignment = TextAlignment.TopCenter;
            // 
            // headerInfoLabel
            // 
            headerInfoLabel.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)), new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891)) });
            headerInfoLabel.Font = new DXFont(StringLookup.Get(5930), 7f, DXFontStyle.Bold | DXFontStyle.Italic);
            headerInfoLabel.ForeColor = Color.SteelBlue;
            headerInfoLabel.LocationFloat = new PointFloat(3.999996f, 112.125f);
            headerInfoLabel.Name = StringLookup.Get(6107);
            headerInfoLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            headerInfoLabel.SizeF = new SizeF(347.3056f, 15.20834f);
            headerInfoLabel.StylePriority.UseFont = false;
            headerInfoLabel.StylePriority.UseForeColor = false;
            headerInfoLabel.StylePriority.UseTextAlignment = false;
            headerInfoLabel.TextAlignment = TextAlignment.TopCenter;
            // 
            // logoPictureBox
            // 
            logoPictureBox.Borders = BorderSide.None;
            logoPictureBox.LocationFloat = new PointFloat(0f, 62.08334f);
            logoPictureBox.Name = StringLookup.Get(6126);
            logoPictureBox.SizeF = new SizeF(370.0556f, 50f);
            logoPictureBox.Sizing = ImageSizeMode.Squeeze;
            logoPictureBox.StylePriority.UseBorders = false;
            // 
            // reportTitleLabel
            // 
            reportTitleLabel.Font = new DXFont(StringLookup.Get(6291), 18f);
            reportTitleLabel.LocationFloat = new PointFloat(411.542f, 62.08334f);
            reportTitleLabel.Name = StringLookup.Get(6314);
            reportTitleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            reportTitleLabel.SizeF = new SizeF(385.4579f, 38.24999f);
            reportTitleLabel.StylePriority.UseFont = false;
            reportTitleLabel.Text = StringLookup.Get(76026);
            // 
            // parameter1
            // 
            parameter1.Description = StringLookup.Get(2347);
            parameter1.Name = StringLookup.Get(2347);
            // 
            // BottomMargin
            // 
            BottomMargin.Controls.AddRange(new XRControl[] { pageInfo });
            BottomMargin.HeightF = 56.20832f;
            BottomMargin.Name = StringLookup.Get(6380);
            BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // pageInfo
            // 
            pageInfo.LocationFloat = new PointFloat(670.9167f, 4f);
            pageInfo.Name = StringLookup.Get(6405);
            pageInfo.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            pageInfo.SizeF = new SizeF(126.0832f, 18.83335f);
            pageInfo.StylePriority.UseTextAlignment = false;
            pageInfo.TextAlignment = TextAlignment.TopRight;
            // 
            // parameter2
            // 
            parameter2.Description = StringLookup.Get(2373);
            parameter2.Name = StringLookup.Get(2373);
            // 
            // parameter3
            // 
            parameter3.Description = StringLookup.Get(2362);
            parameter3.Name = StringLookup.Get(2362);
            // 
            // parameter4
            // 
            parameter4.Description = StringLookup.Get(2380);
            parameter4.Name = StringLookup.Get(2380);
            // 
            // groupHeaderTitle
            // 
            groupHeaderTitle.Controls.AddRange(new XRControl[] { groupTitleLabel, groupSubtitleLabel, groupCaptionLabel });
            groupHeaderTitle.GroupFields.AddRange(new GroupField[] { new GroupField(StringLookup.Get(6591), XRColumnSortOrder.Ascending) });
            groupHeaderTitle.HeightF = 66f;
            groupHeaderTitle.Level = 2;
            groupHeaderTitle.Name = StringLookup.Get(76079);
            groupHeaderTitle.PageBreak = PageBreak.AfterBand;
            groupHeaderTitle.RepeatEveryPage = true;
            // 
            // groupTitleLabel
            // 
            groupTitleLabel.Font = new DXFont(StringLookup.Get(5930), 12f, DXFontStyle.Bold | DXFontStyle.Italic);
            groupTitleLabel.LocationFloat = new PointFloat(363.6253f, 2.000014f);
            groupTitleLabel.Name = StringLookup.Get(6710);
            groupTitleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            groupTitleLabel.SizeF = new SizeF(433.3747f, 23f);
            groupTitleLabel.StylePriority.UseFont = false;
            groupTitleLabel.StylePriority.UseTextAlignment = false;
            groupTitleLabel.Text = StringLookup.Get(76122);
            groupTitleLabel.TextAlignment = TextAlignment.TopRight;
            // 
            // groupSubtitleLabel
            // 
            groupSubtitleLabel.Font = new DXFont(StringLookup.Get(5930), 12f, DXFontStyle.Italic);
            groupSubtitleLabel.LocationFloat = new PointFloat(363.6253f, 25f);
            groupSubtitleLabel.Name = StringLookup.Get(6778);
            groupSubtitleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            groupSubtitleLabel.SizeF = new SizeF(433.3747f, 23f);
            groupSubtitleLabel.StylePriority.UseFont = false;
            groupSubtitleLabel.StylePriority.UseTextAlignment = false;
            groupSubtitleLabel.Text = StringLookup.Get(28769);
            groupSubtitleLabel.TextAlignment = TextAlignment.TopRight;
            // 
            // groupCaptionLabel
            // 
            groupCaptionLabel.Font = new DXFont(StringLookup.Get(5930), 9.75f, DXFontStyle.Italic);
            groupCaptionLabel.LocationFloat = new PointFloat(363.6253f, 48f);
            groupCaptionLabel.Name = StringLookup.Get(6822);
            groupCaptionLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            groupCaptionLabel.SizeF = new SizeF(433.3747f, 18f);
            groupCaptionLabel.StylePriority.UseFont = false;
            groupCaptionLabel.StylePriority.UseTextAlignment = false;
            groupCaptionLabel.Text = StringLookup.Get(6839);
            groupCaptionLabel.TextAlignment = TextAlignment.TopRight;
            // 
            // groupHeaderEntry
            // 
            groupHeaderEntry.GroupFields.AddRange(new GroupField[] { new GroupField(StringLookup.Get(22899), XRColumnSortOrder.Ascending) });
            groupHeaderEntry.HeightF = 0f;
            groupHeaderEntry.Name = StringLookup.Get(23383);
            groupHeaderEntry.RepeatEveryPage = true;
            groupSortingSummary.Enabled = true;
            groupSortingSummary.FieldName = StringLookup.Get(22899);
            groupSortingSummary.Function = SortingSummaryFunction.Count;
            groupHeaderEntry.SortingSummary = groupSortingSummary;
            groupHeaderEntry.BeforePrint += new BeforePrintEventHandler(groupHeaderEntry_BeforePrint);
            // 
            // separatorLine
            // 
            separatorLine.ForeColor = Color.LightGray;
            separatorLine.LocationFloat = new PointFloat(1.124938f, 0f);
            separatorLine.Name = StringLookup.Get(6639);
            separatorLine.SizeF = new SizeF(795.8748f, 3.166676f);
            separatorLine.StylePriority.UseForeColor = false;
            // 
            // columnHeaderTable
            // 
            columnHeaderTable.LocationFloat = new PointFloat(0f, 0f);
            columnHeaderTable.Name = StringLookup.Get(7650);
            columnHeaderTable.Rows.AddRange(new XRTableRow[] { columnHeaderRow });
            columnHeaderTable.SizeF = new SizeF(797f, 22.29166f);
            // 
            // columnHeaderRow
            // 
            columnHeaderRow.Cells.AddRange(new XRTableCell[] { columnHeaderCell1, columnHeaderCell2, columnHeaderCell3 });
            columnHeaderRow.Name = StringLookup.Get(7667);
            columnHeaderRow.Weight = 0.41960772346047787;
            // 
            // columnHeaderCell1
            // 
            columnHeaderCell1.BackColor = Color.FromArgb(189, 217, 247);
            columnHeaderCell1.Font = new DXFont(StringLookup.Get(5930), 9.75f, DXFontStyle.Bold);
            columnHeaderCell1.Name = StringLookup.Get(7690);
            columnHeaderCell1.Padding = new PaddingInfo(0, 0, 2, 0, 100f);
            columnHeaderCell1.StylePriority.UseBackColor = false;
            columnHeaderCell1.StylePriority.UseFont = false;
            columnHeaderCell1.StylePriority.UsePadding = false;
            columnHeaderCell1.StylePriority.UseTextAlignment = false;
            columnHeaderCell1.Text = StringLookup.Get(27777);
            columnHeaderCell1.TextAlignment = TextAlignment.TopCenter;
            columnHeaderCell1.Weight = 4.526848099566915;
            // 
            // columnHeaderCell2
            // 
            columnHeaderCell2.BackColor = Color.FromArgb(189, 217, 247);
            columnHeaderCell2.Font = new DXFont(StringLookup.Get(5930), 9.75f, DXFontStyle.Bold);
            columnHeaderCell2.Multiline = true;
            columnHeaderCell2.Name = StringLookup.Get(7762);
            columnHeaderCell2.Padding = new PaddingInfo(0, 0, 2, 0, 100f);
            columnHeaderCell2.StylePriority.UseBackColor = false;
            columnHeaderCell2.StylePriority.UseFont = false;
            columnHeaderCell2.StylePriority.UsePadding = false;
            columnHeaderCell2.StylePriority.UseTextAlignment = false;
            columnHeaderCell2.Text = StringLookup.Get(7715);
            columnHeaderCell2.TextAlignment = TextAlignment.TopLeft;
            columnHeaderCell2.Weight = 3.6154152585711623;
            // 
            // columnHeaderCell3
            // 
            columnHeaderCell3.BackColor = Color.FromArgb(189, 217, 247);
            columnHeaderCell3.Font = new DXFont(StringLookup.Get(5930), 9.75f, DXFontStyle.Bold);
            columnHeaderCell3.Name = StringLookup.Get(7796);
            columnHeaderCell3.Padding = new PaddingInfo(0, 0, 2, 0, 100f);
            columnHeaderCell3.StylePriority.UseBackColor = false;
            columnHeaderCell3.StylePriority.UseFont = false;
            columnHeaderCell3.StylePriority.UsePadding = false;
            columnHeaderCell3.Text = StringLookup.Get(58218);
            columnHeaderCell3.Weight = 3.6773134825475218;
            // 
            // objectDataSource
            // 
            objectDataSource.DataSource = typeof(SOViewModel);
            objectDataSource.Name = StringLookup.Get(10978);
            // 
            // calculatedField
            // 
            calculatedField.Expression = StringLookup.Get(76159);
            calculatedField.FieldType = FieldType.Int16;
            calculatedField.Name = StringLookup.Get(15198);
            // 
            // groupHeaderColumns
            // 
            groupHeaderColumns.Controls.AddRange(new XRControl[] { columnHeaderTable });
            groupHeaderColumns.GroupFields.AddRange(new GroupField[] { new GroupField(StringLookup.Get(6591), XRColumnSortOrder.Ascending) });
            groupHeaderColumns.HeightF = 22.29166f;
            groupHeaderColumns.Level = 1;
            groupHeaderColumns.Name = StringLookup.Get(23348);
            // 
            // groupFooter
            // 
            groupFooter.Controls.AddRange(new XRControl[] { separatorLine });
            groupFooter.HeightF = 3.166676f;
            groupFooter.Name = StringLookup.Get(11013);
            // 
            // logoAlignmentParameter
            // 
            logoAlignmentParameter.Description = StringLookup.Get(2387);
            logoAlignmentParameter.Name = StringLookup.Get(2387);
            logoAlignmentParameter.ValueInfo = StringLookup.Get(2899);
            logoAlignmentParameter.Visible = false;
            // 
            // StandingOrderLogDetails
            // 
            Bands.AddRange(new Band[] { Detail, TopMargin, BottomMargin, groupHeaderTitle, groupHeaderEntry, groupHeaderColumns, groupFooter });
            CalculatedFields.AddRange(new CalculatedField[] { calculatedField });
            ComponentStorage.AddRange(new IComponent[] { objectDataSource });
            DataSource = objectDataSource;
            Margins = new DXMargins(27f, 26f, 149f, 56f);
            Parameters.AddRange(new Parameter[] { parameter1, parameter2, parameter3, parameter4, logoAlignmentParameter });
            Version = StringLookup.Get(14244);
            ((ISupportInitialize)columnHeaderTable).EndInit();
            ((ISupportInitialize)objectDataSource).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
