namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress {
    using DevExpress.XtraReports.UI;
    
    
    /// <summary>
    /// Summary description for LoadList.
    /// </summary>
    public partial class LoadList : DevExpress.XtraReports.UI.XtraReport, Aoe.ILogoSettable
    {
    
        /// <summary>
        /// Creates an instance of <see cref="LoadList"/> class.
        /// </summary>
        public LoadList()
        {
            InitializeComponent();
        }

        public void SetLogo(DevExpress.Drawing.DXImage image)
        {
            // Assumes the image converts to System.Drawing.Image; the picture box uses Squeeze, so
            // a large logo shrinks to its 370x50 bounds.
            xrPictureBox1.Image = (System.Drawing.Image)image;
            string alignment = Parameters["Logo"]?.Value?.ToString();
            // "Left" and "Right" place the logo on that side; any other value, including a missing
            // Logo parameter, centres the logo.
            xrPictureBox1.ImageAlignment = alignment == "Left" ? DevExpress.XtraPrinting.ImageAlignment.MiddleLeft
                : alignment == "Right" ? DevExpress.XtraPrinting.ImageAlignment.MiddleRight : DevExpress.XtraPrinting.ImageAlignment.MiddleCenter;
        }
    }
}
