using System;
using System.Reflection;
using Interop.CoreScanner;
using MIVITIX.LIS.Zebra.Scanners.Enums;
using MIVITIX.LIS.Zebra.Scanners.Handlers;
using MIVITIX.LIS.Zebra.Scanners.Services;
using Xunit;

namespace MIVITIX.LIS.Zebra.Scanners.Tests
{
    public class ScannerServiceTests
    {
        private const string BarcodeEventXml =
            "<arg-xml><outArgs><scannerID>2</scannerID>" +
            "<scannerInfo><scannerIdentification><modelNumber>DS2208</modelNumber><GUID>7A1C</GUID><serialNumber>S123</serialNumber></scannerIdentification></scannerInfo>" +
            "<BarcodeData><decodeID>3</decodeID><outXML>0x52 0x51 0x2D 0x31 0x30</outXML></BarcodeData>" +
            "</outArgs></arg-xml>";

        /// <summary>
        /// Hands a scan to the service the way the CoreScanner driver does, through the BarcodeEvent callback that the
        /// service subscribed on its driver.
        /// </summary>
        private static void RaiseDriverBarcodeEvent(short eventType, string xml)
        {
            var driver = (CCoreScanner)typeof(ScannerService).GetField("coreScanner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ScannerService.Default);
            var callback = (Delegate)typeof(CCoreScanner).GetField("BarcodeEvent", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(driver);
            callback.DynamicInvoke(eventType, xml);
        }

        [Fact]
        public void ScanFromTheDriverReachesSubscribersAsADecodedBarcode()
        {
            BarCode received = null;
            BarcodeEventHandler onBarcode = barcode => received = barcode;
            ScannerService.Default.BarcodeEvent += onBarcode;
            try
            {
                RaiseDriverBarcodeEvent(1, BarcodeEventXml);
            }
            finally
            {
                ScannerService.Default.BarcodeEvent -= onBarcode;
            }

            Assert.NotNull(received);
            Assert.Equal("RQ-10", received.Data);
            Assert.Equal(Symbology.Code128, received.Symbology);
            Assert.Equal(2, received.ReceivingScanner.Id);
            Assert.Equal("DS2208", received.ReceivingScanner.Model);
            Assert.Equal("S123", received.ReceivingScanner.SerialNumber);
        }

        [Fact]
        public void OpenedScannerTakesTheFormsEventSubscription()
        {
            ScannerService.Default.Open(ScannerType.All);

            Assert.Null(Record.Exception(() => ScannerService.Default.RegisterForEvents(SubscriptionEvent.Barcode | SubscriptionEvent.PnP)));
            Assert.Null(Record.Exception(() => ScannerService.Default.UnRegisterForEvents(SubscriptionEvent.Barcode | SubscriptionEvent.PnP)));
        }
    }
}
