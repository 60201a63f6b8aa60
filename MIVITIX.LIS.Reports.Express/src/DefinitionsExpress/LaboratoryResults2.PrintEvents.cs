/*
 * Handles this report's print events: after printing, it puts a red text watermark on the pages
 * whose indexes are in listWatermarks, and it can hide the report-type group header once.
 */
#pragma warning disable CS1591
namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    using Aoe;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;

    public partial class LaboratoryResults2 : XtraReport, ILogoSettable {
        private void LaboratoryResults_AfterPrint(object sender, System.EventArgs e) {
            foreach (Page page in base.PrintingSystem.Pages) {
                // IndexOf returns -1 for an index not in the list, so only listed pages get the
                // watermark.
                if (this.listWatermarks.IndexOf(page.Index) != -1) {
                    page.AssignWatermark(ReportHelper.CreateWatermark(StringLookup.c1beb605988bdf374c10e177a7f260637(36538), System.Drawing.Color.Red));
                }
            }
        }

        private void GroupHeader_ReportType_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) {
            // Cancelling skips this header, and clearing the flag means only its first print is
            // hidden.
            e.Cancel = this._hideFirstHeader;
            this._hideFirstHeader = false;
        }

        #region  Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // components stays null when no designer components exist.
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
