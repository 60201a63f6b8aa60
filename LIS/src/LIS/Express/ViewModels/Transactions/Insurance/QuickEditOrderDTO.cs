/*
 * Plain view-model holding an order id and an optional collection date, mapped to and from the
 * core QuickEditOrderDTO.
 */
namespace LIS.Express.ViewModels.Transactions.Insurance
{
    public class QuickEditOrderDTO
	{
        private int orderId;
        private System.Nullable<System.DateTime> orderCollectionDate;

        public QuickEditOrderDTO()
		{
		}

        public int OrderId
        {
            get
            {
                return this.orderId;
            }
            set
            {
                this.orderId = value;
            }
        }

        /// <summary>
        /// Nullable, so an order with no collection date maps through as null rather than a default
        /// date.
        /// </summary>
        public System.Nullable<System.DateTime> OrderCollectionDate
        {
            get
            {
                return this.orderCollectionDate;
            }
            set
            {
                this.orderCollectionDate = value;
            }
        }
    }

}
