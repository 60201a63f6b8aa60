/*
 * Builds the column layout for a grid of InvoiceClientPatientDTO rows, with one text column for
 * each patient, client, order, test and billing property and a running sum under SubTotal. A
 * single static method pushes every column into the builder it is given through one fluent chain.
 * It reads no state of the form, so it can run before any form instance exists.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        /// <summary>
        /// Works only through the columns argument. The value returned at the end of the chain is
        /// discarded, so the whole effect of this method lies in what each call records on the
        /// builder it receives.
        /// </summary>
        private static void ApplyPatientFilters(GridColumnBuilder5<InvoiceClientPatientDTO> columns)
        {

            #region Set up columns

            // Each of the 18 AddTextColumn calls passes the same trailing arguments (four nulls,
            // false, Priority2.None, null, false). They differ only in the property selector and
            // the delegate taken from the shared DelegateCache.Instance, and BirthDate is the one
            // column passed null in place of a delegate. The AddColumnSummary call names SubTotal
            // with the same selector as its column and applies SummaryItemType.Sum. It formats the
            // total with the standard C2 currency format, so rows of 100.25 and 50 display as
            // Sum=$150.25 under an en-US culture.
            columns
                    .AddTextColumn(property => property.Id, DelegateCache.Instance.ConfigureIdColumn2,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.PatientCode, DelegateCache.Instance.ConfigureNameColumn2,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.Code, DelegateCache.Instance.SortByNameDescending,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.PatientClient, DelegateCache.Instance.ConfigureCodeColumn2,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.ClientCode, DelegateCache.Instance.HideCaptionColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.PatientPhone, DelegateCache.Instance.ConfigureStatusColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.PatientLastName, DelegateCache.Instance.ConfigureDateColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.PatientFirstName, DelegateCache.Instance.ConfigureGroupColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.BirthDate, null,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.OrderStatus, DelegateCache.Instance.ConfigureTotalColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.Tests, DelegateCache.Instance.ConfigureNoteColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.SubTotal, DelegateCache.Instance.ConfigureAmountColumn2,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddColumnSummary(property => property.SubTotal, SummaryItemType.Sum, "Sum={0:C2}", null)
                    .AddTextColumn(property => property.Physicians, DelegateCache.Instance.ConfigurePatientColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.CollectionDate, DelegateCache.Instance.ConfigureProviderColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.BillingStatus, DelegateCache.Instance.ApplyDefaults,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.JobStatus, DelegateCache.Instance.ConfigureDescriptionColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.BillingMode, DelegateCache.Instance.ConfigureBillingStatusColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.Charges, DelegateCache.Instance.ConfigureChargesColumn,
                                   null, null, null, null, false, Priority2.None, null, false);

            #endregion
        }

    }
}
