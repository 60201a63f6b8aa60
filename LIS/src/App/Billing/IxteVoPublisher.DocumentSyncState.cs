using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;

namespace App.Billing
{
    internal partial class IxteVoPublisher : GridForm
    {
        /// <summary>
        /// State of AttachDocuments: the selected orders, the order service and the document ids
        /// chosen in the picker.
        /// </summary>
        private sealed class DocumentSyncState
        {
            public List<OrderIxtevoViewDTO> OrderViews;

            public OrderService Orders;

            public IEnumerable<int> DocumentIds;

            /// <summary>
            /// The documents already linked to the (single) selected order.
            /// </summary>
            internal IEnumerable<int> QueryDocuments()
            {
                return Orders.GetDocumentsByOrder(OrderViews.First().Id).ToList();
            }

            /// <summary>
            /// The picker's selection becomes the document set of the single selected order.
            /// </summary>
            internal void SaveDocuments()
            {
                Orders.SetOrderDocuments(OrderViews.First().Id, DocumentIds.ToList());
            }

            /// <summary>
            /// The chosen documents are added to every selected order.
            /// </summary>
            internal void AddDocumentIds()
            {
                Orders.AddDocuments(OrderViews.Select(order => order.Id).ToList(), DocumentIds.ToList());
            }
        }
    }
}
