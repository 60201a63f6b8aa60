/*
 * Caches the column-layout, caption and sort-order delegates that the location edit form passes to
 * grid column configurators and DTO queries. Each query method passes two layouts, a primary one
 * to SortBy and a secondary one to ThenSortBy. The contact and instrument layouts add editable
 * columns and attach a caption setup to the ActiveDisplay column, and each of those setups reads
 * the same resource entry. Delegates live in static fields and are created lazily with the `field
 * ?? (field = Instance.Method)` pattern, so each is built from Instance on first use and reused
 * afterwards. The remaining members return a queryable unchanged or read an AdvancedTextEdit's
 * Text or Value.
 */
#region NameSpaces
using System.Linq;
using DevExpress.Data;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
#endregion

namespace App.Billing
{
    internal partial class LocationEditForm : GridForm
    {
        private sealed partial class SortDelegateCache
        {
            /// <summary>
            /// By language default the static fields start null. A field typed with
            /// GridColumnBuilder2 holds a setup for a single column, and one typed with
            /// GridColumnConfigurator holds a whole column layout. Each field assigned in this
            /// class is filled the first time its method runs. Because the fields are static, every
            /// form shares the cached delegate, and that delegate stays bound to whatever Instance
            /// referred to at that first call.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>> CodeChainDisplayHandler;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>> ContactDtoLabelSetup1;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, string>> ContactDtoLabelSetup2;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string>> EmployeeActiveDisplaySetter;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string>> EmployeeDtoLabelSetup1;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto, string>> EmployeeDtoLabelSetup2;
            /// <summary>
            /// ContactFullNameSort and ContactPhoneTieBreak are the primary and secondary key
            /// layouts for ApplyContactSorting. The instrument and worksheet pairs below fill the
            /// same two roles in their own query methods.
            /// </summary>
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO>> ContactFullNameSort;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO>> ContactPhoneTieBreak;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto>> EmployeeDtoSortAscending;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeDto>> EmployeeDtoSortDescending;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>> FirstNameChainDisplayHandler;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Vendors.Instruments.InstrumentDTO>> InstrumentCodeSort;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Vendors.Instruments.InstrumentDTO>> InstrumentCodeTieBreak;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Vendors.Instruments.InstrumentDTO, string>> InstrumentDtoLabelSetup1;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Vendors.Instruments.InstrumentDTO, string>> InstrumentDtoLabelSetup2;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>> LastNameChainDisplayHandler;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>> PhysicianDtoLabelSetup4;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO>> PhysicianDtoSortAscending2;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO>> PhysicianDtoSortDescending2;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.WorksheetDTO, string>> WorksheetCodeNameSortSetter;
            internal static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.WorksheetDTO, string>> WorksheetCodeNameSortSetterCached;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.WorksheetDTO>> WorksheetDtoSortAscending;
            internal static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.OrderEntry.WorksheetDTO>> WorksheetDtoSortDescending;
            #region NESTED REGION_Contacts

