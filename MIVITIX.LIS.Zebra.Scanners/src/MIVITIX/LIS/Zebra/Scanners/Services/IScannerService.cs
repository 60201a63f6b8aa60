/*
 * Contract for a scanner service: one event per Handlers delegate, plus methods to open and close
 * for chosen scanner types, list scanners and pick event categories.
 */
using System.Collections.Generic;
using MIVITIX.LIS.Zebra.Scanners.Enums;
using MIVITIX.LIS.Zebra.Scanners.Handlers;
namespace MIVITIX.LIS.Zebra.Scanners.Services
{
    public interface IScannerService
    {
        event ImageEventHandler ImageEvent;
        event VideoEventHandler VideoEvent;
        event BarcodeEventHandler BarcodeEvent;
        event PNPEventHandler PnPEvent;
        event IOEventHandler IOEvent;
        event ScanRMDEventHandler ScanRMDEvent;
        event CommandResponseEventHandler CommandResponseEvent;
        event NotificationEventHandler NotificationEvent;
        event BinaryDataEventHandler BinaryDataEvent;
        void Open(params ScannerType[] scannerTypes);
        void Close();
        IEnumerable<Scanner> GetScanners();
        /// <summary>
        /// SubscriptionEvent is a flags value, so categories combine: Barcode | PnP gives 0x11, and
        /// All is 0x3f.
        /// </summary>
        void RegisterForEvents(SubscriptionEvent events);
        void UnRegisterForEvents(SubscriptionEvent events);
    }
}
