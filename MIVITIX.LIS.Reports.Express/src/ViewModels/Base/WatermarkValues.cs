using System.Drawing;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    /// <summary>
    /// Holds a page number, text and color, matching the text and color that CreateWatermark takes.
    /// </summary>
    public class WatermarkValues
    {
        #region Public Properties

        public int Page { get; set; }

        public string Text { get; set; }

        public Color color { get; set; }

        #endregion Public Properties
    }
}
