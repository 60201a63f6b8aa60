namespace App.Billing
{
    internal static partial class BillableItemBuilder
    {
        /// <summary>
        /// Billing message model of one order for the charge export (OrderChargeExporter): the
        /// order mapped by ToOrderModel at the given server time, with the test export mode of the
        /// billing settings and the caller's export scope.
        /// </summary>
        internal static MIVITIX.LIS.Billing.HL7.Model.OrderModel GetOrderModel(MIVITIX.Core.Domain.Data.IUnitOfWork unitOfWork, MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order order, ConfirmResult scope, System.DateTime referenceDate)
        {
            return unitOfWork.ToOrderModel(order, referenceDate, SettingsStore.GetBillingSetting().HL7BillingExportMode, scope);
        }
    }
}
