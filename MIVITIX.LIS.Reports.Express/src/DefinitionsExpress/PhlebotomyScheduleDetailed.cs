/*
 * Builds a report that lists data-source items grouped by employee and route, with a header logo
 * placed according to the HeaderAddressAlign parameter when SetLogo is called.
 */
using System.Drawing;

using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Express.Attributes;
using DevExpress.Data.Filtering;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    [ReportTemplate(ReportTypeEnum.PhlebotomyScheduleDetailed)]
    public partial class PhlebotomyScheduleDetailed : XtraReport, Aoe.ILogoSettable
    {
        public PhlebotomyScheduleDetailed()
        {
            // Creates xrPictureBox1 and the report parameters, which SetLogo relies on.
            InitializeComponent();
        }

        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
            xrPictureBox1.Image = (System.Drawing.Image)image;
            var headerAddressAlign = Parameters["HeaderAddressAlign"]?.Value?.ToString();
            // "Left" and "Right" align the logo to that side; any other value, including null,
            // centers it.
            xrPictureBox1.ImageAlignment = headerAddressAlign == "Left" ? DevExpress.XtraPrinting.ImageAlignment.MiddleLeft : headerAddressAlign == "Right" ? DevExpress.XtraPrinting.ImageAlignment.MiddleRight : DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
        }
    }
}
