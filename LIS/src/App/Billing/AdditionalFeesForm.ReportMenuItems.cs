using DevExpress.XtraBars;

namespace App.Billing
{
    internal partial class AdditionalFeesForm
    {
        // Names of the result-report and technician-report items of the analyser orders menu;
        // unlike the other items of that menu they carry no form-name prefix.
        private readonly string alertMessage = "barItemResultReport";
        private readonly string alertCaption = "barItemTechnicianReport";

        /// <summary>
        /// The result report item opens the report of the selected orders, the same report the
        /// form's print action shows (ExportReportForSelection).
        /// </summary>
        private void OnExportClick(object sender, ItemClickEventArgs e) => ExportReportForSelection(null);
    }
}
