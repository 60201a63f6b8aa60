using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceBatchForm : ScannerForm
    {
        // State of CreateInvoicesAsync and ShowRejectionReport (InvoiceBatchForm.CreateInvoicesAndConcurrence.cs) and of
        // ProcessButton_Click (InvoiceBatchForm.ProcessAndRejected.cs), written from their callers: the invoices
        // and charges are handed to the invoice patient service.

        /// <summary>
        /// The charges of orders whose billing job finished replace the charges of their invoice
        /// rows (as InvoicePatientForm's UpdateCharges does); those invoices are no longer
        /// tracked and the grid is redrawn.
        /// </summary>
        private void UpdateCharges(Dictionary<int, List<ChargeClientPatientDTO>> charges)
        {
            foreach (var invoice in invoiceList.GetRowList())
            {
                if (charges.TryGetValue(invoice.Id, out var invoiceCharges))
                {
                    invoice.Charges = invoiceCharges;
                    invoice.ChargesFullyLoaded = true;
                }
            }

            selectedIds.RemoveAll(charges.ContainsKey);
            invoiceList.RefreshView();
        }

        private sealed partial class BillingStatusUpdate
        {
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService OrderEntry;
            public IEnumerable<InvoiceClientPatientDTO> Invoices;
        }

        private sealed class InvoiceData2
        {
            public List<InvoiceClientPatientDTO> Invoices;
            public List<ChargeClientPatientDTO> Charges;
            public List<int> InvoiceIds;

            internal bool IsInInvoiceIds(InvoiceClientPatientDTO invoice)
            {
                return InvoiceIds.Contains(invoice.LisId);
            }
        }

        private sealed class InvoiceCreation
        {
            public InvoiceData2 Filter;
            public InvoicePatientService Service;

            internal IList<int> CreateInvoiceIds()
            {
                return Service.CreateInvoices(Filter.Invoices, Filter.Charges);
            }
        }

        private sealed class MissingInfoCheck
        {
            public List<InvoiceClientPatientDTO> Invoices;
            public InvoicePatientService PatientService;

            internal List<RequiredResultDTO> RunMissingInfoCheck()
            {
                return PatientService.CheckMissingInfo(Invoices);
            }
        }

        private sealed class InvoiceLoadContext2
        {
            public IEnumerable<InvoiceClientPatientDTO> Invoices;
            public InvoicePatientService Service;

            /// <summary>
            /// Saves the edited invoices with their charges.
            /// </summary>
            internal void UpdateInvoiceList()
            {
                Service.UpdateInvoices(Invoices.ToList());
            }
        }

        private sealed class DiagnosisAssignment
        {
            public List<int> OrderIds;
            public List<int> DiagnosisIds;
            public DiagnosisService Service;

            /// <summary>
            /// Every picked diagnosis is added to every selected order.
            /// </summary>
            internal void ApplyDiagnoses()
            {
                Service.AddDiagnosisToOrder(OrderIds, DiagnosisIds);
            }
        }

        private sealed class AdditionalFeeAssignment
        {
            public List<int> OrderIds;
            public List<int> AdditionalFeeIds;
            public AditionalFeeService FeeService;

            /// <summary>
            /// Every picked additional fee is added to every selected order.
            /// </summary>
            internal void ApplyAdditionalFees()
            {
                FeeService.AddAdditionalFeeToOrder(OrderIds, AdditionalFeeIds);
            }
        }

        private sealed class InvoiceRejectionContext
        {
            public IEnumerable<InvoiceClientPatientDTO> Invoices;
            public InvoicePatientService PatientService;

            internal List<RequiredResultDTO> RunMissingInfoCheckList()
            {
                return PatientService.CheckMissingInfo(Invoices.ToList());
            }
        }
    }
}
