/*
 * Builds the sort and column setups for two grid queries, one over ClientSummary rows and one over
 * PatientModel2 rows. Each Apply method gives a query two column-configuring delegates, one for
 * the primary sort and one for the secondary sort, and both sort descending. The delegates and the
 * per-column caption handlers are kept in static fields. Each field is filled from Instance on
 * first use and reused afterward, so later calls pass the same delegate objects. The builder
 * methods chain column additions, and some attach a handler that sets the column caption from a
 * numbered resource string.
 */
using System;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class ColumnSortConfigurator : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Null until the first ApplyCodeNameSort call assigns it. Because it is static, every
            /// instance shares it.
            /// </summary>
            public static Action<GridColumnConfigurator<ClientSummary>> ConfigureCodeNameSort;
            public static Action<GridColumnConfigurator<ClientSummary>> ApplyCodeNameOrder;
            public static Action<GridColumnBuilder2<ClientSummary, string>> ActiveDisplayHandler;
            public static Action<GridColumnBuilder2<ClientSummary, string>> DisplayNameHandler;
            /// <summary>
            /// The patient fields follow the same lazy rule and are filled by ApplyPatientSort and
            /// BuildPatientCodeSort.
            /// </summary>
            public static Action<GridColumnConfigurator<PatientModel2>> ConfigurePatientSort;
            public static Action<GridColumnConfigurator<PatientModel2>> ApplyPatientSortOrder;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientCodeHandler;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientLastNameHandler;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientFirstNameHandler;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> PatientBirthDateHandler;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientStatusHandler;
            /// <summary>
            /// The primary and secondary keys are built from the same three client columns. They
            /// differ only in which cached handler sets the ActiveDisplay caption.
            /// </summary>
            internal void ApplyCodeNameSort(IDtoQuery2<ClientSummary> query)
            {
                // The ?? assignment creates the method-group delegate only once. A second call
                // finds the field set and reuses it.
                Action<GridColumnConfigurator<ClientSummary>> configure = ConfigureCodeNameSort ?? (ConfigureCodeNameSort = Instance.BuildCodeNameColumns);
                query.SortBy(configure, ColumnSortOrder.Descending).ThenSortBy(ApplyCodeNameOrder ?? (ApplyCodeNameOrder = Instance.BuildCodeNameSortKeys), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Each AddEditableColumn call is made on the configurator returned by the previous
            /// one, so the columns are added in the order Code, Name, ActiveDisplay. Only the last
            /// column gets a handler.
            /// </summary>
            internal void BuildCodeNameColumns(GridColumnConfigurator<ClientSummary> columns)
            {
                GridColumnConfigurator<ClientSummary> withCode = columns.AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<ClientSummary> withName = withCode.AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                Action<GridColumnBuilder2<ClientSummary, string>> handler = ActiveDisplayHandler ?? (ActiveDisplayHandler = Instance.HandleActiveDisplay);
                withName.AddEditableColumn(c => c.ActiveDisplay, handler, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Uses the same caption resource id as HandleNameDisplay and HandlePatientStatus, so
            /// the three columns share one caption text.
            /// </summary>
            internal void HandleActiveDisplay(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same column list as BuildCodeNameColumns, but the ActiveDisplay caption
            /// comes through DisplayNameHandler instead of ActiveDisplayHandler.
            /// </summary>
            internal void BuildCodeNameSortKeys(GridColumnConfigurator<ClientSummary> columns)
            {
                GridColumnConfigurator<ClientSummary> withCode = columns.AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<ClientSummary> withName = withCode.AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                Action<GridColumnBuilder2<ClientSummary, string>> handler = DisplayNameHandler ?? (DisplayNameHandler = Instance.HandleNameDisplay);
                withName.AddEditableColumn(c => c.ActiveDisplay, handler, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void HandleNameDisplay(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Uses the shorter five-argument overload on a GridConfigurator and adds only Code and
            /// then Name, with no caption handler and no cached delegate.
            /// </summary>
            internal void BuildCodeNameChain(GridConfigurator<ClientSummary> grid)
            {
                GridConfigurator<ClientSummary> withCode = grid.AddEditableColumn(c => c.Code, null, null, null, null);
                withCode.AddEditableColumn(c => c.Name, null, null, null, null);
            }

            /// <summary>
            /// Uses OrderBy/ThenOrderBy on a two-type query (PatientDTO source, PatientModel2
            /// columns) instead of SortBy/ThenSortBy, again with both keys descending.
            /// </summary>
            internal void ApplyPatientSort(IDtoQuery<PatientDTO, PatientModel2> query)
            {
                Action<GridColumnConfigurator<PatientModel2>> configure = ConfigurePatientSort ?? (ConfigurePatientSort = Instance.BuildPatientCodeSort);
                // The secondary key comes from BuildPatientFilters, which is cached in
                // ApplyPatientSortOrder on the first call.
                query.OrderBy(configure, ColumnSortOrder.Descending).ThenOrderBy(ApplyPatientSortOrder ?? (ApplyPatientSortOrder = Instance.BuildPatientFilters), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds five columns in chain order: Code, LastName, FirstName, DateOfBirth,
            /// StatusFormatted. Each column gets its own lazily cached caption handler.
            /// </summary>
            internal void BuildPatientCodeSort(GridColumnConfigurator<PatientModel2> columns)
            {
                Action<GridColumnBuilder2<PatientModel2, string>> codeHandler = PatientCodeHandler ?? (PatientCodeHandler = Instance.HandlePatientCode);
                GridColumnConfigurator<PatientModel2> withCode = columns.AddEditableColumn(p => p.Code, codeHandler, null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<PatientModel2> withLastName = withCode.AddEditableColumn(p => p.LastName, PatientLastNameHandler ?? (PatientLastNameHandler = Instance.HandlePatientLastName), null, null, null, null, false, Priority2.None, null, null, null, null, false);
                GridColumnConfigurator<PatientModel2> withFirstName = withLastName.AddEditableColumn(p => p.FirstName, PatientFirstNameHandler ?? (PatientFirstNameHandler = Instance.HandlePatientFirstName), null, null, null, null, false, Priority2.None, null, null, null, null, false);
                // DateOfBirth is DateTime?, so its handler field uses a DateTime? builder type,
                // unlike the string columns.
                GridColumnConfigurator<PatientModel2> withBirthDate = withFirstName.AddEditableColumn(p => p.DateOfBirth, PatientBirthDateHandler ?? (PatientBirthDateHandler = Instance.HandlePatientBirthDate), null, null, null, null, false, Priority2.None, null, null, null, null, false);
                withBirthDate.AddEditableColumn(p => p.StatusFormatted, PatientStatusHandler ?? (PatientStatusHandler = Instance.HandlePatientStatus), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void HandlePatientCode(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void HandlePatientLastName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void HandlePatientFirstName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Sets a display format from a second resource id as well as the caption.
            /// WithDisplayFormat is called on the builder that WithCaption returns.
            /// </summary>
            internal void HandlePatientBirthDate(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// The status column reuses the caption id of the client ActiveDisplay columns.
            /// </summary>
            internal void HandlePatientStatus(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
