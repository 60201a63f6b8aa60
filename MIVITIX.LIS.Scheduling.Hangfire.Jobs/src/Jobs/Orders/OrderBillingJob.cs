/*
 * Bills one order as a background job. Execute checks its parameter and builds services from the
 * LIS connection string. It marks the order's job status as Generating, creates charges for that
 * order, and then sets the billing status. When IsUpdate is true, the status is set by
 * BillingOrderService. Otherwise it is set to HeaderBillingStatus through OrderServices. Each
 * service comes from the same provider and is disposed when Execute returns.
 */
namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders;
using System;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Logging;
using MIVITIX.LIS.Scheduling.Hangfire.Filters;

[BackgroundJobKeyFilter]
public class OrderBillingJob : EntityJob
{
    #region
    /// <summary>
    /// Format with one placeholder; for example, string.Format with id 42 gives
    /// "OrderBillingJob_42".
    /// </summary>
    public const string IdentifierFormat = "OrderBillingJob_{0}";
    #endregion

    #region Constructors

    public OrderBillingJob()
    {
    }

    public void Execute(OrderBillingParameter parameter)
    {
        if (parameter == null)
        {
            throw new ArgumentNullException(nameof(parameter));
        }

        // An empty string is rejected the same way as null, and the exception names the parameter
        // rather than the property.
        if (string.IsNullOrEmpty(parameter.LISConnectionString))
        {
            throw new ArgumentNullException(nameof(parameter), $"{nameof(parameter.LISConnectionString)} value must be set");
        }

        IProviderService providerService = new ProviderService(parameter.LISConnectionString);

        using var orderService = providerService.Create<OrderService>();

        // Nothing in this method sets the status back, so if a later step throws, the order stays
        // at Generating.
        orderService.UpdateOrderJobStatus(parameter.Id, OrderRequisitionStatus.Generating);

        using var chargeService = providerService.Create<ChargeService>();

        // The charge call takes an array, so the single order Id is wrapped in a one-element
        // array.
        chargeService.CreateChargeBySp(new[] { parameter.Id });

        using var billingOrderService = providerService.Create<BillingOrderService>();

        // HeaderBillingStatus is read only on the else branch, so its value has no effect when
        // IsUpdate is true.
        if (parameter.IsUpdate)
        {
            billingOrderService.UpdateBillingStatus(parameter.Id);
        }
        else
        {
            using var orderServices = providerService.Create<OrderServices>();

            orderServices.UpdateBillingStatus(parameter.Id, parameter.HeaderBillingStatus);
        }
    }

    #endregion
}
