/*
 * Picker filter choosing orders, requisitions, or both through All.
 */
namespace LIS.Express.Forms.Pickers.Enum
{
    public enum filterOrderRequistionEnum
    {
        Order,
        Requisition,
        All
    }
}
