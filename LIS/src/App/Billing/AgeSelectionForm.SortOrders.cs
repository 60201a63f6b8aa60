/*
 * Builds the column sets and sort passes that lookup grids of diagnoses, bill types, payers and
 * clients are given. Each Sort method hands a query two column configurators, one through SortBy
 * (or OrderBy) and one through ThenSortBy (or ThenOrderBy), both with descending order. Each
 * configurator adds code, name and a status display column, and the status column alone gets a
 * callback that sets its caption from the resource table. The Build methods add only code and name
 * through shorter overloads, with no status column. IsRowLoaded and GetLoadedRow unwrap the row
 * objects of a DevExpress asynchronous grid.
 */
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using LIS.Express.ViewModels;

namespace App.Billing
{
    internal partial class AgeSelectionForm : EntityEditForm
    {
        /// <summary>
        /// Column set for the first diagnosis sort pass. It adds code, name and status display in
        /// that order, and only the third column gets a builder callback.
        /// </summary>
        private static void SetupDiagnosisCodeOrder(GridColumnConfigurator<DiagnosisDTO> columns)
        {
            columns
                .AddEditableColumn(diagnosis => diagnosis.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(diagnosis => diagnosis.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(diagnosis => diagnosis.ActiveDisplay, OnDiagnosisCodeSorted, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Sets the status column's caption from the resource table. All six caption callbacks in
        /// this class use the same numeric key, so changing the caption in one callback leaves the
        /// other five as they are.
        /// </summary>
        private static void OnDiagnosisCodeSorted(GridColumnBuilder2<DiagnosisDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Column set for the second diagnosis pass. Its columns match SetupDiagnosisCodeOrder; the
        /// two differ only in the caption callback they name.
        /// </summary>
        private static void SetupDiagnosisNameOrder(GridColumnConfigurator<DiagnosisDTO> columns)
        {
            columns
                .AddEditableColumn(diagnosis => diagnosis.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(diagnosis => diagnosis.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(diagnosis => diagnosis.ActiveDisplay, OnDiagnosisNameSorted, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private static void OnDiagnosisNameSorted(GridColumnBuilder2<DiagnosisDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Gives false only for DevExpress's NotLoadedObject placeholder. A null item gives true,
        /// because "is" is false for null.
        /// </summary>
        private static bool IsRowLoaded(object item)
        {
            return !(item is NotLoadedObject);
        }

        /// <summary>
        /// A null item gives null through "?.", and an OriginalRow of any other type gives null
        /// through "as". Any other non-null item that is not the proxy type makes the direct cast
        /// throw InvalidCastException.
        /// </summary>
        private static BillingPermittedDiagnosisGridDTO GetLoadedRow(object item)
        {
            return ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)item)?.OriginalRow as BillingPermittedDiagnosisGridDTO;
        }

        /// <summary>
        /// The code configurator goes to SortBy and the name configurator to ThenSortBy, which is
        /// chained on SortBy's result. Both passes use descending order.
        /// </summary>
        private static void SortBillTypes(IDtoQuery2<BillTypeDTO> query)
        {
            query.SortBy(ConfigureBillTypeCodeSort, ColumnSortOrder.Descending)
                .ThenSortBy(ConfigureBillTypeNameSort, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Adds the bill type's code, name and status display columns. Only the status column has a
        /// callback, and that callback sets the caption.
        /// </summary>
        private static void ConfigureBillTypeCodeSort(GridColumnConfigurator<BillTypeDTO> columns)
        {
            columns
                .AddEditableColumn(billType => billType.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(billType => billType.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(billType => billType.ActiveDisplay, OnBillTypeCodeSorted, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private static void OnBillTypeCodeSorted(GridColumnBuilder2<BillTypeDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Column set for the second bill-type pass. Its columns match ConfigureBillTypeCodeSort
        /// apart from the caption callback it names.
        /// </summary>
        private static void ConfigureBillTypeNameSort(GridColumnConfigurator<BillTypeDTO> columns)
        {
            columns
                .AddEditableColumn(billType => billType.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(billType => billType.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(billType => billType.ActiveDisplay, OnBillTypeNameSorted, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private static void OnBillTypeNameSorted(GridColumnBuilder2<BillTypeDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Uses the five-argument GridConfigurator overload and adds code and name only, so this
        /// grid has no status column and no caption callback.
        /// </summary>
        private static void BuildBillTypeOrdering(GridConfigurator<BillTypeDTO> grid)
        {
            grid
                .AddEditableColumn(billType => billType.Code, null, null, null, null)
                .AddEditableColumn(billType => billType.Name, null, null, null, null);
        }

        /// <summary>
        /// Works like SortBillTypes for payers. Here both configurators name the same caption
        /// callback, OnPayerStatusSorted.
        /// </summary>
        private static void SortPayers(IDtoQuery2<PayerDTO> query)
        {
            query.SortBy(SortPayersByCodeNameDisplay, ColumnSortOrder.Descending)
                .ThenSortBy(ApplyPayerCodeNameSort, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Adds the payer's code, name and status display columns. Its column list is the same as
        /// ApplyPayerCodeNameSort's.
        /// </summary>
        private static void SortPayersByCodeNameDisplay(GridColumnConfigurator<PayerDTO> columns)
        {
            columns
                .AddEditableColumn(payer => payer.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(payer => payer.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(payer => payer.ActiveDisplay, OnPayerStatusSorted, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private static void ApplyPayerCodeNameSort(GridColumnConfigurator<PayerDTO> columns)
        {
            columns
                .AddEditableColumn(payer => payer.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(payer => payer.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(payer => payer.ActiveDisplay, OnPayerStatusSorted, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// The one caption callback for both payer configurators. Changing it changes the status
        /// caption in both passes.
        /// </summary>
        private static void OnPayerStatusSorted(GridColumnBuilder2<PayerDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Adds payer code and name through the short overload. There is no status column here.
        /// </summary>
        private static void BuildPayerCodeNameSort(GridConfigurator<PayerDTO> grid)
        {
            grid
                .AddEditableColumn(payer => payer.Code, null, null, null, null)
                .AddEditableColumn(payer => payer.Name, null, null, null, null);
        }

        /// <summary>
        /// Diagnosis browser: code, name and status columns, sorted descending on both passes, as
        /// the bill types and payers are.
        /// </summary>
        private static void SortDiagnosesByCode(IDtoQuery2<DiagnosisDTO> query)
        {
            query.SortBy(SetupDiagnosisCodeOrder, ColumnSortOrder.Descending)
                .ThenSortBy(SetupDiagnosisNameOrder, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Clients use IDtoQuery with ClientGlassDTO as the column type and call
        /// OrderBy/ThenOrderBy. Both passes are given ConfigureClientCodeSort, in descending order.
        /// </summary>
        private static void SortClientsByCodeAndName(IDtoQuery<ClientDTO, ClientGlassDTO> query)
        {
            query.OrderBy(ConfigureClientCodeSort, ColumnSortOrder.Descending)
                .ThenOrderBy(ConfigureClientCodeSort, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// The client status column reads StatusFormatted rather than ActiveDisplay. The string
        /// type argument is given explicitly on each call.
        /// </summary>
        private static void ConfigureClientCodeSort(GridColumnConfigurator<ClientGlassDTO> columns)
        {
            columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.StatusFormatted, OnClientStatusSorted, null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private static void OnClientStatusSorted(GridColumnBuilder2<ClientGlassDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Binds the ClientDTO/ClientGlassDTO pair through AddColumn. It adds code and name only.
        /// </summary>
        private static void BuildClientCodeNameSort(GridBinder<ClientDTO, ClientGlassDTO> binder)
        {
            binder.AddColumn<string>(x => x.Code, null, null, null, null)
                .AddColumn<string>(x => x.Name, null, null, null, null);
        }
    }
}
