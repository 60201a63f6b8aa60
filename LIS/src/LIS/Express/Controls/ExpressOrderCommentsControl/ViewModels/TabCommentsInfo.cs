/*
 * Groups the comment data for one comments tab: four free-text comment strings plus lists of order
 * and requisition internal comments. Each property is backed by a plain field with no checks, so
 * any value, including null, is stored exactly as given.
 */
using System.Collections.Generic;

using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace LIS.Express.Controls.ExpressOrderCommentsControl.ViewModels
{
    public class TabCommentsInfo
    {
        /// <summary>
        /// The string fields have no default and stay null until set.
        /// </summary>
        private string _reportComments;
        private string _requisitionComments;
        private string _refLabRequisitionComments;
        private string _alertComments;
        private List<OrderInternalComment> _orderInternalComments;
        private List<RequisitionInternalComment> _requisitionInternalComments;


        /// <summary>
        /// Both lists start empty so callers can iterate or add without null checks, though the
        /// setters can still replace them with null.
        /// </summary>
        public TabCommentsInfo()
        {
            this.OrderInternalComments = new List<OrderInternalComment>();
            this.RequisitionInternalComments = new List<RequisitionInternalComment>();
        }

        public string ReportComments
        {
            get => _reportComments;
            set => _reportComments = value;
        }

        public string RequisitionComments
        {
            get => _requisitionComments;
            set => _requisitionComments = value;
        }

        public string RefLabRequisitionComments
        {
            get => _refLabRequisitionComments;
            set => _refLabRequisitionComments = value;
        }

        public string AlertComments
        {
            get => _alertComments;
            set => _alertComments = value;
        }

        /// <summary>
        /// The setter stores the caller's list reference itself rather than a copy.
        /// </summary>
        public List<OrderInternalComment> OrderInternalComments
        {
            get => _orderInternalComments;
            set => _orderInternalComments = value;
        }

        public List<RequisitionInternalComment> RequisitionInternalComments
        {
            get => _requisitionInternalComments;
            set => _requisitionInternalComments = value;
        }
    }
}
