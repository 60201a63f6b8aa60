namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress {
    
    public partial class LaboratoryResults : DevExpress.XtraReports.UI.XtraReport, Aoe.ILogoSettable {
        
        private void xrLabel1_PrintOnPage(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e) {
            var label = sender as DevExpress.XtraReports.UI.XRLabel;

            if (label != null) {
                var watermarkTag = label.Tag;

                if (watermarkTag != null) {
                    if ((bool)watermarkTag && listWatermarks != null) {
                        listWatermarks.Add(e.PageIndex);
                    }
                }
            }
        }

        private void LaboratoryResults_AfterPrint(object sender, System.EventArgs e) {
            foreach (DevExpress.XtraPrinting.Page page in base.PrintingSystem.Pages) {
                if (listWatermarks.IndexOf(page.Index) != -1) {
                    page.AssignWatermark((DevExpress.XtraPrinting.Drawing.PageWatermark)Aoe.ReportHelper.CreateWatermark(Aoe.StringLookup.GetString(36538), System.Drawing.Color.Red));
                }
            }
        }

        private void GroupHeader_ReportType_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e) {
            e.Cancel = _hideFirstHeader;
            _hideFirstHeader = false;
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((components != null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
