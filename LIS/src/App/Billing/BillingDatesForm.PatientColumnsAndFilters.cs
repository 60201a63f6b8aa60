/*
 * Builds the patient lookup and sort columns for the billing dates form, and tells day-of-month
 * grid columns apart from the fixed columns before them. DelegateCache keeps static delegate
 * fields that start null and are filled, on first use, with a method of its single Instance
 * through the "field ?? (field = ...)" pattern, so later calls reuse the same delegate. ApplySort
 * passes two such delegates to OrderBy and ThenOrderBy; each of them adds the same five editable
 * patient columns (Code, LastName, FirstName, DateOfBirth, StatusFormatted), whose captions come
 * from further cached delegates.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using LIS.Express.Controls.AdvancedLookUpEdit;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;

namespace App.Billing {
    internal partial class BillingDatesForm : ScannerForm {

        /// <summary>
        /// Column indexes 0 to 2 are fixed; day columns follow, one per day of the billing month,
        /// so with MonthLength 30 the indexes 3 to 32 return true and 33 returns false.
        /// </summary>
        private bool IsMonthColumn(GridColumn column) {
            if (column.AbsoluteIndex > 2 && column.AbsoluteIndex <= billingOrderDate.MonthLength+2)
                return true;

            return false;
        }

        [Serializable]
        private sealed partial class DelegateCache {
            /// <summary>
            /// Each delegate field stays null until the first call that needs it assigns a delegate
            /// bound to Instance; every later call reuses the stored delegate.
            /// </summary>
            public static Action<IAdvancedLookUpEditColumn> ColumnSetup;
            public static Action<GridColumnBuilder2<PatientModel2, string>> CodeHandler;
            public static Action<GridColumnBuilder2<PatientModel2, string>> LastNameHandler;
            public static Action<GridColumnBuilder2<PatientModel2, string>> FirstNameHandler;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> DateOfBirthHandler;
            public static Action<GridColumnBuilder2<PatientModel2, string>> StatusHandler;
            public static Action<GridColumnConfigurator<PatientModel2>> SortHandler;
            public static Action<GridColumnBuilder2<PatientModel2, string>> CodeFilterHandler;
            public static Action<GridColumnBuilder2<PatientModel2, string>> LastNameFilterHandler;
            public static Action<GridColumnBuilder2<PatientModel2, string>> FirstNameFilterHandler;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> DateOfBirthFilterHandler;
            public static Action<GridColumnBuilder2<PatientModel2, string>> StatusFilterHandler;
            public static Action<GridColumnConfigurator<PatientModel2>> SortCallback;
            public static Action<IDtoQuery<PatientDTO, PatientModel2>> PatientSelectionHandler;
            public static Action<GridColumnBuilder2<PatientModel2, string>> CodeSelectHandler;
            public static Action<GridColumnBuilder2<PatientModel2, string>> NameSelectHandler;
            public static Action<GridBinder<PatientDTO, PatientModel2>> DateSelectHandler;
            /// <summary>
            /// ColumnIndexKey has the same shape as ParseColumnCaption, turning a grid column into
            /// an int; the two DTO selectors map an update record to an int key.
            /// </summary>
            public static Func<PatientBillingUpdateByDateDTO, int> BillingUpdateOrderKey;
            public static Func<GridColumn, int> ColumnIndexKey;
            public static Func<PatientBillingUpdateByDateDTO, int> BillingUpdateDayKey;

            /// <summary>
            /// The one object whose methods back every cached delegate, so the delegates never hold
            /// a reference to a form.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            internal void AddColumnDefinition(IAdvancedLookUpEditColumn column) {
                // Both arguments are the same resource string, the one SetPatientNameCaption also
                // uses as the Name caption.
                column.AddColumn(ResourceStrings.GetString2(160931), ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// A day column's caption is its day number.
            /// </summary>
            internal int ParseColumnCaption(GridColumn column) {
                // int.Parse throws a FormatException on a caption that is not a whole number, so
                // only day columns, such as those IsMonthColumn accepts, should be passed in.
                return int.Parse(column.Caption);
            }

            /// <summary>
            /// The patient picker shows Code then Name; each caption handler is created once and
            /// kept in its field.
            /// </summary>
            internal void ApplyPatientSorting(GridBinder<PatientDTO, PatientModel2> binder) {
                // The Code caption resource matches ConfigureCodeValue's, and the Name caption
                // matches AddColumnDefinition's, so the same headers appear across the patient
                // lists; the three trailing nulls leave the other column options unset.
                binder.AddColumn<string>(x => x.Code, CodeSelectHandler ?? (CodeSelectHandler = Instance.SetPatientCodeCaption), null, null, null)
                    .AddColumn<string>(x => x.Name, NameSelectHandler ?? (NameSelectHandler = Instance.SetPatientNameCaption), null, null, null);
            }

            internal void SetPatientCodeCaption(GridColumnBuilder2<PatientModel2, string> column) {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void SetPatientNameCaption(GridColumnBuilder2<PatientModel2, string> column) {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            internal void ApplySort(IDtoQuery<PatientDTO, PatientModel2> query) {
                // Both keys sort descending; the column set from BuildPatientFilters sets the
                // primary order, and the one from ApplyPatientSort only breaks ties within it, so
                // swapping the two calls changes the result.
                query.OrderBy(SortHandler ?? (SortHandler = Instance.BuildPatientFilters), ColumnSortOrder.Descending)
                    .ThenOrderBy(SortCallback ?? (SortCallback = Instance.ApplyPatientSort), ColumnSortOrder.Descending);
            }

            internal void BuildPatientFilters(GridColumnConfigurator<PatientModel2> columns) {
                // All five columns use the same defaults: null options, false flags and
                // Priority2.None. The status column binds StatusFormatted, the display text,
                // rather than a raw status value.
                columns
                    .AddEditableColumn(p => p.Code, CodeHandler ?? (CodeHandler = Instance.ConfigureCodeValue), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.LastName, LastNameHandler ?? (LastNameHandler = Instance.ConfigureLastNameValue), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.FirstName, FirstNameHandler ?? (FirstNameHandler = Instance.ConfigureFirstNameValue), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.DateOfBirth, DateOfBirthHandler ?? (DateOfBirthHandler = Instance.ConfigureDateOfBirthValue), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.StatusFormatted, StatusHandler ?? (StatusHandler = Instance.ConfigureStatusValue), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// The same caption resource as the Code column in the patient picker.
            /// </summary>
            internal void ConfigureCodeValue(GridColumnBuilder2<PatientModel2, string> builder) {
                builder.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ConfigureLastNameValue(GridColumnBuilder2<PatientModel2, string> builder) {
                builder.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ConfigureFirstNameValue(GridColumnBuilder2<PatientModel2, string> builder) {
                builder.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ConfigureDateOfBirthValue(GridColumnBuilder2<PatientModel2, DateTime?> builder) {
                // DateOfBirth is nullable; WithCaption returns the builder so the display format,
                // also from a resource string, chains onto the same column.
                builder.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureStatusValue(GridColumnBuilder2<PatientModel2, string> builder) {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyPatientSort(GridColumnConfigurator<PatientModel2> columns) {
                // Lists the same properties, in the same order, as BuildPatientFilters, but
                // through its own cached delegates; a caption or format change has to be made in
                // both sets to keep the two orderings matching.
                columns
                    .AddEditableColumn(p => p.Code, CodeFilterHandler ?? (CodeFilterHandler = Instance.ConfigureCodeFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.LastName, LastNameFilterHandler ?? (LastNameFilterHandler = Instance.ConfigureLastNameFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.FirstName, FirstNameFilterHandler ?? (FirstNameFilterHandler = Instance.ConfigureFirstNameFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.DateOfBirth, DateOfBirthFilterHandler ?? (DateOfBirthFilterHandler = Instance.ConfigureDateOfBirthFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.StatusFormatted, StatusFilterHandler ?? (StatusFilterHandler = Instance.ConfigureStatusFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// The captions in this group repeat those of the Configure*Value methods resource for
            /// resource.
            /// </summary>
            internal void ConfigureCodeFilter(GridColumnBuilder2<PatientModel2, string> builder) {
                builder.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ConfigureLastNameFilter(GridColumnBuilder2<PatientModel2, string> builder) {
                builder.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ConfigureFirstNameFilter(GridColumnBuilder2<PatientModel2, string> builder) {
                builder.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ConfigureDateOfBirthFilter(GridColumnBuilder2<PatientModel2, DateTime?> builder) {
                // Uses the same display format resource as ConfigureDateOfBirthValue, so dates in
                // both column sets render alike.
                builder.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureStatusFilter(GridColumnBuilder2<PatientModel2, string> builder) {
                // The status caption matches ConfigureStatusValue, closing the second set of five
                // columns.
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
