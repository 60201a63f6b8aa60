using System;
using Aoe;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    public partial class LaboratoryResultsRefLab : DevExpress.XtraReports.UI.XtraReport, ILogoSettable
    {
        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
            // Assign the specified logo image to the XRPictureBox.
            this.xrPictureBox1.Image = (System.Drawing.Image)image;

            // Retrieve the value of the 'HAlignLogo' parameter.
            string alignment = this.Parameters["HAlignLogo"]?.Value?.ToString();

            // Determine picture alignment based on the user's choice in the Parameters Dialog.
            this.xrPictureBox1.ImageAlignment =
                (alignment == "Center") ? DevExpress.XtraPrinting.ImageAlignment.MiddleCenter :
                (alignment == "Right") ? DevExpress.XtraPrinting.ImageAlignment.MiddleRight :
                DevExpress.XtraPrinting.ImageAlignment.MiddleLeft;
        }

        private void GroupHeader2_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _hideFirstHeader = true;
        }

        private void xrLabel1_PrintOnPage(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e)
        {
            DevExpress.XtraReports.UI.XRLabel label = sender as DevExpress.XtraReports.UI.XRLabel;

            if (label == null)
            {
                return;
            }

            if (label.Tag == null)
            {
                return;
            }

            if ((bool)label.Tag == true && listWatermarks != null)
            {
                listWatermarks.Add(e.PageIndex);
            }
        }

        private void LaboratoryResults_AfterPrint(object sender, EventArgs e)
        {
            foreach (DevExpress.XtraPrinting.Page page in this.PrintingSystem.Pages)
            {
                if (listWatermarks.IndexOf(page.Index) != -1)
                {
                    page.AssignWatermark(ReportHelper.CreateWatermark("RESTRICTED", System.Drawing.Color.Red));
                }
            }
        }

        private void GroupHeader_ReportType_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = _hideFirstHeader;

            _hideFirstHeader = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
