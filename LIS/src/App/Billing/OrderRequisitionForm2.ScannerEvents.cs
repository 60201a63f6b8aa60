using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2
    {
        /// <summary>
        /// Gets and Sets to check whether order has been updated or saved
        /// </summary>
        public bool Updated
        {
            get { return updated; }
            set { updated = value; }
        }

        /// <summary>
        /// Overrides manager barcode scan event
        /// </summary>
        /// <param name="barCode"></param>
        protected override void OnBarcodeScanned(MIVITIX.LIS.Zebra.Scanners.BarCode barCode)
        {
            base.OnBarcodeScanned(barCode);

            // Scans with null or empty data stop after the base handler and never reach the
            // documents panel.
            if (string.IsNullOrEmpty(barCode.Data))
            {
                return;
            }

            // The documents panel may be null, and then the barcode is dropped.
            documentsControl?.OnBarcode(barCode);
        }

        /// <summary>
        /// Overrides manager peripheral events
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="eventData"></param>
        protected override void OnPnPEvent(MIVITIX.LIS.Zebra.Scanners.Enums.PnPEventType eventType,
                                           string eventData)
        {
            base.OnPnPEvent(eventType, eventData);

            // A ScannerConfigured event ends here after the base handling; every other event type
            // goes on to the UI-thread call below.
            if (eventType == MIVITIX.LIS.Zebra.Scanners.Enums.PnPEventType.NoChange)
            {
                return;
            }

            //Update UI Thread
            InvokeOnUiThread3(() =>
            {

            });
        }

        /// <summary>
        /// Releases the form's components and panels and clears the cached lists.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {   
            if (disposing)
            {
                components?.Dispose();
                billingControl?.Dispose();
                invoicePreview?.Dispose();
                additionalOptionsTab?.Dispose();
                copiesTab?.Dispose();
                caseRequisitionLoader?.Dispose();
                dataSource?.Dispose();
                printerComponent?.Dispose();
                documentsControl?.Dispose();
                barcodeReader?.Dispose();
            }
            // The cached lists are cleared on every call, whether or not disposing is true.
            requisitionTests?.Clear();
            labelTestGroups?.Clear();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads the first selected order and shows this form as a dialog.
        /// </summary>
        public void ShowSelected(ICollection<int> ids, Control owner)
        {
            if (ids.Count <= 0)
            {
                return;
            }

            // Only the first id is used; any further selected ids are ignored. An empty collection
            // returns above without showing the form.
            var orderId = ids.First();
            // The returned task is not awaited, so the dialog opens at once and the order may
            // still be loading while it is shown.
            var orderOperation = LoadOrderAsync(orderId, true);
            var result = WinFormsHelpers.ShowDialogTracked(this, owner);
        }
    }
}
