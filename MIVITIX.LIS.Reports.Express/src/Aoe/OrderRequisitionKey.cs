/*
 * Plain data holder of three integer values, with no logic or validation.
 */
namespace Aoe
{
    internal class OrderRequisitionKey
    {
        public int RequisitionId { get; set; }
        public int ID { get; set; }
        public int Order { get; set; }
    }
}
