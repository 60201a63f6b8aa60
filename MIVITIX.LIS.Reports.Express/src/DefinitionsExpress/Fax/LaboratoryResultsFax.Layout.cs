namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    partial class LaboratoryResultsFax
    {
        /// <summary>The layout's designer code is not in the tree: the plain laboratory result bands of
        /// LaboratoryResultLines.</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            LaboratoryResultLines.Build(this, new DevExpress.XtraReports.UI.XRPictureBox(), XtraReportPositions.LogoPositionParameterName);
        }
    }
}
