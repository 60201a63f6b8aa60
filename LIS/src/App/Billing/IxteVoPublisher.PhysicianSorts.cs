using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    // Sort and column callbacks of the physician and test filter panels (LoadPhysicians, LoadTests), written from
    // their callers as the client and unit panels' callbacks in DelegateCache are.
    internal partial class IxteVoPublisher : GridForm
    {
        /// <summary>
        /// Tests are listed by code, then name, descending, as the code/name columns of BuildCodeNameDisplayFilter.
        /// </summary>
        private void ApplyCodedItemSort(IDtoQuery2<TestItem> query)
        {
            query.SortBy(DelegateCache.Instance.BuildCodeNameDisplayFilter, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Physicians are listed by code, then last and first name, descending.
        /// </summary>
        private void ApplyPhysicianSort(IDtoQuery2<PhysicianDTO> query)
        {
            query.SortBy(columns => columns
                .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false),
                ColumnSortOrder.Descending);
        }

        /// <summary>
        /// The physician panel's columns: code, last name, first name.
        /// </summary>
        private void AddPhysicianSortKeys(GridConfigurator<PhysicianDTO> configurator)
        {
            configurator
                .AddColumn<string>(x => x.Code, null, null, null, null)
                .AddColumn<string>(x => x.LastName, null, null, null, null)
                .AddColumn<string>(x => x.FirstName, null, null, null, null);
        }
    }
}
