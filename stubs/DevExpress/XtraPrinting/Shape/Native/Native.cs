// Stand-in for DevExpress.XtraPrinting.Shape.Native (DevExpress not served): 003 names this namespace in a using
// only; it holds the default line width of the shapes.
namespace DevExpress.XtraPrinting.Shape.Native
{
    internal static class ShapeDefaults
    {
        public const float LineWidth = 1f;
    }
}
