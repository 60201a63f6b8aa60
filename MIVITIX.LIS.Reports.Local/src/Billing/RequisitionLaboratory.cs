/*
 * Pairs a requisition id with a reference laboratory in a mutable holder, with both properties
 * passing straight through to their fields.
 */
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;

namespace Billing
{
    class RequisitionLaboratory
    {
        public RequisitionLaboratory() { }

        private int requisitionId;
        /// <summary>
        /// Stays null until Laboratory is set, because the constructor assigns nothing.
        /// </summary>
        private ReferenceLaboratory laboratory;

        public int RequisitionId
        {
            get { return this.requisitionId; }
            set { this.requisitionId = value; }
        }

        public ReferenceLaboratory Laboratory
        {
            get { return this.laboratory; }
            set { this.laboratory = value; }
        }
    }
}
