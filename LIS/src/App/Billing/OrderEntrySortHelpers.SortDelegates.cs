using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class OrderEntrySortHelpers : GridForm
    {
        private sealed partial class SortDelegates
        {
            /// <summary>
            /// Procedure code lookup columns: code, name and the active display (status caption).
            /// </summary>
            internal void SortByCodeThenName(GridColumnConfigurator<TestItem> columns)
            {
                columns
                    .AddEditableColumn(t => t.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(t => t.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(t => t.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// The same three columns as SortByCodeThenName, used as the tie-break key.
            /// </summary>
            internal void SortByCodeThenNameDescending(GridColumnConfigurator<TestItem> columns)
            {
                columns
                    .AddEditableColumn(t => t.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(t => t.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(t => t.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Procedure code list columns: code then name, with no caption handlers.
            /// </summary>
            internal void ChainCodeThenName(GridConfigurator<TestItem> grid)
            {
                grid.AddEditableColumn(t => t.Code, null, null, null, null)
                    .AddEditableColumn(t => t.Name, null, null, null, null);
            }

            /// <summary>
            /// Account lookup sort: code, name and active display, both keys descending.
            /// </summary>
            internal void ApplyOrderItemSort(IDtoQuery2<ClientSummary> query)
            {
                query.SortBy(Instance.AddClientCodeNameColumns, ColumnSortOrder.Descending)
                     .ThenSortBy(Instance.AddClientCodeNameColumns, ColumnSortOrder.Descending);
            }

            internal void AddClientCodeNameColumns(GridColumnConfigurator<ClientSummary> columns)
            {
                columns
                    .AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Account list columns: code then name, with no caption handlers.
            /// </summary>
            internal void ChainOrderItemCodeThenName(GridConfigurator<ClientSummary> grid)
            {
                grid.AddEditableColumn(c => c.Code, null, null, null, null)
                    .AddEditableColumn(c => c.Name, null, null, null, null);
            }

            /// <summary>
            /// Patient lookup sort: the BuildPatientFilter columns first, BuildPatientListFilter
            /// only to break ties, both descending.
            /// </summary>
            internal void ApplyPatientSort(IDtoQuery<PatientDTO, PatientModel2> query)
            {
                query.OrderBy(Instance.BuildPatientFilter, ColumnSortOrder.Descending)
                     .ThenOrderBy(Instance.BuildPatientListFilter, ColumnSortOrder.Descending);
            }
        }
    }
}
