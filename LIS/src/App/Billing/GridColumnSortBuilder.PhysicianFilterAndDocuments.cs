using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    internal partial class GridColumnSortBuilder
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The physician filter grid shows the NPI and name columns, without the active-display
            /// column (as the unit filter grid leaves it out).
            /// </summary>
            internal void BuildPhysicianFilters(GridConfigurator<PhysicianDTO> grid)
            {
                grid
                    .AddColumn<string>(p => p.NPI, null, null, null, null)
                    .AddColumn<string>(p => p.LastName, null, null, null, null)
                    .AddColumn<string>(p => p.FirstName, null, null, null, null);
            }
        }

        private sealed partial class DocumentUpdateContext
        {
            /// <summary>
            /// A single order that already had documents gets exactly the picked documents.
            /// </summary>
            internal void SendOrderDocuments()
            {
                Orders.SetOrderDocuments(Dtos.First().Id, DocumentIds.ToList());
            }

            /// <summary>
            /// The picked documents are added to every selected order.
            /// </summary>
            internal void AddOrderDocuments()
            {
                Orders.AddDocuments(Dtos.Select(dto => dto.Id).ToList(), DocumentIds.ToList());
            }
        }
    }
}
