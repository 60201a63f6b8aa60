// Stand-in for DevExpress.Utils.ImageCollectionStreamer (DevExpress not served; added with the reports slice for
// the report designer's bar and dock managers): the serialized image list a designer resource holds, kept as given.
namespace DevExpress.Utils
{
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer() { }
        public ImageCollectionStreamer(byte[] data) { Data = data; }
        public byte[] Data { get; }
    }
}
