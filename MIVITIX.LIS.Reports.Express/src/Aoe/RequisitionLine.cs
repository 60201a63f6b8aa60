/*
 * Holds one requisition line as three plain integers: the owning requisition's id, the line's own
 * id and its order, each behind a get/set property that does no checking.
 */
namespace Aoe
{
    internal class RequisitionLine
    {
        private int _requisitionId;

        private int _id;

        /// <summary>
        /// Defaults to zero until set; nothing here enforces a range or uniqueness.
        /// </summary>
        private int _order;

        public int RequisitionId
        {
            get
            {
                return _requisitionId;
            }
            set
            {
                _requisitionId = value;
            }
        }

        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public int Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }
    }
}
