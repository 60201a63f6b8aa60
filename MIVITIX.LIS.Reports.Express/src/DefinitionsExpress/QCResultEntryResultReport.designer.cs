namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    partial class QCResultEntryResultReport
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ResultDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMarginBand = new DevExpress.XtraReports.UI.TopMarginBand();
            this.xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.ClientAddressInfoLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.ClientContactDetailsLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.ClientEmailAddressLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.BottomMarginBand = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ReportPageNumberLabel = new DevExpress.XtraReports.UI.XRPageInfo();
            this.ReportGenerateDateLabel = new DevExpress.XtraReports.UI.XRPageInfo();
            this.ResultReportTable = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.TestUnitNameTableCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.HLMicrobiologyTableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            this.HLMicrobiologyTableCell14 = new DevExpress.XtraReports.UI.XRTableCell();
            this.HLMicrobiologyTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.HLMicrobiologyTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.HLMicrobiologyTableCell16 = new DevExpress.XtraReports.UI.XRTableCell();
            this.DisplayResultTableCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.LoggedOnTableCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.SpecimenResultDetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ResultBand = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.TableHeaderRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.TableHeaderCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.TableHeaderCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.TableHeaderCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.TableHeaderCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.TableHeaderCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.TableHeaderCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.TableHeaderCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.MicroTableHeaderLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.ReportGenerateDateTextBox = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportPageNumberTextBox = new DevExpress.XtraReports.UI.XRLabel();
            this.ClientContactDetailsTextBox = new DevExpress.XtraReports.UI.XRLabel();
            this.ClientAddressInfoTextBox = new DevExpress.XtraReports.UI.XRLabel();
            this.ClientEmailAddressTextBox = new DevExpress.XtraReports.UI.XRLabel();
            this.HeaderColumnTwoTextBox = new DevExpress.XtraReports.UI.XRLabel();
            this.HeaderColumnOneTextBox = new DevExpress.XtraReports.UI.XRLabel();
            this.DetailReport1 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.SpecimenResultDetailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.ResultDetailTable = new DevExpress.XtraReports.UI.XRTable();
            this.ResultDetailRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.ParameterValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.DevValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.CodeValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.NormalRangeValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.ResultValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.LQValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.UnitsValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.LoggedOnValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.SpecimenResultGroupHeaderBand = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.objectDataSourceSpecimenResultDetail = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.LogonClientLabelBind = new DevExpress.XtraReports.Parameters.Parameter();
            this.LogoLocationParam = new DevExpress.XtraReports.Parameters.Parameter();
            this.AddressLocationParam = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncludeBranchParam = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.ResultReportTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResultDetailTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSourceSpecimenResultDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // ResultDetailBand
            // 
            this.ResultDetailBand.HeightF = 19.79167F;
            this.ResultDetailBand.Name = "ResultDetailBand";
            this.ResultDetailBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.ResultDetailBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMarginBand
            // 
            this.TopMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPictureBox1,
            this.ClientAddressInfoLabel,
            this.ClientContactDetailsLabel,
            this.ClientEmailAddressLabel});
            this.TopMarginBand.Name = "TopMarginBand";
            this.TopMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPictureBox1
            // 
            this.xrPictureBox1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrPictureBox1.Name = "xrPictureBox1";
            this.xrPictureBox1.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            this.xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox1.StylePriority.UseBorders = false;
            // 
            // ClientAddressInfoLabel
            // 
            this.ClientAddressInfoLabel.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.ClientAddressInfoLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.ClientAddressInfoLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 60.625F);
            this.ClientAddressInfoLabel.Name = "ClientAddressInfoLabel";
            this.ClientAddressInfoLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ClientAddressInfoLabel.SizeF = new System.Drawing.SizeF(347.3056F, 15.20834F);
            this.ClientAddressInfoLabel.StylePriority.UseFont = false;
            this.ClientAddressInfoLabel.StylePriority.UseForeColor = false;
            this.ClientAddressInfoLabel.StylePriority.UseTextAlignment = false;
            this.ClientAddressInfoLabel.Text = "{{Practice address}}";
            this.ClientAddressInfoLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // ClientContactDetailsLabel
            // 
            this.ClientContactDetailsLabel.Font = new DevExpress.Drawing.DXFont("Arial", 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.ClientContactDetailsLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.ClientContactDetailsLabel.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75.83334F);
            this.ClientContactDetailsLabel.Name = "ClientContactDetailsLabel";
            this.ClientContactDetailsLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ClientContactDetailsLabel.SizeF = new System.Drawing.SizeF(347.3056F, 13.54166F);
            this.ClientContactDetailsLabel.StylePriority.UseFont = false;
            this.ClientContactDetailsLabel.StylePriority.UseForeColor = false;
            this.ClientContactDetailsLabel.StylePriority.UseTextAlignment = false;
            this.ClientContactDetailsLabel.Text = "{{clientContactInformation}}";
            this.ClientContactDetailsLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // ClientEmailAddressLabel
            // 
            this.ClientEmailAddressLabel.BorderWidth = 0F;
            this.ClientEmailAddressLabel.Font = new DevExpress.Drawing.DXFont("Arial", 24F, DevExpress.Drawing.DXFontStyle.Bold);
            this.ClientEmailAddressLabel.LocationFloat = new DevExpress.Utils.PointFloat(463.8056F, 20.625F);
            this.ClientEmailAddressLabel.Name = "ClientEmailAddressLabel";
            this.ClientEmailAddressLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ClientEmailAddressLabel.SizeF = new System.Drawing.SizeF(311.1944F, 68.75F);
            this.ClientEmailAddressLabel.StylePriority.UseBorderWidth = false;
            this.ClientEmailAddressLabel.StylePriority.UseFont = false;
            this.ClientEmailAddressLabel.StylePriority.UseTextAlignment = false;
            this.ClientEmailAddressLabel.Text = "{{clientEmailAddress}}";
            this.ClientEmailAddressLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // BottomMarginBand
            // 
            this.BottomMarginBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.ReportPageNumberLabel,
            this.ReportGenerateDateLabel});
            this.BottomMarginBand.Name = "BottomMarginBand";
            this.BottomMarginBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMarginBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ReportPageNumberLabel
            // 
            this.ReportPageNumberLabel.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.ReportPageNumberLabel.LocationFloat = new DevExpress.Utils.PointFloat(6.5F, 38.5F);
            this.ReportPageNumberLabel.Name = "ReportPageNumberLabel";
            this.ReportPageNumberLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ReportPageNumberLabel.PageInfo = DevExpress.XtraPrinting.PageInfo.NumberOfTotal;
            this.ReportPageNumberLabel.SizeF = new System.Drawing.SizeF(313F, 23F);
            this.ReportPageNumberLabel.StylePriority.UseFont = false;
            // 
            // ReportGenerateDateLabel
            // 
            this.ReportGenerateDateLabel.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            this.ReportGenerateDateLabel.LocationFloat = new DevExpress.Utils.PointFloat(462.0002F, 38.50002F);
            this.ReportGenerateDateLabel.Name = "ReportGenerateDateLabel";
            this.ReportGenerateDateLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ReportGenerateDateLabel.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.ReportGenerateDateLabel.SizeF = new System.Drawing.SizeF(313F, 23F);
            this.ReportGenerateDateLabel.StylePriority.UseFont = false;
            this.ReportGenerateDateLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.ReportGenerateDateLabel.TextFormatString = "Date Generated: {0:f}";
            // 
            // ResultReportTable
            // 
            this.ResultReportTable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.ResultReportTable.BorderColor = System.Drawing.Color.Silver;
            this.ResultReportTable.Borders = ((DevExpress.XtraPrinting.BorderSide)(DevExpress.XtraPrinting.BorderSide.None));
            this.ResultReportTable.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.ResultReportTable.LocationFloat = new DevExpress.Utils.PointFloat(0.00111262F, 9.99999F);
            this.ResultReportTable.Name = "ResultReportTable";
            this.ResultReportTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow3});
            this.ResultReportTable.SizeF = new System.Drawing.SizeF(774.999F, 21.04165F);
            this.ResultReportTable.StylePriority.UseBackColor = false;
            this.ResultReportTable.StylePriority.UseBorderColor = false;
            this.ResultReportTable.StylePriority.UseBorders = false;
            this.ResultReportTable.StylePriority.UseFont = false;
            this.ResultReportTable.StylePriority.UseTextAlignment = false;
            this.ResultReportTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.TestUnitNameTableCell,
            this.HLMicrobiologyTableCell13,
            this.HLMicrobiologyTableCell14,
            this.HLMicrobiologyTableCell6,
            this.HLMicrobiologyTableCell8,
            this.HLMicrobiologyTableCell16,
            this.DisplayResultTableCell,
            this.LoggedOnTableCell});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1D;
            // 
            // TestUnitNameTableCell
            // 
            this.TestUnitNameTableCell.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.TestUnitNameTableCell.Name = "TestUnitNameTableCell";
            this.TestUnitNameTableCell.StylePriority.UseFont = false;
            this.TestUnitNameTableCell.StylePriority.UseTextAlignment = false;
            this.TestUnitNameTableCell.Text = "Parameter";
            this.TestUnitNameTableCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.TestUnitNameTableCell.Weight = 0.6268043788733163D;
            // 
            // HLMicrobiologyTableCell13
            // 
            this.HLMicrobiologyTableCell13.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.HLMicrobiologyTableCell13.Name = "HLMicrobiologyTableCell13";
            this.HLMicrobiologyTableCell13.StylePriority.UseFont = false;
            this.HLMicrobiologyTableCell13.StylePriority.UseTextAlignment = false;
            this.HLMicrobiologyTableCell13.Text = "Dev";
            this.HLMicrobiologyTableCell13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.HLMicrobiologyTableCell13.Weight = 0.4496394763165248D;
            // 
            // HLMicrobiologyTableCell14
            // 
            this.HLMicrobiologyTableCell14.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.HLMicrobiologyTableCell14.Name = "HLMicrobiologyTableCell14";
            this.HLMicrobiologyTableCell14.StylePriority.UseFont = false;
            this.HLMicrobiologyTableCell14.StylePriority.UseTextAlignment = false;
            this.HLMicrobiologyTableCell14.Text = "Code";
            this.HLMicrobiologyTableCell14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.HLMicrobiologyTableCell14.Weight = 0.20915356400992208D;
            // 
            // HLMicrobiologyTableCell6
            // 
            this.HLMicrobiologyTableCell6.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.HLMicrobiologyTableCell6.Multiline = true;
            this.HLMicrobiologyTableCell6.Name = "HLMicrobiologyTableCell6";
            this.HLMicrobiologyTableCell6.StylePriority.UseFont = false;
            this.HLMicrobiologyTableCell6.StylePriority.UseTextAlignment = false;
            this.HLMicrobiologyTableCell6.Text = "Normal Range";
            this.HLMicrobiologyTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.HLMicrobiologyTableCell6.Weight = 0.27333491807929133D;
            // 
            // HLMicrobiologyTableCell8
            // 
            this.HLMicrobiologyTableCell8.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.HLMicrobiologyTableCell8.Name = "HLMicrobiologyTableCell8";
            this.HLMicrobiologyTableCell8.StylePriority.UseFont = false;
            this.HLMicrobiologyTableCell8.Text = "Result";
            this.HLMicrobiologyTableCell8.Weight = 0.4254878019187954D;
            // 
            // HLMicrobiologyTableCell16
            // 
            this.HLMicrobiologyTableCell16.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.HLMicrobiologyTableCell16.Name = "HLMicrobiologyTableCell16";
            this.HLMicrobiologyTableCell16.StylePriority.UseFont = false;
            this.HLMicrobiologyTableCell16.Text = "LQ";
            this.HLMicrobiologyTableCell16.Weight = 0.196988827236877D;
            // 
            // DisplayResultTableCell
            // 
            this.DisplayResultTableCell.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.DisplayResultTableCell.Name = "DisplayResultTableCell";
            this.DisplayResultTableCell.StylePriority.UseFont = false;
            this.DisplayResultTableCell.Text = "Units";
            this.DisplayResultTableCell.Weight = 0.3831112520505901D;
            // 
            // LoggedOnTableCell
            // 
            this.LoggedOnTableCell.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.LoggedOnTableCell.Multiline = true;
            this.LoggedOnTableCell.Name = "LoggedOnTableCell";
            this.LoggedOnTableCell.StylePriority.UseFont = false;
            this.LoggedOnTableCell.Text = "Logged On";
            this.LoggedOnTableCell.Weight = 0.43547507318941353D;
            // 
            // SpecimenResultDetailReport
            // 
            this.SpecimenResultDetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ResultBand,
            this.DetailReport1});
            this.SpecimenResultDetailReport.DataSource = this.objectDataSourceSpecimenResultDetail;
            this.SpecimenResultDetailReport.Level = 0;
            this.SpecimenResultDetailReport.Name = "SpecimenResultDetailReport";
            this.SpecimenResultDetailReport.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
            // 
            // ResultBand
            // 
            this.ResultBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable1,
            this.xrTable2});
            this.ResultBand.HeightF = 45.83335F;
            this.ResultBand.Name = "ResultBand";
            // 
            // xrTable1
            // 
            this.xrTable1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.xrTable1.BorderColor = System.Drawing.Color.Silver;
            this.xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable1.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0.00111262F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.TableHeaderRow});
            this.xrTable1.SizeF = new System.Drawing.SizeF(775.0001F, 21.04165F);
            this.xrTable1.StylePriority.UseBackColor = false;
            this.xrTable1.StylePriority.UseBorderColor = false;
            this.xrTable1.StylePriority.UseBorders = false;
            this.xrTable1.StylePriority.UseFont = false;
            this.xrTable1.StylePriority.UseTextAlignment = false;
            this.xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // TableHeaderRow
            // 
            this.TableHeaderRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.TableHeaderCell1,
            this.TableHeaderCell2,
            this.TableHeaderCell3,
            this.TableHeaderCell4,
            this.TableHeaderCell5,
            this.TableHeaderCell6,
            this.TableHeaderCell7});
            this.TableHeaderRow.Name = "TableHeaderRow";
            this.TableHeaderRow.Weight = 1D;
            // 
            // TableHeaderCell1
            // 
            this.TableHeaderCell1.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.TableHeaderCell1.Name = "TableHeaderCell1";
            this.TableHeaderCell1.StylePriority.UseFont = false;
            this.TableHeaderCell1.StylePriority.UseTextAlignment = false;
            this.TableHeaderCell1.Text = "Column 1";
            this.TableHeaderCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.TableHeaderCell1.Weight = 0.3870966859236661D;
            // 
            // TableHeaderCell2
            // 
            this.TableHeaderCell2.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.TableHeaderCell2.Name = "TableHeaderCell2";
            this.TableHeaderCell2.StylePriority.UseFont = false;
            this.TableHeaderCell2.StylePriority.UseTextAlignment = false;
            this.TableHeaderCell2.Text = "Column 2";
            this.TableHeaderCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.TableHeaderCell2.Weight = 0.3870967807498985D;
            // 
            // TableHeaderCell3
            // 
            this.TableHeaderCell3.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.TableHeaderCell3.Name = "TableHeaderCell3";
            this.TableHeaderCell3.StylePriority.UseFont = false;
            this.TableHeaderCell3.StylePriority.UseTextAlignment = false;
            this.TableHeaderCell3.Text = "Column 3";
            this.TableHeaderCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.TableHeaderCell3.Weight = 0.38709668864886276D;
            // 
            // TableHeaderCell4
            // 
            this.TableHeaderCell4.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.TableHeaderCell4.Name = "TableHeaderCell4";
            this.TableHeaderCell4.StylePriority.UseFont = false;
            this.TableHeaderCell4.StylePriority.UseTextAlignment = false;
            this.TableHeaderCell4.Text = "Column 4";
            this.TableHeaderCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.TableHeaderCell4.Weight = 0.38709668943704634D;
            // 
            // TableHeaderCell5
            // 
            this.TableHeaderCell5.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.TableHeaderCell5.Multiline = true;
            this.TableHeaderCell5.Name = "TableHeaderCell5";
            this.TableHeaderCell5.StylePriority.UseFont = false;
            this.TableHeaderCell5.StylePriority.UseTextAlignment = false;
            this.TableHeaderCell5.Text = "Column 5";
            this.TableHeaderCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.TableHeaderCell5.Weight = 0.3870966965390229D;
            // 
            // TableHeaderCell6
            // 
            this.TableHeaderCell6.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.TableHeaderCell6.Name = "TableHeaderCell6";
            this.TableHeaderCell6.StylePriority.UseFont = false;
            this.TableHeaderCell6.Text = "Column 6";
            this.TableHeaderCell6.Weight = 0.6290321420359724D;
            // 
            // TableHeaderCell7
            // 
            this.TableHeaderCell7.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.TableHeaderCell7.Name = "TableHeaderCell7";
            this.TableHeaderCell7.StylePriority.UseFont = false;
            this.TableHeaderCell7.Text = "Column 7";
            this.TableHeaderCell7.Weight = 0.4354838949258195D;
            // 
            // xrTable2
            // 
            this.xrTable2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTable2.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0.00111262F, 24.30556F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2});
            this.xrTable2.SizeF = new System.Drawing.SizeF(774.9995F, 21.52779F);
            this.xrTable2.StylePriority.UseBorders = false;
            this.xrTable2.StylePriority.UseFont = false;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.MicroTableHeaderLabel});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;
            // 
            // MicroTableHeaderLabel
            // 
            this.MicroTableHeaderLabel.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.ReportGenerateDateTextBox,
            this.ReportPageNumberTextBox,
            this.ClientContactDetailsTextBox,
            this.ClientAddressInfoTextBox,
            this.ClientEmailAddressTextBox,
            this.HeaderColumnTwoTextBox,
            this.HeaderColumnOneTextBox});
            this.MicroTableHeaderLabel.Name = "MicroTableHeaderLabel";
            this.MicroTableHeaderLabel.Text = "MicroTableHeaderLabel";
            this.MicroTableHeaderLabel.Weight = 1D;
            // 
            // ReportGenerateDateTextBox
            // 
            this.ReportGenerateDateTextBox.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ReportGenerateDateText]")});
            this.ReportGenerateDateTextBox.LocationFloat = new DevExpress.Utils.PointFloat(662.4998F, 0F);
            this.ReportGenerateDateTextBox.Name = "ReportGenerateDateTextBox";
            this.ReportGenerateDateTextBox.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ReportGenerateDateTextBox.SizeF = new System.Drawing.SizeF(112.4997F, 23F);
            this.ReportGenerateDateTextBox.Text = "ReportGenerateDateTextBox";
            // 
            // ReportPageNumberTextBox
            // 
            this.ReportPageNumberTextBox.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ReportPageNumberText]")});
            this.ReportPageNumberTextBox.LocationFloat = new DevExpress.Utils.PointFloat(499.9998F, 0F);
            this.ReportPageNumberTextBox.Name = "ReportPageNumberTextBox";
            this.ReportPageNumberTextBox.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ReportPageNumberTextBox.SizeF = new System.Drawing.SizeF(162.5F, 23F);
            this.ReportPageNumberTextBox.Text = "ReportPageNumberTextBox";
            // 
            // ClientContactDetailsTextBox
            // 
            this.ClientContactDetailsTextBox.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[clientContactInformationHeaderText]")});
            this.ClientContactDetailsTextBox.LocationFloat = new DevExpress.Utils.PointFloat(399.9998F, 0F);
            this.ClientContactDetailsTextBox.Name = "ClientContactDetailsTextBox";
            this.ClientContactDetailsTextBox.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ClientContactDetailsTextBox.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.ClientContactDetailsTextBox.Text = "ClientContactDetailsTextBox";
            // 
            // ClientAddressInfoTextBox
            // 
            this.ClientAddressInfoTextBox.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[clientAddressInformationHeaderText]")});
            this.ClientAddressInfoTextBox.LocationFloat = new DevExpress.Utils.PointFloat(199.9998F, 0F);
            this.ClientAddressInfoTextBox.Name = "ClientAddressInfoTextBox";
            this.ClientAddressInfoTextBox.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ClientAddressInfoTextBox.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.ClientAddressInfoTextBox.Text = "ClientAddressInfoTextBox";
            // 
            // ClientEmailAddressTextBox
            // 
            this.ClientEmailAddressTextBox.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ClientEmailAddressHeaderText]")});
            this.ClientEmailAddressTextBox.LocationFloat = new DevExpress.Utils.PointFloat(299.9998F, 0F);
            this.ClientEmailAddressTextBox.Name = "ClientEmailAddressTextBox";
            this.ClientEmailAddressTextBox.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.ClientEmailAddressTextBox.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.ClientEmailAddressTextBox.Text = "ClientEmailAddressTextBox";
            // 
            // HeaderColumnTwoTextBox
            // 
            this.HeaderColumnTwoTextBox.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[HeaderColumnTwoText]")});
            this.HeaderColumnTwoTextBox.LocationFloat = new DevExpress.Utils.PointFloat(99.99979F, 0F);
            this.HeaderColumnTwoTextBox.Name = "HeaderColumnTwoTextBox";
            this.HeaderColumnTwoTextBox.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.HeaderColumnTwoTextBox.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.HeaderColumnTwoTextBox.Text = "HeaderColumnTwoTextBox";
            // 
            // HeaderColumnOneTextBox
            // 
            this.HeaderColumnOneTextBox.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[HeaderColumnOneText]")});
            this.HeaderColumnOneTextBox.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.HeaderColumnOneTextBox.Name = "HeaderColumnOneTextBox";
            this.HeaderColumnOneTextBox.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.HeaderColumnOneTextBox.SizeF = new System.Drawing.SizeF(99.99985F, 23F);
            this.HeaderColumnOneTextBox.Text = "HeaderColumnOneTextBox";
            // 
            // DetailReport1
            // 
            this.DetailReport1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.SpecimenResultDetailBand,
            this.SpecimenResultGroupHeaderBand});
            this.DetailReport1.DataMember = "CurrentSpecimenResult";
            this.DetailReport1.DataSource = this.objectDataSourceSpecimenResultDetail;
            this.DetailReport1.Level = 0;
            this.DetailReport1.Name = "DetailReport1";
            this.DetailReport1.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
            // 
            // SpecimenResultDetailBand
            // 
            this.SpecimenResultDetailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.ResultDetailTable});
            this.SpecimenResultDetailBand.HeightF = 18.12499F;
            this.SpecimenResultDetailBand.Name = "SpecimenResultDetailBand";
            // 
            // ResultDetailTable
            // 
            this.ResultDetailTable.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.ResultDetailTable.Font = new DevExpress.Drawing.DXFont("Arial", 10F);
            this.ResultDetailTable.LocationFloat = new DevExpress.Utils.PointFloat(0.0006092919F, 0F);
            this.ResultDetailTable.Name = "ResultDetailTable";
            this.ResultDetailTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.ResultDetailRow});
            this.ResultDetailTable.SizeF = new System.Drawing.SizeF(775.0004F, 18.12499F);
            this.ResultDetailTable.StylePriority.UseBorders = false;
            this.ResultDetailTable.StylePriority.UseFont = false;
            this.ResultDetailTable.StylePriority.UseTextAlignment = false;
            this.ResultDetailTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // ResultDetailRow
            // 
            this.ResultDetailRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.ParameterValueCell,
            this.DevValueCell,
            this.CodeValueCell,
            this.NormalRangeValueCell,
            this.ResultValueCell,
            this.LQValueCell,
            this.UnitsValueCell,
            this.LoggedOnValueCell});
            this.ResultDetailRow.Name = "ResultDetailRow";
            this.ResultDetailRow.Weight = 1D;
            // 
            // ParameterValueCell
            // 
            this.ParameterValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Parameter]")});
            this.ParameterValueCell.Multiline = true;
            this.ParameterValueCell.Name = "ParameterValueCell";
            this.ParameterValueCell.StylePriority.UseTextAlignment = false;
            this.ParameterValueCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.ParameterValueCell.Weight = 0.6268045124516146D;
            // 
            // DevValueCell
            // 
            this.DevValueCell.CanShrink = true;
            this.DevValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Dev]")});
            this.DevValueCell.Multiline = true;
            this.DevValueCell.Name = "DevValueCell";
            this.DevValueCell.StylePriority.UseTextAlignment = false;
            this.DevValueCell.Text = "Dev";
            this.DevValueCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.DevValueCell.Weight = 0.4496393580145943D;
            // 
            // CodeValueCell
            // 
            this.CodeValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Code]")});
            this.CodeValueCell.Name = "CodeValueCell";
            this.CodeValueCell.StylePriority.UseTextAlignment = false;
            this.CodeValueCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.CodeValueCell.Weight = 0.20915331705534443D;
            // 
            // NormalRangeValueCell
            // 
            this.NormalRangeValueCell.CanShrink = true;
            this.NormalRangeValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[NormalRange]")});
            this.NormalRangeValueCell.Multiline = true;
            this.NormalRangeValueCell.Name = "NormalRangeValueCell";
            this.NormalRangeValueCell.StylePriority.UseTextAlignment = false;
            this.NormalRangeValueCell.Text = "Normal Range";
            this.NormalRangeValueCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.NormalRangeValueCell.Weight = 0.27333491102968704D;
            // 
            // ResultValueCell
            // 
            this.ResultValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Result]")});
            this.ResultValueCell.Name = "ResultValueCell";
            this.ResultValueCell.Text = "Result";
            this.ResultValueCell.Weight = 0.42548981272609043D;
            // 
            // LQValueCell
            // 
            this.LQValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LQ]")});
            this.LQValueCell.Name = "LQValueCell";
            this.LQValueCell.Weight = 0.19698906946806177D;
            // 
            // UnitsValueCell
            // 
            this.UnitsValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Units]")});
            this.UnitsValueCell.Name = "UnitsValueCell";
            this.UnitsValueCell.Text = "Units";
            this.UnitsValueCell.Weight = 0.38311196554589194D;
            // 
            // LoggedOnValueCell
            // 
            this.LoggedOnValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LoggedOn]")});
            this.LoggedOnValueCell.Name = "LoggedOnValueCell";
            this.LoggedOnValueCell.TextFormatString = "{0:g}";
            this.LoggedOnValueCell.Weight = 0.43547797095013896D;
            // 
            // SpecimenResultGroupHeaderBand
            // 
            this.SpecimenResultGroupHeaderBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.ResultReportTable});
            this.SpecimenResultGroupHeaderBand.HeightF = 31.04164F;
            this.SpecimenResultGroupHeaderBand.Name = "SpecimenResultGroupHeaderBand";
            // 
            // objectDataSourceSpecimenResultDetail
            // 
            this.objectDataSourceSpecimenResultDetail.DataSource = typeof(MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.QCReports.QCResultEntryResultReportVM);
            this.objectDataSourceSpecimenResultDetail.Name = "objectDataSourceSpecimenResultDetail";
            // 
            // LogonClientLabelBind
            // 
            this.LogonClientLabelBind.Description = "Parameter";
            this.LogonClientLabelBind.Name = "LogonClientLabelBind";
            // 
            // LogoLocationParam
            // 
            this.LogoLocationParam.Description = "Parameter";
            this.LogoLocationParam.Name = "LogoLocationParam";
            // 
            // AddressLocationParam
            // 
            this.AddressLocationParam.Description = "Parameter";
            this.AddressLocationParam.Name = "AddressLocationParam";
            // 
            // IncludeBranchParam
            // 
            this.IncludeBranchParam.Description = "Parameter";
            this.IncludeBranchParam.Name = "IncludeBranchParam";
            // 
            // QCResultEntryResultReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ResultDetailBand,
            this.TopMarginBand,
            this.BottomMarginBand,
            this.SpecimenResultDetailReport});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSourceSpecimenResultDetail});
            this.DataSource = this.objectDataSourceSpecimenResultDetail;
            this.Margins = new DevExpress.Drawing.DXMargins(36F, 37F, 100F, 100F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.LogonClientLabelBind,
            this.LogoLocationParam,
            this.AddressLocationParam,
            this.IncludeBranchParam});
            this.Version = "21.2";
            ((System.ComponentModel.ISupportInitialize)(this.ResultReportTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResultDetailTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSourceSpecimenResultDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        #region Miscellaneous

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
            this.xrPictureBox1.Image = (System.Drawing.Image)image;
        }
        private DevExpress.XtraReports.UI.DetailBand ResultDetailBand;
        private DevExpress.XtraReports.UI.TopMarginBand TopMarginBand;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;
        private DevExpress.XtraReports.UI.XRLabel ClientAddressInfoLabel;
        private DevExpress.XtraReports.UI.XRLabel ClientContactDetailsLabel;
        private DevExpress.XtraReports.UI.XRLabel ClientEmailAddressLabel;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMarginBand;
        private DevExpress.XtraReports.UI.XRTable ResultReportTable;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell TestUnitNameTableCell;
        private DevExpress.XtraReports.UI.XRTableCell HLMicrobiologyTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell HLMicrobiologyTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell HLMicrobiologyTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell HLMicrobiologyTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell HLMicrobiologyTableCell16;
        private DevExpress.XtraReports.UI.XRTableCell DisplayResultTableCell;
        private DevExpress.XtraReports.UI.XRTableCell LoggedOnTableCell;
        private DevExpress.XtraReports.UI.DetailReportBand SpecimenResultDetailReport;
        private DevExpress.XtraReports.UI.DetailBand ResultBand;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSourceSpecimenResultDetail;
        private DevExpress.XtraReports.UI.XRPageInfo ReportPageNumberLabel;
        private DevExpress.XtraReports.UI.XRPageInfo ReportGenerateDateLabel;
        private DevExpress.XtraReports.Parameters.Parameter LogonClientLabelBind;
        private DevExpress.XtraReports.Parameters.Parameter LogoLocationParam;
        private DevExpress.XtraReports.Parameters.Parameter AddressLocationParam;
        private DevExpress.XtraReports.Parameters.Parameter IncludeBranchParam;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow TableHeaderRow;
        private DevExpress.XtraReports.UI.XRTableCell TableHeaderCell1;
        private DevExpress.XtraReports.UI.XRTableCell TableHeaderCell2;
        private DevExpress.XtraReports.UI.XRTableCell TableHeaderCell3;
        private DevExpress.XtraReports.UI.XRTableCell TableHeaderCell4;
        private DevExpress.XtraReports.UI.XRTableCell TableHeaderCell5;
        private DevExpress.XtraReports.UI.XRTableCell TableHeaderCell6;
        private DevExpress.XtraReports.UI.XRTableCell TableHeaderCell7;
        private DevExpress.XtraReports.UI.XRLabel ReportGenerateDateTextBox;
        private DevExpress.XtraReports.UI.XRLabel ReportPageNumberTextBox;
        private DevExpress.XtraReports.UI.XRLabel ClientContactDetailsTextBox;
        private DevExpress.XtraReports.UI.XRLabel ClientAddressInfoTextBox;
        private DevExpress.XtraReports.UI.XRLabel ClientEmailAddressTextBox;
        private DevExpress.XtraReports.UI.XRLabel HeaderColumnTwoTextBox;
        private DevExpress.XtraReports.UI.XRLabel HeaderColumnOneTextBox;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell MicroTableHeaderLabel;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.DetailBand SpecimenResultDetailBand;
        private DevExpress.XtraReports.UI.GroupHeaderBand SpecimenResultGroupHeaderBand;
        private DevExpress.XtraReports.UI.XRTable ResultDetailTable;
        private DevExpress.XtraReports.UI.XRTableRow ResultDetailRow;
        private DevExpress.XtraReports.UI.XRTableCell ParameterValueCell;
        private DevExpress.XtraReports.UI.XRTableCell DevValueCell;
        private DevExpress.XtraReports.UI.XRTableCell CodeValueCell;
        private DevExpress.XtraReports.UI.XRTableCell NormalRangeValueCell;
        private DevExpress.XtraReports.UI.XRTableCell ResultValueCell;
        private DevExpress.XtraReports.UI.XRTableCell LQValueCell;
        private DevExpress.XtraReports.UI.XRTableCell UnitsValueCell;
        private DevExpress.XtraReports.UI.XRTableCell LoggedOnValueCell;
    }
}
