/*
 * Builds a DevExpress report that prints one row per OrderBilleableViewModel from an object data
 * source. Each row has an items table on the left and a billed-items subreport on the right, and a
 * running report-wide total appears in the report footer. The constructor runs
 * InitializeComponent, which creates every band, control, parameter and style and registers
 * billsDataSource both as the report's DataSource and in ComponentStorage. Before printing,
 * PendingBills_BeforePrint reads that stored source back and hands the flattened items to the
 * subreport. SetLogo, from Aoe.ILogoSettable, may be called after construction to place an image
 * in the top margin.
 */
#pragma warning disable 1591

using System.Linq;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress {
    
    
    /// <summary>
    /// PendingBills
    /// </summary>
    public class PendingBills : DevExpress.XtraReports.UI.XtraReport, Aoe.ILogoSettable {
        /// <summary>
        /// Container passed to the billsDataSource constructor; Dispose releases it when disposing
        /// is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        private DevExpress.XtraReports.UI.DetailBand Detail;
        
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        
        private DevExpress.XtraReports.UI.XRLabel headerLine2Label;
        
        private DevExpress.XtraReports.UI.XRPictureBox logoPictureBox;
        
        private DevExpress.XtraReports.Parameters.Parameter headerParameter1;

        private DevExpress.XtraReports.Parameters.Parameter headerParameter3;

        private DevExpress.XtraReports.Parameters.Parameter headerParameter2;
        
        private DevExpress.XtraReports.Parameters.Parameter headerParameter4;
        
        private DevExpress.XtraReports.UI.XRLabel titleLabel;
        
        private DevExpress.XtraReports.UI.XRPageInfo pageInfoRight;
        
        private DevExpress.XtraReports.UI.XRPageInfo pageInfoDate;
        
        private DevExpress.XtraReports.UI.XRLabel footerLabel;

        private DevExpress.XtraReports.UI.XRTable itemsTable;
        
        private DevExpress.XtraReports.UI.XRTableRow itemsRow;
        
        private DevExpress.XtraReports.UI.XRTableCell orderCell;
        
        private DevExpress.XtraReports.UI.XRTableCell detailsCell;
        
        private DevExpress.XtraReports.UI.XRTableCell totalCell;

        private DevExpress.XtraReports.UI.XRTable headerTable;
        
        private DevExpress.XtraReports.UI.XRTableRow headerRow;
        
        private DevExpress.XtraReports.UI.XRTableCell headerCell1;
        
        private DevExpress.XtraReports.UI.XRTableCell headerCell2;
        
        private DevExpress.XtraReports.UI.XRTableCell headerCell3;
        
        private DevExpress.XtraReports.UI.XRTableCell headerCell4;
        
        private DevExpress.XtraReports.Parameters.Parameter booleanParameter;
        
        private DevExpress.XtraReports.Parameters.Parameter extraParameter;
        
        private DevExpress.XtraReports.UI.CalculatedField calculatedField;
        
        private DevExpress.XtraReports.UI.XRTableCell headerCell5;
        
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader;
        
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        
        private DevExpress.XtraReports.UI.XRLabel totalCaptionLabel;
        
        private DevExpress.XtraReports.UI.XRLabel totalSummaryLabel;
        
        private DevExpress.XtraReports.UI.XRControlStyle baseStyle;
        
        /// <summary>
        /// Placed at x 473, just right of itemsTable (width about 473), so the two together span
        /// about 797, the same as headerTable. Its DataSource is replaced at print time rather than
        /// set here.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport billedItemsSubreport;
        
        private DevExpress.XtraReports.UI.XRLabel headerLine1Label;
        
        /// <summary>
        /// Typed only by OrderBilleableViewModel, with no instance assigned here. It is the single
        /// entry of ComponentStorage, which PendingBills_BeforePrint depends on when it calls
        /// SingleOrDefault.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource billsDataSource;
        
        private DevExpress.XtraReports.UI.XRLabel orderFooterLabel;
        
        private DevExpress.XtraReports.UI.XRLabel orderTitleLabel;
        
        private DevExpress.XtraReports.UI.XRLabel orderInfoLabel;
        
        private DevExpress.XtraReports.UI.XRLabel detailsLine5Label;
        
        private DevExpress.XtraReports.UI.XRLabel detailsLine4Label;
        
        private DevExpress.XtraReports.UI.XRLabel detailsLine3Label;
        
        private DevExpress.XtraReports.UI.XRLabel detailsLine2Label;
        
        private DevExpress.XtraReports.UI.XRLabel detailsLine1Label;
        
        /// <summary>
        /// Detail.EvenStyleName uses the same lookup key as this style's Name, so even detail rows
        /// get the WhiteSmoke background.
        /// </summary>
        private DevExpress.XtraReports.UI.XRControlStyle evenRowStyle;
        
        /// <summary>
        /// Hidden from the parameter panel. Its Name uses the same lookup key that SetLogo reads,
        /// so its value chooses the logo alignment.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter logoAlignmentParameter;
        
        public PendingBills() {
            // Must run before SetLogo, because logoPictureBox is created only inside
            // InitializeComponent.
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Assigns the logo image, then sets its alignment from a report parameter. When the
        /// parameter is absent or its value is null, neither string comparison matches, so the logo
        /// is centred.
        /// </summary>
        public void SetLogo(DevExpress.Drawing.DXImage image) {
            this.logoPictureBox.Image = ((System.Drawing.Image)(image));
            var alignment = this.Parameters[Aoe.StringLookup.Get(2387)]?.Value?.ToString();
            // Only two parameter values are recognised, one giving left and one giving right
            // alignment. Any other value falls back to MiddleCenter, which replaces the BottomLeft
            // alignment set in InitializeComponent.
            this.logoPictureBox.ImageAlignment = alignment == Aoe.StringLookup.Get(2855) ? DevExpress.XtraPrinting.ImageAlignment.MiddleLeft : (alignment == Aoe.StringLookup.Get(2876) ? DevExpress.XtraPrinting.ImageAlignment.MiddleRight : DevExpress.XtraPrinting.ImageAlignment.MiddleCenter);
        }
        
        /// <summary>
        /// Feeds the subreport before the report prints. Every order's billable items are flattened
        /// into a single sequence, and that sequence becomes the subreport's data source.
        /// </summary>
        private void PendingBills_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) {
            // SingleOrDefault throws if ComponentStorage holds more than one component. When it
            // holds none, the result is null and the next Cast throws. Cast also fails if a stored
            // component is not an ObjectDataSource, or if an item is not an
            // OrderBilleableViewModel.
            var collection = this.ComponentStorage.Cast<DevExpress.DataAccess.ObjectBinding.ObjectDataSource>().ToList().SingleOrDefault().Cast<MIVITIX.LIS.Reports.Express.ViewModels.Billing.OrderBilleableViewModel>().ToList();
            // SelectMany is lazy, so the items are read only when the subreport enumerates them.
            // An order whose BillableItems is null throws at that point.
            var billedItems = collection.SelectMany(order => order.BillableItems);
            // The subreport is given the items from all orders, not only the current row's items.
            // Any per-order filtering has to come from the subreport's parameter binding.
            this.billedItemsSubreport.ReportSource.DataSource = billedItems;
        }
        
        /// <summary>
        /// This handler is attached to orderCell in InitializeComponent but has an empty body.
        /// </summary>
        private void orderCell_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) {
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Managed components are released only when called from Dispose(). When called from a
            // finalizer, disposing is false and this step is skipped.
            if (disposing) {
                if ((this.components != null)) {
                    this.components.Dispose();
                }
            }
            // Runs on both paths so the base report releases its own resources even when disposing
            // is false.
            base.Dispose(disposing);
        }
        
        #region Designer generated code
        
        /// <summary>
        /// The ISupportInitialize calls bracket the whole setup: BeginInit comes before any
        /// property is set and EndInit comes after the DataSource and the BeforePrint handler are
        /// attached. GroupHeader has height 0, so its group field affects only row order and prints
        /// nothing, while Detail.SortFields orders rows within each group. The footer width matches
        /// the header: 720.57 for the caption plus 76.42 for the summary gives about 797, the same
        /// as headerTable. The top and bottom margins, 105 and 56, equal the heights of the
        /// TopMargin and BottomMargin bands. totalSummary runs over the whole report, so the footer
        /// label shows one value for all rows.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraReports.UI.XRSummary totalSummary = new DevExpress.XtraReports.UI.XRSummary();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.billedItemsSubreport = new DevExpress.XtraReports.UI.XRSubreport();
            this.itemsTable = new DevExpress.XtraReports.UI.XRTable();
            this.itemsRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.orderCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.orderFooterLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.orderTitleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.orderInfoLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.detailsCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.detailsLine5Label = new DevExpress.XtraReports.UI.XRLabel();
            this.detailsLine4Label = new DevExpress.XtraReports.UI.XRLabel();
            this.detailsLine3Label = new DevExpress.XtraReports.UI.XRLabel();
            this.detailsLine2Label = new DevExpress.XtraReports.UI.XRLabel();
            this.detailsLine1Label = new DevExpress.XtraReports.UI.XRLabel();
            this.totalCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerTable = new DevExpress.XtraReports.UI.XRTable();
            this.headerRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.headerCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.headerCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.headerLine1Label = new DevExpress.XtraReports.UI.XRLabel();
            this.titleLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.headerLine2Label = new DevExpress.XtraReports.UI.XRLabel();
            this.logoPictureBox = new DevExpress.XtraReports.UI.XRPictureBox();
            this.headerParameter1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.pageInfoRight = new DevExpress.XtraReports.UI.XRPageInfo();
            this.pageInfoDate = new DevExpress.XtraReports.UI.XRPageInfo();
            this.footerLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.headerParameter4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.headerParameter3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.headerParameter2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.billsDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.booleanParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.extraParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.calculatedField = new DevExpress.XtraReports.UI.CalculatedField();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.GroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.totalCaptionLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.totalSummaryLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.baseStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.evenRowStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.logoAlignmentParameter = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.itemsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billsDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.billedItemsSubreport,
            this.itemsTable});
            this.Detail.EvenStyleName = Aoe.StringLookup.Get(61004);
            this.Detail.HeightF = 23.95833F;
            this.Detail.Name = Aoe.StringLookup.Get(5809);
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.SortFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(Aoe.StringLookup.Get(6872), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // billedItemsSubreport
            // 
            this.billedItemsSubreport.LocationFloat = new DevExpress.Utils.PointFloat(473.0001F, 0F);
            this.billedItemsSubreport.Name = Aoe.StringLookup.Get(10433);
            this.billedItemsSubreport.ParameterBindings.Add(new DevExpress.XtraReports.UI.ParameterBinding(Aoe.StringLookup.Get(10458), null, Aoe.StringLookup.Get(7296)));
            this.billedItemsSubreport.ReportSource = new MIVITIX.LIS.Reports.Express.DefinitionsExpress.SubBilledItemsRows();
            this.billedItemsSubreport.SizeF = new System.Drawing.SizeF(323.9999F, 23F);
            // 
            // itemsTable
            // 
            this.itemsTable.LocationFloat = new DevExpress.Utils.PointFloat(0.0003178914F, 0F);
            this.itemsTable.Name = Aoe.StringLookup.Get(19965);
            this.itemsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.itemsRow});
            this.itemsTable.SizeF = new System.Drawing.SizeF(472.9996F, 23.00002F);
            // 
            // itemsRow
            // 
            this.itemsRow.BackColor = System.Drawing.Color.Transparent;
            this.itemsRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.orderCell,
            this.detailsCell,
            this.totalCell});
            this.itemsRow.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F);
            this.itemsRow.Name = Aoe.StringLookup.Get(18566);
            this.itemsRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.itemsRow.StylePriority.UseBackColor = false;
            this.itemsRow.StylePriority.UseFont = false;
            this.itemsRow.StylePriority.UsePadding = false;
            this.itemsRow.StylePriority.UseTextAlignment = false;
            this.itemsRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.itemsRow.Weight = 0.9200003214575114;
            // 
            // orderCell
            // 
            this.orderCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.orderFooterLabel,
            this.orderTitleLabel,
            this.orderInfoLabel});
            this.orderCell.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 8F);
            this.orderCell.Multiline = true;
            this.orderCell.Name = Aoe.StringLookup.Get(19982);
            this.orderCell.StylePriority.UseFont = false;
            this.orderCell.Weight = 1.1158035129308896;
            this.orderCell.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.orderCell_BeforePrint);
            // 
            // orderFooterLabel
            // 
            this.orderFooterLabel.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Italic);
            this.orderFooterLabel.LocationFloat = new DevExpress.Utils.PointFloat(0.0003814697F, 57.99993F);
            this.orderFooterLabel.Name = Aoe.StringLookup.Get(6822);
            this.orderFooterLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.orderFooterLabel.SizeF = new System.Drawing.SizeF(201.6324F, 16F);
            this.orderFooterLabel.StylePriority.UseFont = false;
            this.orderFooterLabel.StylePriority.UseTextAlignment = false;
            this.orderFooterLabel.Text = Aoe.StringLookup.Get(60654);
            this.orderFooterLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // orderTitleLabel
            // 
            this.orderTitleLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(13816))});
            this.orderTitleLabel.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.orderTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(0.0003178914F, 0F);
            this.orderTitleLabel.Name = Aoe.StringLookup.Get(6710);
            this.orderTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.orderTitleLabel.SizeF = new System.Drawing.SizeF(201.6324F, 23F);
            this.orderTitleLabel.StylePriority.UseFont = false;
            this.orderTitleLabel.StylePriority.UsePadding = false;
            this.orderTitleLabel.StylePriority.UseTextAlignment = false;
            this.orderTitleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // orderInfoLabel
            // 
            this.orderInfoLabel.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Italic);
            this.orderInfoLabel.LocationFloat = new DevExpress.Utils.PointFloat(0.0003178914F, 22.99995F);
            this.orderInfoLabel.Multiline = true;
            this.orderInfoLabel.Name = Aoe.StringLookup.Get(6778);
            this.orderInfoLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.orderInfoLabel.SizeF = new System.Drawing.SizeF(201.6324F, 35F);
            this.orderInfoLabel.StylePriority.UseFont = false;
            this.orderInfoLabel.StylePriority.UseTextAlignment = false;
            this.orderInfoLabel.Text = Aoe.StringLookup.Get(39137);
            this.orderInfoLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // detailsCell
            // 
            this.detailsCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.detailsLine5Label,
            this.detailsLine4Label,
            this.detailsLine3Label,
            this.detailsLine2Label,
            this.detailsLine1Label});
            this.detailsCell.Name = Aoe.StringLookup.Get(18225);
            this.detailsCell.StylePriority.UseTextAlignment = false;
            this.detailsCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.detailsCell.Weight = 0.7624143657226238;
            // 
            // detailsLine5Label
            // 
            this.detailsLine5Label.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Italic);
            this.detailsLine5Label.LocationFloat = new DevExpress.Utils.PointFloat(0F, 77.99994F);
            this.detailsLine5Label.Name = Aoe.StringLookup.Get(7262);
            this.detailsLine5Label.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.detailsLine5Label.SizeF = new System.Drawing.SizeF(138.8444F, 16F);
            this.detailsLine5Label.StylePriority.UseFont = false;
            this.detailsLine5Label.StylePriority.UseTextAlignment = false;
            this.detailsLine5Label.Text = Aoe.StringLookup.Get(60438);
            this.detailsLine5Label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // detailsLine4Label
            // 
            this.detailsLine4Label.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Italic);
            this.detailsLine4Label.LocationFloat = new DevExpress.Utils.PointFloat(0F, 61.99996F);
            this.detailsLine4Label.Name = Aoe.StringLookup.Get(7338);
            this.detailsLine4Label.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.detailsLine4Label.SizeF = new System.Drawing.SizeF(138.8444F, 16F);
            this.detailsLine4Label.StylePriority.UseFont = false;
            this.detailsLine4Label.StylePriority.UseTextAlignment = false;
            this.detailsLine4Label.Text = Aoe.StringLookup.Get(60499);
            this.detailsLine4Label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // detailsLine3Label
            // 
            this.detailsLine3Label.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Italic);
            this.detailsLine3Label.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 45.99991F);
            this.detailsLine3Label.Name = Aoe.StringLookup.Get(7142);
            this.detailsLine3Label.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.detailsLine3Label.SizeF = new System.Drawing.SizeF(138.8444F, 16F);
            this.detailsLine3Label.StylePriority.UseFont = false;
            this.detailsLine3Label.StylePriority.UseTextAlignment = false;
            this.detailsLine3Label.Text = Aoe.StringLookup.Get(30297);
            this.detailsLine3Label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // detailsLine2Label
            // 
            this.detailsLine2Label.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(7472), Aoe.StringLookup.Get(61035))});
            this.detailsLine2Label.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 8F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailsLine2Label.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 22.99995F);
            this.detailsLine2Label.Name = Aoe.StringLookup.Get(7016);
            this.detailsLine2Label.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.detailsLine2Label.SizeF = new System.Drawing.SizeF(138.8444F, 23F);
            this.detailsLine2Label.StylePriority.UseFont = false;
            this.detailsLine2Label.StylePriority.UseTextAlignment = false;
            this.detailsLine2Label.Text = Aoe.StringLookup.Get(60550);
            this.detailsLine2Label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // detailsLine1Label
            // 
            this.detailsLine1Label.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.detailsLine1Label.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.detailsLine1Label.Name = Aoe.StringLookup.Get(7384);
            this.detailsLine1Label.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            this.detailsLine1Label.SizeF = new System.Drawing.SizeF(138.8444F, 23F);
            this.detailsLine1Label.StylePriority.UseFont = false;
            this.detailsLine1Label.StylePriority.UsePadding = false;
            this.detailsLine1Label.StylePriority.UseTextAlignment = false;
            this.detailsLine1Label.Text = Aoe.StringLookup.Get(60595);
            this.detailsLine1Label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // totalCell
            // 
            this.totalCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(39334))});
            this.totalCell.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.totalCell.Name = Aoe.StringLookup.Get(18512);
            this.totalCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 3, 0, 100F);
            this.totalCell.StylePriority.UseFont = false;
            this.totalCell.StylePriority.UsePadding = false;
            this.totalCell.StylePriority.UseTextAlignment = false;
            this.totalCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.totalCell.Weight = 0.7161828398649855;
            // 
            // headerTable
            // 
            this.headerTable.LocationFloat = new DevExpress.Utils.PointFloat(0.0003178914F, 0F);
            this.headerTable.Name = Aoe.StringLookup.Get(17984);
            this.headerTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.headerRow});
            this.headerTable.SizeF = new System.Drawing.SizeF(796.9997F, 23F);
            // 
            // headerRow
            // 
            this.headerRow.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.headerRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.headerCell1,
            this.headerCell2,
            this.headerCell3,
            this.headerCell4,
            this.headerCell5});
            this.headerRow.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 9F, DevExpress.Drawing.DXFontStyle.Bold);
            this.headerRow.Name = Aoe.StringLookup.Get(18406);
            this.headerRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            this.headerRow.StylePriority.UseBackColor = false;
            this.headerRow.StylePriority.UseFont = false;
            this.headerRow.StylePriority.UsePadding = false;
            this.headerRow.StylePriority.UseTextAlignment = false;
            this.headerRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.headerRow.Weight = 1.7654617996215818;
            // 
            // headerCell1
            // 
            this.headerCell1.Multiline = true;
            this.headerCell1.Name = Aoe.StringLookup.Get(17609);
            this.headerCell1.Text = Aoe.StringLookup.Get(27777);
            this.headerCell1.Weight = 1.2409720153783108;
            // 
            // headerCell2
            // 
            this.headerCell2.Name = Aoe.StringLookup.Get(17702);
            this.headerCell2.StylePriority.UseTextAlignment = false;
            this.headerCell2.Text = Aoe.StringLookup.Get(60346);
            this.headerCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.headerCell2.Weight = 0.8360378326346719;
            // 
            // headerCell3
            // 
            this.headerCell3.Name = Aoe.StringLookup.Get(17729);
            this.headerCell3.Text = Aoe.StringLookup.Get(61140);
            this.headerCell3.Weight = 0.7957187687128227;
            // 
            // headerCell4
            // 
            this.headerCell4.Name = Aoe.StringLookup.Get(18001);
            this.headerCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerCell4.StylePriority.UsePadding = false;
            this.headerCell4.StylePriority.UseTextAlignment = false;
            this.headerCell4.Text = Aoe.StringLookup.Get(61157);
            this.headerCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.headerCell4.Weight = 1.5229852765650884;
            // 
            // headerCell5
            // 
            this.headerCell5.Name = Aoe.StringLookup.Get(22686);
            this.headerCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerCell5.StylePriority.UsePadding = false;
            this.headerCell5.StylePriority.UseTextAlignment = false;
            this.headerCell5.Text = Aoe.StringLookup.Get(60392);
            this.headerCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.headerCell5.Weight = 0.4662162223527657;
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.headerLine1Label,
            this.titleLabel,
            this.headerLine2Label,
            this.logoPictureBox});
            this.TopMargin.HeightF = 105.2083F;
            this.TopMargin.Name = Aoe.StringLookup.Get(5822);
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // headerLine1Label
            // 
            this.headerLine1Label.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(6066)),
            new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(5864), Aoe.StringLookup.Get(5891))});
            this.headerLine1Label.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.headerLine1Label.ForeColor = System.Drawing.Color.SteelBlue;
            this.headerLine1Label.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 71.45834F);
            this.headerLine1Label.Name = Aoe.StringLookup.Get(6107);
            this.headerLine1Label.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerLine1Label.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.headerLine1Label.StylePriority.UseFont = false;
            this.headerLine1Label.StylePriority.UseForeColor = false;
            this.headerLine1Label.StylePriority.UseTextAlignment = false;
            this.headerLine1Label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // titleLabel
            // 
            this.titleLabel.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(6291), 18F);
            this.titleLabel.LocationFloat = new DevExpress.Utils.PointFloat(458.0417F, 39.45835F);
            this.titleLabel.Name = Aoe.StringLookup.Get(6314);
            this.titleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.titleLabel.SizeF = new System.Drawing.SizeF(338.958F, 31.99999F);
            this.titleLabel.StylePriority.UseFont = false;
            this.titleLabel.StylePriority.UseTextAlignment = false;
            this.titleLabel.Text = Aoe.StringLookup.Get(61172);
            this.titleLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // headerLine2Label
            // 
            this.headerLine2Label.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(5864), Aoe.StringLookup.Get(5891))});
            this.headerLine2Label.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 7F, DevExpress.Drawing.DXFontStyle.Bold | DevExpress.Drawing.DXFontStyle.Italic);
            this.headerLine2Label.ForeColor = System.Drawing.Color.SteelBlue;
            this.headerLine2Label.LocationFloat = new DevExpress.Utils.PointFloat(13.99999F, 83.49997F);
            this.headerLine2Label.Name = Aoe.StringLookup.Get(5941);
            this.headerLine2Label.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.headerLine2Label.SizeF = new System.Drawing.SizeF(347.3056F, 12F);
            this.headerLine2Label.StylePriority.UseFont = false;
            this.headerLine2Label.StylePriority.UseForeColor = false;
            this.headerLine2Label.StylePriority.UseTextAlignment = false;
            this.headerLine2Label.Text = Aoe.StringLookup.Get(5960);
            this.headerLine2Label.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.logoPictureBox.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.BottomLeft;
            this.logoPictureBox.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 21.45834F);
            this.logoPictureBox.Name = Aoe.StringLookup.Get(6126);
            this.logoPictureBox.SizeF = new System.Drawing.SizeF(370.0556F, 50F);
            this.logoPictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            this.logoPictureBox.StylePriority.UseBorders = false;
            // 
            // headerParameter1
            // 
            this.headerParameter1.Description = Aoe.StringLookup.Get(2347);
            this.headerParameter1.Name = Aoe.StringLookup.Get(2347);
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.pageInfoRight,
            this.pageInfoDate,
            this.footerLabel});
            this.BottomMargin.HeightF = 56F;
            this.BottomMargin.Name = Aoe.StringLookup.Get(6380);
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // pageInfoRight
            // 
            this.pageInfoRight.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 8F);
            this.pageInfoRight.LocationFloat = new DevExpress.Utils.PointFloat(606.3333F, 0F);
            this.pageInfoRight.Name = Aoe.StringLookup.Get(6405);
            this.pageInfoRight.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoRight.SizeF = new System.Drawing.SizeF(190.6664F, 18.83335F);
            this.pageInfoRight.StylePriority.UseFont = false;
            this.pageInfoRight.StylePriority.UseTextAlignment = false;
            this.pageInfoRight.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.pageInfoRight.TextFormatString = Aoe.StringLookup.Get(6428);
            // 
            // pageInfoDate
            // 
            this.pageInfoDate.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 8F);
            this.pageInfoDate.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            this.pageInfoDate.Name = Aoe.StringLookup.Get(6459);
            this.pageInfoDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.pageInfoDate.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.pageInfoDate.SizeF = new System.Drawing.SizeF(193.75F, 22.83331F);
            this.pageInfoDate.StylePriority.UseFont = false;
            this.pageInfoDate.StylePriority.UseTextAlignment = false;
            this.pageInfoDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.pageInfoDate.TextFormatString = Aoe.StringLookup.Get(6482);
            // 
            // footerLabel
            // 
            this.footerLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(6539)),
            new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(13502), Aoe.StringLookup.Get(6539))});
            this.footerLabel.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 7F);
            this.footerLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.footerLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            this.footerLabel.Name = Aoe.StringLookup.Get(6572);
            this.footerLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.footerLabel.SizeF = new System.Drawing.SizeF(243.75F, 22.83331F);
            this.footerLabel.StylePriority.UseBackColor = false;
            this.footerLabel.StylePriority.UseFont = false;
            this.footerLabel.StylePriority.UseForeColor = false;
            this.footerLabel.StylePriority.UseTextAlignment = false;
            this.footerLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // headerParameter4
            // 
            this.headerParameter4.Description = Aoe.StringLookup.Get(2380);
            this.headerParameter4.Name = Aoe.StringLookup.Get(2380);
            // 
            // headerParameter3
            // 
            this.headerParameter3.Description = Aoe.StringLookup.Get(2373);
            this.headerParameter3.Name = Aoe.StringLookup.Get(2373);
            // 
            // headerParameter2
            // 
            this.headerParameter2.Description = Aoe.StringLookup.Get(2362);
            this.headerParameter2.Name = Aoe.StringLookup.Get(2362);
            // 
            // billsDataSource
            // 
            this.billsDataSource.DataSource = typeof(MIVITIX.LIS.Reports.Express.ViewModels.Billing.OrderBilleableViewModel);
            this.billsDataSource.Name = Aoe.StringLookup.Get(61199);
            // 
            // booleanParameter
            // 
            this.booleanParameter.Name = Aoe.StringLookup.Get(21492);
            this.booleanParameter.Type = typeof(bool);
            this.booleanParameter.ValueInfo = Aoe.StringLookup.Get(10051);
            // 
            // extraParameter
            // 
            this.extraParameter.Name = Aoe.StringLookup.Get(21539);
            // 
            // calculatedField
            // 
            this.calculatedField.DataMember = Aoe.StringLookup.Get(14412);
            this.calculatedField.Expression = Aoe.StringLookup.Get(27933);
            this.calculatedField.Name = Aoe.StringLookup.Get(27966);
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.headerTable});
            this.PageHeader.HeightF = 23F;
            this.PageHeader.Name = Aoe.StringLookup.Get(13682);
            // 
            // GroupHeader
            // 
            this.GroupHeader.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField(Aoe.StringLookup.Get(10463), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader.HeightF = 0F;
            this.GroupHeader.Name = Aoe.StringLookup.Get(60789);
            // 
            // ReportFooter
            // 
            this.ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.totalCaptionLabel,
            this.totalSummaryLabel});
            this.ReportFooter.HeightF = 25F;
            this.ReportFooter.Name = Aoe.StringLookup.Get(60828);
            // 
            // totalCaptionLabel
            // 
            this.totalCaptionLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.totalCaptionLabel.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.totalCaptionLabel.LocationFloat = new DevExpress.Utils.PointFloat(0.0003178914F, 0F);
            this.totalCaptionLabel.Name = Aoe.StringLookup.Get(7414);
            this.totalCaptionLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.totalCaptionLabel.SizeF = new System.Drawing.SizeF(720.5745F, 23.00002F);
            this.totalCaptionLabel.StylePriority.UseBackColor = false;
            this.totalCaptionLabel.StylePriority.UseFont = false;
            this.totalCaptionLabel.StylePriority.UseTextAlignment = false;
            this.totalCaptionLabel.Text = Aoe.StringLookup.Get(60853);
            this.totalCaptionLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // totalSummaryLabel
            // 
            this.totalSummaryLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(217)), ((byte)(247)));
            this.totalSummaryLabel.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding(Aoe.StringLookup.Get(5841), Aoe.StringLookup.Get(6057), Aoe.StringLookup.Get(61254))});
            this.totalSummaryLabel.Font = new DevExpress.Drawing.DXFont(Aoe.StringLookup.Get(5930), 10F, DevExpress.Drawing.DXFontStyle.Bold);
            this.totalSummaryLabel.LocationFloat = new DevExpress.Utils.PointFloat(720.5747F, 0F);
            this.totalSummaryLabel.Name = Aoe.StringLookup.Get(6922);
            this.totalSummaryLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.totalSummaryLabel.SizeF = new System.Drawing.SizeF(76.4248F, 23F);
            this.totalSummaryLabel.StylePriority.UseBackColor = false;
            this.totalSummaryLabel.StylePriority.UseFont = false;
            this.totalSummaryLabel.StylePriority.UseTextAlignment = false;
            totalSummary.Running = DevExpress.XtraReports.UI.SummaryRunning.Report;
            this.totalSummaryLabel.Summary = totalSummary;
            this.totalSummaryLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.totalSummaryLabel.TextFormatString = Aoe.StringLookup.Get(27275);
            // 
            // baseStyle
            // 
            this.baseStyle.Name = Aoe.StringLookup.Get(10372);
            this.baseStyle.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // evenRowStyle
            // 
            this.evenRowStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.evenRowStyle.Name = Aoe.StringLookup.Get(61004);
            this.evenRowStyle.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // logoAlignmentParameter
            // 
            this.logoAlignmentParameter.Description = Aoe.StringLookup.Get(2387);
            this.logoAlignmentParameter.Name = Aoe.StringLookup.Get(2387);
            this.logoAlignmentParameter.ValueInfo = Aoe.StringLookup.Get(2899);
            this.logoAlignmentParameter.Visible = false;
            // 
            // PendingBills
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.GroupHeader,
            this.ReportFooter});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calculatedField});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.billsDataSource});
            this.DataSource = this.billsDataSource;
            this.Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 105F, 56F);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.headerParameter1,
            this.headerParameter3,
            this.headerParameter2,
            this.headerParameter4,
            this.booleanParameter,
            this.extraParameter,
            this.logoAlignmentParameter});
            this.SnapGridSize = 6F;
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.baseStyle,
            this.evenRowStyle});
            this.Version = Aoe.StringLookup.Get(14244);
            this.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.PendingBills_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.itemsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billsDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        
        #endregion
    }
}

#pragma warning restore 1591
