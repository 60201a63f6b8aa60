/*
 * Defines a DevExpress report for sales commissions, with a title, period, logo, page info and
 * tables grouped by region, district and sales rep, fed by an object data source. It accepts a
 * logo image through the logo-setting interface. Three event handlers share one counter,
 * printCount: one raises it, one sets it to zero, and one cancels the event once the count is
 * above one. The effect of the counter depends on the order in which those handlers are raised.
 */
#pragma warning disable

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrinting.Drawing;

    public partial class SalesCommision : DevExpress.XtraReports.UI.XtraReport, Aoe.ILogoSettable
    {
        #region Fields

        /// <summary>
        /// Number of IncrementPrintCount calls since the last ResetPrintCount. CancelRepeatedPrint
        /// reads this value to decide whether to cancel.
        /// </summary>
        private int printCount = 0;

        /// <summary>
        /// Holds components that need disposal. Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bands, labels, tables, cells and parameters that make up the report layout. Of these,
        /// only logoPicture is touched by the code shown, in SetLogo.
        /// </summary>
        private DetailBand detailSection;
        private TopMarginBand topMargin;
        private BottomMarginBand bottomMargin;
        private XRLabel reportTitleLabel;
        private XRLabel periodLabel;
        private XRPictureBox logoPicture;
        private DevExpress.XtraReports.Parameters.Parameter startDateParameter;
        private DevExpress.XtraReports.Parameters.Parameter endDateParameter;
        private DevExpress.XtraReports.Parameters.Parameter salesRepParameter;
        private DevExpress.XtraReports.Parameters.Parameter regionParameter;
        private XRPageInfo pageNumberInfo;
        private XRPageInfo printDateInfo;
        private XRLabel groupTitleLabel;
        private GroupHeaderBand reportHeader;
        private XRLabel reportHeaderLabel;
        private SubBand reportHeaderSubBand;
        private GroupHeaderBand regionHeader;
        private XRTable regionTable;
        private XRTableRow regionHeaderRow;
        private XRTableCell regionNameCell;
        private XRTableCell regionCodeCell;
        private XRTableRow regionDataRow;
        private XRTableCell regionDataCell1;
        private XRTableCell regionDataCell2;
        private XRTableCell regionDataCell3;
        private XRTableCell regionDataCell4;
        private XRTableRow regionTotalRow;
        private XRTableCell regionTotalCell1;
        private XRTableCell regionTotalCell2;
        private XRTableCell regionTotalCell3;
        private XRTableCell regionTotalCell4;
        private XRTableCell regionTotalCell5;
        private XRTableCell regionTotalCell6;
        private GroupHeaderBand salesRepHeader;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource salesDataSource;
        private XRTableCell salesRepNameCell;
        private GroupFooterBand salesRepFooter;
        private XRCrossBandBox crossBandBox;
        private XRLabel salesRepTotalLabel;
        private GroupFooterBand regionFooter;
        private GroupFooterBand reportFooter;
        private XRTable summaryTable;
        private XRTableRow summaryRow;
        private XRTableCell summaryCell1;
        private XRTableCell summaryCell2;
        private XRTableCell summaryCell3;
        private XRTableCell summaryCell4;
        private XRTableCell summaryCell5;
        private XRTableCell summaryCell6;
        private XRLabel summaryLabel1;
        private XRLabel summaryLabel2;
        private SubBand commissionSubBand1;
        private XRTable commissionTable1;
        private XRTableRow commissionRow1;
        private XRTableCell commissionCell1;
        private XRTableCell commissionCell2;
        private XRTableCell commissionCell3;
        private XRTableCell commissionCell4;
        private XRTableCell commissionCell5;
        private XRTableCell commissionCell6;
        private SubBand commissionSubBand2;
        private XRTable commissionTable2;
        private XRTableRow commissionRow2;
        private XRTableCell commissionCell7;
        private XRTableCell commissionCell8;
        private XRTableCell commissionCell9;
        private XRTableCell commissionCell10;
        private XRTableCell commissionCell11;
        private XRTableCell commissionCell12;
        private GroupHeaderBand districtHeader;
        private SubBand districtSubBand;
        private XRTable districtTable;
        private XRTableRow districtRow;
        private XRTableCell districtCell1;
        private XRTableCell districtCell2;
        private XRTableCell districtCell3;
        private XRTableCell districtCell4;
        private XRTableCell districtCell5;
        private SubBand targetSubBand;
        private XRTable targetTable;
        private XRTableRow targetRow;
        private XRTableCell targetCell1;
        private XRTableCell targetCell2;
        private XRTableCell targetCell3;
        private XRTableCell targetCell4;
        private XRTableCell targetCell5;
        private XRTableCell targetCell6;
        private GroupFooterBand districtFooter;
        private XRTable districtFooterTable;
        private XRTableRow districtFooterRow;
        private XRTableCell districtFooterCell1;
        private XRTableCell districtFooterCell2;
        private XRTableCell districtFooterCell3;
        private XRTableCell districtFooterCell4;
        private XRTableCell districtFooterCell5;
        private XRTableRow grandTotalRow;
        private XRTableCell grandTotalCell1;
        private XRTableCell grandTotalCell2;
        private XRTableCell grandTotalCell3;
        private XRTableCell grandTotalCell4;
        private XRTableCell grandTotalCell5;
        private XRTableCell grandTotalCell6;

        #endregion

        #region Constructors

        public SalesCommision()
        {
            // Builds the layout and assigns the control fields. It must run before SetLogo,
            // because SetLogo writes through logoPicture and would fail on a null field.
            InitializeComponent();
        }

        #endregion

        #region Methods

        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
            // Converts the DXImage with an explicit cast to System.Drawing.Image. The result
            // replaces whatever picture the logo box showed before.
            this.logoPicture.Image = (System.Drawing.Image)image;
        }

        /// <summary>
        /// Cancels the event only once the count is above one. Example: from zero, a single
        /// IncrementPrintCount gives 1, so the event proceeds. A second one gives 2, so the next
        /// check sets e.Cancel.
        /// </summary>
        private void CancelRepeatedPrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (printCount > 1)
            {
                e.Cancel = true;
            }
        }

        private void IncrementPrintCount(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Adds one on every call with no upper limit, so the count keeps growing until
            // ResetPrintCount runs.
            printCount++;
        }

        private void ResetPrintCount(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Sets the count back to zero. CancelRepeatedPrint then lets the event through again
            // until two more increments have happened.
            printCount = 0;
        }

        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose (disposing true) releases the component container.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the base report always releases its own
            // resources.
            base.Dispose(disposing);
        }

        #endregion      

    }
}

#pragma warning restore
