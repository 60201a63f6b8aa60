/*
 * Builds column layouts and sort orders for patient and unit grids by handing callbacks to grid
 * and query helpers. Each callback is turned into a delegate bound to Instance the first time it
 * is needed and then kept in a field of the cache, so later calls reuse it. Two patient column
 * sets add the same five columns in the same order. Each column callback only sets a caption from
 * a resource key, and the date column also gets a display format. A smaller two-column patient
 * binder and a unit sort order follow the same pattern.
 */
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class ClientGlassSorter : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Gives the patient query a primary and a secondary ordering. Each is a
            /// column-configurator callback rather than a single key, and both run descending.
            /// </summary>
            internal void ApplyPatientSortOrder(IDtoQuery<PatientDTO, PatientModel2> query)
            {
                // The ?? assignment creates each delegate once and stores it in ResetPatient or
                // ClearPatient, so repeated calls pass the same delegate instances to OrderBy and
                // ThenOrderBy.
                query.OrderBy(ResetPatient ?? (ResetPatient = new System.Action<GridColumnConfigurator<PatientModel2>>(Instance.AddPatientFilters)), DevExpress.Data.ColumnSortOrder.Descending).ThenOrderBy(ClearPatient ?? (ClearPatient = new System.Action<GridColumnConfigurator<PatientModel2>>(Instance.AddPatientSearchFilters)), DevExpress.Data.ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, LastName, FirstName, DateOfBirth and StatusFormatted as editable columns.
            /// Each call is made on the configurator the previous call returned, so this chain
            /// fixes the sequence in which the columns are added.
            /// </summary>
            internal void AddPatientFilters(GridColumnConfigurator<PatientModel2> columns)
            {
                // Same lazy caching as the ?? form used below, written out as a null check. The
                // delegate is created only when SetPatientName is still null.
                System.Action<GridColumnBuilder2<PatientModel2, string>> codeSetup = SetPatientName;
                if (codeSetup == null)
                {
                    codeSetup = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyCodeFilter);
                    SetPatientName = codeSetup;
                }
                // Apart from the selector and the setup callback, every argument is null, false,
                // Priority2.None or a default nullable, so each column keeps the helper's own
                // defaults. The same argument list repeats on the next four calls.
                GridColumnConfigurator<PatientModel2> withCode = columns.AddEditableColumn<string>(x => x.Code, codeSetup, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                GridColumnConfigurator<PatientModel2> withLastName = withCode.AddEditableColumn<string>(x => x.LastName, SetPatientCode ?? (SetPatientCode = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyLastNameFilter)), null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                GridColumnConfigurator<PatientModel2> withFirstName = withLastName.AddEditableColumn<string>(x => x.FirstName, SetPatientAddress ?? (SetPatientAddress = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyFirstNameFilter)), null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                GridColumnConfigurator<PatientModel2> withBirthDate = withFirstName.AddEditableColumn<System.Nullable<System.DateTime>>(x => x.DateOfBirth, SetPatientBirthDate ?? (SetPatientBirthDate = new System.Action<GridColumnBuilder2<PatientModel2, System.Nullable<System.DateTime>>>(Instance.ApplyDateOfBirthFilter)), null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                // The last configurator returned is discarded because nothing is chained after the
                // status column.
                withBirthDate.AddEditableColumn<string>(x => x.StatusFormatted, SetPatientPhone ?? (SetPatientPhone = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyStatusFilter)), null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
            }

            /// <summary>
            /// Sets only the caption. ResetCodeFilter and ClearCodeSort read the same resource key,
            /// so a change to one Code caption should be matched in the others.
            /// </summary>
            internal void ApplyCodeFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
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

            /// <summary>
            /// The nullable DateTime column is the only one in this set that also gets a display
            /// format.
            /// </summary>
            internal void ApplyDateOfBirthFilter(GridColumnBuilder2<PatientModel2, System.Nullable<System.DateTime>> column)
            {
                // The caption key and the format key are both shared with ResetDateOfBirthFilter,
                // so both date columns display alike.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// StatusFormatted is a string column, so this callback sets no format and only adds a
            /// caption.
            /// </summary>
            internal void ApplyStatusFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same five columns in the same order as AddPatientFilters. It uses the
            /// Reset* callbacks and its own cache fields, SetPatientEmail through SetPatientSex, so
            /// the two layouts never share delegate instances.
            /// </summary>
            internal void AddPatientSearchFilters(GridColumnConfigurator<PatientModel2> columns)
            {
                // The delegate is created and stored only when SetPatientEmail is still null.
                // Later calls use the stored value.
                System.Action<GridColumnBuilder2<PatientModel2, string>> codeSetup = SetPatientEmail;
                if (codeSetup == null)
                {
                    codeSetup = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ResetCodeFilter);
                    SetPatientEmail = codeSetup;
                }
                // The chain from here to the status column mirrors AddPatientFilters step for
                // step. Only the callbacks and the fields that cache them differ.
                GridColumnConfigurator<PatientModel2> withCode = columns.AddEditableColumn<string>(x => x.Code, codeSetup, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                GridColumnConfigurator<PatientModel2> withLastName = withCode.AddEditableColumn<string>(x => x.LastName, SetPatientFax ?? (SetPatientFax = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ResetLastNameFilter)), null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                GridColumnConfigurator<PatientModel2> withFirstName = withLastName.AddEditableColumn<string>(x => x.FirstName, SetPatientMrn ?? (SetPatientMrn = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ResetFirstNameFilter)), null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                GridColumnConfigurator<PatientModel2> withBirthDate = withFirstName.AddEditableColumn<System.Nullable<System.DateTime>>(x => x.DateOfBirth, SetPatientCollectedDate ?? (SetPatientCollectedDate = new System.Action<GridColumnBuilder2<PatientModel2, System.Nullable<System.DateTime>>>(Instance.ResetDateOfBirthFilter)), null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                withBirthDate.AddEditableColumn<string>(x => x.StatusFormatted, SetPatientSex ?? (SetPatientSex = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ResetStatusFilter)), null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
            }

            /// <summary>
            /// Uses the same caption key as ApplyCodeFilter. Each Reset* method below matches its
            /// Apply* counterpart call for call.
            /// </summary>
            internal void ResetCodeFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ResetLastNameFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ResetFirstNameFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Uses the same caption key and format key as ApplyDateOfBirthFilter, so a change to
            /// one date column's caption or format should be made in both.
            /// </summary>
            internal void ResetDateOfBirthFilter(GridColumnBuilder2<PatientModel2, System.Nullable<System.DateTime>> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ResetStatusFilter(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Binds two read-only columns, Code then Name, through AddColumn. This differs from
            /// the editable five-column configurators above, and the helper's three trailing
            /// arguments are all passed as null.
            /// </summary>
            internal void SortPatientsByCodeAndName(GridBinder<PatientDTO, PatientModel2> grid)
            {
                System.Action<GridColumnBuilder2<PatientModel2, string>> codeSetup = SetPatientNotes;
                if (codeSetup == null)
                {
                    codeSetup = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ClearCodeSort);
                    SetPatientNotes = codeSetup;
                }
                // The callback is cached in SetPatientNotes on first use. The binder returned here
                // is used for the Name column.
                GridBinder<PatientDTO, PatientModel2> withCode = grid.AddColumn<string>(x => x.Code, codeSetup, null, null, null);
                // Name, unlike the five-column layouts, is a single column rather than separate
                // LastName and FirstName columns.
                withCode.AddColumn<string>(x => x.Name, SetPatientRace ?? (SetPatientRace = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ClearNameSort)), null, null, null);
            }

            internal void ClearCodeSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ClearNameSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                // The only caption in this file without a twin elsewhere, since no other method
                // here sets up a Name column.
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Unit counterpart of ApplyPatientSortOrder: a primary and a secondary
            /// column-configurator callback, both sorted descending.
            /// </summary>
            internal void ApplyUnitSortOrder(IDtoQuery<UnitDTO, UnitGlassDTO> query)
            {
                // ResetUnit and ClearUnit cache the two delegates bound to Instance, so repeated
                // calls reuse them just as the patient ordering does.
                query.OrderBy(ResetUnit ?? (ResetUnit = new System.Action<GridColumnConfigurator<UnitGlassDTO>>(Instance.ConfigureUnitFilter)), DevExpress.Data.ColumnSortOrder.Descending).ThenOrderBy(ClearUnit ?? (ClearUnit = new System.Action<GridColumnConfigurator<UnitGlassDTO>>(Instance.ConfigureUnitStatusFilter)), DevExpress.Data.ColumnSortOrder.Descending);
            }
        }
    }
}
