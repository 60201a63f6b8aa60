// Stand-in for DevExpress.XtraPrinting.Control (DevExpress not served): 010 names this namespace in a using only;
// the control that shows documents is XtraPrinting.Preview.DocumentViewer. This holds its default zoom.
namespace DevExpress.XtraPrinting.Control
{
    internal static class PrintControlDefaults
    {
        public const float Zoom = 1f;
    }
}
