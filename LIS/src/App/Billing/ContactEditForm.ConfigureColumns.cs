/*
 * Binds a queryable set of contacts to an entity grid through a projection to DTOs, turns on
 * multi-select, and then configures seven string columns one after another. Each ConfigureColumn
 * call returns the grid, and the next call is made on that result. Five columns take a setup
 * delegate that is created once and kept in a static DelegateCache field; City and State take
 * none. Contacts and ContactQuery must be set before ConfigureColumns runs, because BindRows reads
 * them.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using LIS.Express.Core.GridEntity2.Enum;

namespace App.Billing
{
    internal partial class ContactEditForm : GridForm
    {
        private sealed partial class BindingClosure
        {
            public global::System.Action<EntityGrid<Contact, ContactDTO>> AfterBindAction;
            public ContactEditForm Form;
            /// <summary>
            /// Source rows for the grid; a null here reaches BindRows unchecked.
            /// </summary>
            public global::System.Linq.IQueryable<Contact> Contacts;
            /// <summary>
            /// Turns the contact query into a DTO query, and every column selector below reads a
            /// property of ContactDTO.
            /// </summary>
            public global::System.Func<global::System.Linq.IQueryable<Contact>, global::System.Linq.IQueryable<ContactDTO>> ContactQuery;
            internal void ConfigureColumns(
                EntityGrid<MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties.Contact, MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO> entityGrid
            )
            {
                // Columns are configured on the object that BindRows and WithMultiSelect return,
                // not on entityGrid directly.
                var grid = entityGrid.BindRows(this.Contacts,
                                               this.ContactQuery,
                                               GridDataSourceType.FeedBack)
                                     .WithMultiSelect(true);
                // The ?? assignment builds the method-group delegate on the first call only and
                // stores it, so later calls reuse the same delegate instance; the other cached
                // setups follow the same pattern.
                grid = grid.ConfigureColumn<string>(
                    data => data.Code,
                    DelegateCache.ContactGridSetupOne ?? (DelegateCache.ContactGridSetupOne = DelegateCache.Instance.SetAutoSizeDisplayedCells),
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
                grid = grid.ConfigureColumn<string>(
                    data => data.LastName,
                    DelegateCache.ContactGridSetupTwo ?? (DelegateCache.ContactGridSetupTwo = DelegateCache.Instance.SetHeaderBlank),
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
                grid = grid.ConfigureColumn<string>(
                    data => data.FirstName,
                    DelegateCache.ContactGridSetupThree ?? (DelegateCache.ContactGridSetupThree = DelegateCache.Instance.SetHeaderCaption),
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
                grid = grid.ConfigureColumn<string>(
                    data => data.MiddleName,
                    DelegateCache.ContactGridSetupFour ?? (DelegateCache.ContactGridSetupFour = DelegateCache.Instance.ConfigureColumnHeader),
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
                // Passing null as the setup argument leaves City without any per-column setup
                // delegate, and State below is handled the same way.
                grid = grid.ConfigureColumn<string>(
                    data => data.City,
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
                grid = grid.ConfigureColumn<string>(
                    data => data.State,
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
                // This is the last column, so its returned grid is not assigned back to grid.
                grid.ConfigureColumn<string>(
                    data => data.StatusFormatted,
                    DelegateCache.ContactGridSetupFive ?? (DelegateCache.ContactGridSetupFive = DelegateCache.Instance.ApplyContactLabel),
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false
                );
            }
        }
    }
}
