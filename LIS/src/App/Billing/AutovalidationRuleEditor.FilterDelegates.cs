/*
 * Supplies the column-setup callbacks for the rule editor's patient grids. AddFilters and
 * AddSearchFilters each register five editable columns on a GridColumnConfigurator, and
 * AddPatientOrdering registers two columns on a GridBinder that maps PatientDTO to PatientModel2.
 * Each column gets a callback that gives it a caption from ResourceStrings. Each callback is
 * created from Instance on first use and kept in a cache field, so later calls pass the same
 * delegate. Two further methods wrap a ResultType in a new ResultTypeWrapper2.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class AutovalidationRuleEditor : GridForm
    {
        private sealed partial class FilterDelegates
        {
            internal void AddFilters(GridColumnConfigurator<PatientModel2> configurator)
            {
                // The chain adds columns in a fixed order: code, last name, first name, date of
                // birth, status. In each ??= pair, the cache field is null only on the first call,
                // so the delegate is built once and reused after. The trailing arguments are
                // identical on every column: nulls, false flags, Priority2.None and null
                // FormatType and MaskType values. The status column's callback is cached in
                // PatientCodeThenSortStep.
                configurator
                    .AddEditableColumn<string>(p => p.Code,
                        CodeFilterCache ?? (CodeFilterCache = Instance.FilterByCode),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(p => p.LastName,
                        LastNameFilterCache ?? (LastNameFilterCache = Instance.FilterByLastName),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(p => p.FirstName,
                        FirstNameFilterCache ?? (FirstNameFilterCache = Instance.FilterByFirstName),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<DateTime?>(p => p.DateOfBirth,
                        DateOfBirthFilterCache ?? (DateOfBirthFilterCache = Instance.FilterByDateOfBirth),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(p => p.StatusFormatted,
                        PatientCodeThenSortStep ?? (PatientCodeThenSortStep = Instance.FilterByStatus),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>The result type combo lists each result type wrapped for display (SetupResultTypes).</summary>
            internal ResultTypeWrapper2 WrapResultType(ResultType resultType) => new ResultTypeWrapper2(resultType);

            /// <summary>
            /// Sets only the caption. The same resource id is used by SearchByCode and
            /// SortByPatientCode, so the code column reads the same in all three grids.
            /// </summary>
            internal void FilterByCode(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// Uses the same caption id as SearchByLastName.
            /// </summary>
            internal void FilterByLastName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            /// <summary>
            /// Uses the same caption id as SearchByFirstName.
            /// </summary>
            internal void FilterByFirstName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// This is the only callback that sets more than a caption. The date format string also
            /// comes from ResourceStrings, so how a date is shown follows the resource text and not
            /// the machine's culture defaults. The column type is DateTime?, so a patient with no
            /// birth date is still a valid row.
            /// </summary>
            internal void FilterByDateOfBirth(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938))
                      .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// Captions the StatusFormatted column, which holds a string.
            /// </summary>
            internal void FilterByStatus(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Repeats AddFilters column for column but uses its own cache fields. The search and
            /// filter configurators therefore get separate delegate instances, even though their
            /// captions match. The status callback here is cached in PatientCodeFinalSortStep.
            /// </summary>
            internal void AddSearchFilters(GridColumnConfigurator<PatientModel2> configurator)
            {
                configurator
                    .AddEditableColumn<string>(p => p.Code,
                        CodeSearchCache ?? (CodeSearchCache = Instance.SearchByCode),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(p => p.LastName,
                        LastNameSearchCache ?? (LastNameSearchCache = Instance.SearchByLastName),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(p => p.FirstName,
                        FirstNameSearchCache ?? (FirstNameSearchCache = Instance.SearchByFirstName),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<DateTime?>(p => p.DateOfBirth,
                        DateOfBirthSearchCache ?? (DateOfBirthSearchCache = Instance.SearchByDateOfBirth),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(p => p.StatusFormatted,
                        PatientCodeFinalSortStep ?? (PatientCodeFinalSortStep = Instance.SearchByStatus),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Identical to FilterByCode. A caption change must be made in both methods to keep the
            /// two grids matching.
            /// </summary>
            internal void SearchByCode(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void SearchByLastName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SearchByFirstName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Uses the same caption and display-format ids as FilterByDateOfBirth. Keep both in
            /// step if either changes.
            /// </summary>
            internal void SearchByDateOfBirth(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938))
                      .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// Uses the same caption id as FilterByStatus.
            /// </summary>
            internal void SearchByStatus(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Binds only two columns, Code and Name, on the DTO-backed grid. AddColumn takes three
            /// trailing arguments instead of the editable columns' long list, and all three are
            /// passed as null here.
            /// </summary>
            internal void AddPatientOrdering(GridBinder<PatientDTO, PatientModel2> binder)
            {
                binder
                    .AddColumn<string>(p => p.Code,
                        CodeOrderCache ?? (CodeOrderCache = Instance.SortByPatientCode),
                        null, null, null)
                    .AddColumn<string>(p => p.Name,
                        NameOrderCache ?? (NameOrderCache = Instance.SortByPatientName),
                        null, null, null);
            }

            internal void SortByPatientCode(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// Uses its own caption id, different from the separate last-name and first-name ids,
            /// because this column shows the combined Name value.
            /// </summary>
            internal void SortByPatientName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Does the same as WrapResultType. Each call returns a new ResultTypeWrapper2, so two
            /// wrappers of the same ResultType are separate objects.
            /// </summary>
            internal ResultTypeWrapper2 CreateResultTypeWrapper(ResultType resultType)
            {
                return new ResultTypeWrapper2(resultType);
            }
        }
    }
}
