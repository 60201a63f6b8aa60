namespace App.Billing
{
    using DevExpress.XtraBars;
    using DevExpress.XtraPrinting.Preview;
    using DevExpress.XtraReports.UI;

    internal partial class ReportPreviewForm
    {
        /// <summary>
        /// A report whose area needs a licence the installation lacks (IsGeneralReport false) is
        /// preview-only: the export, send and save commands of the viewer's ribbon are turned off,
        /// so the trial copy leaves the preview only with its watermark (print). A licensed report
        /// keeps the commands as the designer set them.
        /// </summary>
        private void SetReportRestriction(XtraReport report)
        {
            if (IsGeneralReport(report))
            {
                return;
            }
            foreach (BarItem item in ribbonControl1.Items)
            {
                if (item is PrintPreviewBarItem previewItem && IsExportCommand(previewItem.Command))
                {
                    previewItem.Enabled = false;
                    previewItem.Visibility = BarItemVisibility.Never;
                }
            }
        }

        private static bool IsExportCommand(PrintingSystemCommand command)
        {
            switch (command)
            {
                case PrintingSystemCommand.ExportFile:
                case PrintingSystemCommand.SendFile:
                case PrintingSystemCommand.Save:
                    return true;
                default:
                    var name = command.ToString();
                    return name.StartsWith("Export") || name.StartsWith("Send");
            }
        }
    }
}
