/*
 * Sets up column layouts for patient grids by handing callbacks to grid-setup calls.
 * SortPatientsByCode passes two column-configuring methods to a query's OrderBy and ThenOrderBy,
 * and each of those adds five editable patient columns whose captions come from per-column builder
 * methods. ApplyPatientNameSort binds a two-column code and name layout. Each callback becomes a
 * delegate through field ?? (field = Instance.Method), so it is created on the first call and the
 * stored delegate is reused afterwards. Captions and the birth-date format are read from
 * ResourceStrings by numeric id.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace App.Billing
{
    internal partial class IxteVoPublisher : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Passes ApplyPatientFilters to OrderBy and ApplyCodeFilter to ThenOrderBy, both
            /// descending. The result is discarded, so the call matters only for its effect on
            /// query. If a cache field is already set, whatever delegate it holds is passed
            /// unchanged.
            /// </summary>
            internal void SortPatientsByCode(IDtoQuery<PatientDTO, PatientModel2> query)
            {
                _ = query.OrderBy(ClearRecordSelection ?? (ClearRecordSelection = Instance.ApplyPatientFilters), DevExpress.Data.ColumnSortOrder.Descending).ThenOrderBy(ResetRecordFields ?? (ResetRecordFields = Instance.ApplyCodeFilter), DevExpress.Data.ColumnSortOrder.Descending);
            }
            /// <summary>
            /// Adds Code, LastName, FirstName, DateOfBirth and StatusFormatted as editable columns
            /// in that order. Each call passes a caption callback, and the other arguments are
            /// null, false or Priority2.None.
            /// </summary>
            internal void ApplyPatientFilters(GridColumnConfigurator<PatientModel2> configurator)
            {
                configurator.AddEditableColumn(p => p.Code, SetRecordCode ?? (SetRecordCode = Instance.ClearCodeCondition), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(p => p.LastName, SetRecordName ?? (SetRecordName = Instance.ClearLastNameCondition), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(p => p.FirstName, SetRecordDescription ?? (SetRecordDescription = Instance.ClearFirstNameCondition), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(p => p.DateOfBirth, SetRecordDate ?? (SetRecordDate = Instance.ClearBirthDateCondition), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(p => p.StatusFormatted, SetRecordNote ?? (SetRecordNote = Instance.ClearStatusCondition), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }
            /// <summary>
            /// Only sets the caption and discards the builder's return value. ResetCodeCondition
            /// uses the same resource id, so both editable layouts show the same heading.
            /// </summary>
            internal void ClearCodeCondition(GridColumnBuilder2<PatientModel2, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(160893));
            }
            internal void ClearLastNameCondition(GridColumnBuilder2<PatientModel2, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(151852));
            }
            internal void ClearFirstNameCondition(GridColumnBuilder2<PatientModel2, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(151808));
            }
            /// <summary>
            /// Besides the caption, sets a display format read from resource id 13978, which
            /// applies to the nullable DateTime values of DateOfBirth.
            /// </summary>
            internal void ClearBirthDateCondition(GridColumnBuilder2<PatientModel2, System.Nullable<DateTime>> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }
            internal void ClearStatusCondition(GridColumnBuilder2<PatientModel2, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(13842));
            }
            /// <summary>
            /// Adds the same five columns in the same order as ApplyPatientFilters. It uses its own
            /// cached delegate fields and builder methods, so either layout can be changed without
            /// touching the other.
            /// </summary>
            internal void ApplyCodeFilter(GridColumnConfigurator<PatientModel2> configurator)
            {
                configurator.AddEditableColumn(p => p.Code, SetRecordAddress ?? (SetRecordAddress = Instance.ResetCodeCondition), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(p => p.LastName, SetRecordPhone ?? (SetRecordPhone = Instance.ResetLastNameCondition), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(p => p.FirstName, SetRecordEmail ?? (SetRecordEmail = Instance.ResetFirstNameCondition), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(p => p.DateOfBirth, SetRecordBirthDate ?? (SetRecordBirthDate = Instance.ResetBirthDateCondition), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(p => p.StatusFormatted, SetRecordTitle ?? (SetRecordTitle = Instance.ResetStatusCondition), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }
            /// <summary>
            /// The Reset methods repeat the Clear methods' resource ids one for one, so a caption
            /// change meant for both layouts must be made in both sets.
            /// </summary>
            internal void ResetCodeCondition(GridColumnBuilder2<PatientModel2, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(160893));
            }
            internal void ResetLastNameCondition(GridColumnBuilder2<PatientModel2, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(151852));
            }
            internal void ResetFirstNameCondition(GridColumnBuilder2<PatientModel2, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(151808));
            }
            internal void ResetBirthDateCondition(GridColumnBuilder2<PatientModel2, System.Nullable<DateTime>> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }
            internal void ResetStatusCondition(GridColumnBuilder2<PatientModel2, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(13842));
            }
            /// <summary>
            /// Binds PatientDTO data to a PatientModel2 grid with two columns, Code and a single
            /// Name column, instead of the separate LastName and FirstName of the editable layouts.
            /// </summary>
            internal void ApplyPatientNameSort(GridBinder<PatientDTO, PatientModel2> binder)
            {
                _ = binder.AddColumn(p => p.Code, SetPatientCodeText ?? (SetPatientCodeText = Instance.ClearNameSortCondition), null, null, null)
                .AddColumn(p => p.Name, SetPatientNameText ?? (SetPatientNameText = Instance.ResetNameSortCondition), null, null, null);
            }
            /// <summary>
            /// Reuses the code caption id 160893, so this column's heading matches the Code column
            /// in the editable layouts.
            /// </summary>
            internal void ClearNameSortCondition(GridColumnBuilder2<PatientModel2, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(160893));
            }
            /// <summary>
            /// Uses its own resource id, separate from the LastName and FirstName captions.
            /// </summary>
            internal void ResetNameSortCondition(GridColumnBuilder2<PatientModel2, string> builder)
            {
                _ = builder.WithCaption(ResourceStrings.GetString2(160931));
            }
        }
    }
}
