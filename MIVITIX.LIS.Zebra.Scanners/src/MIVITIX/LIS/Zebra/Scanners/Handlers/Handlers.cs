/*
 * Declares the callback signatures for the scanner service's events. Most pass a typed enum from
 * the Enums namespace plus a string payload, while the IO and binary-data callbacks keep raw short
 * and byte values.
 */
using MIVITIX.LIS.Zebra.Scanners.Enums;
namespace MIVITIX.LIS.Zebra.Scanners.Handlers
{
    /// <summary>
    /// Same parameter list as the interop _ICoreScannerEvents_IOEventEventHandler delegate.
    /// </summary>
    public delegate void IOEventHandler(short type, byte data);
    public delegate void BarcodeEventHandler(BarCode barcode);
    public delegate void ScanRMDEventHandler(UpdateFirmwareEvent eventType, string data);
    public delegate void CommandResponseEventHandler(Status status, string data);
    public delegate void NotificationEventHandler(NotificationType notification, string data);
    /// <summary>
    /// Untyped counterpart of ImageEventHandler: the event type and format stay raw shorts, and the
    /// payload arrives as object.
    /// </summary>
    public delegate void BinaryDataEventHandler(short eventType, int size, short dataFormat, object sfBinaryData,
        string pScannerData);
    public delegate void ImageEventHandler(ImageEventType eventType, int size, ImageFormat imageFormat, object imageData,
        string scannerData);
    public delegate void VideoEventHandler(VideoEventType eventType, int size, object videoData, string scannerData);
    public delegate void PNPEventHandler(PnPEventType eventType, string data);
}
