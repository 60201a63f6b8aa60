// Stand-in for the enums of Neodynamic.SDK.Printing (ThermalLabel SDK) that 011 converts its own enums to by name.
namespace Neodynamic.SDK.Printing
{
    public enum ProgrammingLanguage
    {
        ZPL,
        EPL,
    }

    public enum PrintOrientation
    {
        Portrait,
        Portrait180,
        Landscape270,
        Landscape90,
    }

    public enum ImageFormat
    {
        Bmp,
        Gif,
        Jpeg,
        Png,
        Tiff,
    }

    public enum PixelFormat
    {
        BGR24,
        BGR32,
        BGRA32,
        PBGRA32,
        Monochrome,
        CMYK32,
    }

    public enum TiffCompression
    {
        None,
        CCITT3,
        CCITT4,
        LZW,
        RLE,
        ZIP,
    }
}
