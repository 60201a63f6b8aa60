/*
 * A DevExpress report class that keeps its bands, layout controls and parameters as fields, builds
 * its layout in the constructor, and tracks a page counter that event handlers reset, increment
 * and test. The counter is instance state shared by three handlers. The cancel handler suppresses
 * printing once the count passes one, so its effect depends on the reset and increment handlers
 * running in a sensible order before it. Disposal releases the component container before handing
 * off to the base report.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using DevExpress.Drawing;
using DevExpress.XtraReports.Parameters;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    [ReportArea(ReportArea.Billing, true, "Purchase Module")]
    public partial class CollectionLettersFax : DevExpress.XtraReports.UI.XtraReport, Aoe.ILogoSettable
    {
        /// <summary>
        /// Maps integer keys to invoice billing statuses. The constructor creates it empty, so it
        /// is non-null for any constructed instance.
        /// </summary>
        private Dictionary<int, InvoiceBillingStatus> invoiceStatuses;
        /// <summary>
        /// Print counter read by CancelAfterFirstPage. It starts at zero and goes back to zero only
        /// through ResetPageCounter.
        /// </summary>
        private int pageCounter = 0;
        /// <summary>
        /// Container that Dispose releases. It may be null, which is why Dispose checks it before
        /// use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DetailBand detailBand;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private XRLabel titleLabel;
        private XRLabel addressLabel;
        private Parameter customerNameParameter;
        private Parameter invoiceNumberParameter;
        private Parameter dueDateParameter;
        private Parameter amountParameter;
        private XRLabel headerLabel;
        private XRPageInfo pageNumberInfo;
        private XRPageInfo pageCountInfo;
        private XRLabel footerLabel;
        private GroupHeaderBand accountGroupHeader;
        private XRLabel accountLabel;
        private DetailReportBand firstDetailReport;
        private DetailBand firstDetailBand;
        private DetailReportBand secondDetailReport;
        private DetailBand secondDetailBand;
        private XRTable summaryTable;
        private XRTableRow summaryRow;
        private XRTableCell summaryCell1;
        private XRTableCell summaryCell2;
        private XRTableCell summaryCell3;
        private XRTableCell summaryCell4;
        private GroupHeaderBand invoiceGroupHeader;
        private XRTable invoiceHeaderTable;
        private XRTableRow invoiceHeaderRow;
        private XRTableCell invoiceHeaderCell1;
        private XRTableCell invoiceHeaderCell2;
        private XRTableCell invoiceHeaderCell3;
        private XRTableCell invoiceHeaderCell4;
        private GroupHeaderBand letterGroupHeader;
        private XRBarCode barCode;
        private XRTable detailTable;
        private XRTableRow detailRow;
        private XRTableCell detailCell1;
        private XRTableCell detailCell2;
        private XRTableCell detailCell3;
        private XRTableRow detailRow2;
        private XRTableCell detailRow2Cell1;
        private XRTableCell detailRow2Cell2;
        private XRTableCell detailRow2Cell3;
        private XRTableRow detailRow3;
        private XRTableCell detailRow3Cell1;
        private XRTable totalsTable;
        private XRTableRow totalsRow;
        private XRTableCell totalsCell1;
        private XRTableRow totalsRow2;
        private XRTableCell totalsRow2Cell1;
        private XRTable notesTable;
        private XRTableRow notesRow;
        private XRTableCell notesCell1;
        private XRTableCell notesCell2;
        private XRTableCell notesCell3;
        private XRTableCell notesCell4;
        private XRTableRow notesRow2;
        private XRTableCell notesRow2Cell1;
        private XRTableCell notesRow2Cell2;
        private XRTableRow paymentRow;
        private XRTableCell paymentCell1;
        private XRTableCell paymentCell2;
        private XRTableRow paymentRow2;
        private XRTableCell paymentRow2Cell1;
        private XRTableCell paymentRow2Cell2;
        private XRLabel signatureLabel;
        private XRShape divider;
        private SubBand subBand;
        private XRTableRow subBandRow;
        private XRTableCell subBandCell;
        private GroupFooterBand letterGroupFooter;
        private XRLabel letterFooterLabel;
        private GroupFooterBand invoiceGroupFooter;
        private XRLabel invoiceFooterLabel;
        private XRShape separatorShape1;
        private XRShape separatorShape2;
        private XRShape separatorShape3;
        private Parameter logoParameter;
        private Parameter titleParameter;
        private XRPictureBox logoPicture;
        private XRLabel logoCaptionLabel;
        private XRPictureBox pictureBox2;
        private XRPictureBox pictureBox3;
        private XRPictureBox pictureBox4;
        private CalculatedField calculatedField;
        private Parameter reportDateParameter;
        private Parameter periodParameter;
        private Parameter reportTitleParameter;
        private Parameter reportNoteParameter;
        private XRRichText richTextNotes;
        private XRRichText richTextFooter;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource;
        private GroupHeaderBand customerGroupHeader;
        private SubBand customerSubBand1;
        private SubBand customerSubBand2;
        private SubBand customerSubBand3;
        private XRTable customerTable;
        private XRTableRow customerRow;
        private XRTableCell customerCell1;
        private XRLabel customerNameLabel;
        private XRLabel customerAddressLabel;
        private XRTableCell customerCell2;
        private XRTableCell customerCell3;
        private XRTableCell customerCell4;
        private XRTableCell customerCell5;
        private XRTableCell customerCell6;
        private XRRichText richTextBody1;
        private XRRichText richTextBody2;
        private XRRichText richTextBody3;
        private SubBand customerSubBand4;
        private XRLabel balanceLabel;
        private XRLabel dueLabel;
        private GroupHeaderBand statementGroupHeader;
        private XRTable statementTable;
        private XRTableRow statementRow;
        private XRTableCell statementCell1;
        private XRTableCell statementCell2;
        private XRTableCell statementCell3;
        private XRTableCell statementCell4;
        private XRTableCell statementCell5;
        private XRTableCell statementCell6;
        private XRLabel statementLabel;
        private GroupFooterBand statementGroupFooter;
        private XRLabel statementFooterLabel1;
        private XRLabel statementFooterLabel2;
        private GroupHeaderBand paymentGroupHeader;
        private XRLabel paymentLabel1;
        private XRLabel paymentLabel2;

        /// <summary>
        /// Builds the report layout, then sets up the status dictionary.
        /// </summary>
        public CollectionLettersFax()
        {
            // Creates and configures all band and control fields. The dictionary assignment after
            // it does not depend on those controls.
            InitializeComponent();
            this.invoiceStatuses = new Dictionary<int, InvoiceBillingStatus>();
        }
        /// <summary>
        /// Satisfies the logo-setting interface. The image argument is ignored, so calling this
        /// leaves the report's pictures unchanged.
        /// </summary>
        public void SetLogo(DXImage image)
        {
        }

        /// <summary>
        /// Receives a cancellable event but never sets Cancel, so printing continues.
        /// </summary>
        private void BeforeReportPrint(object sender, System.ComponentModel.CancelEventArgs e)
        {}
        /// <summary>
        /// Stops an element from printing once the counter is above one. For example, after a reset
        /// (0) and one increment (1), printing goes ahead. After a second increment (2), Cancel is
        /// set and that pass and every later pass are suppressed until the next reset.
        /// </summary>
        private void CancelAfterFirstPage(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The strict comparison lets exactly one counted pass through. A counter of 0 or 1
            // does not cancel.
            if (pageCounter > 1)
            {
                e.Cancel = true;
            }
        }
        private void HandlePrintPage(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e)
        {}
        private void HandleReportLoaded(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns the counter to zero so the next run of increments starts counting from the first
        /// pass again. It does not touch Cancel.
        /// </summary>
        private void ResetPageCounter(object sender, System.ComponentModel.CancelEventArgs e)
        {
            pageCounter = 0;
        }
        /// <summary>
        /// Adds one per call without any upper bound. The cancel test only cares whether the value
        /// exceeds one.
        /// </summary>
        private void IncrementPageCounter(object sender, System.ComponentModel.CancelEventArgs e)
        {
            pageCounter++;
        }

        /// <summary>
        /// Standard dispose pattern. Managed resources are released only on an explicit dispose,
        /// not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions are required: disposing is false when called from a finalizer, and
            // components can be null if nothing was added to the container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always runs, so the base report releases its own resources even when there is no
            // container to dispose.
            base.Dispose(disposing);
        }

    }
}
