using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>   A QC result entry result report. </summary>
    ///
    /// <seealso cref="DevExpress.XtraReports.UI.XtraReport"/>
    /// <seealso cref="Aoe.ILogoSettable"/>
    public partial class QCResultEntryResultReport : DevExpress.XtraReports.UI.XtraReport, Aoe.ILogoSettable
    {
        /// <summary>   Initializes a new instance of the <see cref="QCResultEntryResultReport" /> class. </summary>
        public QCResultEntryResultReport()
        {
            // Builds the bands, bindings and data source; the logo picture box stays empty until
            // SetLogo is called through ILogoSettable.
            InitializeComponent();
        }
    }
}
