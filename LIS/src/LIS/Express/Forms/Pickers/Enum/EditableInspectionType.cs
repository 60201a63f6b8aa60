/*
 * Two kinds of editable item a picker inspects: Order or Requisition.
 */
namespace LIS.Express.Forms.Pickers.Enum
{
    public enum EditableInspectionType
    {
        Order,
        Requisition
    }
}
