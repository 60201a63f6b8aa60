/*
 * Builds an order fax report with DevExpress XtraReports, whose layout is held in the designer
 * fields below. A binding handler flattens the bills of every order in the component storage's
 * object data source into one data source for the billing subreport. While pages print, labels
 * whose Tag is an OrderStatus of Canceled record a light-gray watermark for their page index in
 * the shared watermarkValues map. ApplyWatermarks then walks the finished pages, stamps each
 * recorded page and clears the map. It therefore has to run only after every page's labels have
 * been printed, or later pages get no watermark.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Aoe;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.LIS.Reports.Express.ViewModels.Order;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax {

    public partial class OrderDetailFax : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Maps a page index to the watermark text and color for that page.
        /// AddStatusWatermarkOnPage writes to it and ApplyWatermarks reads and then empties it,
        /// with each page key holding at most one entry.
        /// </summary>
        Dictionary<int, WatermarkValues> watermarkValues;
        /// <summary>
        /// Container for designer components; Dispose releases it when not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand detailBand;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand;
        private DevExpress.XtraReports.UI.XRLabel titleLabel;
        private DevExpress.XtraReports.UI.GroupHeaderBand orderGroupHeader;
        private DevExpress.XtraReports.UI.XRLabel orderNumberLabel;
        private DevExpress.XtraReports.UI.XRLabel customerNameLabel;
        private DevExpress.XtraReports.UI.XRLabel dateLabel;
        private DevExpress.XtraReports.UI.XRLabel totalLabel;
        private DevExpress.XtraReports.UI.GroupHeaderBand itemGroupHeader;
        private DevExpress.XtraReports.UI.XRTable itemsTable;
        private DevExpress.XtraReports.UI.XRTableRow itemsHeaderRow;
        private DevExpress.XtraReports.UI.XRTableCell itemsHeaderCell;
        private DevExpress.XtraReports.UI.XRTableRow itemsDataRow;
        private DevExpress.XtraReports.UI.XRTableCell quantityCell;
        private DevExpress.XtraReports.UI.XRTableCell descriptionCell;
        private DevExpress.XtraReports.UI.XRTableCell priceCell;
        private DevExpress.XtraReports.UI.XRTableRow itemsFooterRow;
        private DevExpress.XtraReports.UI.XRTableCell footerCell1;
        private DevExpress.XtraReports.UI.XRTableCell footerCell2;
        private DevExpress.XtraReports.UI.XRTableCell footerCell3;
        private DevExpress.XtraReports.UI.XRTableRow subtotalRow;
        private DevExpress.XtraReports.UI.XRTableCell subtotalCell1;
        private DevExpress.XtraReports.UI.XRTableCell subtotalCell2;
        private DevExpress.XtraReports.UI.XRTableCell subtotalCell3;
        private DevExpress.XtraReports.UI.XRTableCell subtotalCell4;
        private DevExpress.XtraReports.UI.XRTableCell subtotalCell5;
        private DevExpress.XtraReports.UI.XRTableRow taxRow;
        private DevExpress.XtraReports.UI.XRTableCell taxCell1;
        private DevExpress.XtraReports.UI.XRTableCell taxCell2;
        private DevExpress.XtraReports.UI.XRTableCell taxCell3;
        private DevExpress.XtraReports.UI.XRTableCell taxCell4;
        private DevExpress.XtraReports.UI.XRTableRow totalRow;
        private DevExpress.XtraReports.UI.XRTableCell totalCell1;
        private DevExpress.XtraReports.UI.XRTableCell totalCell2;
        private DevExpress.XtraReports.UI.XRTableRow summaryRow;
        private DevExpress.XtraReports.UI.XRTableCell summaryCell1;
        private DevExpress.XtraReports.UI.XRTableCell summaryCell2;
        private DevExpress.XtraReports.UI.XRTable summaryTable;
        private DevExpress.XtraReports.UI.XRTableRow summaryTableRow;
        private DevExpress.XtraReports.UI.XRTableCell summaryTableCell;
        private DevExpress.XtraReports.UI.XRTable paymentTable;
        private DevExpress.XtraReports.UI.XRTableRow paymentRow;
        private DevExpress.XtraReports.UI.XRTableCell paymentCell;
        private DevExpress.XtraReports.UI.XRTable shippingTable;
        private DevExpress.XtraReports.UI.XRTableRow shippingRow;
        private DevExpress.XtraReports.UI.XRTableCell shippingCell;
        private DevExpress.XtraReports.UI.XRTableRow notesRow;
        private DevExpress.XtraReports.UI.XRTableCell notesCell;
        private DevExpress.XtraReports.UI.DetailReportBand detailReportBand;
        private DevExpress.XtraReports.UI.DetailBand nestedDetailBand;
        private DevExpress.XtraReports.UI.XRTable nestedTable;
        private DevExpress.XtraReports.UI.XRTableRow nestedRow;
        private DevExpress.XtraReports.UI.XRTableCell nestedCell1;
        private DevExpress.XtraReports.UI.XRTableCell nestedCell2;
        private DevExpress.XtraReports.UI.XRTableCell nestedCell3;
        private DevExpress.XtraReports.UI.GroupHeaderBand nestedGroupHeader;
        private DevExpress.XtraReports.UI.XRTable nestedGroupTable;
        private DevExpress.XtraReports.UI.XRTableRow nestedGroupRow;
        private DevExpress.XtraReports.UI.XRTableCell nestedGroupCell1;
        private DevExpress.XtraReports.UI.XRTableCell nestedGroupCell2;
        private DevExpress.XtraReports.UI.XRTableCell nestedGroupCell3;
        private DevExpress.XtraReports.UI.GroupFooterBand nestedGroupFooter;
        private DevExpress.XtraReports.UI.XRTable footerTable;
        private DevExpress.XtraReports.UI.XRTableRow footerTableRow;
        private DevExpress.XtraReports.UI.XRTableCell footerTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell footerTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell footerTableCell3;
        private DevExpress.XtraReports.UI.XRTableRow footerTableSecondRow;
        private DevExpress.XtraReports.UI.XRTableCell footerTableSecondCell;
        private DevExpress.XtraReports.UI.XRTableRow footerTableThirdRow;
        private DevExpress.XtraReports.UI.XRTableCell footerTableThirdCell1;
        private DevExpress.XtraReports.UI.XRTableCell footerTableThirdCell2;
        private DevExpress.XtraReports.UI.XRTableCell footerTableThirdCell3;
        private DevExpress.XtraReports.Parameters.Parameter reportParameter1;
        private DevExpress.XtraReports.Parameters.Parameter reportParameter2;
        private DevExpress.XtraReports.Parameters.Parameter reportParameter3;
        private DevExpress.XtraReports.Parameters.Parameter reportParameter4;
        private DevExpress.XtraReports.UI.XRBarCode barCode;
        private DevExpress.XtraReports.UI.XRPanel panel1;
        private DevExpress.XtraReports.UI.XRLabel panel1Label;
        private DevExpress.XtraReports.UI.XRPanel panel2;
        private DevExpress.XtraReports.UI.XRPanel panel3;
        private DevExpress.XtraReports.UI.XRLabel panel3Label;
        private DevExpress.XtraReports.UI.XRPanel panel4;
        private DevExpress.XtraReports.UI.XRLabel panel4Label1;
        private DevExpress.XtraReports.UI.XRLabel panel4Label2;
        /// <summary>
        /// Its ReportSource's DataSource is replaced in BindSubreportData with the bills flattened
        /// from all orders.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport billingSubreport;
        private DevExpress.XtraReports.UI.XRPageInfo pageNumberInfo;
        private DevExpress.XtraReports.UI.XRPageInfo pageCountInfo;
        private DevExpress.XtraReports.UI.XRLabel pageFooterLabel;
        private DevExpress.XtraReports.UI.XRTable pageTable;
        private DevExpress.XtraReports.UI.XRTableRow pageTableRow;
        private DevExpress.XtraReports.UI.XRTableCell pageTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell pageTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell pageTableCell3;
        private DevExpress.XtraReports.UI.XRLabel pageLabel1;
        private DevExpress.XtraReports.UI.XRLabel pageLabel2;
        private DevExpress.XtraReports.UI.XRTableCell pageTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell pageTableCell5;
        private DevExpress.XtraReports.UI.CalculatedField calculatedField;
        private DevExpress.XtraReports.UI.XRRichText richTextTop;
        private DevExpress.XtraReports.UI.XRRichText richTextBottom;
        private DevExpress.XtraReports.UI.SubBand subBand;
        private DevExpress.XtraReports.UI.XRRichText richTextSub1;
        private DevExpress.XtraReports.UI.XRRichText richTextSub2;
        private DevExpress.XtraReports.Parameters.Parameter reportParameter5;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource orderDataSource;
        private DevExpress.XtraReports.UI.XRPictureBox logoPicture;
        private DevExpress.XtraReports.UI.XRLabel signatureLabel;
        private DevExpress.XtraReports.UI.XRLabel footerLabel1;
        private DevExpress.XtraReports.UI.XRLabel footerLabel2;
        private DevExpress.XtraReports.UI.XRRichText richTextFooter;
        private DevExpress.XtraReports.UI.XRLabel footerLabel3;
        private DevExpress.XtraReports.UI.XRLabel footerLabel4;
        private DevExpress.XtraReports.UI.XRLabel footerLabel5;

        public OrderDetailFax()
        {
            // Builds the bands and controls referenced by the fields, including billingSubreport,
            // which the handlers below read.
            InitializeComponent();
            // Created after InitializeComponent and emptied by ApplyWatermarks once a document
            // build has been watermarked, so a later build starts with no recorded pages.
            watermarkValues = new Dictionary<int, WatermarkValues>();
        }

        //  DataSet Retrieval

        private void BindSubreportData(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Expects the component storage to hold exactly one component, an ObjectDataSource
            // whose items are OrderResultDTO. A non-ObjectDataSource component makes Cast throw,
            // and more than one makes SingleOrDefault throw.
            var _List = this.ComponentStorage.Cast<ObjectDataSource>().ToList().SingleOrDefault().Cast<OrderResultDTO>().ToList();


            XRSubreport _Report = billingSubreport;
            // The orders become one bill sequence in order order, so two orders with 2 and 3 bills
            // give the subreport 5 rows, the first order's bills first.
            _Report.ReportSource.DataSource = _List.SelectMany(x => x.bills);
        }

        /// <summary>
        /// Stamps recorded watermarks onto the built pages by matching each Page.Index to a key
        /// collected in AddStatusWatermarkOnPage. Both sides use the same page index numbering, so
        /// an entry for index 2 marks the page whose Index is 2.
        /// </summary>
        private void ApplyWatermarks(object sender, System.EventArgs e)
        {
             // Walked with an explicit enumerator so that the finally block can dispose it and
             // clear the map even if assigning a watermark throws.
             var _pageEnumerator = PrintingSystem.Pages.GetEnumerator();

            try
            {
                while (_pageEnumerator.MoveNext())
                {
                    Page _page = _pageEnumerator.Current;
                    // Pages without an entry are left with whatever watermark they already have.
                    if (watermarkValues.ContainsKey(_page.Index))
                    {
                      var _Current = watermarkValues[_page.Index];
                        var _Value = _Current.Text;
                        var _Color = _Current.color;

                        // ReportHelper builds the watermark object from the recorded text and
                        // color, and AssignWatermark attaches it to this page alone.
                        var _Water = ReportHelper.CreateWatermark(_Value, _Color);
                        _page.AssignWatermark(_Water);
                    }


                }
            }
            finally
            {
                (_pageEnumerator as IDisposable)?.Dispose();
                // Emptying the map here means the next document build collects its page indexes
                // from scratch instead of reusing this build's entries.
                watermarkValues.Clear();
            }

        }

        /// <summary>
        /// Per-page print handler for labels: it records a watermark for the current page when the
        /// label's Tag carries a canceled order status. It only fills watermarkValues, and the
        /// watermark appears once ApplyWatermarks runs.
        /// </summary>
        private void AddStatusWatermarkOnPage(object sender, PrintOnPageEventArgs e)
        {
            XRLabel _Label = sender as XRLabel;

            // Labels without a Tag, and senders that are not XRLabel, are skipped.
            if ((_Label == null) || _Label.Tag == null) return;
            OrderStatus canonOrderStatus;

            object _Tag = _Label.Tag;

            // Only a boxed OrderStatus value counts, so a Tag holding the status name as a string
            // or as an int is ignored.
            if (_Tag is OrderStatus res)
            {
                canonOrderStatus = res;

            }
            else return;

            // Every status except Canceled leaves the page without a watermark.
            if (canonOrderStatus != OrderStatus.Canceled) return;


            // Several canceled labels on one page would otherwise call Dictionary.Add with the
            // same key and throw, so the first one per page is kept.
            if (watermarkValues.ContainsKey(e.PageIndex)) return;

            // The text is the enum member name, so a canceled order prints "Canceled" in light
            // gray.
            var _Watermark = new WatermarkValues { Page = e.PageIndex, Text = canonOrderStatus.ToString(), color = Color.LightGray };
            watermarkValues.Add(e.PageIndex, _Watermark);


        }

        /// <summary>
        /// Releases the designer container before the base report's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
