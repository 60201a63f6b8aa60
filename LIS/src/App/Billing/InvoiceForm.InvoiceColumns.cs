using System;
using System.Collections.Generic;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        /// <summary>
        /// The invoice grid's columns (BuildInvoiceGrid), each with the column callback of DelegateCache whose caption
        /// it carries, in the order of InvoicePatientForm's invoice grid. The sum of SubTotal is shown in the footer.
        /// </summary>
        private void ConfigureColumns(GridColumnBuilder5<InvoiceClientPatientDTO> columns)
        {
            columns
                .AddTextColumn<int>(x => x.Id, DelegateCache.Instance.BuildInvoicePatientIdColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<int>(x => x.InvoiceId, DelegateCache.Instance.BuildInvoiceNumberColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.PatientCode, DelegateCache.Instance.BuildInvoiceNameColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.Code, DelegateCache.Instance.SortInvoiceTextColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.PatientClient, DelegateCache.Instance.ClearInvoiceFilterText, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.ClientCode, DelegateCache.Instance.BuildInvoiceCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.PatientPhone, DelegateCache.Instance.BuildInvoiceReferenceColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.PatientLastName, DelegateCache.Instance.BuildInvoiceTitleColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.PatientFirstName, DelegateCache.Instance.BuildInvoiceNoteColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<DateTime?>(x => x.PatientDoB, DelegateCache.Instance.BuildInvoiceDateColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.Address, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.City, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.State, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.ZipCode, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.Tests, DelegateCache.Instance.BuildInvoiceCommentColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.OrderStatus, DelegateCache.Instance.BuildInvoiceLabelColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<decimal>(x => x.SubTotal, DelegateCache.Instance.BuildInvoiceTotalColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddColumnSummary<decimal>(x => x.SubTotal, SummaryItemType.Sum, ResourceStrings.GetString2(408500), null)
                .AddTextColumn<string>(x => x.Physicians, DelegateCache.Instance.BuildInvoiceCurrencyColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<DateTime?>(x => x.OrderCollectionDate, DelegateCache.Instance.BuildInvoiceDueDateColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<OrderRequisitionStatus>(x => x.OrderJobStatus, DelegateCache.Instance.BuildInvoiceOrderStatusColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.JobStatus, DelegateCache.Instance.GetInvoiceText, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<BillingSystemStatus>(x => x.BillingMode, DelegateCache.Instance.LoadInvoiceBillingStatus, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<IList<ChargeClientPatientDTO>>(x => x.Charges, DelegateCache.Instance.GetInvoiceCharges, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
