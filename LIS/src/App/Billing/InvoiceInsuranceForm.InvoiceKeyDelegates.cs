using System;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    partial class InvoiceInsuranceForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            internal static Func<InvoiceInsuranceDTO, int> InvoiceInsuranceIntSelectorCache18;

            /// <summary>
            /// The name column set of the physician lookup: last name, then first name.
            /// </summary>
            internal void OrderPhysiciansByName(GridColumnConfigurator<PhysicianDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(physician => physician.LastName, null, null, null, null, null, false, Priority2.None, null, new Nullable<FormatType>(), new Nullable<MaskType>(), null, false)
                    .AddEditableColumn<string>(physician => physician.FirstName, null, null, null, null, null, false, Priority2.None, null, new Nullable<FormatType>(), new Nullable<MaskType>(), null, false);
            }

            internal int GetInvoiceSequence(InvoiceInsuranceDTO invoice) => invoice.Id;

            internal int GetInvoiceIdentifier(InvoiceInsuranceDTO invoice) => invoice.Id;

            internal int GetInvoiceLookupId(InvoiceInsuranceDTO invoice) => invoice.OrderId;

            internal int GetInvoiceOrderId(InvoiceInsuranceDTO invoice) => invoice.OrderId;

            internal bool HasNoCharges(InvoiceInsuranceDTO invoice) => invoice.Charges == null || !invoice.Charges.Any();

            internal bool HasCanceledTests(InvoiceInsuranceDTO invoice) => invoice.CanceledTests != null && invoice.CanceledTests.Any();

            internal string BuildInvoiceCodeLabel(InvoiceInsuranceDTO invoice) => invoice.Code;
        }
    }
}
