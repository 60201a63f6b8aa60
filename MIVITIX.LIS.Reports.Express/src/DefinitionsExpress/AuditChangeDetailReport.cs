/*
 * Defines a DevExpress report that prints a list of ChangeEntryBaseDTO objects as a six-column
 * table, repeated per record in the detail band under a shaded header row. The top margin holds a
 * logo, title and two bound labels; the bottom margin holds a bound label, the date and the page
 * number. The constructor builds the whole layout, and callers then use SetLogo to place an image,
 * which reads the alignment parameter at that moment.
 */
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress {
    public class AuditChangeDetailReport : DevExpress.XtraReports.UI.XtraReport, Aoe.ILogoSettable {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand detail;
        private DevExpress.XtraReports.UI.TopMarginBand topMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMargin;
        private DevExpress.XtraReports.UI.XRLabel lblTitle;
        private DevExpress.XtraReports.UI.XRPictureBox picLogo;
        private DevExpress.XtraReports.UI.XRLabel lblAddresses;
        private DevExpress.XtraReports.Parameters.Parameter reportLogoParameter;
        private DevExpress.XtraReports.Parameters.Parameter parameter3;
        private DevExpress.XtraReports.Parameters.Parameter parameter2;
        private DevExpress.XtraReports.Parameters.Parameter parameter4;
        private DevExpress.XtraReports.UI.XRPageInfo pageInfoNumber;
        private DevExpress.XtraReports.UI.XRPageInfo pageInfoDate;
        private DevExpress.XtraReports.UI.XRLabel lblCopyright;
        private DevExpress.XtraReports.UI.XRLabel lblHeaderText;
        private DevExpress.XtraReports.UI.CalculatedField calculatedField;
        private DevExpress.XtraReports.Parameters.Parameter logoAlignmentParameter;
        private DevExpress.XtraReports.UI.XRTable detailTable;
        private DevExpress.XtraReports.UI.XRTableRow detailRow;
        private DevExpress.XtraReports.UI.XRTableCell detailCell1;
        private DevExpress.XtraReports.UI.XRTableCell detailCell2;
        private DevExpress.XtraReports.UI.XRTableCell detailCell3;
        private DevExpress.XtraReports.UI.XRTableCell detailCell4;
        private DevExpress.XtraReports.UI.XRTableCell detailCell5;
        private DevExpress.XtraReports.UI.XRRichText detailRichText1;
        private DevExpress.XtraReports.UI.XRTableCell detailCell6;
        private DevExpress.XtraReports.UI.XRRichText detailRichText2;
        private DevExpress.XtraReports.UI.PageHeaderBand pageHeader;
        private DevExpress.XtraReports.UI.XRTable headerTable;
        private DevExpress.XtraReports.UI.XRTableRow headerRow;
        private DevExpress.XtraReports.UI.XRTableCell headerCell1;
        private DevExpress.XtraReports.UI.XRTableCell headerCell2;
        private DevExpress.XtraReports.UI.XRTableCell headerCell3;
        private DevExpress.XtraReports.UI.XRTableCell headerCell4;
        private DevExpress.XtraReports.UI.XRTableCell headerCell5;
        private DevExpress.XtraReports.UI.XRTableCell headerCell6;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource;

        public AuditChangeDetailReport() {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the image, then reads the parameter named by lookup 2387, the name given to
        /// logoAlignmentParameter. A match with lookup 2855 gives MiddleLeft and a match with 2876
        /// gives MiddleRight. Any other value, or a null parameter or value, gives MiddleCenter.
        /// The parameter must be set before this call, because changing it later does not realign
        /// the logo.
        /// </summary>
        public void SetLogo(DevExpress.Drawing.DXImage image) {
            picLogo.Image = (System.Drawing.Image)image;
            var alignment = Parameters[Aoe.StringLookup.Get(2387)]?.Value?.ToString();
            picLogo.ImageAlignment = alignment == Aoe.StringLookup.Get(2855) ? DevExpress.XtraPrinting.ImageAlignment.MiddleLeft : alignment == Aoe.StringLookup.Get(2876) ? DevExpress.XtraPrinting.ImageAlignment.MiddleRight : DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
        }

        /// <summary>
        /// The components container owns objectDataSource, which was constructed with it, so
        /// disposing the container releases that data source.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#region Designer generated code

        /// <summary>
        /// The six header and detail cells each have the same weight, so each column takes a sixth
        /// of the 796-wide table, about 132.7. The report's top and bottom margins (114 and 81)
        /// match the margin band heights.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuditChangeDetailReport));
            detail = new DevExpress.XtraReports.UI.DetailBand();
            detailTable = new DevExpress.XtraReports.UI.XRTable();
            detailRow = new DevExpress.XtraReports.UI.XRTableRow();
            detailCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            detailCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            detailCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            detailCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            detailCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            detailRichText1 = new DevExpress.XtraReports.UI.XRRichText();
            detailCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            detailRichText2 = new DevExpress.XtraReports.UI.XRRichText();
            topMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            lblHeaderText = new DevExpress.XtraReports.UI.XRLabel();
            lblTitle = new DevExpress.XtraReports.UI.XRLabel();
            picLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            lblAddresses = new DevExpress.XtraReports.UI.XRLabel();
            reportLogoParameter = new DevExpress.XtraReports.Parameters.Parameter();
            bottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            pageInfoNumber = new DevExpress.XtraReports.UI.XRPageInfo();
            pageInfoDate = new DevExpress.XtraReports.UI.XRPageInfo();
            lblCopyright = new DevExpress.XtraReports.UI.XRLabel();
            parameter4 = new DevExpress.XtraReports.Parameters.Parameter();
            parameter3 = new DevExpress.XtraReports.Parameters.Parameter();
            parameter2 = new DevExpress.XtraReports.Parameters.Parameter();
            calculatedField = new DevExpress.XtraReports.UI.CalculatedField();
            logoAlignmentParameter = new DevExpress.XtraReports.Parameters.Parameter();
            pageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            headerTable = new DevExpress.XtraReports.UI.XRTable();
            headerRow = new DevExpress.XtraReports.UI.XRTableRow();
            headerCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            headerCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            headerCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            headerCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            headerCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            headerCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            objectDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            ((System.ComponentModel.ISupportInitialize)detailTable).BeginInit();
            ((System.ComponentModel.ISupportInitialize)detailRichText1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)detailRichText2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)headerTable).BeginInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detail
            // 
            detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { detailTable });
            detail.HeightF = 27.62499F;
            detail.Name = Aoe.StringLookup.Get(5809);
            detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // detailTable
            // 
            detailTable.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9.75F);
            detailTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            detailTable.Name = Aoe.StringLookup.Get(7650);
            detailTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            detailTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { detailRow });
            detailTable.SizeF = new System.Drawing.SizeF(795.9998F, 25F);
            detailTable.StylePriority.UseFont = false;
            // 
            // detailRow
            // 
            detailRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { detailCell1, detailCell2, detailCell3, detailCell4, detailCell5, detailCell6 });
            detailRow.Name = Aoe.StringLookup.Get(7667);
            detailRow.Weight = 11.5D;
            // 
            // detailCell1
            // 
            detailCell1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(12995)) });
            detailCell1.Multiline = true;
            detailCell1.Name = Aoe.StringLookup.Get(7690);
            detailCell1.Text = Aoe.StringLookup.Get(7690);
            detailCell1.Weight = 1.0416666666666667D;
            // 
            // detailCell2
            // 
            detailCell2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(13022)) });
            detailCell2.Multiline = true;
            detailCell2.Name = Aoe.StringLookup.Get(7724);
            detailCell2.Text = Aoe.StringLookup.Get(7724);
            detailCell2.Weight = 1.0416666666666667D;
            // 
            // detailCell3
            // 
            detailCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(13047)) });
            detailCell3.Multiline = true;
            detailCell3.Name = Aoe.StringLookup.Get(7762);
            detailCell3.Text = Aoe.StringLookup.Get(7762);
            detailCell3.Weight = 1.0416666666666667D;
            // 
            // detailCell4
            // 
            detailCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(13076)) });
            detailCell4.Multiline = true;
            detailCell4.Name = Aoe.StringLookup.Get(7796);
            detailCell4.Text = Aoe.StringLookup.Get(7796);
            detailCell4.Weight = 1.0416666666666667D;
            // 
            // detailCell5
            // 
            detailCell5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { detailRichText1 });
            detailCell5.Multiline = true;
            detailCell5.Name = Aoe.StringLookup.Get(7830);
            detailCell5.Weight = 1.0416666666666667D;
            // 
            // detailRichText1
            // 
            detailRichText1.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(10202), Aoe.StringLookup.Get(13119)) });
            detailRichText1.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9.75F);
            detailRichText1.LocationFloat = new DevExpress.Utils.PointFloat(6.103516E-05F, 0F);
            detailRichText1.Name = Aoe.StringLookup.Get(13134);
            detailRichText1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            detailRichText1.SerializableRtfString = resources.GetString(Aoe.StringLookup.Get(13165));
            detailRichText1.SizeF = new System.Drawing.SizeF(122.6665F, 25F);
            // 
            // detailCell6
            // 
            detailCell6.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { detailRichText2 });
            detailCell6.Multiline = true;
            detailCell6.Name = Aoe.StringLookup.Get(7914);
            detailCell6.Weight = 1.0416666666666667D;
            // 
            // detailRichText2
            // 
            detailRichText2.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(10202), Aoe.StringLookup.Get(13240)) });
            detailRichText2.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9.75F);
            detailRichText2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            detailRichText2.Name = Aoe.StringLookup.Get(13261);
            detailRichText2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            detailRichText2.SerializableRtfString = resources.GetString(Aoe.StringLookup.Get(13298));
            detailRichText2.SizeF = new System.Drawing.SizeF(132.6666F, 25F);
            // 
            // topMargin
            // 
            topMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { lblHeaderText, lblTitle, picLogo, lblAddresses });
            topMargin.HeightF = 114F;
            topMargin.Name = Aoe.StringLookup.Get(5822);
            topMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            topMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblHeaderText
            // 
            lblHeaderText.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(6066)), new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(5864), Aoe.StringLookup.Get(5891)) });
            lblHeaderText.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            lblHeaderText.ForeColor = System.Drawing.Color.SteelBlue;
            lblHeaderText.LocationFloat = new DevExpress.Utils.PointFloat(0F, 80.39586F);
            lblHeaderText.Name = Aoe.StringLookup.Get(6107);
            lblHeaderText.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblHeaderText.SizeF = new System.Drawing.SizeF(370.0556F, 15.20834F);
            lblHeaderText.StylePriority.UseFont = false;
            lblHeaderText.StylePriority.UseForeColor = false;
            lblHeaderText.StylePriority.UseTextAlignment = false;
            lblHeaderText.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblTitle
            // 
            lblTitle.BorderWidth = 0F;
            lblTitle.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 20F, DevExpress.Drawing.DXFontStyle.Bold);
            lblTitle.ForeColor = System.Drawing.Color.Black;
            lblTitle.LocationFloat = new DevExpress.Utils.PointFloat(421.5834F, 56.6042F);
            lblTitle.Name = Aoe.StringLookup.Get(13379);
            lblTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblTitle.SizeF = new System.Drawing.SizeF(374.4166F, 39F);
            lblTitle.StylePriority.UseBorderWidth = false;
            lblTitle.StylePriority.UseFont = false;
            lblTitle.StylePriority.UseForeColor = false;
            lblTitle.StylePriority.UseTextAlignment = false;
            lblTitle.Text = Aoe.StringLookup.Get(13398);
            lblTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // picLogo
            // 
            picLogo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            picLogo.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleLeft;
            picLogo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 30.39586F);
            picLogo.Name = Aoe.StringLookup.Get(6126);
            picLogo.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            picLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.Squeeze;
            picLogo.StylePriority.UseBorders = false;
            // 
            // lblAddresses
            // 
            lblAddresses.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(5864), Aoe.StringLookup.Get(5891)) });
            lblAddresses.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            lblAddresses.ForeColor = System.Drawing.Color.SteelBlue;
            lblAddresses.LocationFloat = new DevExpress.Utils.PointFloat(0F, 95.64581F);
            lblAddresses.Name = Aoe.StringLookup.Get(5941);
            lblAddresses.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblAddresses.SizeF = new System.Drawing.SizeF(370.0556F, 13.54166F);
            lblAddresses.StylePriority.UseFont = false;
            lblAddresses.StylePriority.UseForeColor = false;
            lblAddresses.StylePriority.UseTextAlignment = false;
            lblAddresses.Text = Aoe.StringLookup.Get(5960);
            lblAddresses.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // reportLogoParameter
            // 
            reportLogoParameter.Description = Aoe.StringLookup.Get(2347);
            reportLogoParameter.Name = Aoe.StringLookup.Get(2347);
            // 
            // bottomMargin
            // 
            bottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { pageInfoNumber, pageInfoDate, lblCopyright });
            bottomMargin.HeightF = 81F;
            bottomMargin.Name = Aoe.StringLookup.Get(6380);
            bottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            bottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageInfoNumber
            // 
            pageInfoNumber.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 8F);
            pageInfoNumber.LocationFloat = new DevExpress.Utils.PointFloat(526.6665F, 9.999974F);
            pageInfoNumber.Name = Aoe.StringLookup.Get(6459);
            pageInfoNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            pageInfoNumber.SizeF = new System.Drawing.SizeF(269.3334F, 18F);
            pageInfoNumber.StylePriority.UseFont = false;
            pageInfoNumber.StylePriority.UseTextAlignment = false;
            pageInfoNumber.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            pageInfoNumber.TextFormatString = Aoe.StringLookup.Get(6428);
            // 
            // pageInfoDate
            // 
            pageInfoDate.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 8F);
            pageInfoDate.LocationFloat = new DevExpress.Utils.PointFloat(280.9848F, 9.999974F);
            pageInfoDate.Name = Aoe.StringLookup.Get(6405);
            pageInfoDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            pageInfoDate.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            pageInfoDate.SizeF = new System.Drawing.SizeF(226.052F, 18F);
            pageInfoDate.StylePriority.UseFont = false;
            pageInfoDate.StylePriority.UseTextAlignment = false;
            pageInfoDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            pageInfoDate.TextFormatString = Aoe.StringLookup.Get(13429);
            // 
            // lblCopyright
            // 
            lblCopyright.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(6539)), new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(13502), Aoe.StringLookup.Get(6539)) });
            lblCopyright.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 8F);
            lblCopyright.ForeColor = System.Drawing.Color.Navy;
            lblCopyright.LocationFloat = new DevExpress.Utils.PointFloat(0F, 9.999974F);
            lblCopyright.Name = Aoe.StringLookup.Get(13525);
            lblCopyright.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblCopyright.SizeF = new System.Drawing.SizeF(275.9478F, 18F);
            lblCopyright.StylePriority.UseFont = false;
            lblCopyright.StylePriority.UseForeColor = false;
            lblCopyright.StylePriority.UseTextAlignment = false;
            lblCopyright.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // parameter4
            // 
            parameter4.Description = Aoe.StringLookup.Get(2380);
            parameter4.Name = Aoe.StringLookup.Get(2380);
            // 
            // parameter3
            // 
            parameter3.Description = Aoe.StringLookup.Get(2373);
            parameter3.Name = Aoe.StringLookup.Get(2373);
            // 
            // parameter2
            // 
            parameter2.Description = Aoe.StringLookup.Get(2362);
            parameter2.Name = Aoe.StringLookup.Get(2362);
            // 
            // calculatedField
            // 
            calculatedField.DataMember = Aoe.StringLookup.Get(8216);
            calculatedField.Expression = Aoe.StringLookup.Get(13544);
            calculatedField.Name = Aoe.StringLookup.Get(13661);
            // 
            // logoAlignmentParameter
            // 
            logoAlignmentParameter.Description = Aoe.StringLookup.Get(2387);
            logoAlignmentParameter.Name = Aoe.StringLookup.Get(2387);
            logoAlignmentParameter.ValueInfo = Aoe.StringLookup.Get(2899);
            logoAlignmentParameter.Visible = false;
            // 
            // pageHeader
            // 
            pageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { headerTable });
            pageHeader.HeightF = 22.45833F;
            pageHeader.Name = Aoe.StringLookup.Get(13682);
            // 
            // headerTable
            // 
            headerTable.BackColor = System.Drawing.Color.FromArgb(189, 217, 247);
            headerTable.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F);
            headerTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            headerTable.Name = Aoe.StringLookup.Get(7874);
            headerTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 2, 0, 0, 100F);
            headerTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { headerRow });
            headerTable.SizeF = new System.Drawing.SizeF(795.9998F, 22F);
            headerTable.StylePriority.UseBackColor = false;
            headerTable.StylePriority.UseFont = false;
            headerTable.StylePriority.UsePadding = false;
            headerTable.StylePriority.UseTextAlignment = false;
            headerTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // headerRow
            // 
            headerRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { headerCell1, headerCell2, headerCell3, headerCell4, headerCell5, headerCell6 });
            headerRow.Name = Aoe.StringLookup.Get(7891);
            headerRow.Weight = 11.5D;
            // 
            // headerCell1
            // 
            headerCell1.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            headerCell1.Multiline = true;
            headerCell1.Name = Aoe.StringLookup.Get(8026);
            headerCell1.StylePriority.UseFont = false;
            headerCell1.Text = Aoe.StringLookup.Get(13703);
            headerCell1.Weight = 1.0416666666666667D;
            // 
            // headerCell2
            // 
            headerCell2.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            headerCell2.Multiline = true;
            headerCell2.Name = Aoe.StringLookup.Get(8076);
            headerCell2.StylePriority.UseFont = false;
            headerCell2.Text = Aoe.StringLookup.Get(13722);
            headerCell2.Weight = 1.0416666666666667D;
            // 
            // headerCell3
            // 
            headerCell3.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            headerCell3.Multiline = true;
            headerCell3.Name = Aoe.StringLookup.Get(8144);
            headerCell3.StylePriority.UseFont = false;
            headerCell3.Text = Aoe.StringLookup.Get(13735);
            headerCell3.Weight = 1.0416666666666667D;
            // 
            // headerCell4
            // 
            headerCell4.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            headerCell4.Multiline = true;
            headerCell4.Name = Aoe.StringLookup.Get(11732);
            headerCell4.StylePriority.UseFont = false;
            headerCell4.Text = Aoe.StringLookup.Get(13752);
            headerCell4.Weight = 1.0416666666666667D;
            // 
            // headerCell5
            // 
            headerCell5.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            headerCell5.Multiline = true;
            headerCell5.Name = Aoe.StringLookup.Get(11759);
            headerCell5.StylePriority.UseFont = false;
            headerCell5.Text = Aoe.StringLookup.Get(13765);
            headerCell5.Weight = 1.0416666666666667D;
            // 
            // headerCell6
            // 
            headerCell6.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            headerCell6.Multiline = true;
            headerCell6.Name = Aoe.StringLookup.Get(11786);
            headerCell6.StylePriority.UseFont = false;
            headerCell6.Text = Aoe.StringLookup.Get(13776);
            headerCell6.Weight = 1.0416666666666667D;
            // 
            // objectDataSource
            // 
            objectDataSource.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Audit.ChangeEntryBaseDTO);
            objectDataSource.Name = Aoe.StringLookup.Get(10978);
            // 
            // Report
            // 
            base.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { detail, topMargin, bottomMargin, pageHeader });
            base.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] { calculatedField });
            base.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource });
            base.DataSource = objectDataSource;
            base.Margins = new DevExpress.Drawing.DXMargins(25F, 29F, 114F, 81F);
            base.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] { reportLogoParameter, parameter3, parameter2, parameter4, logoAlignmentParameter });
            base.Version = Aoe.StringLookup.Get(10363);
            ((System.ComponentModel.ISupportInitialize)detailTable).EndInit();
            ((System.ComponentModel.ISupportInitialize)detailRichText1).EndInit();
            ((System.ComponentModel.ISupportInitialize)detailRichText2).EndInit();
            ((System.ComponentModel.ISupportInitialize)headerTable).EndInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

#endregion

    }
}
