/*
 * Subreport that prints one required-field column per row, picked by the requiredIndex parameter
 * (1 to 4).
 */
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.SubReports
{
    public partial class SubRequiredInfoColumn : DevExpress.XtraReports.UI.XtraReport
    {
        public SubRequiredInfoColumn()
        {
            // Builds the bands, data source, filter and label binding the report prints from.
            InitializeComponent();
        }
    }
}
