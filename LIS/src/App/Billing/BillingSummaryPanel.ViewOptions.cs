using System.Windows.Forms;

namespace App.Billing
{
    // Display options the designers set on the panel (RemarkCodeForm), applied to the panel and its grid.
    internal partial class BillingSummaryPanel
    {
        /// <summary>
        /// Columns keep their own widths and the grid scrolls horizontally when they are wider than the panel,
        /// instead of being squeezed to fit (column auto width).
        /// </summary>
        public bool EnableSmartHorizontalScroll
        {
            get => !gridView.OptionsView.ColumnAutoWidth;
            set => gridView.OptionsView.ColumnAutoWidth = !value;
        }

        /// <summary>
        /// The panel scales with the screen's DPI rather than with its font.
        /// </summary>
        public bool UseDeviceIndependentPixel
        {
            get => AutoScaleMode == AutoScaleMode.Dpi;
            set => AutoScaleMode = value ? AutoScaleMode.Dpi : AutoScaleMode.Font;
        }

        /// <summary>
        /// The panel paints through an off-screen buffer (flicker-free painting).
        /// </summary>
        public bool UseDirectXPaint
        {
            get => DoubleBuffered;
            set => DoubleBuffered = value;
        }
    }
}
