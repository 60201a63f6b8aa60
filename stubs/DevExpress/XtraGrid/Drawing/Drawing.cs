// Stand-in for DevExpress.XtraGrid.Drawing (DevExpress not served): what a painter is told when it draws a row
// indicator or a column header.
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Drawing
{
    public class IndicatorObjectInfoArgs : GraphicsInfoArgs
    {
        public string DisplayText { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int ImageIndent { get; set; }
        public bool IsRowIndicator { get; set; }
    }

    public class ColumnHeaderObjectInfoArgs : GraphicsInfoArgs
    {
        public string Caption { get; set; }
        public Rectangle CaptionRect { get; set; }
    }
}
