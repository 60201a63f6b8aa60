/*
 * Provides the delegates that patient grids and transaction queries take for column setup,
 * selection and filtering. Two builders add the same five editable patient columns in the same
 * order, each column with its own caption configurer, and a third binds only the code and name
 * columns on a binder from PatientDTO to PatientModel2. The remaining members are one-line
 * selectors and predicates over TransactionSearchDTO and its groupings by transaction type. No
 * method reads or writes shared state, so they can be called in any order.
 */
namespace App.Billing
{
    using System.Linq;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Mask;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
    using MIVITIX.Core.Shared.Enums.Transactions;

    internal partial class TransactionActions : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The order of the chained calls sets the column order: Code, LastName, FirstName,
            /// DateOfBirth, StatusFormatted. Each call passes only a caption configurer and leaves
            /// every other argument at null, false or Priority2.None.
            /// </summary>
            internal void BuildPatientFilters(GridColumnConfigurator<PatientModel2> columns)
            {
                // ConfigureCodeFilter configures the LastName column here, and its caption id
                // 151852 is the same one ConfigureLastNameAlternate uses.
                columns
                    .AddEditableColumn(p => p.Code, ConfigureCodeDefault, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn(p => p.LastName, ConfigureCodeFilter, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn(p => p.FirstName, ConfigureFirstNameFilter, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn(p => p.DateOfBirth, ConfigureDateOfBirthFilter, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn(p => p.StatusFormatted, ConfigureStatusFilter, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Caption id 160893 is shared with ConfigureCodeAlternate and ConfigurePatientCode, so
            /// all three grids give the code column the same caption.
            /// </summary>
            internal void ConfigureCodeDefault(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ConfigureCodeFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ConfigureFirstNameFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Typed on nullable DateTime to match the DateOfBirth property. Besides the caption,
            /// it applies a display format string read from resources.
            /// </summary>
            internal void ConfigureDateOfBirthFilter(GridColumnBuilder2<PatientModel2, System.DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureStatusFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same five columns, in the same order and with the same resource ids, as
            /// BuildPatientFilters, but through its own configurers. A caption change made in one
            /// set does not carry over to the other.
            /// </summary>
            internal void BuildPatientSearchFilters(GridColumnConfigurator<PatientModel2> columns)
            {
                columns
                    .AddEditableColumn(p => p.Code, ConfigureCodeAlternate, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn(p => p.LastName, ConfigureLastNameAlternate, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn(p => p.FirstName, ConfigureFirstNameAlternate, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn(p => p.DateOfBirth, ConfigureDateOfBirthAlternate, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn(p => p.StatusFormatted, ConfigureStatusAlternate, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            internal void ConfigureCodeAlternate(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ConfigureLastNameAlternate(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ConfigureFirstNameAlternate(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ConfigureDateOfBirthAlternate(GridColumnBuilder2<PatientModel2, System.DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureStatusAlternate(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Unlike the two builders above, this one uses a GridBinder that maps PatientDTO rows
            /// to PatientModel2, and it shows only Code and Name.
            /// </summary>
            internal void BuildPatientNameFilters(GridBinder<PatientDTO, PatientModel2> binder)
            {
                binder
                    .AddColumn(p => p.Code, ConfigurePatientCode, null, null, null)
                    .AddColumn(p => p.Name, ConfigurePatientName, null, null, null);
            }

            internal void ConfigurePatientCode(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ConfigurePatientName(GridColumnBuilder2<PatientModel2, string> column)
            {
                // Caption id 160931 is used only by this configurer.
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Returns Id unchanged. GetTransactionSortId and GetInvoiceTransactionId do the same,
            /// so all three give equal results for any transaction.
            /// </summary>
            internal int GetTransactionId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal int GetTransactionSortId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            /// <summary>
            /// Returns true for every status other than Cancelled and Void, including any status
            /// not named here. For example, a Cancelled invoice gives false.
            /// </summary>
            internal bool IsActiveInvoice(TransactionSearchDTO transaction)
            {
                return transaction.InvoiceStatus != BillingInvoiceStatus.Cancelled
                    && transaction.InvoiceStatus != BillingInvoiceStatus.Void;
            }

            internal int GetInvoiceTransactionId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            /// <summary>
            /// The return type matches the key of the IGrouping that IsUnspecifiedTransactionGroup
            /// accepts, so this can serve as the GroupBy key selector for those groups.
            /// </summary>
            internal BillingTransactionType GetTransactionType(TransactionSearchDTO transaction)
            {
                return transaction.Type;
            }

            /// <summary>
            /// Only a group whose key is Unspecified returns true, and the elements inside the
            /// group are not examined.
            /// </summary>
            internal bool IsUnspecifiedTransactionGroup(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Unspecified;
            }

            /// <summary>
            /// Returns the decimal Amount as stored, so totals built from it keep decimal rather
            /// than floating-point arithmetic.
            /// </summary>
            internal decimal GetTransactionAmount(TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }
        }
    }
}
