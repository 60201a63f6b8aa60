/*
 * Settings for one OrderBillingJob run. Execute throws unless LISConnectionString is non-empty,
 * uses Id as the order to bill, and reads HeaderBillingStatus only when IsUpdate is false.
 */
namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Scheduling;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Enums;

public class OrderBillingParameter : IEntityJobParameter
{
    public OrderBillingParameter()
    {
    }

    public HostType HostType { get; set; }

    public int Id { get; set; }

    public string Identifier { get; set; }

    public string ParentIdentifier { get; set; }

    public string LISConnectionString { get; set; }

    public string HangfireConnectionString { get; set; }

    public List<ChargeDTO> InvoicePreviewCharges { get; set; }

    public BillingStatus HeaderBillingStatus { get; set; }

    /// <summary>
    /// True sends the status change to BillingOrderService; false applies HeaderBillingStatus.
    /// </summary>
    public bool IsUpdate { get; set; }
}
