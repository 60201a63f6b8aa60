/*
 * Supplies the column-setup and sort callbacks for the billing grids' client and patient lists.
 * Each callback is a DelegateCache method that is turned into a delegate, bound to Instance, the
 * first time it is needed. The delegate is stored in a field, and later calls reuse that same
 * object. ConfigureSortedPatients hands the two patient column configurators to a DTO query as its
 * primary and secondary descending orderings. Each configurator adds five patient columns, and
 * each column's callback sets a localized caption. The two configurators build matching columns
 * but cache their callbacks in separate fields.
 */
using System;
using System.Linq;

using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class BillingGridSortBehavior : GridForm
    {
        /// <summary>
        /// Holds the cached column setup callbacks used by the billing grids.
        /// </summary>
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Adds the client summary's Code and Name columns in that order, passing null for
            /// every optional argument, so no per-column callback is attached.
            /// </summary>
            internal void BuildCodeNameFilters(GridConfigurator<ClientSummary> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null);
            }

            internal void ConfigureSortedPatients(IDtoQuery<PatientDTO, PatientModel2> query)
            {
                // ConfigurePatientColumns gives the primary descending ordering and
                // ConfigureSortedColumns the secondary one. Swapping OrderBy and ThenOrderBy would
                // change which one takes precedence. The ?? assignment builds each delegate only
                // while its field is still null.
                query
                    .OrderBy(PatientBillingRequiredBinder ?? (PatientBillingRequiredBinder = Instance.ConfigurePatientColumns), ColumnSortOrder.Descending)
                    .ThenOrderBy(PatientBillingRequiredAltBinder ?? (PatientBillingRequiredAltBinder = Instance.ConfigureSortedColumns), ColumnSortOrder.Descending);
            }

            internal void ConfigurePatientColumns(GridColumnConfigurator<PatientModel2> configurator)
            {
                // Adds Code, LastName, FirstName, DateOfBirth and StatusFormatted in that order,
                // with identical trailing arguments for all five. The status column's callback is
                // cached in PatientBillingNoteBinder rather than in a field named after the
                // column.
                configurator
                    .AddEditableColumn<string>(x => x.Code, CodeColumnAction ?? (CodeColumnAction = Instance.ApplyCodeStyle), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.LastName, LastNameColumnAction ?? (LastNameColumnAction = Instance.ApplyLastNameStyle), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.FirstName, FirstNameColumnAction ?? (FirstNameColumnAction = Instance.ApplyFirstNameStyle), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<DateTime?>(x => x.DateOfBirth, DateOfBirthColumnAction ?? (DateOfBirthColumnAction = Instance.ApplyDateOfBirthStyle), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, PatientBillingNoteBinder ?? (PatientBillingNoteBinder = Instance.ApplyStatusStyle), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyCodeStyle(GridColumnBuilder2<PatientModel2, string> column)
            {
                // Caption text is looked up in ResourceStrings by numeric id. ApplyCodeLayout uses
                // the same id, so both patient column sets show the same heading.
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ApplyLastNameStyle(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ApplyFirstNameStyle(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ApplyDateOfBirthStyle(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                // Sets the caption first and then a display format, both read from resources. The
                // format string decides how the nullable date of birth is rendered.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ApplyStatusStyle(GridColumnBuilder2<PatientModel2, string> column)
            {
                // The status column shows StatusFormatted, the text form of the status, under this
                // resource caption.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ConfigureSortedColumns(GridColumnConfigurator<PatientModel2> configurator)
            {
                // Mirrors ConfigurePatientColumns column for column but caches into the
                // ...SortAction fields and PatientBillingNoteAltBinder. A change to either list
                // must be made in both to keep the two orderings describing the same columns.
                configurator
                    .AddEditableColumn<string>(x => x.Code, CodeSortAction ?? (CodeSortAction = Instance.ApplyCodeLayout), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.LastName, LastNameSortAction ?? (LastNameSortAction = Instance.ApplyLastNameLayout), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.FirstName, FirstNameSortAction ?? (FirstNameSortAction = Instance.ApplyFirstNameLayout), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<DateTime?>(x => x.DateOfBirth, DateOfBirthSortAction ?? (DateOfBirthSortAction = Instance.ApplyDateOfBirthLayout), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, PatientBillingNoteAltBinder ?? (PatientBillingNoteAltBinder = Instance.ApplyStatusLayout), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyCodeLayout(GridColumnBuilder2<PatientModel2, string> column)
            {
                // Uses the same caption id as ApplyCodeStyle; a new heading must change both.
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ApplyLastNameLayout(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ApplyFirstNameLayout(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ApplyDateOfBirthLayout(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                // Keep the caption and format ids in step with ApplyDateOfBirthStyle, or the two
                // column sets will format dates differently.
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ApplyStatusLayout(GridColumnBuilder2<PatientModel2, string> column)
            {
                // Last callback of the second set; its caption id matches ApplyStatusStyle.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
