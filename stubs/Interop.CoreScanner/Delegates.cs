// Stand-in for the event delegates of Zebra's CoreScanner COM library (Interop.CoreScanner): the callbacks through which
// the driver hands over scanner events and their XML.
using System.Runtime.InteropServices;

namespace Interop.CoreScanner
{
    public delegate void _ICoreScannerEvents_ImageEventEventHandler(short eventType, int size, short imageFormat, ref object sfImageData, ref string pScannerData);

    public delegate void _ICoreScannerEvents_VideoEventEventHandler(short eventType, int size, ref object sfvideoData, ref string pScannerData);

    public delegate void _ICoreScannerEvents_BarcodeEventEventHandler(short eventType, ref string pscanData);

    public delegate void _ICoreScannerEvents_PNPEventEventHandler(short eventType, ref string ppnpData);

    public delegate void _ICoreScannerEvents_ScanRMDEventEventHandler(short eventType, ref string prmdData);

    public delegate void _ICoreScannerEvents_CommandResponseEventEventHandler(short status, ref string prspData);

    public delegate void _ICoreScannerEvents_IOEventEventHandler([In] short type, [In] byte data);

    public delegate void _ICoreScannerEvents_ScannerNotificationEventEventHandler(short notificationType, ref string pScannerData);

    public delegate void _ICoreScannerEvents_BinaryDataEventEventHandler(short eventType, int size, short dataFormat, ref object sfBinaryData, ref string pScannerData);
}
