/*
 * Supplies cached delegates that set up columns and sort steps for contact, instrument and
 * worksheet grids. The two Apply…Sort methods for instruments and worksheets give a query two
 * column-configuring delegates: the first is passed with descending order, the second with no
 * order. Each configurator adds Code or contact-name columns, a Name or Phone column, and an
 * ActiveDisplay column whose builder sets a caption from one shared resource id. Every delegate is
 * created from Instance on first use and kept in a field, so repeated calls hand out the same
 * delegate object.
 */
namespace App.Billing
{
    using DevExpress.Data;
    using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
    using MIVITIX.Core.DataTransferObjects.OrderEntry;
    using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;

    internal partial class DataGridBindings : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Adds LastName, FirstName and Phone as plain editable columns, then ActiveDisplay.
            /// ActiveDisplay is the only column given a builder (its second argument); the
            /// remaining arguments are the same on all four columns.
            /// </summary>
            internal void ApplyContactSort(GridColumnConfigurator<ContactDTO> configurator)
            {
                // The ?? assignment binds ResolveContactDisplay to Instance only while
                // ContactNameSortHandler is null; later calls reuse the stored delegate.
                configurator
                    .AddEditableColumn(contact => contact.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(contact => contact.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(contact => contact.Phone, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(contact => contact.ActiveDisplay,
                        ContactNameSortHandler ?? (ContactNameSortHandler = Instance.ResolveContactDisplay),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Only sets the caption; the contact, instrument and worksheet caption builders all
            /// read resource 13842.
            /// </summary>
            internal void ResolveContactDisplay(GridColumnBuilder2<ContactDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// SortBy gets the configurator delegate with Descending; ThenSortBy gets a second
            /// configurator with ColumnSortOrder.None. Both delegates are cached the first time
            /// this runs.
            /// </summary>
            internal void ApplyInstrumentSort(IDtoQuery2<InstrumentDTO> query)
            {
                query
                    .SortBy(InstrumentCodeSortHandler ?? (InstrumentCodeSortHandler = Instance.SortInstrumentByCode), ColumnSortOrder.Descending)
                    .ThenSortBy(InstrumentFilterSetupAction ?? (InstrumentFilterSetupAction = Instance.SortInstrumentByName), ColumnSortOrder.None);
            }

            /// <summary>
            /// Despite its name, this only adds the Code, Name and ActiveDisplay columns; any
            /// ordering comes from the order value ApplyInstrumentSort passes next to it.
            /// </summary>
            internal void SortInstrumentByCode(GridColumnConfigurator<InstrumentDTO> configurator)
            {
                configurator
                    .AddEditableColumn(instrument => instrument.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(instrument => instrument.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(instrument => instrument.ActiveDisplay,
                        InstrumentNameDisplayHandler ?? (InstrumentNameDisplayHandler = Instance.ResolveInstrumentNameDisplay),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Caption builder for the ActiveDisplay column added by SortInstrumentByCode.
            /// </summary>
            internal void ResolveInstrumentNameDisplay(GridColumnBuilder2<InstrumentDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three columns as SortInstrumentByCode. Its caption builder is kept in
            /// a separate field (InstrumentCodeSortAction), so the two column sets can be changed
            /// independently.
            /// </summary>
            internal void SortInstrumentByName(GridColumnConfigurator<InstrumentDTO> configurator)
            {
                configurator
                    .AddEditableColumn(instrument => instrument.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(instrument => instrument.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(instrument => instrument.ActiveDisplay,
                        InstrumentCodeSortAction ?? (InstrumentCodeSortAction = Instance.ResolveInstrumentDisplay),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Caption builder for the ActiveDisplay column added by SortInstrumentByName.
            /// </summary>
            internal void ResolveInstrumentDisplay(GridColumnBuilder2<InstrumentDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Follows the same pattern as ApplyInstrumentSort: the Code/Name/ActiveDisplay
            /// configurator is passed with Descending, and ConfigureWorksheetFilters is passed with
            /// None.
            /// </summary>
            internal void ApplyWorksheetSort(IDtoQuery2<WorksheetDTO> query)
            {
                query
                    .SortBy(WorksheetCodeSortHandler ?? (WorksheetCodeSortHandler = Instance.SortWorksheetByCode), ColumnSortOrder.Descending)
                    .ThenSortBy(WorksheetFilterSetupAction ?? (WorksheetFilterSetupAction = Instance.ConfigureWorksheetFilters), ColumnSortOrder.None);
            }

            /// <summary>
            /// Adds Code, Name and ActiveDisplay for worksheets. Only ActiveDisplay gets a builder,
            /// which is cached in WorksheetDisplayHandler.
            /// </summary>
            internal void SortWorksheetByCode(GridColumnConfigurator<WorksheetDTO> configurator)
            {
                configurator
                    .AddEditableColumn(worksheet => worksheet.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(worksheet => worksheet.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(worksheet => worksheet.ActiveDisplay,
                        WorksheetDisplayHandler ?? (WorksheetDisplayHandler = Instance.ResolveWorksheetDisplay),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the worksheet ActiveDisplay caption from the same resource id the other grids
            /// use.
            /// </summary>
            internal void ResolveWorksheetDisplay(GridColumnBuilder2<WorksheetDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
