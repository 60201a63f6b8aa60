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
        public OrderStatus Visible { get; set; }
        public OrderStatus Checked { get; set; }
    }
}
