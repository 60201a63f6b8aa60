using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        /// <summary>
        /// The parameter is the fluent column builder for InvoiceClientPatientDTO rows, and every
        /// call on it returns the builder for the next column.
        /// </summary>
        private static void ApplyPatientFilters(GridColumnBuilder5<InvoiceClientPatientDTO> columns)
        {

            #region Set up columns

            // The columns are added in call order, and that order is the order they appear in the
            // grid. A column added later gets a later position, so reordering these calls changes
            // the layout.
            columns
                    .AddTextColumn(property => property.Id, ConfigureIdColumn2,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.PatientCode, ConfigureNameColumn2,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.Code, SortByNameDescending,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.PatientClient, ConfigureCodeColumn2,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.ClientCode, HideCaptionColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.PatientPhone, ConfigureStatusColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.PatientLastName, ConfigureDateColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.PatientFirstName, ConfigureGroupColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.BirthDate, null,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.OrderStatus, ConfigureTotalColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.Tests, ConfigureNoteColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.SubTotal, ConfigureAmountColumn2,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddColumnSummary(property => property.SubTotal, SummaryItemType.Sum, "Sum={0:C2}", null)
                    .AddTextColumn(property => property.Physicians, ConfigurePatientColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.CollectionDate, ConfigureProviderColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.BillingStatus, ApplyDefaults,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.JobStatus, ConfigureDescriptionColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.BillingMode, ConfigureBillingStatusColumn,
                                   null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(property => property.Charges, ConfigureChargesColumn,
                                   null, null, null, null, false, Priority2.None, null, false);

            #endregion
        }

    }
}
