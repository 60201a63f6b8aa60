/*
 * Builds a banded report bound to an object data source typed as SOViewModel, with the logo,
 * header labels and title in the top margin, and page info in the bottom margin. Rows are grouped
 * at two levels, and both group headers repeat on every page. The detail band prints three labels
 * per row, and a group footer draws a separator line. SetLogo needs the constructor to have run
 * first, because it reads a control and a parameter that InitializeComponent creates.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using Aoe;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    public class StandingOrderLogRev : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel headerNoteLabel;
        private XRLabel headerTextLabel;
        private XRPictureBox logoPictureBox;
        private DevExpress.XtraReports.Parameters.Parameter parameter1;
        private DevExpress.XtraReports.Parameters.Parameter parameter2;
        private DevExpress.XtraReports.Parameters.Parameter parameter3;
        private DevExpress.XtraReports.Parameters.Parameter parameter4;
        private GroupHeaderBand titleGroupHeader;
        private XRLabel titleLabel;
        private XRLabel subtitleLabel;
        private XRLabel noteLabel;
        private GroupHeaderBand columnsGroupHeader;
        private XRLabel reportTitleLabel;
        private XRPageInfo pageInfo;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource;
        private CalculatedField calculatedField;
        private XRLabel firstValueLabel;
        private XRLabel secondValueLabel;
        private XRLabel thirdValueLabel;
        private XRLabel firstColumnHeaderLabel;
        private XRLabel thirdColumnHeaderLabel;
        private XRLabel secondColumnHeaderLabel;
        private XRLine footerLine;
        private GroupFooterBand groupFooter;
        private XRLine headerLine;
        private DevExpress.XtraReports.Parameters.Parameter logoAlignmentParameter;

        public StandingOrderLogRev()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The logo alignment is read by name from the hidden parameter registered under the same
        /// lookup key in InitializeComponent.
        /// </summary>
        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
            logoPictureBox.Image = (Image)image;

            var tmpLogoAlignment = Parameters[StringLookup.Get(2387)]?.Value?.ToString();
            // A missing parameter or a null value yields a null string, so the alignment falls
            // through to TopLeft, as does any value matching neither compared string.
            logoPictureBox.ImageAlignment = tmpLogoAlignment == StringLookup.Get(2855) ? ImageAlignment.MiddleCenter :
                                            tmpLogoAlignment == StringLookup.Get(2876) ? ImageAlignment.BottomLeft : ImageAlignment.TopLeft;
        }

        private void Detail_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the object data source, which was constructed with it, so
            // disposing the container releases that source too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every property is set between BeginInit and EndInit so the report and its data source
        /// apply the settings together at EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            XRGroupSortingSummary sortingSummary = new XRGroupSortingSummary();
            this.Detail = new DetailBand();
            this.firstValueLabel = new XRLabel();
            this.secondValueLabel = new XRLabel();
            this.thirdValueLabel = new XRLabel();
            this.TopMargin = new TopMarginBand();
            this.headerNoteLabel = new XRLabel();
            this.headerTextLabel = new XRLabel();
            this.logoPictureBox = new XRPictureBox();
            this.reportTitleLabel = new XRLabel();
            this.parameter1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.BottomMargin = new BottomMarginBand();
            this.pageInfo = new XRPageInfo();
            this.parameter2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameter3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.parameter4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.titleGroupHeader = new GroupHeaderBand();
            this.headerLine = new XRLine();
            this.titleLabel = new XRLabel();
            this.subtitleLabel = new XRLabel();
            this.noteLabel = new XRLabel();
            this.columnsGroupHeader = new GroupHeaderBand();
            this.firstColumnHeaderLabel = new XRLabel();
            this.secondColumnHeaderLabel = new XRLabel();
            this.thirdColumnHeaderLabel = new XRLabel();
            this.footerLine = new XRLine();
            this.calculatedField = new CalculatedField();
            this.groupFooter = new GroupFooterBand();
            this.objectDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.logoAlignmentParameter = new DevExpress.XtraReports.Parameters.Parameter();
            ((ISupportInitialize)this.objectDataSource).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] {
                this.firstValueLabel,
                this.secondValueLabel,
                this.thirdValueLabel});
            this.Detail.HeightF = 23.66654f;
            this.Detail.Name = StringLookup.Get(5809);
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            this.Detail.TextAlignment = TextAlignment.TopLeft;
            this.Detail.BeforePrint += new BeforePrintEventHandler(this.Detail_BeforePrint);
            // 
            // firstValueLabel
            // 
            this.firstValueLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(23705))});
            this.firstValueLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10f, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.firstValueLabel.LocationFloat = new DevExpress.Utils.PointFloat(25.62501f, 0f);
            this.firstValueLabel.Name = StringLookup.Get(6922);
            this.firstValueLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.firstValueLabel.SizeF = new SizeF(285.0555f, 23f);
            this.firstValueLabel.StylePriority.UseFont = false;
            this.firstValueLabel.StylePriority.UseTextAlignment = false;
            this.firstValueLabel.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // secondValueLabel
            // 
            this.secondValueLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(75100))});
            this.secondValueLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10f, DevExpress.Drawing.DXFontStyle.Italic);
            this.secondValueLabel.LocationFloat = new DevExpress.Utils.PointFloat(323.5417f, 0f);
            this.secondValueLabel.Name = StringLookup.Get(6654);
            this.secondValueLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.secondValueLabel.SizeF = new SizeF(235.0555f, 23f);
            this.secondValueLabel.StylePriority.UseFont = false;
            this.secondValueLabel.StylePriority.UseTextAlignment = false;
            this.secondValueLabel.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // thirdValueLabel
            // 
            this.thirdValueLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9f, DevExpress.Drawing.DXFontStyle.Italic);
            this.thirdValueLabel.LocationFloat = new DevExpress.Utils.PointFloat(571.4588f, 0f);
            this.thirdValueLabel.Name = StringLookup.Get(7614);
            this.thirdValueLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.thirdValueLabel.SizeF = new SizeF(225.5411f, 22.99999f);
            this.thirdValueLabel.StylePriority.UseFont = false;
            this.thirdValueLabel.StylePriority.UseTextAlignment = false;
            this.thirdValueLabel.Text = StringLookup.Get(75927);
            this.thirdValueLabel.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new XRControl[] {
                this.headerNoteLabel,
                this.headerTextLabel,
                this.logoPictureBox,
                this.reportTitleLabel});
            this.TopMargin.HeightF = 148.625f;
            this.TopMargin.Name = StringLookup.Get(5822);
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // headerNoteLabel
            // 
            this.headerNoteLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.headerNoteLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7f, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.headerNoteLabel.ForeColor = Color.SteelBlue;
            this.headerNoteLabel.LocationFloat = new DevExpress.Utils.PointFloat(3.999996f, 127.3333f);
            this.headerNoteLabel.Name = StringLookup.Get(5941);
            this.headerNoteLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.headerNoteLabel.SizeF = new SizeF(347.3056f, 13.54166f);
            this.headerNoteLabel.StylePriority.UseFont = false;
            this.headerNoteLabel.StylePriority.UseForeColor = false;
            this.headerNoteLabel.StylePriority.UseTextAlignment = false;
            this.headerNoteLabel.Text = StringLookup.Get(5960);
            this.headerNoteLabel.TextAlignment = TextAlignment.TopCenter;
            // 
            // headerTextLabel
            // 
            this.headerTextLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(6057), StringLookup.Get(6066)),
                new ExpressionBinding(StringLookup.Get(5841), StringLookup.Get(5864), StringLookup.Get(5891))});
            this.headerTextLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 7f, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.headerTextLabel.ForeColor = Color.SteelBlue;
            this.headerTextLabel.LocationFloat = new DevExpress.Utils.PointFloat(3.999996f, 112.125f);
            this.headerTextLabel.Name = StringLookup.Get(6107);
            this.headerTextLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.headerTextLabel.SizeF = new SizeF(347.3056f, 15.20834f);
            this.headerTextLabel.StylePriority.UseFont = false;
            this.headerTextLabel.StylePriority.UseForeColor = false;
            this.headerTextLabel.StylePriority.UseTextAlignment = false;
            this.headerTextLabel.TextAlignment = TextAlignment.TopCenter;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Borders = BorderSide.None;
            this.logoPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(0f, 62.08334f);
            this.logoPictureBox.Name = StringLookup.Get(6126);
            this.logoPictureBox.SizeF = new SizeF(370.0556f, 50f);
            this.logoPictureBox.Sizing = ImageSizeMode.Squeeze;
            this.logoPictureBox.StylePriority.UseBorders = false;
            // 
            // reportTitleLabel
            // 
            this.reportTitleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(6291), 18f);
            this.reportTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(411.5421f, 89.08335f);
            this.reportTitleLabel.Name = StringLookup.Get(6314);
            this.reportTitleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.reportTitleLabel.SizeF = new SizeF(385.4579f, 38.24999f);
            this.reportTitleLabel.StylePriority.UseFont = false;
            this.reportTitleLabel.Text = StringLookup.Get(76172);
            // 
            // parameter1
            // 
            this.parameter1.Description = StringLookup.Get(2347);
            this.parameter1.Name = StringLookup.Get(2347);
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new XRControl[] {
                this.pageInfo});
            this.BottomMargin.HeightF = 56.20832f;
            this.BottomMargin.Name = StringLookup.Get(6380);
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // pageInfo
            // 
            this.pageInfo.LocationFloat = new DevExpress.Utils.PointFloat(670.9167f, 4f);
            this.pageInfo.Name = StringLookup.Get(6405);
            this.pageInfo.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.pageInfo.SizeF = new SizeF(126.0832f, 18.83335f);
            this.pageInfo.StylePriority.UseTextAlignment = false;
            this.pageInfo.TextAlignment = TextAlignment.TopRight;
            // 
            // parameter2
            // 
            this.parameter2.Description = StringLookup.Get(2373);
            this.parameter2.Name = StringLookup.Get(2373);
            // 
            // parameter3
            // 
            this.parameter3.Description = StringLookup.Get(2362);
            this.parameter3.Name = StringLookup.Get(2362);
            // 
            // parameter4
            // 
            this.parameter4.Description = StringLookup.Get(2380);
            this.parameter4.Name = StringLookup.Get(2380);
            // 
            // titleGroupHeader
            // 
            this.titleGroupHeader.Controls.AddRange(new XRControl[] {
                this.headerLine,
                this.titleLabel,
                this.subtitleLabel,
                this.noteLabel});
            this.titleGroupHeader.GroupFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(6591), XRColumnSortOrder.Ascending)});
            this.titleGroupHeader.HeightF = 72.91666f;
            this.titleGroupHeader.Level = 1;
            this.titleGroupHeader.Name = StringLookup.Get(6614);
            this.titleGroupHeader.PageBreak = PageBreak.AfterBand;
            this.titleGroupHeader.RepeatEveryPage = true;
            // 
            // headerLine
            // 
            this.headerLine.ForeColor = Color.LightGray;
            this.headerLine.LocationFloat = new DevExpress.Utils.PointFloat(0f, 65.99998f);
            this.headerLine.Name = StringLookup.Get(10611);
            this.headerLine.SizeF = new SizeF(795.8748f, 3.166676f);
            this.headerLine.StylePriority.UseForeColor = false;
            // 
            // titleLabel
            // 
            this.titleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12f, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.titleLabel.LocationFloat = new DevExpress.Utils.PointFloat(363.6253f, 2.000014f);
            this.titleLabel.Name = StringLookup.Get(6710);
            this.titleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.titleLabel.SizeF = new SizeF(433.3747f, 23f);
            this.titleLabel.StylePriority.UseFont = false;
            this.titleLabel.StylePriority.UseTextAlignment = false;
            this.titleLabel.Text = StringLookup.Get(76122);
            this.titleLabel.TextAlignment = TextAlignment.TopRight;
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 12f, DevExpress.Drawing.DXFontStyle.Italic);
            this.subtitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(363.6253f, 25f);
            this.subtitleLabel.Name = StringLookup.Get(6778);
            this.subtitleLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.subtitleLabel.SizeF = new SizeF(433.3747f, 23f);
            this.subtitleLabel.StylePriority.UseFont = false;
            this.subtitleLabel.StylePriority.UseTextAlignment = false;
            this.subtitleLabel.Text = StringLookup.Get(28769);
            this.subtitleLabel.TextAlignment = TextAlignment.TopRight;
            // 
            // noteLabel
            // 
            this.noteLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9.75f, DevExpress.Drawing.DXFontStyle.Italic);
            this.noteLabel.LocationFloat = new DevExpress.Utils.PointFloat(363.6253f, 48f);
            this.noteLabel.Name = StringLookup.Get(6822);
            this.noteLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.noteLabel.SizeF = new SizeF(433.3747f, 18f);
            this.noteLabel.StylePriority.UseFont = false;
            this.noteLabel.StylePriority.UseTextAlignment = false;
            this.noteLabel.Text = StringLookup.Get(6839);
            this.noteLabel.TextAlignment = TextAlignment.TopRight;
            // 
            // columnsGroupHeader
            // 
            this.columnsGroupHeader.Controls.AddRange(new XRControl[] {
                this.firstColumnHeaderLabel,
                this.thirdColumnHeaderLabel,
                this.secondColumnHeaderLabel});
            this.columnsGroupHeader.GroupFields.AddRange(new GroupField[] {
                new GroupField(StringLookup.Get(22899), XRColumnSortOrder.Ascending)});
            this.columnsGroupHeader.HeightF = 26.87505f;
            this.columnsGroupHeader.Name = StringLookup.Get(6897);
            this.columnsGroupHeader.RepeatEveryPage = true;
            sortingSummary.Enabled = true;
            sortingSummary.FieldName = StringLookup.Get(22899);
            sortingSummary.Function = SortingSummaryFunction.Count;
            this.columnsGroupHeader.SortingSummary = sortingSummary;
            // 
            // firstColumnHeaderLabel
            // 
            this.firstColumnHeaderLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 10f, DevExpress.Drawing.DXFontStyle.Bold);
            this.firstColumnHeaderLabel.LocationFloat = new DevExpress.Utils.PointFloat(10.00001f, 0f);
            this.firstColumnHeaderLabel.Multiline = true;
            this.firstColumnHeaderLabel.Name = StringLookup.Get(7016);
            this.firstColumnHeaderLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.firstColumnHeaderLabel.SizeF = new SizeF(300.6805f, 22.99999f);
            this.firstColumnHeaderLabel.StylePriority.UseFont = false;
            this.firstColumnHeaderLabel.StylePriority.UseTextAlignment = false;
            this.firstColumnHeaderLabel.Text = StringLookup.Get(75833);
            this.firstColumnHeaderLabel.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // thirdColumnHeaderLabel
            // 
            this.thirdColumnHeaderLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9f);
            this.thirdColumnHeaderLabel.LocationFloat = new DevExpress.Utils.PointFloat(323.5417f, 0f);
            this.thirdColumnHeaderLabel.Name = StringLookup.Get(7142);
            this.thirdColumnHeaderLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.thirdColumnHeaderLabel.SizeF = new SizeF(235.0555f, 21.08335f);
            this.thirdColumnHeaderLabel.StylePriority.UseFont = false;
            this.thirdColumnHeaderLabel.StylePriority.UseTextAlignment = false;
            this.thirdColumnHeaderLabel.Text = StringLookup.Get(75691);
            this.thirdColumnHeaderLabel.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // secondColumnHeaderLabel
            // 
            this.secondColumnHeaderLabel.Font = new DevExpress.Drawing.DXFont(StringLookup.Get(5930), 9f);
            this.secondColumnHeaderLabel.LocationFloat = new DevExpress.Utils.PointFloat(571.4586f, 0f);
            this.secondColumnHeaderLabel.Name = StringLookup.Get(7262);
            this.secondColumnHeaderLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
            this.secondColumnHeaderLabel.SizeF = new SizeF(225.5414f, 21.08335f);
            this.secondColumnHeaderLabel.StylePriority.UseFont = false;
            this.secondColumnHeaderLabel.StylePriority.UseTextAlignment = false;
            this.secondColumnHeaderLabel.Text = StringLookup.Get(75547);
            this.secondColumnHeaderLabel.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // footerLine
            // 
            this.footerLine.ForeColor = Color.LightGray;
            this.footerLine.LocationFloat = new DevExpress.Utils.PointFloat(0f, 0f);
            this.footerLine.Name = StringLookup.Get(6639);
            this.footerLine.SizeF = new SizeF(795.8748f, 3.166676f);
            this.footerLine.StylePriority.UseForeColor = false;
            // 
            // calculatedField
            // 
            this.calculatedField.Expression = StringLookup.Get(76159);
            this.calculatedField.FieldType = FieldType.Int16;
            this.calculatedField.Name = StringLookup.Get(15198);
            // 
            // groupFooter
            // 
            this.groupFooter.Controls.AddRange(new XRControl[] {
                this.footerLine});
            this.groupFooter.HeightF = 10.87494f;
            this.groupFooter.Name = StringLookup.Get(11013);
            // 
            // objectDataSource
            // 
            this.objectDataSource.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.Log.SOViewModel);
            this.objectDataSource.Name = StringLookup.Get(10978);
            // 
            // logoAlignmentParameter
            // 
            this.logoAlignmentParameter.Description = StringLookup.Get(12954);
            this.logoAlignmentParameter.Name = StringLookup.Get(2387);
            this.logoAlignmentParameter.ValueInfo = StringLookup.Get(2899);
            this.logoAlignmentParameter.Visible = false;
            // 
            // StandingOrderLogRev
            // 
            this.Bands.AddRange(new Band[] {
                this.Detail,
                this.TopMargin,
                this.BottomMargin,
                this.titleGroupHeader,
                this.columnsGroupHeader,
                this.groupFooter});
            this.CalculatedFields.AddRange(new CalculatedField[] {
                this.calculatedField});
            this.ComponentStorage.AddRange(new IComponent[] {
                this.objectDataSource});
            this.DataSource = this.objectDataSource;
            this.Margins = new DevExpress.Drawing.DXMargins(27f, 26f, 149f, 56f);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
                this.parameter1,
                this.parameter2,
                this.parameter3,
                this.parameter4,
                this.logoAlignmentParameter});
            this.Version = StringLookup.Get(14244);
            ((ISupportInitialize)this.objectDataSource).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
