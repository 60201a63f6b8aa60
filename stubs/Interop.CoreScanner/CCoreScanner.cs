// Stand-in for CCoreScanner of Zebra's CoreScanner COM library (Interop.CoreScanner). A scanner is a device: this driver
// opens and closes, accepts commands and reports an empty scanner list, since no scanner is attached to this machine.
// It raises no event of its own.
namespace Interop.CoreScanner
{
    public class CCoreScanner
    {
        private const int StatusSuccess = 0;

        public event _ICoreScannerEvents_ImageEventEventHandler ImageEvent;

        public event _ICoreScannerEvents_VideoEventEventHandler VideoEvent;

        public event _ICoreScannerEvents_BarcodeEventEventHandler BarcodeEvent;

        public event _ICoreScannerEvents_PNPEventEventHandler PNPEvent;

        public event _ICoreScannerEvents_ScanRMDEventEventHandler ScanRMDEvent;

        public event _ICoreScannerEvents_CommandResponseEventEventHandler CommandResponseEvent;

        public event _ICoreScannerEvents_IOEventEventHandler IOEvent;

        public event _ICoreScannerEvents_ScannerNotificationEventEventHandler ScannerNotificationEvent;

        public event _ICoreScannerEvents_BinaryDataEventEventHandler BinaryDataEvent;

        public void Open(int appHandle, short[] sfScannerTypes, short lengthOfScannerTypes, out int status)
        {
            status = StatusSuccess;
        }

        public void Close(int appHandle, out int status)
        {
            status = StatusSuccess;
        }

        public void GetScanners(out short numberOfScanners, int[] sfScannerIDList, out string outXML, out int status)
        {
            numberOfScanners = 0;
            outXML = "<arg-xml></arg-xml>";
            status = StatusSuccess;
        }

        public void ExecCommand(int opcode, ref string inXML, out string outXML, out int status)
        {
            outXML = string.Empty;
            status = StatusSuccess;
        }

        public void ExecCommandAsync(int opcode, ref string inXML, out int status)
        {
            status = StatusSuccess;
        }
    }
}
