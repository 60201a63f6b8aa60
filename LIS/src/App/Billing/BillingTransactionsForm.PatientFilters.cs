/*
 * Supplies the column and ordering callbacks that the billing transactions form hands to its grid
 * and query builders for client and patient lists. Client lists get Code, Name and ActiveDisplay
 * columns. Patient lists get Code, LastName, FirstName, DateOfBirth and StatusFormatted columns,
 * each with its own configuration callback. SortPatientList chains two descending orderings, and
 * each ordering is given as a whole column-configurator method rather than a single key. Every
 * callback handed onward is created through Instance on first use and stored in a field, so later
 * builds reuse the same delegate instead of allocating a new one.
 */
using System;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class BillingTransactionsForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Sets only the caption, read by numeric id 13842. The client ActiveDisplay column and
            /// the patient StatusFormatted column get the same id through their own callbacks.
            /// </summary>
            internal void SetPlaceholderText(GridColumnBuilder2<ClientSummary, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void BuildCodeNameFilters(GridColumnConfigurator<ClientSummary> columns) {
                // Adds three string columns in order. Code and Name pass null as their callback,
                // and ActiveDisplay gets ResetPlaceholderText. That delegate is stored in
                // SetItemRecordCode on the first call and reused after that. Every trailing
                // argument is null, false, Priority2.None or an empty nullable.
                columns
                    .AddEditableColumn<string>(client => client.Code, null, null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<string>(client => client.Name, null, null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<string>(client => client.ActiveDisplay,
                        SetItemRecordCode ?? (SetItemRecordCode = new System.Action<GridColumnBuilder2<ClientSummary, string>>(Instance.ResetPlaceholderText)),
                        null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
            }

            /// <summary>
            /// Has the same effect as SetPlaceholderText, and this is the method that
            /// BuildCodeNameFilters wires to the ActiveDisplay column.
            /// </summary>
            internal void ResetPlaceholderText(GridColumnBuilder2<ClientSummary, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void BuildCodeNameSortKeys(GridConfigurator<ClientSummary> sorting) {
                // The client sort-side registration adds Code and then Name on a GridConfigurator,
                // with all four optional arguments null. It has no ActiveDisplay entry, unlike
                // BuildCodeNameFilters.
                sorting
                    .AddEditableColumn<string>(client => client.Code, null, null, null, null)
                    .AddEditableColumn<string>(client => client.Name, null, null, null, null);
            }

            internal void SortPatientList(IDtoQuery<PatientDTO, PatientModel2> query) {
                // OrderBy is applied first with the BuildPatientFilters column set and ThenOrderBy
                // second with BuildPatientSortKeys, both Descending, so swapping the two calls
                // changes which set leads. The delegates are cached in SavePatient and
                // ResetPatient.
                query
                    .OrderBy(SavePatient ?? (SavePatient = new System.Action<GridColumnConfigurator<PatientModel2>>(Instance.BuildPatientFilters)), DevExpress.Data.ColumnSortOrder.Descending)
                    .ThenOrderBy(ResetPatient ?? (ResetPatient = new System.Action<GridColumnConfigurator<PatientModel2>>(Instance.BuildPatientSortKeys)), DevExpress.Data.ColumnSortOrder.Descending);
            }

            internal void BuildPatientFilters(GridColumnConfigurator<PatientModel2> columns) {
                // Declares the five patient columns in a fixed order, so reordering these calls
                // reorders the columns. DateOfBirth is the only DateTime? column, so its callback
                // has a different builder type from the four string columns. Each callback lives
                // in its own field, filled the first time this runs.
                columns
                    .AddEditableColumn<string>(patient => patient.Code,
                        SetPatientFirstName ?? (SetPatientFirstName = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyCodeDisplay)),
                        null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<string>(patient => patient.LastName,
                        SetPatientLastName ?? (SetPatientLastName = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyLastNamePlaceholder)),
                        null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<string>(patient => patient.FirstName,
                        SetPatientMiddleName ?? (SetPatientMiddleName = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyFirstNamePlaceholder)),
                        null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<DateTime?>(patient => patient.DateOfBirth,
                        SetPatientBirthDate ?? (SetPatientBirthDate = new System.Action<GridColumnBuilder2<PatientModel2, DateTime?>>(Instance.ApplyBirthDateFormat)),
                        null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<string>(patient => patient.StatusFormatted,
                        SetPatientPhone ?? (SetPatientPhone = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyStatusPlaceholder)),
                        null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
            }

            internal void ApplyCodeDisplay(GridColumnBuilder2<PatientModel2, string> column) {
                // Reads the caption by id 160893. ApplyCodeSortPlaceholder uses the same id, so
                // the Code column gets the same caption in both patient column sets.
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ApplyLastNamePlaceholder(GridColumnBuilder2<PatientModel2, string> column) {
                // Sets the caption only, from id 151852, with no format applied.
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ApplyFirstNamePlaceholder(GridColumnBuilder2<PatientModel2, string> column) {
                // Sets the caption only, from id 151808, with no format applied.
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ApplyBirthDateFormat(GridColumnBuilder2<PatientModel2, DateTime?> column) {
                // This is the only patient callback that sets a display format as well as a
                // caption. WithDisplayFormat is called on what WithCaption returns, so both
                // settings land on the same DateOfBirth column.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ApplyStatusPlaceholder(GridColumnBuilder2<PatientModel2, string> column) {
                // Reuses id 13842, the same caption that the client ActiveDisplay column receives.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void BuildPatientSortKeys(GridColumnConfigurator<PatientModel2> columns) {
                // Lists the same five properties in the same order as BuildPatientFilters but
                // wires different callbacks, each cached in its own field on first call. The Code
                // column's callback, ApplyCodeSortPlaceholder, gives the same caption as
                // ApplyCodeDisplay.
                columns
                    .AddEditableColumn<string>(patient => patient.Code,
                        SetPatientEmail ?? (SetPatientEmail = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyCodeSortPlaceholder)),
                        null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<string>(patient => patient.LastName,
                        SetPatientAddress ?? (SetPatientAddress = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyPrimarySort)),
                        null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<string>(patient => patient.FirstName,
                        SetPatientCity ?? (SetPatientCity = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplySecondarySort)),
                        null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<DateTime?>(patient => patient.DateOfBirth,
                        SetPatientAdmitDate ?? (SetPatientAdmitDate = new System.Action<GridColumnBuilder2<PatientModel2, DateTime?>>(Instance.ApplyDateFilter)),
                        null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<string>(patient => patient.StatusFormatted,
                        SetPatientNotes ?? (SetPatientNotes = new System.Action<GridColumnBuilder2<PatientModel2, string>>(Instance.ApplyNameFilter)),
                        null, null, null, null, false, Priority2.None, null, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false);
            }

            internal void ApplyCodeSortPlaceholder(GridColumnBuilder2<PatientModel2, string> column) {
                // Shares id 160893 with ApplyCodeDisplay, so changing one id without the other
                // makes the two Code captions differ.
                column.WithCaption(ResourceStrings.GetString2(160893));
            }
        }
    }
}
