namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;
    public class LoadListFax : DevExpress.XtraReports.UI.XtraReport
    {
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel PathInfoLabel;
        private XRLabel PageInfoLabel;
        private XRLabel LaboratoryNameLabel;
        private XRLabel LaboratoryTelephoneFaxLabel;
        private DevExpress.XtraReports.Parameters.Parameter LaboratoryNameLabelForLoadListParam;
        private DevExpress.XtraReports.Parameters.Parameter LaboratoryPhoneAndFaxNumberForLoadListParam;
        private DevExpress.XtraReports.Parameters.Parameter LoadListPrintingInfo;
        private DevExpress.XtraReports.Parameters.Parameter LaboratoryAddressLabelForLoadListParam;
        private XRTable LoadListTable;
        private XRTableRow LoadListTableRow;
        private XRTableCell LoadListTableResultNameCell;
        private XRTableCell LoadListTableFaxResultsCell;
        private XRTableCell LoadListTablePanelCodeCell;
        private XRLabel LastNameFirstNameInFaxLabel;
        private XRPageInfo xrPageInfo2;
        private SubBand detailReport1;
        private XRLabel AlternatFaxNumberLabel;
        private XRPageInfo xrPageInfo1;
        private XRLabel xrLabel1;
        private XRLabel TotalCount;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource LoadListObjectDataSource;
        private XRLabel StateLabel;
        private XRLabel ZipLabel;
        private XRLabel MedSectionLabel;
        private XRLabel AddressLabel;
        private PageHeaderBand PageHeader;
        private XRLabel BarCode;
        private XRLabel LoadListCaption;
        private DevExpress.XtraReports.Parameters.Parameter ParamGenerateBarCode;

        public LoadListFax()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Detail = new DetailBand();
            LastNameFirstNameInFaxLabel = new XRLabel();
            LaboratoryNameLabel = new XRLabel();
            LaboratoryTelephoneFaxLabel = new XRLabel();
            MedSectionLabel = new XRLabel();
            AddressLabel = new XRLabel();
            ZipLabel = new XRLabel();
            StateLabel = new XRLabel();
            detailReport1 = new SubBand();
            BarCode = new XRLabel();
            xrLabel1 = new XRLabel();
            TopMargin = new TopMarginBand();
            LoadListCaption = new XRLabel();
            PathInfoLabel = new XRLabel();
            PageInfoLabel = new XRLabel();
            AlternatFaxNumberLabel = new XRLabel();
            LaboratoryNameLabelForLoadListParam = new DevExpress.XtraReports.Parameters.Parameter();
            BottomMargin = new BottomMarginBand();
            xrPageInfo2 = new XRPageInfo();
            xrPageInfo1 = new XRPageInfo();
            TotalCount = new XRLabel();
            LaboratoryAddressLabelForLoadListParam = new DevExpress.XtraReports.Parameters.Parameter();
            LaboratoryPhoneAndFaxNumberForLoadListParam = new DevExpress.XtraReports.Parameters.Parameter();
            LoadListPrintingInfo = new DevExpress.XtraReports.Parameters.Parameter();
            LoadListTable = new XRTable();
            LoadListTableRow = new XRTableRow();
            LoadListTableResultNameCell = new XRTableCell();
            LoadListTableFaxResultsCell = new XRTableCell();
            LoadListTablePanelCodeCell = new XRTableCell();
            LoadListObjectDataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
            PageHeader = new PageHeaderBand();
            ParamGenerateBarCode = new DevExpress.XtraReports.Parameters.Parameter();
            ((ISupportInitialize)(LoadListTable)).BeginInit();
            ((ISupportInitialize)(LoadListObjectDataSource)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            Detail.Controls.AddRange(new XRControl[] {
            LastNameFirstNameInFaxLabel,
            LaboratoryNameLabel,
            LaboratoryTelephoneFaxLabel,
            MedSectionLabel,
            AddressLabel,
            ZipLabel,
            StateLabel});
            Detail.HeightF = 69.16669F;
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            Detail.SubBands.AddRange(new SubBand[] {
            detailReport1});
            Detail.TextAlignment = TextAlignment.TopCenter;
            LastNameFirstNameInFaxLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "IIF(!IsNullOrEmpty([FacilityFirstLastNameFax]), [FacilityFirstLastNameFax],' ')")});
            LastNameFirstNameInFaxLabel.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            LastNameFirstNameInFaxLabel.LocationFloat = new DevExpress.Utils.PointFloat(185.7771F, 45.99997F);
            LastNameFirstNameInFaxLabel.Name = "LastNameFirstNameInFaxLabel";
            LastNameFirstNameInFaxLabel.Padding = new PaddingInfo(2, 2, 3, 0, 100F);
            LastNameFirstNameInFaxLabel.SizeF = new SizeF(264.0688F, 23F);
            LastNameFirstNameInFaxLabel.StylePriority.UseFont = false;
            LastNameFirstNameInFaxLabel.StylePriority.UsePadding = false;
            LastNameFirstNameInFaxLabel.StylePriority.UseTextAlignment = false;
            LastNameFirstNameInFaxLabel.Text = "LastNameFirstNameInFaxLabel";
            LastNameFirstNameInFaxLabel.TextAlignment = TextAlignment.MiddleLeft;
            LaboratoryNameLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "IIF(!IsNullOrEmpty([FacilityNameFax]), [FacilityNameFax],' ')")});
            LaboratoryNameLabel.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            LaboratoryNameLabel.LocationFloat = new DevExpress.Utils.PointFloat(185.7771F, 22.99999F);
            LaboratoryNameLabel.Name = "LaboratoryNameLabel";
            LaboratoryNameLabel.Padding = new PaddingInfo(2, 2, 3, 0, 100F);
            LaboratoryNameLabel.SizeF = new SizeF(264.0688F, 23F);
            LaboratoryNameLabel.StylePriority.UseFont = false;
            LaboratoryNameLabel.StylePriority.UsePadding = false;
            LaboratoryNameLabel.StylePriority.UseTextAlignment = false;
            LaboratoryNameLabel.Text = "LaboratoryNameLabel";
            LaboratoryNameLabel.TextAlignment = TextAlignment.MiddleLeft;
            LaboratoryTelephoneFaxLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "IIF(!IsNullOrEmpty([FacilityTelephoneFax]), [FacilityTelephoneFax],' ')")});
            LaboratoryTelephoneFaxLabel.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            LaboratoryTelephoneFaxLabel.LocationFloat = new DevExpress.Utils.PointFloat(185.7771F, 0F);
            LaboratoryTelephoneFaxLabel.Name = "LaboratoryTelephoneFaxLabel";
            LaboratoryTelephoneFaxLabel.Padding = new PaddingInfo(2, 2, 3, 0, 100F);
            LaboratoryTelephoneFaxLabel.SizeF = new SizeF(264.0688F, 23F);
            LaboratoryTelephoneFaxLabel.StylePriority.UseFont = false;
            LaboratoryTelephoneFaxLabel.StylePriority.UsePadding = false;
            LaboratoryTelephoneFaxLabel.StylePriority.UseTextAlignment = false;
            LaboratoryTelephoneFaxLabel.Text = "LaboratoryTelephoneFaxLabel";
            LaboratoryTelephoneFaxLabel.TextAlignment = TextAlignment.MiddleLeft;
            MedSectionLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "IIF(!IsNullOrEmpty([DepName]), [DepName],' ')")});
            MedSectionLabel.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            MedSectionLabel.LocationFloat = new DevExpress.Utils.PointFloat(4.572751F, 68.99998F);
            MedSectionLabel.Name = "MedSectionLabel";
            MedSectionLabel.Padding = new PaddingInfo(2, 2, 3, 0, 100F);
            MedSectionLabel.SizeF = new SizeF(446.154F, 23F);
            MedSectionLabel.StylePriority.UseFont = false;
            MedSectionLabel.StylePriority.UsePadding = false;
            MedSectionLabel.StylePriority.UseTextAlignment = false;
            MedSectionLabel.Text = "MedSectionLabel";
            MedSectionLabel.TextAlignment = TextAlignment.MiddleLeft;
            AddressLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "IIF(!IsNullOrEmpty([FacilityAddressFax]), [FacilityAddressFax],' ')")});
            AddressLabel.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            AddressLabel.LocationFloat = new DevExpress.Utils.PointFloat(3.999996F, 45.99997F);
            AddressLabel.Name = "AddressLabel";
            AddressLabel.Padding = new PaddingInfo(2, 2, 3, 0, 100F);
            AddressLabel.SizeF = new SizeF(181.7771F, 23F);
            AddressLabel.StylePriority.UseFont = false;
            AddressLabel.StylePriority.UsePadding = false;
            AddressLabel.StylePriority.UseTextAlignment = false;
            AddressLabel.Text = "AddressLabel";
            AddressLabel.TextAlignment = TextAlignment.MiddleLeft;
            ZipLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "IIF(!IsNullOrEmpty([FacilityZipFax]), [FacilityZipFax],' ')")});
            ZipLabel.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            ZipLabel.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            ZipLabel.Name = "ZipLabel";
            ZipLabel.Padding = new PaddingInfo(2, 2, 3, 0, 100F);
            ZipLabel.SizeF = new SizeF(185.7771F, 23F);
            ZipLabel.StylePriority.UseFont = false;
            ZipLabel.StylePriority.UsePadding = false;
            ZipLabel.StylePriority.UseTextAlignment = false;
            ZipLabel.Text = "ZipLabel";
            ZipLabel.TextAlignment = TextAlignment.MiddleLeft;
            StateLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "IIF(!IsNullOrEmpty([FacilityStateFax]), [FacilityStateFax],' ')")});
            StateLabel.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            StateLabel.LocationFloat = new DevExpress.Utils.PointFloat(449.8459F, 0F);
            StateLabel.Name = "StateLabel";
            StateLabel.Padding = new PaddingInfo(2, 2, 3, 0, 100F);
            StateLabel.SizeF = new SizeF(347.154F, 68.99999F);
            StateLabel.StylePriority.UseFont = false;
            StateLabel.StylePriority.UsePadding = false;
            StateLabel.Text = "StateLabel";
            detailReport1.Controls.AddRange(new XRControl[] {
            BarCode,
            xrLabel1});
            detailReport1.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Visible", "[GenerateBarcode]")});
            detailReport1.HeightF = 20.83333F;
            detailReport1.Name = "detailReport1";
            BarCode.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "[BarCodingAccessionNumber]")});
            BarCode.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F, DevExpress.Drawing.DXFontStyle.Italic);
            BarCode.LocationFloat = new DevExpress.Utils.PointFloat(76.04168F, 0.9999593F);
            BarCode.Name = "BarCode";
            BarCode.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            BarCode.SizeF = new SizeF(720.9582F, 18.79164F);
            BarCode.StylePriority.UseFont = false;
            xrLabel1.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 8F);
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0.9999593F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new SizeF(76.04166F, 18.79164F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.Text = "Barcode:";
            TopMargin.Controls.AddRange(new XRControl[] {
            LoadListCaption,
            PathInfoLabel,
            PageInfoLabel,
            AlternatFaxNumberLabel});
            TopMargin.HeightF = 129.875F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = TextAlignment.TopCenter;
            LoadListCaption.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "IIF(!IsNullOrEmpty([LoadListName]), \'Fax Results for \'+[LoadListName],\'\')")});
            LoadListCaption.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            LoadListCaption.LocationFloat = new DevExpress.Utils.PointFloat(4.572751F, 55.33332F);
            LoadListCaption.Multiline = true;
            LoadListCaption.Name = "LoadListCaption";
            LoadListCaption.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            LoadListCaption.SizeF = new SizeF(697.9998F, 51.59255F);
            LoadListCaption.StylePriority.UseFont = false;
            LoadListCaption.StylePriority.UseTextAlignment = false;
            LoadListCaption.TextAlignment = TextAlignment.BottomCenter;
            PathInfoLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "[Path]")});
            PathInfoLabel.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7F, DevExpress.Drawing.DXFontStyle.Bold);
            PathInfoLabel.ForeColor = Color.Black;
            PathInfoLabel.LocationFloat = new DevExpress.Utils.PointFloat(4.572751F, 113.6667F);
            PathInfoLabel.Name = "PathInfoLabel";
            PathInfoLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            PathInfoLabel.SizeF = new SizeF(440.8608F, 13.54166F);
            PathInfoLabel.StylePriority.UseFont = false;
            PathInfoLabel.StylePriority.UseForeColor = false;
            PathInfoLabel.StylePriority.UseTextAlignment = false;
            PathInfoLabel.Text = "PathInfoLabel";
            PathInfoLabel.TextAlignment = TextAlignment.MiddleRight;
            PageInfoLabel.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "[Page]"),
            new ExpressionBinding("BeforePrint", "Text", "[Path]")});
            PageInfoLabel.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 7F, DevExpress.Drawing.DXFontStyle.Bold);
            PageInfoLabel.ForeColor = Color.Black;
            PageInfoLabel.LocationFloat = new DevExpress.Utils.PointFloat(4.572751F, 98.45833F);
            PageInfoLabel.Name = "PageInfoLabel";
            PageInfoLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            PageInfoLabel.SizeF = new SizeF(440.8608F, 15.20834F);
            PageInfoLabel.StylePriority.UseFont = false;
            PageInfoLabel.StylePriority.UseForeColor = false;
            PageInfoLabel.StylePriority.UseTextAlignment = false;
            PageInfoLabel.TextAlignment = TextAlignment.MiddleRight;
            AlternatFaxNumberLabel.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 18F, DevExpress.Drawing.DXFontStyle.Bold);
            AlternatFaxNumberLabel.LocationFloat = new DevExpress.Utils.PointFloat(485.723F, 60.29167F);
            AlternatFaxNumberLabel.Name = "AlternatFaxNumberLabel";
            AlternatFaxNumberLabel.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            AlternatFaxNumberLabel.SizeF = new SizeF(304.2083F, 38.24999F);
            AlternatFaxNumberLabel.StylePriority.UseFont = false;
            AlternatFaxNumberLabel.StylePriority.UseTextAlignment = false;
            AlternatFaxNumberLabel.Text = "<Place For Hand Written # for Alternate Lab>";
            AlternatFaxNumberLabel.TextAlignment = TextAlignment.MiddleCenter;
            LaboratoryNameLabelForLoadListParam.Description = "LaboratoryNameLabelForLoadListParam";
            LaboratoryNameLabelForLoadListParam.Name = "LaboratoryNameLabelForLoadListParam";
            BottomMargin.Controls.AddRange(new XRControl[] {
            xrPageInfo2,
            xrPageInfo1,
            TotalCount});
            BottomMargin.HeightF = 56.20832F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = TextAlignment.TopCenter;
            xrPageInfo2.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
            xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(653.2084F, 3.999964F);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.SizeF = new SizeF(143.7915F, 18.83335F);
            xrPageInfo2.StylePriority.UseFont = false;
            xrPageInfo2.StylePriority.UseTextAlignment = false;
            xrPageInfo2.TextAlignment = TextAlignment.TopRight;
            xrPageInfo2.TextFormatString = "Page {0} of {1}";
            xrPageInfo1.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(315.7083F, 0F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo1.SizeF = new SizeF(155.2083F, 22.83331F);
            xrPageInfo1.StylePriority.UseFont = false;
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = TextAlignment.MiddleCenter;
            xrPageInfo1.TextFormatString = "{0:MM/dd/yyyy}";
            TotalCount.ExpressionBindings.AddRange(new ExpressionBinding[] {
            new ExpressionBinding("BeforePrint", "Text", "[TotalCount]")});
            TotalCount.Font = new DevExpress.Drawing.DXFont("Arial", 8F);
            TotalCount.ForeColor = Color.Black;
            TotalCount.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            TotalCount.Name = "TotalCount";
            TotalCount.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            TotalCount.SizeF = new SizeF(187.5F, 22.83331F);
            TotalCount.StylePriority.UseBackColor = false;
            TotalCount.StylePriority.UseFont = false;
            TotalCount.StylePriority.UseForeColor = false;
            TotalCount.StylePriority.UseTextAlignment = false;
            TotalCount.TextAlignment = TextAlignment.MiddleLeft;
            LaboratoryAddressLabelForLoadListParam.Description = "LaboratoryAddressLabelForLoadListParam";
            LaboratoryAddressLabelForLoadListParam.Name = "LaboratoryAddressLabelForLoadListParam";
            LaboratoryPhoneAndFaxNumberForLoadListParam.Description = "LaboratoryPhoneAndFaxNumberForLoadListParam";
            LaboratoryPhoneAndFaxNumberForLoadListParam.Name = "LaboratoryPhoneAndFaxNumberForLoadListParam";
            LoadListPrintingInfo.Description = "LoadListPrintingInfo";
            LoadListPrintingInfo.Name = "LoadListPrintingInfo";
            LoadListTable.LocationFloat = new DevExpress.Utils.PointFloat(1.589457E-05F, 0F);
            LoadListTable.Name = "LoadListTable";
            LoadListTable.Rows.AddRange(new XRTableRow[] {
            LoadListTableRow});
            LoadListTable.SizeF = new SizeF(697.9999F, 53.125F);
            LoadListTableRow.Cells.AddRange(new XRTableCell[] {
            LoadListTableResultNameCell,
            LoadListTableFaxResultsCell,
            LoadListTablePanelCodeCell});
            LoadListTableRow.Name = "LoadListTableRow";
            LoadListTableRow.Weight = 1;
            LoadListTableResultNameCell.BackColor = Color.Transparent;
            LoadListTableResultNameCell.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            LoadListTableResultNameCell.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            LoadListTableResultNameCell.Multiline = true;
            LoadListTableResultNameCell.Name = "LoadListTableResultNameCell";
            LoadListTableResultNameCell.Padding = new PaddingInfo(0, 0, 4, 0, 100F);
            LoadListTableResultNameCell.StylePriority.UseBackColor = false;
            LoadListTableResultNameCell.StylePriority.UseBorders = false;
            LoadListTableResultNameCell.StylePriority.UseFont = false;
            LoadListTableResultNameCell.StylePriority.UsePadding = false;
            LoadListTableResultNameCell.StylePriority.UseTextAlignment = false;
            LoadListTableResultNameCell.Text = "RESULTS NAME";
            LoadListTableResultNameCell.TextAlignment = TextAlignment.MiddleLeft;
            LoadListTableResultNameCell.Weight = 2.1616127665904497D;
            LoadListTableFaxResultsCell.BackColor = Color.Transparent;
            LoadListTableFaxResultsCell.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            LoadListTableFaxResultsCell.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            LoadListTableFaxResultsCell.Multiline = true;
            LoadListTableFaxResultsCell.Name = "LoadListTableFaxResultsCell";
            LoadListTableFaxResultsCell.Padding = new PaddingInfo(0, 0, 4, 0, 100F);
            LoadListTableFaxResultsCell.StylePriority.UseBackColor = false;
            LoadListTableFaxResultsCell.StylePriority.UseBorders = false;
            LoadListTableFaxResultsCell.StylePriority.UseFont = false;
            LoadListTableFaxResultsCell.StylePriority.UsePadding = false;
            LoadListTableFaxResultsCell.StylePriority.UseTextAlignment = false;
            LoadListTableFaxResultsCell.Text = "RESULTS VALUE";
            LoadListTableFaxResultsCell.TextAlignment = TextAlignment.MiddleLeft;
            LoadListTableFaxResultsCell.Weight = 3.072577502076235D;
            LoadListTablePanelCodeCell.BackColor = Color.Transparent;
            LoadListTablePanelCodeCell.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            LoadListTablePanelCodeCell.Font = new DevExpress.Drawing.DXFont("Microsoft Sans Serif", 9F, DevExpress.Drawing.DXFontStyle.Bold);
            LoadListTablePanelCodeCell.Name = "LoadListTablePanelCodeCell";
            LoadListTablePanelCodeCell.Padding = new PaddingInfo(0, 0, 4, 0, 100F);
            LoadListTablePanelCodeCell.StylePriority.UseBackColor = false;
            LoadListTablePanelCodeCell.StylePriority.UseBorders = false;
            LoadListTablePanelCodeCell.StylePriority.UseFont = false;
            LoadListTablePanelCodeCell.StylePriority.UsePadding = false;
            LoadListTablePanelCodeCell.Text = "PANEL CODE";
            LoadListTablePanelCodeCell.Weight = 4.039319767372584D;
            LoadListObjectDataSource.DataSource = typeof(MIVITIX.Core.BusinessLogic.Archive.ViewModels.LoadListViewModel);
            LoadListObjectDataSource.Name = "LoadListObjectDataSource";
            PageHeader.Controls.AddRange(new XRControl[] {
            LoadListTable});
            PageHeader.HeightF = 53.125F;
            PageHeader.Name = "PageHeader";
            ParamGenerateBarCode.Description = "ParamGenerateBarCode";
            ParamGenerateBarCode.Name = "ParamGenerateBarCode";
            ParamGenerateBarCode.ValueInfo = "False";
            Bands.AddRange(new Band[] {
            Detail,
            TopMargin,
            BottomMargin,
            PageHeader});
            ComponentStorage.AddRange(new IComponent[] {
            LoadListObjectDataSource});
            DataSource = LoadListObjectDataSource;
            Margins = new DevExpress.Drawing.DXMargins(27F, 26F, 130F, 56F);
            Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            LaboratoryNameLabelForLoadListParam,
            LaboratoryPhoneAndFaxNumberForLoadListParam,
            LoadListPrintingInfo,
            LaboratoryAddressLabelForLoadListParam,
            ParamGenerateBarCode});
            SnapGridSize = 6F;
            Version = "20.2";
            ((ISupportInitialize)(LoadListTable)).EndInit();
            ((ISupportInitialize)(LoadListObjectDataSource)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
