namespace App.Billing
{
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
    using MIVITIX.LIS.Zebra.Scanners;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
    using MIVITIX.LIS.Environment;
    using System.Collections.Generic;

    internal partial class PatientPaymentForm : ScannerForm
    {
        /// <summary>
        /// Passes scanned barcodes to the shared scanner handling in ScannerForm.
        /// </summary>
        private void ForwardBarCodeScan(BarCode barCode)
        {
            base.OnBarcodeScanned(barCode);
        }

        /// <summary>
        /// Holds the ids missing from the grid and fetches their payment rows.
        /// </summary>
        private sealed class FilterState
        {
            public List<int> MissingIds;

            internal IList<PaymentPatientDTO> FetchPatients()
            {
                using var paymentPatientsServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>();

                return paymentPatientsServices.GetInvoicesInfo(MissingIds);
            }
        }

        /// <summary>
        /// Adds the fetched rows to the patient grid and redraws it.
        /// </summary>
        private sealed class RefreshContext
        {
            public PatientPaymentForm Owner;
            public IList<PaymentPatientDTO> Patients;

            internal void ApplyPatients()
            {
                Owner.patients.AddRange(Patients);
                Owner.patients.RefreshView();
            }
        }

        /// <summary>
        /// Shows the scanner connection state on the payment grid: connected maps to ascending,
        /// anything else to descending.
        /// </summary>
        private sealed class ScannerContext
        {
            public PatientPaymentForm Owner;
            public bool IsScannerConnected;

            internal void UpdateScannerState()
            {
                Owner.paymentGrid.ScannerState = IsScannerConnected ? SortOrder2.Ascending : SortOrder2.Descending;
            }
        }

        /// <summary>
        /// Matches the rows whose id is not among the ids kept, so FilterRows leaves only those.
        /// </summary>
        private sealed class SelectionFilter
        {
            public IList<int> selectedIds;

            internal bool IsNotSelected(PaymentPatientDTO patient)
            {
                return !selectedIds.Contains(patient.Id);
            }
        }

        private sealed class AdjustmentScope
        {
            public List<int> selectedIds;

            internal bool IsSelectedForAdjustment(PaymentPatientDTO patient)
            {
                return selectedIds.Contains(patient.Id);
            }
        }

        private sealed class CreditScope
        {
            public List<int> selectedIds;

            internal bool IsSelectedForCredit(PaymentPatientDTO patient)
            {
                return selectedIds.Contains(patient.Id);
            }
        }

        private sealed class PatientCreditScope
        {
            public int patientId;

            internal bool IsSamePatient(PaymentPatientDTO patient)
            {
                return patient.PatientId == patientId;
            }
        }
    }
}