            /// <summary>
            /// Adds last name, first name, phone and the active display column, in that order. Only
            /// the active column gets a caption setup.
            /// </summary>
            internal void SortContactsByFullName(GridColumnConfigurator<ContactDTO> configurator)
            {
                // Columns are appended in chain order: LastName, FirstName, Phone, then
                // ActiveDisplay. The second argument is the only delegate slot given a value, and
                // only for ActiveDisplay. It receives the cached caption setup, which is created
                // from Instance on the first call and reused on later calls.
                configurator
                    .AddEditableColumn(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Phone, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay,
                        ContactDtoLabelSetup1 ?? (ContactDtoLabelSetup1 = Instance.ApplyContactNameSort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets only the column caption and applies no ordering, whatever the name suggests. It
            /// is reached solely through the primary-key contact layout.
            /// </summary>
            internal void ApplyContactNameSort(GridColumnBuilder2<ContactDTO, string> column)
            {
                // All four active-column caption setups read resource 13842, so changing that
                // entry relabels the contact and instrument grids together.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same four columns as SortContactsByFullName. Its active column uses a
            /// separate cached caption delegate.
            /// </summary>
            internal void SortContactsByPhone(GridColumnConfigurator<ContactDTO> configurator)
            {
                // This layout is passed to ThenSortBy with ColumnSortOrder.None in
                // ApplyContactSorting. Editing its column list therefore changes only the
                // secondary key, not the full-name layout used as the primary key.
                configurator
                    .AddEditableColumn(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Phone, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay,
                        ContactDtoLabelSetup2 ?? (ContactDtoLabelSetup2 = Instance.ApplyContactPhoneSort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Has the same body as ApplyContactNameSort. If one caption method is edited without
            /// the other, the two contact layouts will label ActiveDisplay differently.
            /// </summary>
            internal void ApplyContactPhoneSort(GridColumnBuilder2<ContactDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Contact query order for the relation dialog, built like SortInstrumentsByCode: the
            /// full-name columns descending, the phone columns as a tie-break with no order.
            /// </summary>
            internal void ApplyContactSorting(IDtoQuery2<ContactDTO> query)
            {
                // On the first call both fields are null, so SortContactsByFullName and
                // SortContactsByPhone are wrapped into delegates and stored. SortBy then gets the
                // full-name layout with Descending, and ThenSortBy gets the phone layout with
                // None. Later calls skip the creation step and pass the stored delegates. SortBy
                // must come first, because ThenSortBy is called on its result.
                query
                    .SortBy(ContactFullNameSort ?? (ContactFullNameSort = Instance.SortContactsByFullName), ColumnSortOrder.Descending)
                    .ThenSortBy(ContactPhoneTieBreak ?? (ContactPhoneTieBreak = Instance.SortContactsByPhone), ColumnSortOrder.None);
            }

            #endregion NESTED REGION_Contacts

            #region NESTED REGION_Instruments

            /// <summary>
            /// The primary key layout is OrderInstrumentsByCodeAndName and the secondary is
            /// SortInstrumentsByCodeThenName, both with Code, Name and ActiveDisplay. Swapping the
            /// two fields or methods changes which layout receives Descending.
            /// </summary>
            internal void SortInstrumentsByCode(IDtoQuery2<InstrumentDTO> query)
            {
                // The primary key is applied in descending order. The tie-break is passed
                // ColumnSortOrder.None, so the ordering is decided by the first key. Each delegate
                // is built once and then reused from its field.
                query
                    .SortBy(InstrumentCodeSort ?? (InstrumentCodeSort = Instance.OrderInstrumentsByCodeAndName), ColumnSortOrder.Descending)
                    .ThenSortBy(InstrumentCodeTieBreak ?? (InstrumentCodeTieBreak = Instance.SortInstrumentsByCodeThenName), ColumnSortOrder.None);
            }

            /// <summary>
            /// Adds code, name and active display columns for instruments. Its instance is passed
            /// as the primary key in SortInstrumentsByCode.
            /// </summary>
            internal void OrderInstrumentsByCodeAndName(GridColumnConfigurator<InstrumentDTO> configurator)
            {
                // Appends Code, Name and ActiveDisplay in that order. Only ActiveDisplay gets a
                // caption setup, read from InstrumentDtoLabelSetup1 or created on the first call.
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay,
                        InstrumentDtoLabelSetup1 ?? (InstrumentDtoLabelSetup1 = Instance.ApplyInstrumentNameSort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets only the caption. It is the setup used by the primary-key instrument layout.
            /// </summary>
            internal void ApplyInstrumentNameSort(GridColumnBuilder2<InstrumentDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three columns and serves as the tie-break in SortInstrumentsByCode. It
            /// keeps its own cached caption delegate.
            /// </summary>
            internal void SortInstrumentsByCodeThenName(GridColumnConfigurator<InstrumentDTO> configurator)
            {
                // This layout goes to ThenSortBy with ColumnSortOrder.None, so changes to its
                // column chain affect only the secondary key. The primary layout's columns stay as
                // they are.
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay,
                        InstrumentDtoLabelSetup2 ?? (InstrumentDtoLabelSetup2 = Instance.ApplyInstrumentTieBreakSort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Has the same caption body as ApplyInstrumentNameSort but is reached through the
            /// tie-break layout. Both must be edited together to keep the instrument captions
            /// identical.
            /// </summary>
            internal void ApplyInstrumentTieBreakSort(GridColumnBuilder2<InstrumentDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            #endregion NESTED REGION_Instruments

            #region NESTED REGION_Worksheets

            /// <summary>
            /// The layouts come from ApplyWorksheetCodeNameSort and
            /// ApplyWorksheetCodeNameSortCached. WorksheetDtoSortAscending holds the layout passed
            /// with Descending, and WorksheetDtoSortDescending holds the one passed with None. The
            /// direction comes from the argument beside each field, not from the field's name.
            /// </summary>
            internal void SortWorksheets(IDtoQuery2<WorksheetDTO> query)
            {
                // This follows the instrument query pattern: the primary key is descending and the
                // tie-break uses ColumnSortOrder.None. Both delegates are cached in fields after
                // first use.
                query
                    .SortBy(WorksheetDtoSortAscending ?? (WorksheetDtoSortAscending = Instance.ApplyWorksheetCodeNameSort), ColumnSortOrder.Descending)
                    .ThenSortBy(WorksheetDtoSortDescending ?? (WorksheetDtoSortDescending = Instance.ApplyWorksheetCodeNameSortCached), ColumnSortOrder.None);
            }

            #endregion NESTED REGION_Worksheets

            /// <summary>
            /// Returns the argument itself, with no filter or ordering added. The query is not
            /// executed here, so the caller gets back the same deferred IQueryable it passed in.
            /// </summary>
            internal IQueryable<Location> PassThroughLocations(IQueryable<Location> locations) => locations;

            /// <summary>
            /// Text of each bound editor; phone and fax bind the editor's unmasked value.
            /// </summary>
            internal string GetEditorText(AdvancedTextEdit edit) => edit.Text;
            /// <summary>
            /// Returns the editor's Value property, while GetEditorText returns Text. No conversion
            /// is done here, so switching a binding between the two changes only which editor
            /// property is read.
            /// </summary>
            internal string GetEditorValue(AdvancedTextEdit edit) => edit.Value;
        }
    }
}
