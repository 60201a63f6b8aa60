/*
 * Sets up the columns and sort order for patient grids. Methods in the nested cache build Action
 * delegates that a query, a column configurator or a binder calls to add patient columns and set
 * their captions. Each delegate is built from the shared Instance the first time it is needed and
 * stored in a field, so later calls reuse the same object. ApplyDefaultSort hands the query two
 * configurator actions, each of which adds the same five patient columns. AddNameFilters gives a
 * binder only code and name columns. Captions come from numbered resource strings.
 */
namespace App.Billing {
    internal partial class GridColumnSortBuilder : GridForm {
        private sealed partial class DelegateCache {
            /// <summary>
            /// Passes the query two configurator actions, both with descending order. The first
            /// goes to OrderBy and the second to ThenOrderBy on the result. Each action is read
            /// from its field, or built from Instance and stored there when the field is still
            /// null.
            /// </summary>
            internal void ApplyDefaultSort(IDtoQuery<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO, PatientModel2> query) {
                query.OrderBy(ApplyPatientRowOptions ?? (ApplyPatientRowOptions = new System.Action<GridColumnConfigurator<PatientModel2>>(Instance.AddPatientColumnFilters)), DevExpress.Data.ColumnSortOrder.Descending).ThenOrderBy(ApplyPatientRowLayout ?? (ApplyPatientRowLayout = new System.Action<GridColumnConfigurator<PatientModel2>>(Instance.BuildPatientFilter)), DevExpress.Data.ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds editable columns for code, last name, first name, date of birth and formatted
            /// status, in that order. Each column gets a cached caption action and the same
            /// trailing arguments: nulls, false and Priority2.None. Date of birth is a nullable
            /// DateTime, so its caption action takes a builder of that type rather than string.
            /// </summary>
            internal void AddPatientColumnFilters(GridColumnConfigurator<PatientModel2> configurator) {
                configurator
                    .AddEditableColumn<string>(p => p.Code, SetPatientTextColumnCaption ?? (SetPatientTextColumnCaption = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigureCodeColumn)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.LastName, SetPatientCodeColumnCaption ?? (SetPatientCodeColumnCaption = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigureLastNameColumn)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.FirstName, SetPatientNameColumnCaption ?? (SetPatientNameColumnCaption = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigureFirstNameColumn)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<System.Nullable<System.DateTime>>(p => p.DateOfBirth, SetPatientDateColumnCaption ?? (SetPatientDateColumnCaption = new System.Action<GridColumnBuilder2<PatientModel2, System.Nullable<System.DateTime>>>(Instance.ConfigureDateOfBirthColumn)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.StatusFormatted, SetPatientNoteColumnCaption ?? (SetPatientNoteColumnCaption = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigureStatusColumnCaption)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets only the caption. The resource number here is shared with ConfigureCodeCaption
            /// and ConfigureCodeHeader, so every code column in this file shows the same caption.
            /// </summary>
            internal void ConfigureCodeColumn(GridColumnBuilder2<PatientModel2, string> column) {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ConfigureLastNameColumn(GridColumnBuilder2<PatientModel2, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ConfigureFirstNameColumn(GridColumnBuilder2<PatientModel2, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ConfigureDateOfBirthColumn(GridColumnBuilder2<PatientModel2, System.Nullable<System.DateTime>> column) {
                // Unlike the text columns, the date column gets a display format as well as a
                // caption. Both are read from resource strings each time this method runs.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureStatusColumnCaption(GridColumnBuilder2<PatientModel2, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same five columns in the same order as AddPatientColumnFilters. It uses its
            /// own set of cached fields and caption methods, but they read the same resource
            /// numbers. A caption edited in one set is not picked up by the other, so the two sets
            /// must be changed together to keep matching headers.
            /// </summary>
            internal void BuildPatientFilter(GridColumnConfigurator<PatientModel2> configurator) {
                configurator
                    .AddEditableColumn<string>(p => p.Code, SetPatientLabelColumnCaption ?? (SetPatientLabelColumnCaption = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigureCodeCaption)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.LastName, SetPatientMemoColumnCaption ?? (SetPatientMemoColumnCaption = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigureLastNameCaption)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.FirstName, SetPatientCommentColumnCaption ?? (SetPatientCommentColumnCaption = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigureFirstNameCaption)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<System.Nullable<System.DateTime>>(p => p.DateOfBirth, SetPatientDueDateColumnCaption ?? (SetPatientDueDateColumnCaption = new System.Action<GridColumnBuilder2<PatientModel2, System.Nullable<System.DateTime>>>(Instance.ConfigureDateOfBirthCaption)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.StatusFormatted, SetPatientTitleColumnCaption ?? (SetPatientTitleColumnCaption = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigureStatusCaption)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ConfigureCodeCaption(GridColumnBuilder2<PatientModel2, string> column) {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ConfigureLastNameCaption(GridColumnBuilder2<PatientModel2, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ConfigureFirstNameCaption(GridColumnBuilder2<PatientModel2, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ConfigureDateOfBirthCaption(GridColumnBuilder2<PatientModel2, System.Nullable<System.DateTime>> column) {
                // Mirrors ConfigureDateOfBirthColumn: the same caption and display format
                // resources, applied in the same order.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureStatusCaption(GridColumnBuilder2<PatientModel2, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Binds only two columns, code and Name. It calls AddColumn on the binder, which takes
            /// fewer arguments than the AddEditableColumn call used by the configurator methods.
            /// Each caption action is cached the same lazy way as the others.
            /// </summary>
            internal void AddNameFilters(GridBinder<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO, PatientModel2> binder) {
                binder
                    .AddColumn<string>(p => p.Code, SetPatientSummaryColumnCaption ?? (SetPatientSummaryColumnCaption = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigureCodeHeader)), null, null, null)
                    .AddColumn<string>(p => p.Name, SetPatientRemarkColumnCaption ?? (SetPatientRemarkColumnCaption = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ConfigureNameHeader)), null, null, null);
            }

            internal void ConfigureCodeHeader(GridColumnBuilder2<PatientModel2, string> column) {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ConfigureNameHeader(GridColumnBuilder2<PatientModel2, string> column) {
                // The only caption method in this file whose resource number no other column uses;
                // the name column has no counterpart in the two five-column sets.
                column.WithCaption(ResourceStrings.GetString2(160931));
            }
        }
    }
}
