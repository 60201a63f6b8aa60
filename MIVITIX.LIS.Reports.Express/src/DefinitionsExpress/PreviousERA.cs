/*
 * Defines a DevExpress report whose private fields hold its bands, data source, parameters,
 * tables, labels, logo box and page-info controls. It implements ILogoSettable so a caller can
 * hand it a logo image. The constructor's only step is InitializeComponent, and SetLogo
 * dereferences logoPictureBox, so it needs that field assigned before it is called. SetLogo reads
 * a report parameter to choose the logo's horizontal alignment. Dispose releases the component
 * container before the base report's own cleanup.
 */
using Aoe;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    public partial class PreviousERA : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        /// <summary>
        /// Container of designer components; it may be null, which Dispose checks before using it.
        /// </summary>
        private IContainer components;
        private TopMarginBand topMarginBand;
        private BottomMarginBand bottomMarginBand;
        private DetailBand detailBand;
        private ObjectDataSource objectDataSource;
        /// <summary>
        /// Five report parameters; their names and types are not set anywhere in the code here.
        /// </summary>
        private Parameter reportParameter1;
        private Parameter reportParameter2;
        private Parameter reportParameter3;
        private Parameter reportParameter4;
        private Parameter reportParameter5;
        private GroupHeaderBand groupHeaderBand;
        /// <summary>
        /// A detail report band with its own nested detail band, which lets one top-level record
        /// print a block of related rows beneath it.
        /// </summary>
        private DetailReportBand detailReportBand;
        private DetailBand nestedDetailBand;
        private XRLabel titleLabel;
        private XRLabel subtitleLabel;
        private XRPictureBox logoPictureBox;
        private XRLabel headerLabel;
        /// <summary>
        /// Four rows holding 6, 7, 10 and 13 cells, so the cell widths in each row must be sized
        /// separately to fill the same table width.
        /// </summary>
        private XRTable detailTable;
        private XRTableRow detailRow1;
        private XRTableCell detailRow1Cell1;
        private XRTableCell detailRow1Cell2;
        private XRTableCell detailRow1Cell3;
        private XRTableCell detailRow1Cell4;
        private XRTableCell detailRow1Cell5;
        private XRTableCell detailRow1Cell6;
        private XRTableRow detailRow2;
        private XRTableCell detailRow2Cell1;
        private XRTableCell detailRow2Cell2;
        private XRTableCell detailRow2Cell3;
        private XRTableCell detailRow2Cell4;
        private XRTableCell detailRow2Cell5;
        private XRTableCell detailRow2Cell6;
        private XRTableCell detailRow2Cell7;
        private XRTableRow detailRow3;
        private XRTableCell detailRow3Cell1;
        private XRTableCell detailRow3Cell2;
        private XRTableCell detailRow3Cell3;
        private XRTableCell detailRow3Cell4;
        private XRTableCell detailRow3Cell5;
        private XRTableCell detailRow3Cell6;
        private XRTableCell detailRow3Cell7;
        private XRTableCell detailRow3Cell8;
        private XRTableCell detailRow3Cell9;
        private XRTableCell detailRow3Cell10;
        private XRTableRow detailRow4;
        private XRTableCell detailRow4Cell1;
        private XRTableCell detailRow4Cell2;
        private XRTableCell detailRow4Cell3;
        private XRTableCell detailRow4Cell4;
        private XRTableCell detailRow4Cell5;
        private XRTableCell detailRow4Cell6;
        private XRTableCell detailRow4Cell7;
        private XRTableCell detailRow4Cell8;
        private XRTableCell detailRow4Cell9;
        private XRTableCell detailRow4Cell10;
        private XRTableCell detailRow4Cell11;
        private XRTableCell detailRow4Cell12;
        private XRTableCell detailRow4Cell13;
        private XRTable subDetailTable;
        private XRTableRow subDetailRow1;
        private XRTableCell subDetailRow1Cell1;
        private XRTableRow subDetailRow2;
        private XRTableCell subDetailRow2Cell1;
        private XRTableCell subDetailRow2Cell2;
        private XRTableCell subDetailRow2Cell3;
        private XRTableRow subDetailRow3;
        private XRTableCell subDetailRow3Cell1;
        private XRTableCell subDetailRow3Cell2;
        private XRTableCell subDetailRow3Cell3;
        private XRTableRow subDetailRow4;
        private XRTableCell subDetailRow4Cell1;
        private XRTableRow subDetailRow5;
        private XRTableCell subDetailRow5Cell1;
        private XRTableRow subDetailRow6;
        private XRTableCell subDetailRow6Cell1;
        private XRTableCell subDetailRow6Cell2;
        private XRTableCell subDetailRow6Cell3;
        private XRTableRow subDetailRow7;
        private XRTableCell subDetailRow7Cell1;
        private XRTableCell subDetailRow7Cell2;
        private XRTableCell subDetailRow7Cell3;
        private XRTable summaryTable;
        private XRTableRow summaryRow1;
        private XRTableCell summaryRow1Cell1;
        private XRTableRow summaryRow2;
        private XRTableCell summaryRow2Cell1;
        private XRTableCell summaryRow2Cell2;
        private XRTableCell summaryRow2Cell3;
        private XRTableRow summaryRow3;
        private XRTableCell summaryRow3Cell1;
        private XRTableCell summaryRow3Cell2;
        private XRTableCell summaryRow3Cell3;
        private XRTableRow summaryRow4;
        private XRTableCell summaryRow4Cell1;
        private XRTableRow summaryRow5;
        private XRTableCell summaryRow5Cell1;
        private XRTableRow summaryRow6;
        private XRTableCell summaryRow6Cell1;
        private XRTableCell summaryRow6Cell2;
        private XRTableCell summaryRow6Cell3;
        private XRTableRow summaryRow7;
        private XRTableCell summaryRow7Cell1;
        private XRTableCell summaryRow7Cell2;
        private XRTableCell summaryRow7Cell3;
        private GroupFooterBand groupFooterBand;
        private XRTable groupFooterTable;
        private XRTableRow groupFooterRow;
        private XRTableCell groupFooterCell1;
        private XRTableCell groupFooterCell2;
        private XRTableCell groupFooterCell3;
        private XRTableCell groupFooterCell4;
        private XRTableCell groupFooterCell5;
        private XRTableCell groupFooterCell6;
        private XRLabel footerLabel;
        private XRPageInfo pageInfo;
        private XRPageInfo pageCountInfo;

        /// <summary>
        /// Only calls InitializeComponent, so any field used later must be assigned by that call.
        /// </summary>
        public PreviousERA()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the logo image first, then picks its alignment, so a second call replaces both the
        /// image and the alignment.
        /// </summary>
        public void SetLogo(DXImage image)
        {
            this.logoPictureBox.Image = image;

            // The null-conditional operators make a missing parameter or a null Value leave
            // alignment null instead of throwing. The parameter's name comes from lookup entry
            // 2387 rather than a literal.
            var alignment = Parameters[StringLookup.LookupString(2387)]?.Value?.ToString();
            // The parameter text is compared exactly, case-sensitively, against lookup entries
            // 2855 and 2876. A match on 2855 gives MiddleLeft and a match on 2876 gives
            // MiddleRight. Any other text, including a null result from the previous line (unless
            // a looked-up string is itself null), falls through to MiddleCenter.
            this.logoPictureBox.ImageAlignment = alignment == StringLookup.LookupString(2855) ? DevExpress.XtraPrinting.ImageAlignment.MiddleLeft : alignment == StringLookup.LookupString(2876) ? DevExpress.XtraPrinting.ImageAlignment.MiddleRight : DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
        }
        /// <summary>
        /// Standard dispose pattern: managed components are released only when disposing is true,
        /// not when finalizing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs in every case, after the components, so the report's own
            // resources are always released.
            base.Dispose(disposing);
        }
    }
}
