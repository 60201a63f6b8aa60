/*
 * Defines a DevExpress billing report that is registered under the Billing area through the
 * ReportArea attribute, and implements the logo-setting interface. The constructor builds the
 * report's elements and then creates an empty invoice status map. SetLogo places a supplied image
 * and chooses its alignment from the report's LogoAlignment parameter. Three cancelable event
 * handlers share the printCount field: ResetPrintCount sets it to zero, CountPrintedPage adds one,
 * and CancelExtraPages cancels the current print once the count is above one. For that limit to
 * work as a per-run cap, the reset has to happen before the counting and the checks. Dispose
 * releases the component container and then the base report.
 */
using MIVITIX.LIS.Reports.Express.Attributes;
using MIVITIX.LIS.Reports.Express.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using MIVITIX.Core.Shared.Enums;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress;

[ReportArea(ReportArea.Billing, true, "Purchase Module")]
public partial class CollectionLetters : XtraReport, Aoe.ILogoSettable
{
    /// <summary>
    /// Maps an int key to an InvoiceBillingStatus. The field is null until the constructor runs,
    /// and the constructor assigns it after InitializeComponent.
    /// </summary>
    private Dictionary<int, InvoiceBillingStatus> invoiceBillingStatuses;
    /// <summary>
    /// Shared counter for the three print handlers. It starts at zero, and ResetPrintCount can set
    /// it back to zero so a later run counts again from the start.
    /// </summary>
    private int printCount = 0;
    /// <summary>
    /// Container that Dispose releases when disposing is true. It may be null, so Dispose checks it
    /// first.
    /// </summary>
    private IContainer components;
    private DetailBand lineItemsBand;
    private TopMarginBand topMargin;
    private BottomMarginBand bottomMargin;
    private XRLabel titleLabel;
    private XRLabel addressLabel;
    private XRPictureBox logoPicture;
    /// <summary>
    /// SetLogo does not use these parameter fields. It reads alignment through the Parameters
    /// collection by the name LogoAlignment.
    /// </summary>
    private Parameter customerIdParameter;
    private Parameter fromDateParameter;
    private Parameter toDateParameter;
    private Parameter agingFilterParameter;
    private XRLabel footerLabel;
    private XRPageInfo pageNumberInfo;
    private XRPageInfo pageCountInfo;
    private XRLabel reportTitleLabel;
    private GroupHeaderBand customerHeaderBand;
    private XRLabel groupLabel;
    private DetailReportBand nestedDetailReport;
    private DetailBand nestedDetailBand;
    private DetailReportBand secondDetailReport;
    private DetailBand secondDetailBand;
    private XRTable balanceTable;
    private XRTableRow balanceRow;
    private XRTableCell balanceCellDate;
    private XRTableCell balanceCellNumber;
    private XRTableCell balanceCellAmount;
    private XRTableCell balanceCellStatus;
    private GroupHeaderBand invoiceHeaderBand;
    private XRTable headerTable;
    private XRTableRow headerRow;
    private XRTableCell headerCellName;
    private XRTableCell headerCellAddress;
    private XRTableCell headerCellCity;
    private XRTableCell headerCellAmount;
    private GroupHeaderBand accountHeaderBand;
    private XRBarCode accountBarCode;
    private XRTable accountTable;
    private XRTableRow accountRow;
    private XRTableCell accountCellNumber;
    private XRTableCell accountCellDate;
    private XRTableCell accountCellAmount;
    private XRTableRow detailRow;
    private XRTableCell detailCellInvoice;
    private XRTableCell detailCellDue;
    private XRTableCell detailCellAmount;
    private XRTableRow summaryRow;
    private XRTableCell summaryCell;
    private XRTable summaryTable;
    private XRTableRow summaryRowOne;
    private XRTableCell summaryCellTotal;
    private XRTableRow totalRow;
    private XRTableCell totalCell;
    private XRTable paymentTable;
    private XRTableRow paymentRow;
    private XRTableCell paymentCellDate;
    private XRTableCell paymentCellReference;
    private XRTableCell paymentCellMethod;
    private XRTableCell paymentCellAmount;
    private XRTableRow noteRow;
    private XRTableCell noteCellLabel;
    private XRTableCell noteCellText;
    private XRTableRow contactRow;
    private XRTableCell contactCellLabel;
    private XRTableCell contactCellValue;
    private XRTableRow footnoteRow;
    private XRTableCell footnoteCellLabel;
    private XRTableCell footnoteCellValue;
    private XRLabel disclaimerLabel;
    private XRShape dividerShape;
    private SubBand remarksSubBand;
    private XRTableRow remarksRow;
    private XRTableCell remarksCell;
    private GroupFooterBand customerFooterBand;
    private XRLabel customerTotalLabel;
    private GroupFooterBand invoiceFooterBand;
    private XRLabel invoiceTotalLabel;
    private XRShape topRuleShape;
    private XRShape middleRuleShape;
    private XRShape bottomRuleShape;
    private Parameter startDateParameter;
    private Parameter endDateParameter;
    private XRPictureBox signaturePicture;
    private XRLabel signatureLabel;
    private XRPictureBox sealPicture;
    private XRPictureBox letterheadPicture;
    private XRPictureBox footerPicture;
    private CalculatedField balanceField;
    private Parameter reportMonthParameter;
    private Parameter reportYearParameter;
    private Parameter regionParameter;
    private Parameter languageParameter;
    private XRRichText introRichText;
    private XRRichText closingRichText;
    private DevExpress.DataAccess.ObjectBinding.ObjectDataSource customerDataSource;
    private GroupHeaderBand monthHeaderBand;
    private SubBand detailSubBand;
    private SubBand summarySubBand;
    private SubBand footerSubBand;
    private XRTable chargesTable;
    private XRTableRow chargesRow;
    private XRTableCell chargesCellDescription;
    private XRLabel chargesNoteLabel;
    private XRLabel chargesAmountLabel;
    private XRTableCell chargesCellDate;
    private XRTableCell chargesCellReference;
    private XRTableCell chargesCellQuantity;
    private XRTableCell chargesCellRate;
    private XRTableCell chargesCellTotal;
    private XRRichText commentRichText;
    private XRRichText noticeRichText;
    private XRRichText signOffRichText;
    private SubBand trailerSubBand;
    private XRLabel trailerLabel;
    private XRLabel trailerNoteLabel;
    private GroupHeaderBand agingHeaderBand;
    private XRTable agingTable;
    private XRTableRow agingRow;
    private XRTableCell agingCellBucket;
    private XRTableCell agingCellCurrent;
    private XRTableCell agingCell30Days;
    private XRTableCell agingCell60Days;
    private XRTableCell agingCell90Days;
    private XRTableCell agingCellOver90;
    private XRLabel agingTotalLabel;
    private GroupFooterBand agingFooterBand;
    private XRLabel agingFooterLabel;
    private XRLabel agingFooterTotal;
    private GroupHeaderBand letterHeaderBand;
    private XRLabel letterDateLabel;
    private Parameter recipientParameter;

