/*
 * Sets up patient grid column captions and unit query sorting, held as methods of a nested
 * delegate cache inside the order form. Each Configure method passes a series of column or sort
 * callbacks to a configurator, binder or query. Each callback is stored in a field the first time
 * it is needed, and later calls reuse that stored delegate. The column callbacks get a column
 * builder and only attach a caption looked up by resource id, plus a display format for the birth
 * date column. The two patient grid configurations register the same five columns with the same
 * caption resources, but each keeps its own set of cached delegate fields.
 */
namespace App.Billing
{
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Mask;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

    internal partial class CaseOrderForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Adds five editable columns in this order: Code, LastName, FirstName, DateOfBirth and
            /// StatusFormatted. For each column, the ?? assignment builds a delegate from the
            /// Instance method only while its field is still null, so repeated configuration reuses
            /// one delegate per column. Every column passes the same trailing arguments: nulls,
            /// false, Priority2.None, and empty nullable format and mask types.
            /// </summary>
            internal void ConfigurePatientGridFilters(GridColumnConfigurator<PatientModel2> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code,
                        ProviderTextSetup ?? (ProviderTextSetup = Instance.SetCodeEmptyFilter),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.LastName,
                        ProviderTextReset ?? (ProviderTextReset = Instance.SetCodeContainsFilter),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.FirstName,
                        ProviderTextClear ?? (ProviderTextClear = Instance.SetCodeStartsWithFilter),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<System.DateTime?>(x => x.DateOfBirth,
                        ProviderDateSetup ?? (ProviderDateSetup = Instance.SetBirthDateFilter),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        ProviderTextAlign ?? (ProviderTextAlign = Instance.SetStatusFilter),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Callback for the Code column in ConfigurePatientGridFilters. It adds no filter
            /// condition and only sets a caption taken from resources.
            /// </summary>
            internal void SetCodeEmptyFilter(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void SetCodeContainsFilter(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetCodeStartsWithFilter(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Sets both the caption and the display format string from resources, so the date
            /// pattern shown in this column is not written in code.
            /// </summary>
            internal void SetBirthDateFilter(GridColumnBuilder2<PatientModel2, System.DateTime?> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void SetStatusFilter(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Registers the same five columns and caption resources as
            /// ConfigurePatientGridFilters. Its delegates go into a separate set of fields, so the
            /// two configurations never share a cached delegate instance.
            /// </summary>
            internal void ConfigureGridFilters(GridColumnConfigurator<PatientModel2> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code,
                        ProviderTextWidth ?? (ProviderTextWidth = Instance.SetCodeNotEmptyFilter),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.LastName,
                        ProviderTextHeader ?? (ProviderTextHeader = Instance.SetLastNameContainsFilter),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.FirstName,
                        ProviderTextFooter ?? (ProviderTextFooter = Instance.SetFirstNameStartsWithFilter),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<System.DateTime?>(x => x.DateOfBirth,
                        ProviderDateReset ?? (ProviderDateReset = Instance.SetBirthDateNullFilter),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        ProviderTextFilter ?? (ProviderTextFilter = Instance.SetStatusNotNullFilter),
                        null, null, null, null, false, Priority2.None, null,
                        default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Uses the same caption resource as SetCodeEmptyFilter, so the Code column header
            /// reads the same in either configuration.
            /// </summary>
            internal void SetCodeNotEmptyFilter(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void SetLastNameContainsFilter(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetFirstNameStartsWithFilter(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Has the same effect as SetBirthDateFilter: the same caption and display format
            /// resources, with no null check or filter of its own.
            /// </summary>
            internal void SetBirthDateNullFilter(GridColumnBuilder2<PatientModel2, System.DateTime?> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void SetStatusNotNullFilter(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds two columns, Code and Name, through AddColumn on a binder that maps PatientDTO
            /// to PatientModel2, rather than through AddEditableColumn. Its callbacks only set
            /// captions, and no sort order is set here.
            /// </summary>
            internal void ConfigurePatientSorting(GridBinder<PatientDTO, PatientModel2> binder)
            {
                binder
                    .AddColumn<string>(x => x.Code,
                        ProviderNoteSetup ?? (ProviderNoteSetup = Instance.SetPatientCodeEmptyFilter),
                        null, null, null)
                    .AddColumn<string>(x => x.Name,
                        ProviderNoteReset ?? (ProviderNoteReset = Instance.SetPatientNameContainsFilter),
                        null, null, null);
            }

            internal void SetPatientCodeEmptyFilter(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// Uses a different caption resource from the Code callbacks, so the Name column gets
            /// its own header text.
            /// </summary>
            internal void SetPatientNameContainsFilter(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Sorts units in descending order by the key from SortUnitsByCodeNameActive, then
            /// orders ties in descending order by BuildUnitSortExpression. ThenSortBy adds the
            /// secondary key after the SortBy call. Both key delegates are cached in fields, the
            /// same way as the column callbacks.
            /// </summary>
            internal void ConfigureUnitSorting(IDtoQuery2<UnitDTO> query)
            {
                query
                    .SortBy(UnitSortSetup ?? (UnitSortSetup = Instance.SortUnitsByCodeNameActive), ColumnSortOrder.Descending)
                    .ThenSortBy(UnitSortReset ?? (UnitSortReset = Instance.BuildUnitSortExpression), ColumnSortOrder.Descending);
            }
        }
    }
}
