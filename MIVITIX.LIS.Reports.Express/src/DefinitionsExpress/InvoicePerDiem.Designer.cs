namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    partial class InvoicePerDiem
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeader2;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHeader1;
        private DevExpress.XtraReports.UI.XRPictureBox xrLogo;
        private DevExpress.XtraReports.Parameters.Parameter parameter1;
        private DevExpress.XtraReports.Parameters.Parameter parameter2;
        private DevExpress.XtraReports.Parameters.Parameter parameter3;
        private DevExpress.XtraReports.Parameters.Parameter parameter4;
        private DevExpress.XtraReports.UI.XRLabel xrTitle;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageNumber;
        private DevExpress.XtraReports.UI.XRPageInfo xrPrintDate;
        private DevExpress.XtraReports.UI.XRLabel xrFooterLabel;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderInvoice;
        private DevExpress.XtraReports.UI.XRBarCode xrBarCode;
        private DevExpress.XtraReports.Parameters.Parameter parameter5;
        private DevExpress.XtraReports.Parameters.Parameter parameter6;
        private DevExpress.XtraReports.UI.CalculatedField calculatedField1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private DevExpress.XtraReports.UI.XRTable xrTableInvoiceBox;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTable xrTableOptions;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowOptions;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellOption1;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureOption1;
        private DevExpress.XtraReports.UI.XRShape xrShapeOption1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellOption2;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureOption2;
        private DevExpress.XtraReports.UI.XRShape xrShapeOption2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellOption3;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureOption3;
        private DevExpress.XtraReports.UI.XRShape xrShapeOption3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCellOption4;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureOption4;
        private DevExpress.XtraReports.UI.XRShape xrShapeOption4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRLabel xrAddressName;
        private DevExpress.XtraReports.UI.XRLabel xrAddressLine1;
        private DevExpress.XtraReports.UI.XRLabel xrGroupTotal;
        private DevExpress.XtraReports.UI.XRLabel xrGroupTotalCaption;
        private DevExpress.XtraReports.UI.XRTableCell xrHeaderCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrHeaderCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrHeaderCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrHeaderCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrHeaderCell1;
        private DevExpress.XtraReports.UI.XRTableRow xrHeaderRow;
        private DevExpress.XtraReports.UI.XRTable xrHeaderTable;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderColumns;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRTable xrTableInvoiceInfo;
        private DevExpress.XtraReports.UI.XRTableRow xrInfoRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrInfoCaption1;
        private DevExpress.XtraReports.UI.XRTableCell xrInfoCaption2;
        private DevExpress.XtraReports.UI.XRTableCell xrInfoCaption3;
        private DevExpress.XtraReports.UI.XRTableRow xrInfoRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrInfoValue1;
        private DevExpress.XtraReports.UI.XRTableCell xrInfoValue2;
        private DevExpress.XtraReports.UI.XRTableCell xrInfoStatus;
        private DevExpress.XtraReports.UI.XRTableRow xrInfoRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrInfoNote;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReportSubItems;
        private DevExpress.XtraReports.UI.DetailBand DetailSubItems;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderSubItems;
        private DevExpress.XtraReports.UI.XRTable xrSubItemsHeaderTable;
        private DevExpress.XtraReports.UI.XRTableRow xrSubItemsTitleRow;
        private DevExpress.XtraReports.UI.XRTableCell xrSubItemsTitle;
        private DevExpress.XtraReports.UI.XRTableRow xrSubItemsColumnsRow;
        private DevExpress.XtraReports.UI.XRTableCell xrSubItemsColumn1;
        private DevExpress.XtraReports.UI.XRTableCell xrSubItemsColumn2;
        private DevExpress.XtraReports.UI.XRTableCell xrSubItemsColumn3;
        private DevExpress.XtraReports.UI.XRTableCell xrSubItemsColumn4;
        private DevExpress.XtraReports.UI.XRTable xrSubItemsTable;
        private DevExpress.XtraReports.UI.XRTableRow xrSubItemsRow;
        private DevExpress.XtraReports.UI.XRTableCell xrSubItemsCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrSubItemsCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrSubItemsCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrSubItemsCell4;
        private DevExpress.XtraReports.UI.SubBand SubBandNotes;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReportLines;
        private DevExpress.XtraReports.UI.DetailBand DetailLines;
        private DevExpress.XtraReports.UI.XRTable xrLinesTable;
        private DevExpress.XtraReports.UI.XRTableRow xrLinesRow;
        private DevExpress.XtraReports.UI.XRTableCell xrLinesCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrLinesCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrLinesCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrLinesCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrLinesCell5;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderLines;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooterLines;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderLinesOuter;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooterLinesOuter;
        private DevExpress.XtraReports.UI.XRLabel xrOuterTotal;
        private DevExpress.XtraReports.UI.XRLabel xrOuterTotalCaption;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooterInvoice;
        private DevExpress.XtraReports.UI.XRLabel xrInvoiceFooterLabel;
        private DevExpress.XtraReports.UI.XRControlStyle OddStyle;
        private DevExpress.XtraReports.UI.XRRichText xrRichText;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource;
        private DevExpress.XtraReports.UI.XRLabel xrAddressLine2;
        private DevExpress.XtraReports.UI.XRLabel xrNotes;
        private DevExpress.XtraReports.Parameters.Parameter parameterLogoType;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
