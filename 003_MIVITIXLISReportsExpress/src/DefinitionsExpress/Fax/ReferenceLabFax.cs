#pragma warning disable

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    #region Using Directives

    using System.Linq;

    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrinting.BarCode;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraCharts;
    using DevExpress.DataAccess.ObjectBinding;
    using MIVITIX.LIS.Reports.Express.ViewModels.Base;
    using MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab;

    #endregion

    public partial class ReferenceLabFax : DevExpress.XtraReports.UI.XtraReport
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.DetailBand detailBand;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand;
        private DevExpress.XtraReports.UI.XRLabel labelFaxNumber;
        private DevExpress.XtraReports.UI.XRLabel labelFaxDate;
        private DevExpress.XtraReports.UI.XRLabel labelFaxTitle;
        private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderPatient;
        private DevExpress.XtraReports.UI.XRLabel labelPatientName;
        private DevExpress.XtraReports.UI.XRLabel labelPatientId;
        private DevExpress.XtraReports.UI.XRLabel labelPatientBirthDate;
        private DevExpress.XtraReports.UI.XRLabel labelPatientSex;
        private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderTests;
        private DevExpress.XtraReports.UI.XRTable tableTests;
        private DevExpress.XtraReports.UI.XRTableRow rowTestsHeader;
        private DevExpress.XtraReports.UI.XRTableCell cellTestsHeader;
        private DevExpress.XtraReports.UI.XRTableRow rowTestsData;
        private DevExpress.XtraReports.UI.XRTableCell cellTestName;
        private DevExpress.XtraReports.UI.XRTableCell cellTestResult;
        private DevExpress.XtraReports.UI.XRTableCell cellTestFlag;
        private DevExpress.XtraReports.UI.XRTableRow rowTestsFooter;
        private DevExpress.XtraReports.UI.XRTableCell cellTestsFooterOne;
        private DevExpress.XtraReports.UI.XRTableCell cellTestsFooterTwo;
        private DevExpress.XtraReports.UI.XRTableCell cellTestsFooterThree;
        private DevExpress.XtraReports.UI.XRTable tableSummary;
        private DevExpress.XtraReports.UI.XRTableRow rowSummary;
        private DevExpress.XtraReports.UI.XRTableCell cellSummary;
        private DevExpress.XtraReports.UI.XRTableRow rowSummaryTotal;
        private DevExpress.XtraReports.UI.XRTableCell cellSummaryTotal;
        private DevExpress.XtraReports.UI.XRTableCell cellSummaryCount;
        private DevExpress.XtraReports.UI.XRTableCell cellSummaryAmount;
        private DevExpress.XtraReports.UI.XRTableCell cellSummaryNote;
        private DevExpress.XtraReports.UI.XRTableCell cellSummaryStatus;
        private DevExpress.XtraReports.UI.XRTableRow rowNotes;
        private DevExpress.XtraReports.UI.XRTableCell cellNotesOne;
        private DevExpress.XtraReports.UI.XRTableCell cellNotesTwo;
        private DevExpress.XtraReports.UI.XRTableCell cellNotesThree;
        private DevExpress.XtraReports.UI.XRTableCell cellNotesFour;
        private DevExpress.XtraReports.UI.XRTableRow rowSignature;
        private DevExpress.XtraReports.UI.XRTableCell cellSignatureName;
        private DevExpress.XtraReports.UI.XRTableCell cellSignatureDate;
        private DevExpress.XtraReports.UI.XRTableRow rowContact;
        private DevExpress.XtraReports.UI.XRTableCell cellContactOne;
        private DevExpress.XtraReports.UI.XRTableCell cellContactTwo;
        private DevExpress.XtraReports.UI.XRTableCell cellContactThree;
        private DevExpress.XtraReports.UI.XRTableCell cellContactFour;
        private DevExpress.XtraReports.UI.XRTable tableFooter;
        private DevExpress.XtraReports.UI.XRTableRow rowFooter;
        private DevExpress.XtraReports.UI.XRTableCell cellFooter;
        private DevExpress.XtraReports.UI.DetailReportBand detailReportSummary;
        private DevExpress.XtraReports.UI.DetailBand detailSummary;
        private DevExpress.XtraReports.UI.XRTable tableDetail;
        private DevExpress.XtraReports.UI.XRTableRow rowDetail;
        private DevExpress.XtraReports.UI.XRTableCell cellDetailOne;
        private DevExpress.XtraReports.UI.XRTableCell cellDetailTwo;
        private DevExpress.XtraReports.UI.XRTableCell cellDetailThree;
        private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderSection;
        private DevExpress.XtraReports.UI.XRTable tableSection;
        private DevExpress.XtraReports.UI.XRTableRow rowSection;
        private DevExpress.XtraReports.UI.XRTableCell cellSectionOne;
        private DevExpress.XtraReports.UI.XRTableCell cellSectionTwo;
        private DevExpress.XtraReports.UI.XRTableCell cellSectionThree;
        private DevExpress.XtraReports.UI.GroupFooterBand groupFooterSection;
        private DevExpress.XtraReports.UI.XRTable tableSectionFooter;
        private DevExpress.XtraReports.UI.XRTableRow rowSectionFooter;
        private DevExpress.XtraReports.UI.XRTableCell cellSectionFooterOne;
        private DevExpress.XtraReports.UI.XRTableCell cellSectionFooterTwo;
        private DevExpress.XtraReports.UI.XRTableCell cellSectionFooterThree;
        private DevExpress.XtraReports.UI.XRTableRow rowTotal;
        private DevExpress.XtraReports.UI.XRTableCell cellTotal;
        private DevExpress.XtraReports.Parameters.Parameter parameterPatientId;
        private DevExpress.XtraReports.Parameters.Parameter parameterStartDate;
        private DevExpress.XtraReports.Parameters.Parameter parameterEndDate;
        private DevExpress.XtraReports.Parameters.Parameter parameterFacility;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource billingDataSource;
        private DevExpress.XtraReports.UI.XRLabel labelSubreportTitle;
        private DevExpress.XtraReports.UI.XRLabel labelSubreportOne;
        private DevExpress.XtraReports.UI.XRLabel labelSubreportTwo;
        private DevExpress.XtraReports.UI.XRLabel labelSubreportThree;
        private DevExpress.XtraReports.UI.XRTableRow rowBilling;
        private DevExpress.XtraReports.UI.XRTableCell cellBillingOne;
        private DevExpress.XtraReports.UI.XRTableCell cellBillingTwo;
        private DevExpress.XtraReports.UI.XRBarCode barcodeSpecimen;
        private DevExpress.XtraReports.UI.XRLabel labelFooterOne;
        private DevExpress.XtraReports.UI.XRLabel labelFooterTwo;
        private DevExpress.XtraReports.UI.XRLabel labelFooterThree;
        private DevExpress.XtraReports.UI.XRLabel labelFooterFour;
        private DevExpress.XtraReports.UI.XRLabel labelFooterFive;
        private DevExpress.XtraReports.UI.XRLabel labelFooterSix;
        private DevExpress.XtraReports.UI.XRSubreport billingSubreport;
        private DevExpress.XtraReports.UI.XRTableCell cellSubreportOne;
        private DevExpress.XtraReports.UI.XRTableCell cellSubreportTwo;
        private DevExpress.XtraReports.UI.XRPanel panelFooter;
        private DevExpress.XtraReports.UI.XRLabel labelPanelOne;
        private DevExpress.XtraReports.UI.XRLabel labelPanelTwo;
        private DevExpress.XtraReports.UI.XRLabel labelPanelThree;
        private DevExpress.XtraReports.UI.XRLabel labelPanelFour;
        private DevExpress.XtraReports.UI.DetailReportBand detailReportBilling;
        private DevExpress.XtraReports.UI.DetailBand detailBilling;
        private DevExpress.XtraReports.UI.XRLabel labelBillingHeader;
        private DevExpress.XtraReports.UI.SubBand subBandBilling;
        private DevExpress.XtraReports.UI.XRLabel labelBillingOne;
        private DevExpress.XtraReports.UI.XRLabel labelBillingTwo;
        private DevExpress.XtraReports.UI.XRPageInfo pageInfoNumber;
        private DevExpress.XtraReports.UI.XRPageInfo pageInfoDate;
        private DevExpress.XtraReports.UI.XRLabel labelBillingThree;
        private DevExpress.XtraReports.UI.XRTableRow rowBillingFooter;
        private DevExpress.XtraReports.UI.XRTableCell cellBillingFooter;
        private DevExpress.XtraReports.UI.XRTable tableBillingFooter;
        private DevExpress.XtraReports.UI.XRTableRow rowBillingFooterTwo;
        private DevExpress.XtraReports.UI.XRTableCell cellBillingFooterOne;
        private DevExpress.XtraReports.UI.XRTableCell cellBillingFooterTwo;
        private DevExpress.XtraReports.UI.XRTableCell cellBillingFooterThree;
        private DevExpress.XtraReports.UI.XRLabel labelBillingNote;
        private DevExpress.XtraReports.UI.XRRichText richTextNotes;
        private DevExpress.XtraReports.UI.XRRichText richTextComments;
        private DevExpress.XtraReports.UI.XRRichText richTextDisclaimer;
        private DevExpress.XtraReports.Parameters.Parameter parameterReportTitle;

        public ReferenceLabFax()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs with a CancelEventArgs, so it fits a BeforePrint-style hook; it rebinds the billing
        /// sub-report each time the control is about to print, so the sub-report always reflects
        /// the records currently loaded in the report's data source.
        /// </summary>
        void BindBillingSubreport(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // ComponentStorage is cast wholesale to ObjectDataSource, so every component stored
            // there must be an ObjectDataSource or the cast throws InvalidCastException.
            // SingleOrDefault then requires at most one such source: two throw
            // InvalidOperationException, and none yields null, which makes the following Cast
            // throw ArgumentNullException. The single source is enumerated as
            // ReferenceLabViewModel items, so its data must hold only that type.
            var model = this.ComponentStorage.Cast<ObjectDataSource>().ToList().SingleOrDefault().Cast<ReferenceLabViewModel>().ToList();
            // Flattens the billing entries of all included records into one sequence, in record
            // order. For example, two records with 2 and 3 billing entries give 5 entries, the
            // first record's two coming first. A record whose BillingInfo is null makes
            // enumeration throw ArgumentNullException; an empty BillingInfo just adds nothing. The
            // sequence is lazy, so it is evaluated when the sub-report reads it, not here.
            var collectionPanels = model.SelectMany(s => s.BillingInfo);
                          
            // The sub-report receives the combined entries rather than one record's entries, so
            // billing is printed once across all records instead of per record. ReportSource must
            // already be assigned, or this line throws NullReferenceException.
            this.billingSubreport.ReportSource.DataSource = collectionPanels;
        }        

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no container-owned components, hence
            // the check before disposing it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always called, whether or not disposing is true, so the base report releases its own
            // resources in both paths.
            base.Dispose(disposing);
        }
    }
}
