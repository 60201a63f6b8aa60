// Stand-in for DevExpress.Utils.PointFloat (DevExpress not served): a point with float coordinates, as the report
// controls' LocationFloat keeps it.
using System.Drawing;

namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
        public PointF ToPointF() => new PointF(X, Y);
        public static PointFloat Empty => new PointFloat(0, 0);
    }
}
