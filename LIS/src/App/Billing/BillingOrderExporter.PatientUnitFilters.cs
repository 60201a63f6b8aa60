/*
 * Builds column layouts for patient and unit grids: patient columns get captions from resource
 * strings, the date-of-birth column also gets a display format, and a unit query is ordered
 * descending through two column-configuring delegates. Each configuring method passes its fluent
 * builder a per-column caption method. Each such method reference is stored in a static field the
 * first time it is needed and reused afterwards. Those static fields are the only shared state,
 * and each one that is filled points at a method of Instance.
 */
using System;
using DevExpress.Data;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class BillingOrderExporter : GridForm
    {
        private sealed partial class DelegateCache
        {
            public static Action<GridBinder<PatientDTO, PatientModel2>> AddOrderEntryPatient1;
            public static Action<IDtoQuery<UnitDTO, UnitGlassDTO>> SetUnitGlassFromUnit1;
            /// <summary>
            /// Each delegate field below starts null and is filled on first use by the ??
            /// assignment in the configuring methods; since the fields are static, every later call
            /// reuses that first delegate.
            /// </summary>
            public static Action<GridColumnBuilder2<PatientModel2, string>> CodeFilter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> LastNameFilter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> FirstNameFilter;
            public static Action<GridColumnBuilder2<PatientModel2, System.DateTime?>> DateOfBirthFilter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetOrderEntryText8;
            public static Action<GridColumnBuilder2<PatientModel2, string>> CodeSort;
            public static Action<GridColumnBuilder2<PatientModel2, string>> NameSort;
            public static Action<GridColumnConfigurator<UnitGlassDTO>> ClearUnitGlass1;
            public static Action<GridColumnConfigurator<UnitGlassDTO>> ClearUnitGlass2;
            public static Action<GridColumnBuilder2<UnitGlassDTO, string>> SetUnitGlassText1;
            public static Action<GridColumnBuilder2<UnitGlassDTO, string>> SetUnitGlassText2;
            /// <summary>
            /// Adds five patient columns in this order: code, last name, first name, date of birth
            /// and formatted status. Each column gets a caption callback, and every other option is
            /// passed as null, false or Priority2.None.
            /// </summary>
            internal void ConfigurePatientFilters(GridColumnConfigurator<PatientModel2> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, CodeFilter ?? (CodeFilter = Instance.ApplyCodeFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.LastName, LastNameFilter ?? (LastNameFilter = Instance.ApplyLastNameFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.FirstName, FirstNameFilter ?? (FirstNameFilter = Instance.ApplyFirstNameFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<System.DateTime?>(x => x.DateOfBirth, DateOfBirthFilter ?? (DateOfBirthFilter = Instance.ApplyDateOfBirthFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, SetOrderEntryText8 ?? (SetOrderEntryText8 = Instance.ApplyStatusFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyCodeFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                // The code caption uses the same resource id as ApplyPatientCodeSort, so the code
                // column carries the same label in both patient layouts.
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ApplyLastNameFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ApplyFirstNameFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ApplyDateOfBirthFilter(GridColumnBuilder2<PatientModel2, System.DateTime?> column)
            {
                // The caption and the display format are chained on the same builder, and both
                // strings are read from resources by id.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ApplyStatusFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                // Resource id 13842 is also used by both unit status captions, so every status
                // column in this class gets the same label.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds only a code and a name column. The name column reads Name, not the separate
            /// LastName and FirstName fields used by ConfigurePatientFilters.
            /// </summary>
            internal void ConfigurePatientSorting(GridBinder<PatientDTO, PatientModel2> binder)
            {
                binder
                    .AddColumn<string>(x => x.Code, CodeSort ?? (CodeSort = Instance.ApplyPatientCodeSort), null, null, null)
                    .AddColumn<string>(x => x.Name, NameSort ?? (NameSort = Instance.ApplyPatientNameSort), null, null, null);
            }

            internal void ApplyPatientCodeSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ApplyPatientNameSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            internal void ConfigureUnitSorting(IDtoQuery<UnitDTO, UnitGlassDTO> query)
            {
                // Both levels sort descending. The primary and secondary delegates add the same
                // three columns and differ only in which cache field holds their status caption
                // callback.
                query
                    .OrderBy(ClearUnitGlass1 ?? (ClearUnitGlass1 = Instance.ConfigureUnitFilters), ColumnSortOrder.Descending)
                    .ThenOrderBy(ClearUnitGlass2 ?? (ClearUnitGlass2 = Instance.ConfigureUnitSortOrder), ColumnSortOrder.Descending);
            }

            internal void ConfigureUnitFilters(GridColumnConfigurator<UnitGlassDTO> configurator)
            {
                // Code and Name pass null instead of a callback, so in this method only the status
                // column gets a caption.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, SetUnitGlassText1 ?? (SetUnitGlassText1 = Instance.ApplyUnitNameFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyUnitNameFilter(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Matches ConfigureUnitFilters column for column. Changing one without the other makes
            /// the primary and secondary orderings in ConfigureUnitSorting configure different
            /// columns.
            /// </summary>
            internal void ConfigureUnitSortOrder(GridColumnConfigurator<UnitGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, SetUnitGlassText2 ?? (SetUnitGlassText2 = Instance.ApplyUnitStatusFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Despite the different method name, this uses the same caption id as
            /// ApplyUnitNameFilter; it is reached only through SetUnitGlassText2.
            /// </summary>
            internal void ApplyUnitStatusFilter(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
