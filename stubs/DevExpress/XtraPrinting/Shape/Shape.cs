// Stand-in for DevExpress.XtraPrinting.Shape (DevExpress not served): the shapes an XRShape is given, with
// their settings.
namespace DevExpress.XtraPrinting.Shape
{
    public abstract class ShapeBase
    {
        public int Angle { get; set; }
        public float LineWidth { get; set; } = 1f;
    }

    public class ShapeRectangle : ShapeBase
    {
        public int Fillet { get; set; }
    }

    public class ShapeEllipse : ShapeBase { }
}
