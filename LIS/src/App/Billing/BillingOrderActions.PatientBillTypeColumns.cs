/*
 * Defines the columns of a patient grid and a bill type grid and the sort order of a bill type
 * query, taking every caption, and one date display format, from resource strings. Each
 * column-building call passes a per-column callback stored in a static field of this nested class.
 * The field is filled from the matching method on Instance the first time it is null and is reused
 * on later calls. The patient configurator gets five editable columns, the patient binder gets
 * two, and the bill type query is sorted descending through two column configurations that list
 * the same three columns.
 */
using DevExpress.Data;
using System;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Each of these fields stays null until its configuring method first runs, then keeps
            /// the delegate assigned through the ?? pattern so later runs pass the same delegate
            /// instead of creating a new one.
            /// </summary>
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassStringSetterE;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassStringSetterF;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassStringSetterG;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> PatientGlassNullableDateSetter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassStringSetterH;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassStringSetterI;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassStringSetterJ;
            /// <summary>
            /// Unlike the other fields, these two are handed to the bill type query's SortBy and
            /// ThenSortBy rather than to a single column.
            /// </summary>
            public static Action<GridColumnConfigurator<BillTypeDTO>> BillTypeResetterA;
            public static Action<GridColumnConfigurator<BillTypeDTO>> BillTypeResetterB;
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> BillTypeStringSetterA;
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> BillTypeStringSetterB;
            /// <summary>
            /// Adds the code, last name, first name, date of birth and status columns in that
            /// order. Each column gets its own cached caption callback, and every other argument is
            /// the same literal set for all five columns.
            /// </summary>
            internal void ConfigureLisColumns(GridColumnConfigurator<PatientModel2> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, PatientGlassStringSetterE ?? (PatientGlassStringSetterE = Instance.SortByCode), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.LastName, PatientGlassStringSetterF ?? (PatientGlassStringSetterF = Instance.SortByLastName), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.FirstName, PatientGlassStringSetterG ?? (PatientGlassStringSetterG = Instance.SortByFirstName), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<DateTime?>(x => x.DateOfBirth, PatientGlassNullableDateSetter ?? (PatientGlassNullableDateSetter = Instance.SortByDateOfBirth), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, PatientGlassStringSetterH ?? (PatientGlassStringSetterH = Instance.SortByStatus), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SortByCode(GridColumnBuilder2<PatientModel2, string> builder)
            {
                // This resource id is also used by SortByPatientCode, so the code column has the
                // same caption in both patient grids.
                builder.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void SortByLastName(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SortByFirstName(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void SortByDateOfBirth(GridColumnBuilder2<PatientModel2, DateTime?> builder)
            {
                // This is the only column here that also gets a display format; both the caption
                // and the format string come from resource strings.
                builder.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void SortByStatus(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Unlike ConfigureLisColumns, this goes through a binder typed on both PatientDTO and
            /// PatientModel2 and adds only the code and name columns, each with its own cached
            /// caption callback.
            /// </summary>
            internal void ConfigurePatientColumns(GridBinder<PatientDTO, PatientModel2> binder)
            {
                binder
                    .AddColumn<string>(x => x.Code, PatientGlassStringSetterI ?? (PatientGlassStringSetterI = Instance.SortByPatientCode), null, null, null)
                    .AddColumn<string>(x => x.Name, PatientGlassStringSetterJ ?? (PatientGlassStringSetterJ = Instance.SortByPatientName), null, null, null);
            }

            internal void SortByPatientCode(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void SortByPatientName(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Applies ConfigureBillTypeColumns as the primary descending sort and
            /// ConfigureBillTypeSort as the secondary descending sort, each cached in its own
            /// field.
            /// </summary>
            internal void ApplyBillTypeOrdering(IDtoQuery2<BillTypeDTO> query)
            {
                query
                    .SortBy(BillTypeResetterA ?? (BillTypeResetterA = Instance.ConfigureBillTypeColumns), ColumnSortOrder.Descending)
                    .ThenSortBy(BillTypeResetterB ?? (BillTypeResetterB = Instance.ConfigureBillTypeSort), ColumnSortOrder.Descending);
            }

            internal void ConfigureBillTypeColumns(GridColumnConfigurator<BillTypeDTO> configurator)
            {
                // Code and Name get a null callback, so only the ActiveDisplay column receives a
                // caption here.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, BillTypeStringSetterA ?? (BillTypeStringSetterA = Instance.SortByBillTypeCode), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SortByBillTypeCode(GridColumnBuilder2<BillTypeDTO, string> builder)
            {
                // This uses the same resource id as SortByStatus, so the bill type ActiveDisplay
                // column shares its caption with the patient status column.
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ConfigureBillTypeSort(GridColumnConfigurator<BillTypeDTO> configurator)
            {
                // These are the same three columns as ConfigureBillTypeColumns. The only
                // differences are the field that caches the callback and the caption method it
                // points to.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, BillTypeStringSetterB ?? (BillTypeStringSetterB = Instance.SortByBillTypeStatus), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SortByBillTypeStatus(GridColumnBuilder2<BillTypeDTO, string> builder)
            {
                // This applies the same resource id as SortByBillTypeCode, so both bill type
                // configurations end up with the same ActiveDisplay caption.
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
