using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

/// <summary>
/// Record of two patients merged into one: the data of the patient kept (Original) and of the
/// patient removed (Deleted) as they were, who merged them and when, and the orders,
/// requisitions, standing orders and transactions moved over.
/// </summary>
public class PatientMergeAudit : LISEntity
{
    public DateTime DeletedDate { get; set; }
    public string UserName { get; set; }
    public string UserEmployeeName { get; set; }

    public string OriginalPatientCode { get; set; }
    public string OriginalPatientFirstName { get; set; }
    public string OriginalPatientMiddleName { get; set; }
    public string OriginalPatientLastName { get; set; }
    public DateTime? OriginalPatientBirthDate { get; set; }
    public string OriginalPatientGender { get; set; }
    public string OriginalPatientRace { get; set; }
    public string OriginalPatientSSN { get; set; }
    public string OriginalPatientCivilStatus { get; set; }
    public int? OriginalPatientCountryId { get; set; }
    public virtual Country OriginalPatientCountry { get; set; }
    public int? OriginalPatientStateId { get; set; }
    public virtual State OriginalPatientState { get; set; }
    public int? OriginalPatientCityId { get; set; }
    public virtual City OriginalPatientCity { get; set; }
    public int? OriginalPatientZipCodeId { get; set; }
    public virtual ZipCode OriginalPatientZipCode { get; set; }
    public string OriginalPatientZipCodeExtra { get; set; }
    public string OriginalPatientPhone { get; set; }
    public string OriginalPatientMobile { get; set; }
    public string OriginalPatientFax { get; set; }
    public string OriginalPatientEmail { get; set; }
    public string OriginalPatientClientName { get; set; }
    public string OriginalPatientAddress { get; set; }

    public string DeletedPatientCode { get; set; }
    public string DeletedPatientFirstName { get; set; }
    public string DeletedPatientMiddleName { get; set; }
    public string DeletedPatientLastName { get; set; }
    public DateTime? DeletedPatientBirthDate { get; set; }
    public string DeletedPatientGender { get; set; }
    public string DeletedPatientRace { get; set; }
    public string DeletedPatientSSN { get; set; }
    public string DeletedPatientCivilStatus { get; set; }
    public int? DeletedPatientCountryId { get; set; }
    public virtual Country DeletedPatientCountry { get; set; }
    public int? DeletedPatientStateId { get; set; }
    public virtual State DeletedPatientState { get; set; }
    public int? DeletedPatientCityId { get; set; }
    public virtual City DeletedPatientCity { get; set; }
    public int? DeletedPatientZipCodeId { get; set; }
    public virtual ZipCode DeletedPatientZipCode { get; set; }
    public string DeletedPatientZipCodeExtra { get; set; }
    public string DeletedPatientPhone { get; set; }
    public string DeletedPatientMobile { get; set; }
    public string DeletedPatientFax { get; set; }
    public string DeletedPatientEmail { get; set; }
    public string DeletedPatientClientName { get; set; }
    public string DeletedPatientAddress { get; set; }

    public virtual ICollection<Order> Orders { get; set; }
    public virtual ICollection<Requisition> Requisitions { get; set; }
    public virtual ICollection<StandingOrder> StandingOrders { get; set; }
    public virtual ICollection<BillingTransaction> Transactions { get; set; }
}
