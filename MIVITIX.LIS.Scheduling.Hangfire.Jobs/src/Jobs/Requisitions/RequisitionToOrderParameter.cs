/*
 * Settings for a requisition-to-order job. It implements IEntityJobParameter and has the same
 * host, Id, identifier and connection-string members as OrderBillingParameter, plus collection and
 * receipt times, fee lists, a user, an origin and a document flag.
 */
namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Requisitions;
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Scheduling;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Enums;

public class RequisitionToOrderParameter : IEntityJobParameter
{
    public RequisitionToOrderParameter()
    {
        // Both fee lists start empty, so callers can add to them without a null check; a setter
        // can still replace them with null.
        AdditionalFees = new List<M2MBillingAdditionalFeeOrderDTO>();
        TravelFees = new List<M2MBillingTravelFeeOrderDTO>();
    }

    public HostType HostType { get; set; }


    public int Id { get; set; }

    public string Identifier { get; set; }

    public string ParentIdentifier { get; set; }

    public string LISConnectionString { get; set; }

    public string HangfireConnectionString { get; set; }

    /// <summary>
    /// Nullable, so a missing collection or received time is held as null.
    /// </summary>
    public DateTime? CollectionDateTime { get; set; }

    public DateTime? ReceivedDateTime { get; set; }

    public List<M2MBillingAdditionalFeeOrderDTO> AdditionalFees { get; set; }

    public List<M2MBillingTravelFeeOrderDTO> TravelFees { get; set; }

    public int? UserId { get; set; }

    public LocationType Origin { get; set; }

    public bool CreateDocument { get; set; }

}
