/*
 * Billing record kept per patient. It ties a Patient to a required bill type and an optional
 * payer, and stores policy identifiers, copayment and the insured person's name, address, birth
 * date, relationship and phone. InsuredDifferentThanPatient flags whether those insured fields
 * describe someone other than the patient. StarDate and EndDate are optional dates, and
 * BillingOrder holds a ranking number. Orders and requisitions reach this record through
 * positioned join rows listed in OrderBillings and RequisitionBillings.
 */
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;

public class PatientBillingInformation : LISEntity
{
    #region Patient

    public int PatientId { get; set; }

    public virtual Patient Patient { get; set; }

    #endregion

    #region BillType

    public int BillTypeId { get; set; }

    public virtual BillingBillType BillType { get; set; }

    #endregion

    /// <summary>
    /// PayerId is nullable, so a record can exist without a payer, unlike PatientId and BillTypeId,
    /// which are required ints.
    /// </summary>
    public int? PayerId { get; set; }
    public virtual BillingPayer Payer { get; set; }

    [MaxLength(50)]
    public string InsuranceId { get; set; }
    [MaxLength(50)]
    public string InsurancePlan { get; set; }
    [MaxLength(50)]
    public string InstanceGroupId { get; set; }
    [MaxLength(100)]
    public string AditionalOptions { get; set; }
    public decimal CopaymentAmount { get; set; }
    [MaxLength(50)]
    public string InsuredLastName { get; set; }
    [MaxLength(50)]
    public string InsuredFirstName { get; set; }
    [MaxLength(50)]
    public string InsuredMiddleName { get; set; }

    [MaxLength(250)]
    public string InsuredAddress { get; set; }

    [MaxLength(50)]
    public string InsuredGender { get; set; }

    /// <summary>
    /// All insured location ids are nullable, so country, state, city and zip code can each be left
    /// unset independently.
    /// </summary>
    public int? InsuredCountryId { get; set; }

    public virtual Country InsuredCountry { get; set; }

    public int? InsuredStateId { get; set; }

    public virtual State InsuredState { get; set; }

    public int? InsuredCityId { get; set; }

    public virtual City InsuredCity { get; set; }

    public int? InsuredZipCodeId { get; set; }

    public virtual ZipCode InsuredZipCode { get; set; }

    /// <summary>
    /// Holds up to four extra zip code characters, stored apart from the InsuredZipCode reference.
    /// </summary>
    [MaxLength(4)]
    public string InsuredZipCodeExtra { get; set; }

    public DateTime? InsuredBirthDate { get; set; }

    [MaxLength(50)]
    public string InsuredRelationship { get; set; }

    [MaxLength(21)]
    public string InsuredPhone { get; set; }

    public DateTime? StarDate { get; set; }
    public DateTime? EndDate { get; set; }
    public int BillingOrder { get; set; }
    public bool InsuredDifferentThanPatient { get; set; }
    public virtual ICollection<M2MOrderBillingInformation> OrderBillings { get; set; }
    public virtual ICollection<M2MRequisitionBillingInformation> RequisitionBillings { get; set; }

}
