/*
 * Configures grid columns for patient and modifier lists. Builder methods add columns through
 * fluent calls and give each column a caption handler, which looks up its caption text by a
 * numeric resource id. Each handler delegate is created from Instance on first use and stored in a
 * field of DelegateCache, so later builds reuse the same delegate object. The patient filter
 * builder and the patient sort binder add their own columns. The modifier sort builder passes the
 * two modifier column configurators to SortBy and ThenSortBy as its keys.
 */
namespace App.Billing
{
    using System;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Mask;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

    internal partial class ColumnSortConfigurator : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Adds five editable patient columns in the order shown. Every optional argument stays
            /// null, false or default, so the columns differ only in their property selector and
            /// caption handler. The status column's delegate is cached in ResultTextSetterEight
            /// rather than in a field named for status.
            /// </summary>
            internal void BuildPatientFilters(GridColumnConfigurator<PatientModel2> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, CodeFilter ?? (CodeFilter = Instance.HandleCodeFilter), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.LastName, LastNameFilter ?? (LastNameFilter = Instance.HandleLastNameFilter), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.FirstName, FirstNameFilter ?? (FirstNameFilter = Instance.HandleFirstNameFilter), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<DateTime?>(x => x.DateOfBirth, DateOfBirthFilter ?? (DateOfBirthFilter = Instance.HandleDateOfBirthFilter), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, ResultTextSetterEight ?? (ResultTextSetterEight = Instance.HandleStatusFilter), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            internal void HandleCodeFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                // Uses the same resource id as HandlePatientCodeSort, so the filter and sort code
                // columns share one caption.
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void HandleLastNameFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void HandleFirstNameFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void HandleDateOfBirthFilter(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                // Besides the caption, sets a display format read from resources for the nullable
                // date column.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void HandleStatusFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Binds PatientDTO rows to PatientModel2 columns. Only Code and Name are added, and
            /// the other three optional arguments are left null.
            /// </summary>
            internal void BuildPatientSorting(GridBinder<PatientDTO, PatientModel2> binder)
            {
                binder
                    .AddColumn<string>(x => x.Code, PatientCodeSorter ?? (PatientCodeSorter = Instance.HandlePatientCodeSort), null, null, null)
                    .AddColumn<string>(x => x.Name, PatientNameSorter ?? (PatientNameSorter = Instance.HandlePatientNameSort), null, null, null);
            }

            internal void HandlePatientCodeSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void HandlePatientNameSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            internal void BuildModifierSorting(IDtoQuery2<ModifierDTO> query)
            {
                // Orders modifiers by two keys, both descending: first the columns from
                // BuildModifierFilters, then those from BuildModifierActiveFilters. Each key
                // delegate is cached on first call, in the same way as the column handlers.
                query
                    .SortBy(ModifierSetter ?? (ModifierSetter = Instance.BuildModifierFilters), ColumnSortOrder.Descending)
                    .ThenSortBy(ModifierSecondarySorter ?? (ModifierSecondarySorter = Instance.BuildModifierActiveFilters), ColumnSortOrder.Descending);
            }

            internal void BuildModifierFilters(GridColumnConfigurator<ModifierDTO> configurator)
            {
                // Code and Name pass null for the column handler, so no caption is set for them
                // here. Only ActiveDisplay gets one.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, ModifierActiveFilter ?? (ModifierActiveFilter = Instance.HandleModifierActiveFilter), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            internal void HandleModifierActiveFilter(GridColumnBuilder2<ModifierDTO, string> column)
            {
                // Uses the same resource id as the patient status caption.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void BuildModifierActiveFilters(GridColumnConfigurator<ModifierDTO> configurator)
            {
                // Adds the same three columns as BuildModifierFilters, but caches its
                // ActiveDisplay handler in a separate field, ModifierActiveDisplayFilter.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, ModifierActiveDisplayFilter ?? (ModifierActiveDisplayFilter = Instance.HandleModifierActiveDisplayFilter), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            internal void HandleModifierActiveDisplayFilter(GridColumnBuilder2<ModifierDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
