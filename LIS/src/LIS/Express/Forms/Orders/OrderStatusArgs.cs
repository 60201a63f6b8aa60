using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.Forms.Orders
{
    public class OrderStatusArgs
    {
        public OrderStatusArgs()
        {
            // 127 sets the low seven flag bits, so both sets start fully selected.
            Visible = (OrderStatus)127;
            Checked = (OrderStatus)127;
        }
        /// <summary>
        /// Both sets start as the given status.
        /// </summary>
        public OrderStatusArgs(OrderStatus status)
        {
            Visible = status;
            Checked = status;
        }

        /// <summary>
        /// Lets an OrderStatus stand where OrderStatusArgs is taken, with both sets equal to it.
        /// </summary>
        public static implicit operator OrderStatusArgs(OrderStatus status)
        {
            return new OrderStatusArgs(status);
        }

        public OrderStatus Visible { get; set; }
        public OrderStatus Checked { get; set; }
    }
}