    public CollectionLetters()
    {
        InitializeComponent();
        // Created after InitializeComponent, so the map starts empty for each new report instance.
        invoiceBillingStatuses = new Dictionary<int, InvoiceBillingStatus>();
    }

    /// <summary>
    /// Assigns the image first and then sets the alignment, so the alignment step never prevents
    /// the image from being set.
    /// </summary>
    public void SetLogo(DevExpress.Drawing.DXImage image)
    {
        logoPicture.Image = image;
        // The null-conditional chain makes a missing LogoAlignment parameter or a null value
        // produce null, which falls to the default case. The string match is case-sensitive:
        // "Right" gives MiddleRight, but "right" falls through to MiddleLeft.
        switch (Parameters["LogoAlignment"]?.Value?.ToString())
        {
            case "Center":
                logoPicture.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
                break;
            case "Right":
                logoPicture.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleRight;
                break;
            // Any text other than exactly "Center" or "Right", including an empty string,
            // left-aligns the logo.
            default:
                logoPicture.ImageAlignment = DevExpress.XtraPrinting.ImageAlignment.MiddleLeft;
                break;
        }
    }

    private void HandleBeforeBandPrint(object sender, CancelEventArgs e)
    {

    }

    /// <summary>
    /// Lets the first counted print through and cancels later ones. For example, after one
    /// CountPrintedPage call the count is 1, which is not above 1, so printing goes ahead. After a
    /// second call the count is 2, so e.Cancel is set.
    /// </summary>
    private void CancelExtraPages(object sender, CancelEventArgs e)
    {
        // Only sets Cancel and never clears it, so a cancel set earlier by another handler on the
        // same arguments stays in place.
        if (printCount > 1)
            e.Cancel = true;
    }

    private void HandlePrintOnPage(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e)
    {

    }

    private void HandleDataLoaded(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Sets the counter to zero so CancelExtraPages lets the next counted print through. It must
    /// run before the counting starts, or an earlier total carries over and cancels too early.
    /// </summary>
    private void ResetPrintCount(object sender, CancelEventArgs e)
    {
        printCount = 0;
    }

    /// <summary>
    /// Adds one each time it is called. CancelExtraPages only reads the counter, so which prints
    /// get cancelled depends on how often this runs between resets.
    /// </summary>
    private void CountPrintedPage(object sender, CancelEventArgs e)
    {
        printCount += 1;
    }

    /// <summary>
    /// Follows the standard dispose pattern. Owned components are released only on an explicit
    /// dispose, not during finalization.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
                components.Dispose();
        }
        // Called whether or not disposing is true, so the base report always gets to release its
        // own resources.
        base.Dispose(disposing);
    }
}
