/*
 * Defines a DevExpress report whose bands, labels, tables, picture boxes, rich-text boxes, shapes,
 * barcode, parameters, object data source and calculated field are held as private fields, and
 * tags it with a Billing report area. The constructor only calls InitializeComponent. Three
 * cancelable handlers share the printCount field: one resets it, one raises it, and one cancels
 * printing once the count passes one. Dispose releases the components container before handing off
 * to the base report.
 */
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    [ReportArea(ReportArea.Billing, true, "Purchase Module")]
    public partial class InvoicePatientPendingFax : XtraReport
    {
        /// <summary>
        /// Container released in Dispose. It may be null, so Dispose checks it before use.
        /// </summary>
        private IContainer components;
        private DetailBand detailBand1;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private XRLabel label1;
        private XRLabel label2;
        private Parameter parameter1;
        private Parameter parameter2;
        private Parameter parameter3;
        private Parameter parameter4;
        private XRLabel label3;
        private XRPageInfo pageInfo1;
        private XRPageInfo pageInfo2;
        private XRLabel label4;
        private GroupHeaderBand groupHeaderBand1;
        private XRLabel label5;
        private XRLabel label6;
        private DetailReportBand detailReportBand1;
        private DetailBand detailBand2;
        private DetailReportBand detailReportBand2;
        private DetailBand detailBand3;
        private DetailReportBand detailReportBand3;
        private DetailBand detailBand4;
        private XRTable table1;
        private XRTableRow row1;
        private XRTableCell cell1;
        private XRTableCell cell2;
        private XRTableCell cell3;
        private XRTableCell cell4;
        private GroupHeaderBand groupHeaderBand2;
        private XRTable table2;
        private XRTableRow row2;
        private XRTableCell cell5;
        private XRTableCell cell6;
        private XRTableCell cell7;
        private XRTableCell cell8;
        private XRLabel label7;
        private GroupHeaderBand groupHeaderBand3;
        private GroupFooterBand groupFooterBand1;
        private XRBarCode barCode;
        private XRTable table3;
        private XRTableRow row3;
        private XRTableCell cell9;
        private XRTableCell cell10;
        private XRTableCell cell11;
        private XRTableRow row4;
        private XRTableCell cell12;
        private XRTableCell cell13;
        private XRTableCell cell14;
        private XRTableRow row5;
        private XRTableCell cell15;
        private XRTable table4;
        private XRTableRow row6;
        private XRTableCell cell16;
        private XRTableRow row7;
        private XRTableCell cell17;
        private XRTable table5;
        private XRTableRow row8;
        private XRTableCell cell18;
        private XRTableCell cell19;
        private XRTableCell cell20;
        private XRTableCell cell21;
        private XRTableRow row9;
        private XRTableCell cell22;
        private XRTableCell cell23;
        private XRTableRow row10;
        private XRTableCell cell24;
        private XRTableCell cell25;
        private XRTableRow row11;
        private XRTableCell cell26;
        private XRTableCell cell27;
        private XRTable table6;
        private XRTableRow row12;
        private XRTableCell cell28;
        private XRLabel label8;
        private XRLabel label9;
        private XRTableCell cell29;
        private XRTableCell cell30;
        private XRTableCell cell31;
        private XRTableCell cell32;
        private XRTableCell cell33;
        private XRLabel label10;
        private XRShape shape1;
        private SubBand subBand1;
        private GroupHeaderBand groupHeaderBand4;
        private XRTable table7;
        private XRTableRow row13;
        private XRTableCell cell34;
        private XRTableCell cell35;
        private XRTableCell cell36;
        private XRTableCell cell37;
        private XRTableCell cell38;
        private XRTableCell cell39;
        private SubBand subBand2;
        private XRTableRow row14;
        private XRTableCell cell40;
        private GroupFooterBand groupFooterBand2;
        private XRLabel label11;
        private GroupHeaderBand groupHeaderBand5;
        private GroupFooterBand groupFooterBand3;
        private XRLabel label12;
        private XRShape shape2;
        private XRShape shape3;
        private XRShape shape4;
        private Parameter parameter5;
        private Parameter parameter6;
        private XRPictureBox pictureBox1;
        private XRLabel label13;
        private XRLabel label14;
        private ObjectDataSource objectDataSource;
        private XRPictureBox pictureBox2;
        private XRPictureBox pictureBox3;
        private XRPictureBox pictureBox4;
        private XRLabel label15;
        private CalculatedField calculatedField;
        private SubBand subBand3;
        private XRRichText richText1;
        private Parameter parameter7;
        private Parameter parameter8;
        private Parameter parameter9;
        private Parameter parameter10;
        private SubBand subBand4;
        private XRRichText richText2;
        private SubBand subBand5;
        private XRRichText richText3;
        private XRLabel label16;
        private XRRichText richText4;
        private XRLabel label17;
        private XRRichText richText5;
        private Parameter parameter11;

        public InvoicePatientPendingFax()
        {
            // Until something assigns them, the control and parameter fields are null. This call
            // therefore has to come before any other use of the report's layout.
            InitializeComponent();
        }

        private void HandleBeforePrintEmpty(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// An int field, so it starts at 0. ResetPrintCounter returns it to 0,
        /// IncrementPrintCounter raises it, and CancelWhenMultiplePages reads it. The three
        /// handlers only cooperate if they fire in that order within a pass.
        /// </summary>
        private int printCount;
        private void ResetPrintCounter(object sender, CancelEventArgs e)
        {
            // This reset has to fire before the increments it governs. Otherwise the count carries
            // over from an earlier pass and the check below can cancel on the first occurrence.
            printCount = 0;
        }

        private void CancelWhenMultiplePages(object sender, CancelEventArgs e)
        {
            // Cancels only when the count is strictly above one. After a reset and one increment
            // the count is 1, so printing goes ahead. After a second increment it is 2, so
            // e.Cancel is set and that element is suppressed.
            if (printCount > 1) { e.Cancel = true; }
        }

        private void IncrementPrintCounter(object sender, CancelEventArgs e)
        {
            // Each call adds exactly one. The number of times this fires since the last reset is
            // what the cancel check compares against one.
            printCount++;
        }

        private void HandlePrintOnPage(object sender, PrintOnPageEventArgs e)
        {

        }

        private void HandleEventNoop(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The field initializer runs before the constructor body, so this map exists, empty,
        /// before InitializeComponent is called. It is keyed by an int and maps to
        /// InvoiceBillingStatus values.
        /// </summary>
        private Dictionary<int, InvoiceBillingStatus> billingStatuses = new Dictionary<int, InvoiceBillingStatus>();

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the explicit dispose path (disposing true).
            // When disposing is false they are left alone, and a null container is skipped.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs whether or not the components were released, so the base report always gets to
            // free its own resources.
            base.Dispose(disposing);
        }
    }
}
