// Stand-in for DevExpress.Office.Utils (DevExpress not served): unit conversions to document units
// (1/300 inch), the unit of rich-edit widths and paddings.
namespace DevExpress.Office.Utils
{
    public static class Units
    {
        public static float InchesToDocumentsF(float inches) => inches * 300f;
        public static float MillimetersToDocumentsF(float millimeters) => millimeters * 300f / 25.4f;
        public static float DocumentsToPixelsF(float documents, float dpi) => documents * dpi / 300f;
        public static float PixelsToDocumentsF(float pixels, float dpi) => pixels * 300f / dpi;
    }
}
