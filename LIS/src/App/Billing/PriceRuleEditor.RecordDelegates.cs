/*
 * Configures patient grid columns for the price rule editor by adding columns to a configurator or
 * binder and giving each column a delegate that sets its caption and, for the birth date, its
 * display format. Each delegate is built from a method on Instance the first time its Apply method
 * runs, then kept in a static field so later calls pass the same delegate object. ApplyLisSorting
 * and ApplyLisDefaultSorting add the same five PatientModel2 columns in the same order with
 * identical captions, but each keeps its own cached fields. ApplyPatientSorting binds two columns
 * through a GridBinder, and the last four methods caption grids of other row types.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class PriceRuleEditor : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// These static fields are shared by every DelegateCache object and stay null until the
            /// Apply method that uses them first runs. Each field serves exactly one column in one
            /// method, so SetRecordName holds SortByCode and SetRecordTag holds SortByPatientName.
            /// </summary>
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordName;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordCode;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordNote;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> SetRecordDate;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordTitle;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordDescription;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordReference;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordAlias;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> SetRecordDueDate;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordOwner;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordLabel;
            public static Action<GridColumnBuilder2<PatientModel2, string>> SetRecordTag;
            /// <summary>
            /// Adds Code, LastName, FirstName, DateOfBirth and StatusFormatted as editable columns,
            /// in that order.
            /// </summary>
            internal void ApplyLisSorting(GridColumnConfigurator<PatientModel2> configurator)
            {
                // Each chained call adds one column, so the chain order is the column order. On
                // the first run SetRecordName is null, so the assignment stores
                // Instance.SortByCode and passes it on. On every later run the field is already
                // set and that same delegate is reused. The trailing arguments are the same null,
                // false, Priority2.None and empty FormatType or MaskType values on every column,
                // so only the property and its delegate differ.
                configurator
                    .AddEditableColumn<string>(
                        x => x.Code,
                        SetRecordName ?? (SetRecordName = Instance.SortByCode),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(
                        x => x.LastName,
                        SetRecordCode ?? (SetRecordCode = Instance.SortByLastName),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(
                        x => x.FirstName,
                        SetRecordNote ?? (SetRecordNote = Instance.SortByFirstName),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<DateTime?>(
                        x => x.DateOfBirth,
                        SetRecordDate ?? (SetRecordDate = Instance.SortByDateOfBirth),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(
                        x => x.StatusFormatted,
                        SetRecordTitle ?? (SetRecordTitle = Instance.SortByStatusFormatted),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false);
            }

            internal void SortByCode(GridColumnBuilder2<PatientModel2, string> column)
            {
                // Captions come from the resource table by numeric ID. The Code columns in the
                // other two Apply methods use the same ID, so changing it here leaves them
                // unchanged.
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void SortByLastName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SortByFirstName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void SortByDateOfBirth(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                // The date column is the only one that also gets a display format, read from the
                // resource table, so the caption and the date rendering can be changed separately.
                column.WithCaption(ResourceStrings.GetString2(106938))
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void SortByStatusFormatted(GridColumnBuilder2<PatientModel2, string> column)
            {
                // The caption ID used here is also used by the four caption methods at the end of
                // the class.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Mirrors ApplyLisSorting column for column, but caches its delegates in
            /// SetRecordDescription through SetRecordOwner. Its delegates are therefore separate
            /// objects, and its captions can change without affecting the other grid.
            /// </summary>
            internal void ApplyLisDefaultSorting(GridColumnConfigurator<PatientModel2> configurator)
            {
                configurator
                    .AddEditableColumn<string>(
                        x => x.Code,
                        SetRecordDescription ?? (SetRecordDescription = Instance.SortByCodeFallback),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(
                        x => x.LastName,
                        SetRecordReference ?? (SetRecordReference = Instance.SortByLastNameFallback),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(
                        x => x.FirstName,
                        SetRecordAlias ?? (SetRecordAlias = Instance.SortByFirstNameFallback),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<DateTime?>(
                        x => x.DateOfBirth,
                        SetRecordDueDate ?? (SetRecordDueDate = Instance.SortByDateOfBirthFallback),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(
                        x => x.StatusFormatted,
                        SetRecordOwner ?? (SetRecordOwner = Instance.SortByStatusFallback),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Uses the same resource ID as SortByCode, so both grids show the same caption for
            /// Code.
            /// </summary>
            internal void SortByCodeFallback(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void SortByLastNameFallback(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SortByFirstNameFallback(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void SortByDateOfBirthFallback(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                // Matches SortByDateOfBirth in both caption and format IDs, so birth dates look
                // the same in either grid.
                column.WithCaption(ResourceStrings.GetString2(106938))
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void SortByStatusFallback(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Binds two columns through a GridBinder that links PatientDTO to PatientModel2, using
            /// the binder's shorter AddColumn overload with three trailing nulls. Its delegates are
            /// cached in SetRecordLabel and SetRecordTag.
            /// </summary>
            internal void ApplyPatientSorting(GridBinder<PatientDTO, PatientModel2> binder)
            {
                binder
                    .AddColumn<string>(
                        p => p.Code,
                        SetRecordLabel ?? (SetRecordLabel = Instance.SortByPatientCode),
                        null, null, null)
                    .AddColumn<string>(
                        p => p.Name,
                        SetRecordTag ?? (SetRecordTag = Instance.SortByPatientName),
                        null, null, null);
            }

            /// <summary>
            /// Shares the Code caption ID with the two configurator methods.
            /// </summary>
            internal void SortByPatientCode(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// The name column uses its own caption ID instead of the separate LastName and
            /// FirstName IDs, because this grid shows the name as a single Name column.
            /// </summary>
            internal void SortByPatientName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// This and the next three methods caption string columns for TestItem,
            /// AditionalFeeDTO, TestPanel and TravelFeeDTO rows. All four use the status caption
            /// ID, and none of them has a cached field in this class.
            /// </summary>
            internal void SetIntakeCaption(GridColumnBuilder2<TestItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void SetAdditionalFeeCaption(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void SetReferralCaption(GridColumnBuilder2<TestPanel, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void SetTravelFeeCaption(GridColumnBuilder2<TravelFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
