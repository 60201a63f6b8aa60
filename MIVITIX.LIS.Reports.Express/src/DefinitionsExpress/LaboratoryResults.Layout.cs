namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    partial class LaboratoryResults
    {
        /// <summary>The layout's designer code is not in the tree: the plain laboratory result bands of
        /// LaboratoryResultLines, the logo in xrPictureBox1.</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            LaboratoryResultLines.Build(this, xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox(), XtraReportPositions.LogoPositionParameterName);
        }
    }
}
