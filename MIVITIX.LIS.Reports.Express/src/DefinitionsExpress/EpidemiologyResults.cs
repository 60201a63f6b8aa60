/*
 * Defines a DevExpress report whose code-behind sets a shared caption label to looked-up strings,
 * shows a logo supplied by the host, and prints a whole-number percentage built from two integer
 * column values. The constructor builds the layout, and the host can then call SetLogo to put an
 * image into the picture box. While the document is generated, several before-print handlers each
 * overwrite captionLabel's text with a different looked-up string, so the text that prints is
 * whatever the handler that ran last wrote. The percentage handler reads one value from the
 * current row of a nested detail report and one from the report reached through Report, divides
 * them with a zero guard, and writes the formatted result into the label that raised the event.
 * Dispose releases the component container and then the base report.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Aoe;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Core;

// DXCOMMENT: Defines what data type the report uses as its data source
// DXCOMMENT: Represents the DevExpress Reporting report that displays data within the End-user Report Designer
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress {
    public partial class EpidemiologyResults : DevExpress.XtraReports.UI.XtraReport, ILogoSettable {
        private string reportTitle;
        /// <summary>
        /// Holds components that need disposal; it can be null, which is why Dispose checks it
        /// before releasing it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand detailBand;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand;
        private DevExpress.XtraReports.UI.XRLabel titleLabel;
        private DevExpress.XtraReports.UI.XRLabel subtitleLabel;
        /// <summary>
        /// Target of SetLogo; the image it holds stays until another SetLogo call replaces it.
        /// </summary>
        private DevExpress.XtraReports.UI.XRPictureBox logoPictureBox;
        private DevExpress.XtraReports.Parameters.Parameter startDateParameter;
        private DevExpress.XtraReports.Parameters.Parameter endDateParameter;
        private DevExpress.XtraReports.Parameters.Parameter regionParameter;
        private DevExpress.XtraReports.Parameters.Parameter yearParameter;
        /// <summary>
        /// Every string-lookup handler below writes this one label rather than its own sender, so
        /// they all share a single text value and the last one to run before the label prints
        /// decides what appears.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel captionLabel;
        private DevExpress.XtraReports.UI.XRPageInfo pageNumberInfo;
        private DevExpress.XtraReports.UI.XRPageInfo pageCountInfo;
        private DevExpress.XtraReports.UI.XRLabel footerLabel;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource dataSource;
        private DevExpress.XtraReports.UI.DetailReportBand firstDetailReport;
        private DevExpress.XtraReports.UI.DetailBand firstDetailBand;
        private DevExpress.XtraReports.UI.GroupHeaderBand firstGroupHeader;
        private DevExpress.XtraReports.UI.XRTable firstTable;
        private DevExpress.XtraReports.UI.XRTableRow firstTableRow;
        private DevExpress.XtraReports.UI.XRTableCell firstRowCell1;
        private DevExpress.XtraReports.UI.XRTableCell firstRowCell2;
        private DevExpress.XtraReports.UI.XRTableCell firstRowCell3;
        private DevExpress.XtraReports.UI.XRTableCell firstRowCell4;
        private DevExpress.XtraReports.UI.XRTableCell firstRowCell5;
        private DevExpress.XtraReports.UI.XRTableCell firstRowCell6;
        private DevExpress.XtraReports.UI.XRTableCell firstRowCell7;
        private DevExpress.XtraReports.UI.GroupHeaderBand secondGroupHeader;
        private DevExpress.XtraReports.UI.XRLabel secondGroupLabel1;
        private DevExpress.XtraReports.UI.XRLabel secondGroupLabel2;
        private DevExpress.XtraReports.UI.XRLabel secondGroupLabel3;
        private DevExpress.XtraReports.UI.XRLabel secondGroupLabel4;
        private DevExpress.XtraReports.UI.XRTable secondTable;
        private DevExpress.XtraReports.UI.XRTableRow secondTableRow;
        private DevExpress.XtraReports.UI.XRTableCell secondRowCell1;
        private DevExpress.XtraReports.UI.XRTableCell secondRowCell2;
        private DevExpress.XtraReports.UI.XRTableCell secondRowCell3;
        private DevExpress.XtraReports.UI.XRTableCell secondRowCell4;
        private DevExpress.XtraReports.UI.XRTableCell secondRowCell5;
        private DevExpress.XtraReports.UI.XRTableCell secondRowCell6;
        private DevExpress.XtraReports.UI.XRTableCell secondRowCell7;
        private DevExpress.XtraReports.UI.XRTableCell secondRowCell8;
        private DevExpress.XtraReports.UI.XRTableCell secondRowCell9;
        private DevExpress.XtraReports.UI.DetailReportBand secondDetailReport;
        private DevExpress.XtraReports.UI.DetailBand secondDetailBand;
        private DevExpress.XtraReports.UI.XRTable secondDetailTable;
        private DevExpress.XtraReports.UI.XRTableRow secondDetailTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell secondDetailRow1Cell1;
        private DevExpress.XtraReports.UI.XRTableCell secondDetailRow1Cell2;
        private DevExpress.XtraReports.UI.XRTableCell secondDetailRow1Cell3;
        private DevExpress.XtraReports.UI.XRTableCell secondDetailRow1Cell4;
        private DevExpress.XtraReports.UI.XRTableRow secondDetailTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell secondDetailRow2Cell1;
        private DevExpress.XtraReports.UI.XRTableCell secondDetailRow2Cell2;
        private DevExpress.XtraReports.UI.XRTableCell secondDetailRow2Cell3;
        private DevExpress.XtraReports.UI.XRTableCell secondDetailRow2Cell4;
        private DevExpress.XtraReports.UI.XRTableRow secondDetailTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell secondDetailRow3Cell1;
        private DevExpress.XtraReports.UI.XRTableCell secondDetailRow3Cell2;
        private DevExpress.XtraReports.UI.XRTableCell secondDetailRow3Cell3;
        private DevExpress.XtraReports.UI.XRTableCell secondDetailRow3Cell4;
        private DevExpress.XtraReports.UI.GroupHeaderBand thirdGroupHeader;
        private DevExpress.XtraReports.UI.XRTable thirdTable;
        private DevExpress.XtraReports.UI.XRTableRow thirdTableRow;
        private DevExpress.XtraReports.UI.XRTableCell thirdRowCell1;
        private DevExpress.XtraReports.UI.XRTableCell thirdRowCell2;
        private DevExpress.XtraReports.UI.XRTableCell thirdRowCell3;
        private DevExpress.XtraReports.UI.XRTableCell thirdRowCell4;
        /// <summary>
        /// Nested detail report whose current row supplies the numerator in
        /// OnPercentageBeforePrint; its rows advance independently of the report's own rows.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand fourthDetailReport;
        private DevExpress.XtraReports.UI.DetailBand fourthDetailBand;
        private DevExpress.XtraReports.UI.XRTable fourthDetailTable;
        private DevExpress.XtraReports.UI.XRTableRow fourthDetailTableRow;
        private DevExpress.XtraReports.UI.XRTableCell fourthDetailRowCell1;
        private DevExpress.XtraReports.UI.XRTableCell fourthDetailRowCell2;
        private DevExpress.XtraReports.UI.XRTableCell fourthDetailRowCell3;
        private DevExpress.XtraReports.UI.GroupHeaderBand fifthGroupHeader;
        private DevExpress.XtraReports.UI.XRTable fifthTable;
        private DevExpress.XtraReports.UI.XRTableRow fifthTableRow;
        private DevExpress.XtraReports.UI.XRTableCell fifthRowCell1;
        private DevExpress.XtraReports.UI.XRTableCell fifthRowCell2;
        private DevExpress.XtraReports.UI.XRTableCell fifthRowCell3;
        private DevExpress.XtraReports.UI.DetailReportBand sixthDetailReport;
        private DevExpress.XtraReports.UI.DetailBand sixthDetailBand;
        private DevExpress.XtraReports.UI.XRLabel sixthDetailLabel1;
        private DevExpress.XtraReports.UI.XRLabel sixthDetailLabel2;
        private DevExpress.XtraReports.UI.GroupHeaderBand sixthGroupHeader;
        private DevExpress.XtraReports.UI.XRTable sixthGroupTable;
        private DevExpress.XtraReports.UI.XRTableRow sixthGroupTableRow;
        private DevExpress.XtraReports.UI.XRTableCell sixthGroupRowCell1;
        private DevExpress.XtraReports.UI.XRTableCell sixthGroupRowCell2;
        private DevExpress.XtraReports.UI.XRTableCell sixthGroupRowCell3;
        private DevExpress.XtraReports.UI.XRTableCell sixthGroupRowCell4;
        private DevExpress.XtraReports.UI.GroupHeaderBand seventhGroupHeader;
        private DevExpress.XtraReports.UI.XRLabel seventhGroupLabel;
        private DevExpress.XtraReports.UI.GroupHeaderBand eighthGroupHeader;
        private DevExpress.XtraReports.UI.PageHeaderBand pageHeader;
        private DevExpress.XtraReports.UI.DetailReportBand seventhDetailReport;
        private DevExpress.XtraReports.UI.DetailBand seventhDetailBand;
        private DevExpress.XtraReports.UI.GroupHeaderBand ninthGroupHeader;
        private DevExpress.XtraReports.UI.XRLabel ninthGroupLabel;
        private DevExpress.XtraReports.UI.GroupHeaderBand tenthGroupHeader;
        private DevExpress.XtraReports.UI.XRTable tenthGroupTable;
        private DevExpress.XtraReports.UI.XRTableRow tenthGroupTableRow;
        private DevExpress.XtraReports.UI.XRTableCell tenthGroupRowCell1;
        private DevExpress.XtraReports.UI.XRTableCell tenthGroupRowCell2;
        private DevExpress.XtraReports.UI.XRTableCell tenthGroupRowCell3;
        private DevExpress.XtraReports.UI.XRTableCell tenthGroupRowCell4;
        private DevExpress.XtraReports.UI.XRTable eleventhGroupTable;
        private DevExpress.XtraReports.UI.XRTableRow eleventhGroupTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell eleventhGroupRow1Cell1;
        private DevExpress.XtraReports.UI.XRTableRow eleventhGroupTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell eleventhGroupRow2Cell1;
        private DevExpress.XtraReports.UI.XRTableCell eleventhGroupRow2Cell2;
        private DevExpress.XtraReports.UI.XRTable twelfthGroupTable;
        private DevExpress.XtraReports.UI.XRTableRow twelfthGroupTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell twelfthGroupRow1Cell1;
        private DevExpress.XtraReports.UI.XRTableRow twelfthGroupTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell twelfthGroupRow2Cell1;
        private DevExpress.XtraReports.UI.XRTableCell twelfthGroupRow2Cell2;
        private DevExpress.XtraReports.UI.XRControlStyle reportCellStyle;
        private DevExpress.XtraReports.UI.XRTableCell twelfthGroupRow2Cell3;
        private DevExpress.XtraReports.UI.XRTableCell twelfthGroupRow2Cell4;
        private DevExpress.XtraReports.UI.GroupFooterBand chartFooter;
        private DevExpress.XtraReports.UI.XRChart chart;
        private DevExpress.XtraReports.UI.XRLabel chartTitleLabel;
        private DevExpress.XtraReports.UI.CalculatedField percentageField;
        private DevExpress.XtraReports.UI.GroupFooterBand summaryFooter;
        private DevExpress.XtraReports.UI.XRLabel summaryLabel1;
        private DevExpress.XtraReports.UI.XRLabel summaryLabel2;
        private DevExpress.XtraReports.UI.XRLabel summaryLabel3;
        private DevExpress.XtraReports.UI.DetailReportBand thirteenthDetailReport;
        private DevExpress.XtraReports.UI.DetailBand thirteenthDetailBand;
        private DevExpress.XtraReports.UI.XRTable thirteenthDetailTable;
        private DevExpress.XtraReports.UI.XRTableRow thirteenthDetailTableRow;
        private DevExpress.XtraReports.UI.XRTableCell thirteenthDetailCell1;
        private DevExpress.XtraReports.UI.XRTableCell thirteenthDetailCell2;
        private DevExpress.XtraReports.UI.XRTableCell thirteenthDetailCell3;
        private DevExpress.XtraReports.UI.XRTableCell thirteenthDetailCell4;
        private DevExpress.XtraReports.UI.XRTableCell thirteenthDetailCell5;
        private DevExpress.XtraReports.UI.XRTableCell thirteenthDetailCell6;
        private DevExpress.XtraReports.UI.XRTableCell thirteenthDetailCell7;
        private DevExpress.XtraReports.UI.XRTableCell thirteenthDetailCell8;
        private DevExpress.XtraReports.UI.XRTableCell thirteenthDetailCell9;
        private DevExpress.XtraReports.UI.XRTableCell thirteenthDetailCell10;
        private DevExpress.XtraReports.UI.GroupHeaderBand fourteenthGroupHeader;
        private DevExpress.XtraReports.UI.XRTable fourteenthGroupTable;
        private DevExpress.XtraReports.UI.XRTableRow fourteenthGroupTableRow;
        private DevExpress.XtraReports.UI.XRTableCell fourteenthGroupCell1;
        private DevExpress.XtraReports.UI.XRTableCell fourteenthGroupCell2;
        private DevExpress.XtraReports.UI.XRTableCell fourteenthGroupCell3;
        private DevExpress.XtraReports.UI.XRTableCell fourteenthGroupCell4;
        private DevExpress.XtraReports.UI.XRTableCell fourteenthGroupCell5;
        private DevExpress.XtraReports.UI.XRTable fifteenthGroupTable;
        private DevExpress.XtraReports.UI.XRTableRow fifteenthGroupTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell fifteenthGroupRow1Cell1;
        private DevExpress.XtraReports.UI.XRTableRow fifteenthGroupTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell fifteenthGroupRow2Cell1;
        private DevExpress.XtraReports.UI.XRTableCell fifteenthGroupRow2Cell2;
        private DevExpress.XtraReports.UI.XRTableCell fifteenthGroupRow2Cell3;
        private DevExpress.XtraReports.UI.XRTable sixteenthGroupTable;
        private DevExpress.XtraReports.UI.XRTableRow sixteenthGroupTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell sixteenthGroupRow1Cell1;
        private DevExpress.XtraReports.UI.XRTableRow sixteenthGroupTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell sixteenthGroupRow2Cell1;
        private DevExpress.XtraReports.UI.XRTableCell sixteenthGroupRow2Cell2;
        private DevExpress.XtraReports.UI.XRTableCell sixteenthGroupRow2Cell3;
        private DevExpress.XtraReports.UI.XRTableCell sixteenthGroupRow2Cell4;
        private DevExpress.XtraReports.UI.GroupHeaderBand seventeenthGroupHeader;
        private DevExpress.XtraReports.UI.GroupFooterBand seventeenthGroupFooter;
        private DevExpress.XtraReports.UI.XRTable seventeenthGroupTable;
        private DevExpress.XtraReports.UI.XRTableRow seventeenthGroupTableRow;
        private DevExpress.XtraReports.UI.XRTableCell seventeenthGroupCell1;
        private DevExpress.XtraReports.UI.XRTableCell seventeenthGroupCell2;
        private DevExpress.XtraReports.UI.XRTableCell seventeenthGroupCell3;

        /// <summary>
        /// None of the fields above has an initializer, so they stay null until InitializeComponent
        /// assigns them; code that touches a control must run after this call.
        /// </summary>
        public EpidemiologyResults() {
            InitializeComponent();
        }

        /// <summary>
        /// Host-facing ILogoSettable entry point: casts the DevExpress image to a System.Drawing
        /// Image and assigns it to the picture box, replacing any earlier logo. It relies on the
        /// constructor having built the layout, so logoPictureBox is already set whenever a caller
        /// holds an instance.
        /// </summary>
        public void SetLogo(DevExpress.Drawing.DXImage image) {
            logoPictureBox.Image = (Image)image;
        }

        /// <summary>
        /// Writes a looked-up string into captionLabel, not into the sender, so attaching it to
        /// another control changes the caption label's text, not that control's. Cancel is never
        /// set, so whichever control raised the event still prints.
        /// </summary>
        private void OnTitleBeforePrint(object sender, System.ComponentModel.CancelEventArgs e) {
            captionLabel.Text = StringLookup.Get(23998);
        }

        /// <summary>
        /// Same pattern as the title handler with a different lookup key; if both run before
        /// captionLabel prints, this text replaces the earlier one.
        /// </summary>
        private void OnSubtitleBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            captionLabel.Text = StringLookup.Get(24053);
        }

        /// <summary>
        /// Overwrites captionLabel again with its own looked-up string. The order in which these
        /// handlers fire decides the final text, so moving a handler to another band or control can
        /// change what the caption shows.
        /// </summary>
        private void OnPeriodBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            captionLabel.Text = StringLookup.Get(24062);
        }

        /// <summary>
        /// Another writer of captionLabel. Because the text is only read when the label itself
        /// prints, a handler that fires after the label has already been rendered has no effect on
        /// that printed instance.
        /// </summary>
        private void OnFooterBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            captionLabel.Text = StringLookup.Get(24125);
        }

        private void OnPrintOnPage(object sender, PrintOnPageEventArgs e)
        {
        }


        /// <summary>
        /// Takes plain EventArgs rather than CancelEventArgs, so it can only change the caption
        /// text and has no way to suppress printing. It otherwise follows the same overwrite rule
        /// as the handlers above.
        /// </summary>
        private void OnCaptionBeforePrint(object sender, System.EventArgs e)
        {
            captionLabel.Text = StringLookup.Get(24134);
        }

        private void OnDetailReportBeforePrint(object sender, System.EventArgs e)
        {
        }

        private void OnGroupHeaderBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Turns two integer column values into a percentage string for the label that raised the
        /// event. Both values must be boxed int at print time: unboxing a null throws
        /// NullReferenceException, and any other boxed type, such as long, decimal or DBNull,
        /// throws InvalidCastException before the zero guard is reached.
        /// </summary>
        private void OnPercentageBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The column name comes from the lookup table. The value is taken from
            // fourthDetailReport's current row at the moment this label prints, so it changes as
            // that detail report moves through its rows.
            int val = (int)fourthDetailReport.GetCurrentColumnValue(StringLookup.Get(24143));
            // The divisor comes from the current row of the report reached through the Report
            // property, not from fourthDetailReport. The numerator and divisor can therefore come
            // from different levels of the data, and the divisor follows that report's position
            // rather than the detail's.
            int key = (int)Report.GetCurrentColumnValue(StringLookup.Get(24184));

            // Integer arithmetic that multiplies before dividing, so the share is truncated toward
            // zero rather than rounded. For val 7 and key 30 this gives 700 / 30 = 23. Dividing
            // first would give 7 / 30 = 0, then 0 * 100 = 0. A key of 0 gives a share of
            // 0. The default unchecked context wraps 100 * val once val
            // exceeds 21,474,836. A value above key gives a share over 100, and negative inputs
            // give a negative share.
            int percent = key == 0 ? 0 : 100 * val / key;

            ((XRLabel)sender).Text = string.Format(StringLookup.Get(24217), percent);
        }

        /// <summary>
        /// Follows the standard dispose pattern. The container is released only when disposing is
        /// true, meaning an explicit Dispose call rather than finalization, because during
        /// finalization the managed objects it holds may already have been collected.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the base report's own cleanup happens on
            // both paths; skipping it would leave the report's resources to the finalizer.
            base.Dispose(disposing);
        }
    }
}
