/*
 * Lays out a DevExpress report of organism incidence per department, using a
 * BacterieIncidenceOrganismDTO object data source. InitializeComponent builds every band, control,
 * style and parameter, and the constructor only calls it. Data rows pass through three Department
 * group headers and then into a nested detail report, which prints one table row per organism
 * entry. All header texts are fixed strings, and only the three detail cells are bound to data
 * fields.
 */
using MIVITIX.Core.DataTransferObjects.Reports.Epidemiology;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology
{
    /// <summary>
    /// Report bound to BacterieIncidenceOrganismDTO. Three group headers all group on Department,
    /// and the level-2 header breaks the page before each department. The organism rows print from
    /// the nested BacterieIncidenceGroupOrganismDetails list, and nothing prints when the data
    /// source is empty.
    /// </summary>
    public class BacterialIncidenceByOrganism : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Owns objectDataSource1, so disposing the report also disposes the data source.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        /// <summary>
        /// Has zero height, so the main detail band adds no space, and the visible rows come from
        /// ResultDetailreport.
        /// </summary>
        private DetailBand Detail;
        /// <summary>
        /// The level-0 Department header holds the column titles and repeats on each page, so a
        /// list that runs onto a new page keeps its headings.
        /// </summary>
        private GroupHeaderBand HeaderTestGroup;
        private XRTable TestNameTitleTable;
        private XRTableRow HeaderTestRow;
        private XRTableCell headerTestCodeCell;
        private XRTableCell headerPatientNameCell;
        private XRTableCell headerRejectionReasonCell;
        /// <summary>
        /// Its cell weights match the title table's, so the columns line up across both 797-wide
        /// tables: 2.706 of a total 5.682 gives the organism column about 379.5.
        /// </summary>
        private XRTable TestNameTable;
        private XRTableRow TestNameRow;
        /// <summary>
        /// Bound to Organism, while patientNameCell and rejectionReasonCell are bound to Number and
        /// PercentageIncidence.
        /// </summary>
        private XRTableCell testCodeCell;
        private XRTableCell patientNameCell;
        private XRTableCell rejectionReasonCell;
        /// <summary>
        /// Has zero height and no controls, so nothing prints after a group.
        /// </summary>
        private GroupFooterBand GroupFooter1;
        private GroupHeaderBand GroupHeader1;
        private XRLabel laboratoryNameCell;
        private XRLabel titleCell;
        private XRLabel testGroupCell;
        private XRLabel siteCell;
        /// <summary>
        /// Hidden int parameter that defaults to 0 and is never shown to the user.
        /// </summary>
        private Parameter siteIdParameter;
        private ObjectDataSource objectDataSource1;
        private GroupHeaderBand GroupHeader2;
        private XRLabel cellSiteName;
        private XRControlStyle Background;
        /// <summary>
        /// Level-0 detail report band, printed once per department row, with even rows shaded by
        /// the Background style.
        /// </summary>
        private DetailReportBand ResultDetailreport;
        private DetailBand ResultDetail;

        public BacterialIncidenceByOrganism()
        {
            // Must run before the report is used, because every band and control is created there.
            InitializeComponent();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on an explicit Dispose, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TestNameTable = new DevExpress.XtraReports.UI.XRTable();
            this.TestNameRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.testCodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.patientNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.rejectionReasonCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.HeaderTestGroup = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.TestNameTitleTable = new DevExpress.XtraReports.UI.XRTable();
            this.HeaderTestRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.headerTestCodeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerPatientNameCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerRejectionReasonCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.laboratoryNameCell = new DevExpress.XtraReports.UI.XRLabel();
            this.titleCell = new DevExpress.XtraReports.UI.XRLabel();
            this.testGroupCell = new DevExpress.XtraReports.UI.XRLabel();
            this.siteCell = new DevExpress.XtraReports.UI.XRLabel();
            this.siteIdParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.cellSiteName = new DevExpress.XtraReports.UI.XRLabel();
            this.ResultDetailreport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.ResultDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.Background = new DevExpress.XtraReports.UI.XRControlStyle();
            ((System.ComponentModel.ISupportInitialize)(this.TestNameTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TestNameTitleTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 58.33333F;
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 58.58339F;
            this.BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            this.Detail.HeightF = 0F;
            this.Detail.Name = "Detail";
            // 
            // TestNameTable
            // 
            this.TestNameTable.BackColor = System.Drawing.Color.Transparent;
            this.TestNameTable.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8F);
            this.TestNameTable.LocationFloat = new DevExpress.Utils.PointFloat(2.384186E-05F, 0F);
            this.TestNameTable.Name = "TestNameTable";
            this.TestNameTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.TestNameRow});
            this.TestNameTable.SizeF = new System.Drawing.SizeF(797F, 23F);
            this.TestNameTable.StylePriority.UseBackColor = false;
            this.TestNameTable.StylePriority.UseFont = false;
            this.TestNameTable.StylePriority.UseTextAlignment = false;
            this.TestNameTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // TestNameRow
            // 
            this.TestNameRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.testCodeCell,
            this.patientNameCell,
            this.rejectionReasonCell});
            this.TestNameRow.Name = "TestNameRow";
            this.TestNameRow.Weight = 1.15;
            // 
            // testCodeCell
            // 
            this.testCodeCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Organism]")});
            this.testCodeCell.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            this.testCodeCell.Name = "testCodeCell";
            this.testCodeCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.testCodeCell.StylePriority.UseFont = false;
            this.testCodeCell.StylePriority.UsePadding = false;
            this.testCodeCell.Weight = 2.7057720170300987D;
            // 
            // patientNameCell
            // 
            this.patientNameCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Number]")});
            this.patientNameCell.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            this.patientNameCell.Name = "patientNameCell";
            this.patientNameCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.patientNameCell.StylePriority.UseFont = false;
            this.patientNameCell.StylePriority.UsePadding = false;
            this.patientNameCell.StylePriority.UseTextAlignment = false;
            this.patientNameCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.patientNameCell.Weight = 1.0190991968205665D;
            // 
            // rejectionReasonCell
            // 
            this.rejectionReasonCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[PercentageIncidence]")});
            this.rejectionReasonCell.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F);
            this.rejectionReasonCell.Name = "rejectionReasonCell";
            this.rejectionReasonCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            this.rejectionReasonCell.StylePriority.UseFont = false;
            this.rejectionReasonCell.StylePriority.UsePadding = false;
            this.rejectionReasonCell.StylePriority.UseTextAlignment = false;
            this.rejectionReasonCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.rejectionReasonCell.Weight = 1.9575297488524923D;
            // 
            // HeaderTestGroup
            // 
            this.HeaderTestGroup.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.TestNameTitleTable});
            this.HeaderTestGroup.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Department", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.HeaderTestGroup.HeightF = 33F;
            this.HeaderTestGroup.Name = "HeaderTestGroup";
            this.HeaderTestGroup.RepeatEveryPage = true;
            // 
            // TestNameTitleTable
            // 
            this.TestNameTitleTable.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.TestNameTitleTable.Font = new DevExpress.Drawing.DXFont("Segoe UI", 8.5F, DevExpress.Drawing.DXFontStyle.Bold);
            this.TestNameTitleTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.TestNameTitleTable.Name = "TestNameTitleTable";
            this.TestNameTitleTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.TestNameTitleTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.HeaderTestRow});
            this.TestNameTitleTable.SizeF = new System.Drawing.SizeF(797F, 33F);
            this.TestNameTitleTable.StylePriority.UseBackColor = false;
            this.TestNameTitleTable.StylePriority.UseFont = false;
            this.TestNameTitleTable.StylePriority.UsePadding = false;
            this.TestNameTitleTable.StylePriority.UseTextAlignment = false;
            this.TestNameTitleTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // HeaderTestRow
            // 
            this.HeaderTestRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.headerTestCodeCell,
            this.headerPatientNameCell,
            this.headerRejectionReasonCell});
            this.HeaderTestRow.Name = "HeaderTestRow";
            this.HeaderTestRow.Weight = 1.2529951083547626D;
            // 
            // headerTestCodeCell
            // 
            this.headerTestCodeCell.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.headerTestCodeCell.Name = "headerTestCodeCell";
            this.headerTestCodeCell.StylePriority.UseFont = false;
            this.headerTestCodeCell.Text = "Epi/Organism";
            this.headerTestCodeCell.Weight = 2.7057720170300987D;
            // 
            // headerPatientNameCell
            // 
            this.headerPatientNameCell.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.headerPatientNameCell.Multiline = true;
            this.headerPatientNameCell.Name = "headerPatientNameCell";
            this.headerPatientNameCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.headerPatientNameCell.StylePriority.UseFont = false;
            this.headerPatientNameCell.StylePriority.UsePadding = false;
            this.headerPatientNameCell.StylePriority.UseTextAlignment = false;
            this.headerPatientNameCell.Text = "Number";
            this.headerPatientNameCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.headerPatientNameCell.Weight = 1.0190993445482237D;
            // 
            // headerRejectionReasonCell
            // 
            this.headerRejectionReasonCell.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.headerRejectionReasonCell.Multiline = true;
            this.headerRejectionReasonCell.Name = "headerRejectionReasonCell";
            this.headerRejectionReasonCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 5, 0, 0, 100F);
            this.headerRejectionReasonCell.StylePriority.UseFont = false;
            this.headerRejectionReasonCell.StylePriority.UsePadding = false;
            this.headerRejectionReasonCell.StylePriority.UseTextAlignment = false;
            this.headerRejectionReasonCell.Text = "Percentage Incidence";
            this.headerRejectionReasonCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerRejectionReasonCell.Weight = 1.9575297808457575D;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.HeightF = 0F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.laboratoryNameCell,
            this.titleCell,
            this.testGroupCell,
            this.siteCell});
            this.GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Department", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader1.HeightF = 81.99997F;
            this.GroupHeader1.Level = 1;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.RepeatEveryPage = true;
            // 
            // laboratoryNameCell
            // 
            this.laboratoryNameCell.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            this.laboratoryNameCell.LocationFloat = new DevExpress.Utils.PointFloat(0F, 63.99997F);
            this.laboratoryNameCell.Name = "laboratoryNameCell";
            this.laboratoryNameCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.laboratoryNameCell.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
            this.laboratoryNameCell.StylePriority.UseFont = false;
            this.laboratoryNameCell.StylePriority.UseTextAlignment = false;
            this.laboratoryNameCell.Text = "Laboratory Name";
            this.laboratoryNameCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // titleCell
            // 
            this.titleCell.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.titleCell.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.titleCell.Name = "titleCell";
            this.titleCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.titleCell.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            this.titleCell.StylePriority.UseFont = false;
            this.titleCell.StylePriority.UseTextAlignment = false;
            this.titleCell.Text = "Address 1";
            this.titleCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // testGroupCell
            // 
            this.testGroupCell.Font = new DevExpress.Drawing.DXFont("Segoe UI", 12F, DevExpress.Drawing.DXFontStyle.Italic);
            this.testGroupCell.LocationFloat = new DevExpress.Utils.PointFloat(0F, 22.99998F);
            this.testGroupCell.Name = "testGroupCell";
            this.testGroupCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.testGroupCell.SizeF = new System.Drawing.SizeF(433.3747F, 23F);
            this.testGroupCell.StylePriority.UseFont = false;
            this.testGroupCell.StylePriority.UseTextAlignment = false;
            this.testGroupCell.Text = "Address 2";
            this.testGroupCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // siteCell
            // 
            this.siteCell.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F, DevExpress.Drawing.DXFontStyle.Italic);
            this.siteCell.LocationFloat = new DevExpress.Utils.PointFloat(0F, 46F);
            this.siteCell.Name = "siteCell";
            this.siteCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.siteCell.SizeF = new System.Drawing.SizeF(433.3747F, 18F);
            this.siteCell.StylePriority.UseFont = false;
            this.siteCell.StylePriority.UseTextAlignment = false;
            this.siteCell.Text = "Site";
            this.siteCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // siteIdParameter
            // 
            this.siteIdParameter.Description = "SiteId";
            this.siteIdParameter.Name = "siteIdParameter";
            this.siteIdParameter.Type = typeof(int);
            this.siteIdParameter.ValueInfo = "0";
            this.siteIdParameter.Visible = false;
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.cellSiteName});
            this.GroupHeader2.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Department", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader2.HeightF = 27.66666F;
            this.GroupHeader2.Level = 2;
            this.GroupHeader2.Name = "GroupHeader2";
            this.GroupHeader2.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            this.GroupHeader2.RepeatEveryPage = true;
            // 
            // cellSiteName
            // 
            this.cellSiteName.Font = new DevExpress.Drawing.DXFont("Segoe UI", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            this.cellSiteName.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.cellSiteName.Multiline = true;
            this.cellSiteName.Name = "cellSiteName";
            this.cellSiteName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.cellSiteName.SizeF = new System.Drawing.SizeF(800F, 27.66666F);
            this.cellSiteName.StylePriority.UseFont = false;
            this.cellSiteName.StylePriority.UseTextAlignment = false;
            this.cellSiteName.Text = "Department";
            this.cellSiteName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // ResultDetailreport
            // 
            this.ResultDetailreport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.ResultDetail});
            this.ResultDetailreport.DataMember = "BacterieIncidenceGroupOrganismDetails";
            this.ResultDetailreport.DataSource = this.objectDataSource1;
            this.ResultDetailreport.Level = 0;
            this.ResultDetailreport.Name = "ResultDetailreport";
            // 
            // ResultDetail
            // 
            this.ResultDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.TestNameTable});
            this.ResultDetail.EvenStyleName = "Background";
            this.ResultDetail.HeightF = 23F;
            this.ResultDetail.Name = "ResultDetail";
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(MIVITIX.Core.DataTransferObjects.Reports.Epidemiology.BacterieIncidenceOrganismDTO);
            this.objectDataSource1.Name = "objectDataSource1";
            // 
            // Background
            // 
            this.Background.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Background.Name = "Background";
            this.Background.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // BacterialIncidenceByOrganism
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.BottomMargin,
            this.Detail,
            this.HeaderTestGroup,
            this.GroupFooter1,
            this.GroupHeader1,
            this.GroupHeader2,
            this.ResultDetailreport});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource1});
            this.DataSource = this.objectDataSource1;
            this.FilterString = "";
            this.Font = new DevExpress.Drawing.DXFont("Segoe UI", 9.75F);
            this.Margins = new DevExpress.Drawing.DXMargins(25F, 25F, 58F, 59F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.siteIdParameter});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.Background});
            this.Version = "22.1";
            ((System.ComponentModel.ISupportInitialize)(this.TestNameTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TestNameTitleTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
