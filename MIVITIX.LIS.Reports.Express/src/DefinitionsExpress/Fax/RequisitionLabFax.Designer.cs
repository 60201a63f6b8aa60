using System;using System.Linq;using System.Collections.Generic;using System.Drawing; using DevExpress.XtraReports.UI; using DevExpress.Drawing; using DevExpress.XtraPrinting; using System.Data; using DevExpress.XtraCharts;
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax {
    public partial class RequisitionLabFax : DevExpress.XtraReports.UI.XtraReport {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand detailBand;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand;
        private DevExpress.XtraReports.UI.XRLabel titleLabel;
        private DevExpress.XtraReports.UI.XRLabel pageLabel;
        private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderBand;
        private DevExpress.XtraReports.UI.XRLabel groupLabelOne;
        private DevExpress.XtraReports.UI.XRLabel groupLabelTwo;
        private DevExpress.XtraReports.UI.XRLabel groupLabelThree;
        private DevExpress.XtraReports.UI.XRLabel groupLabelFour;
        private DevExpress.XtraReports.UI.GroupHeaderBand secondGroupHeaderBand;
        private DevExpress.XtraReports.UI.XRTable headerTable;
        private DevExpress.XtraReports.UI.XRTableRow headerTableRowOne;
        private DevExpress.XtraReports.UI.XRTableCell headerCellOne;
        private DevExpress.XtraReports.UI.XRTableRow headerTableRowTwo;
        private DevExpress.XtraReports.UI.XRTableCell headerCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell headerCellThree;
        private DevExpress.XtraReports.UI.XRTableCell headerCellFour;
        private DevExpress.XtraReports.UI.XRTableRow headerTableRowThree;
        private DevExpress.XtraReports.UI.XRTableCell rowThreeCellOne;
        private DevExpress.XtraReports.UI.XRTableCell rowThreeCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell rowThreeCellThree;
        private DevExpress.XtraReports.UI.XRTableRow headerTableRowFour;
        private DevExpress.XtraReports.UI.XRTableCell rowFourCellOne;
        private DevExpress.XtraReports.UI.XRTableCell rowFourCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell rowFourCellThree;
        private DevExpress.XtraReports.UI.XRTableCell rowFourCellFour;
        private DevExpress.XtraReports.UI.XRTableCell rowFourCellFive;
        private DevExpress.XtraReports.UI.XRTableRow rowFiveTableRow;
        private DevExpress.XtraReports.UI.XRTableCell rowFiveCellOne;
        private DevExpress.XtraReports.UI.XRTableCell rowFiveCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell rowFiveCellThree;
        private DevExpress.XtraReports.UI.XRTableCell rowFiveCellFour;
        private DevExpress.XtraReports.UI.XRTableRow rowSixTableRow;
        private DevExpress.XtraReports.UI.XRTableCell rowSixCellOne;
        private DevExpress.XtraReports.UI.XRTableCell rowSixCellTwo;
        private DevExpress.XtraReports.UI.XRTableRow rowSevenTableRow;
        private DevExpress.XtraReports.UI.XRTableCell rowSevenCellOne;
        private DevExpress.XtraReports.UI.XRTableCell rowSevenCellTwo;
        private DevExpress.XtraReports.UI.XRTable nestedTable;
        private DevExpress.XtraReports.UI.XRTableRow nestedTableRow;
        private DevExpress.XtraReports.UI.XRTableCell nestedTableCell;
        private DevExpress.XtraReports.UI.XRTable thirdTable;
        private DevExpress.XtraReports.UI.XRTableRow thirdTableRow;
        private DevExpress.XtraReports.UI.XRTableCell thirdTableCell;
        private DevExpress.XtraReports.UI.XRTable fourthTable;
        private DevExpress.XtraReports.UI.XRTableRow fourthTableRowOne;
        private DevExpress.XtraReports.UI.XRTableCell fourthTableCellOne;
        private DevExpress.XtraReports.UI.XRTableRow fourthTableRowTwo;
        private DevExpress.XtraReports.UI.XRTableCell fourthTableCellTwo;
        private DevExpress.XtraReports.UI.DetailReportBand detailReportBand;
        private DevExpress.XtraReports.UI.DetailBand nestedDetailBand;
        private DevExpress.XtraReports.UI.XRTable detailTable;
        private DevExpress.XtraReports.UI.XRTableRow detailTableRow;
        private DevExpress.XtraReports.UI.XRTableCell detailCellOne;
        private DevExpress.XtraReports.UI.XRTableCell detailCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell detailCellThree;
        private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderBandTwo;
        private DevExpress.XtraReports.UI.XRTable groupTable;
        private DevExpress.XtraReports.UI.XRTableRow groupTableRow;
        private DevExpress.XtraReports.UI.XRTableCell groupCellOne;
        private DevExpress.XtraReports.UI.XRTableCell groupCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell groupCellThree;
        private DevExpress.XtraReports.UI.GroupFooterBand groupFooterBand;
        private DevExpress.XtraReports.UI.XRTable footerTable;
        private DevExpress.XtraReports.UI.XRTableRow footerTableRow;
        private DevExpress.XtraReports.UI.XRTableCell footerCellOne;
        private DevExpress.XtraReports.UI.XRTableCell footerCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell footerCellThree;
        private DevExpress.XtraReports.UI.XRTableRow footerTableRowTwo;
        private DevExpress.XtraReports.UI.XRTableCell footerCellFour;
        private DevExpress.XtraReports.UI.XRTableRow footerTableRowThree;
        private DevExpress.XtraReports.UI.XRTableCell footerCellFive;
        private DevExpress.XtraReports.UI.XRTableCell footerCellSix;
        private DevExpress.XtraReports.UI.XRTableCell footerCellSeven;
        private DevExpress.XtraReports.Parameters.Parameter parameterOne;
        private DevExpress.XtraReports.Parameters.Parameter parameterTwo;
        private DevExpress.XtraReports.Parameters.Parameter parameterThree;
        private DevExpress.XtraReports.Parameters.Parameter parameterFour;
        private DevExpress.XtraReports.UI.XRPanel panelOne;
        private DevExpress.XtraReports.UI.XRLabel panelLabel;
        private DevExpress.XtraReports.UI.XRPanel panelTwo;
        private DevExpress.XtraReports.UI.XRPanel panelThree;
        private DevExpress.XtraReports.UI.XRLabel panelLabelTwo;
        private DevExpress.XtraReports.UI.XRPanel panelFour;
        private DevExpress.XtraReports.UI.XRLabel labelOne;
        private DevExpress.XtraReports.UI.XRLabel labelTwo;
        private DevExpress.XtraReports.UI.XRSubreport subreport;
        private DevExpress.XtraReports.UI.XRPageInfo pageInfoOne;
        private DevExpress.XtraReports.UI.XRPageInfo pageInfoTwo;
        private DevExpress.XtraReports.UI.XRLabel pageLabelThree;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource;
        private DevExpress.XtraReports.UI.XRTable summaryTable;
        private DevExpress.XtraReports.UI.XRTableRow summaryTableRow;
        private DevExpress.XtraReports.UI.XRTableCell summaryCellOne;
        private DevExpress.XtraReports.UI.XRTableCell summaryCellTwo;
        private DevExpress.XtraReports.UI.XRTableCell summaryCellThree;
        private DevExpress.XtraReports.UI.XRLabel summaryLabel;
        private DevExpress.XtraReports.UI.XRTableCell summaryCellFour;
        private DevExpress.XtraReports.UI.XRTableCell summaryCellFive;
        private DevExpress.XtraReports.UI.CalculatedField calculatedField;
        private DevExpress.XtraReports.UI.XRLabel summaryLabelTwo;
        private DevExpress.XtraReports.UI.XRRichText richTextOne;
        private DevExpress.XtraReports.UI.XRRichText richTextTwo;
        private DevExpress.XtraReports.UI.SubBand subBand;
        private DevExpress.XtraReports.UI.XRRichText richTextThree;
        private DevExpress.XtraReports.UI.XRRichText richTextFour;
        private DevExpress.XtraReports.UI.XRLabel labelThree;
        private DevExpress.XtraReports.UI.XRLabel labelFour;
        private DevExpress.XtraReports.UI.XRBarCode barCode;
        private DevExpress.XtraReports.UI.XRPictureBox pictureBox;
        private DevExpress.XtraReports.UI.XRLabel labelFive;
        private DevExpress.XtraReports.UI.XRLabel labelSix;
        private DevExpress.XtraReports.UI.XRLabel labelSeven;
        private DevExpress.XtraReports.Parameters.Parameter parameterFive;
        private DevExpress.XtraReports.UI.XRRichText richTextFive;
        
        public RequisitionLabFax() {
            InitializeComponent();
        }
        private void BindSubreportData(object sender, System.ComponentModel.CancelEventArgs e) {
            var requisitions = ((System.Collections.IEnumerable)((System.Collections.IEnumerable)this.ComponentStorage).Cast<DevExpress.DataAccess.ObjectBinding.ObjectDataSource>().ToList().SingleOrDefault()).Cast<MIVITIX.LIS.Reports.Express.ViewModels.Requisitions.RequistionResultViewModel>().ToList();
            ((DevExpress.XtraReports.UI.XtraReportBase)this.subreport.ReportSource).DataSource = requisitions.SelectMany<MIVITIX.LIS.Reports.Express.ViewModels.Requisitions.RequistionResultViewModel, MIVITIX.LIS.Reports.Express.ViewModels.Base.BillingInfoViewModel>(_ => _.bills);
        }
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
