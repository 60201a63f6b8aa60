/*
 * Billing fee master record identified by Code and Name. Join entities link it to the orders,
 * requisitions and standing orders it applies to, and to the CPT codes it maps to. Each join row
 * holds the fee's key, so one fee can be shared by many records.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;

public class BillingAditionalFee : LISEntity, Interfaces.ICoded
{

    /// <summary>
    /// Code is required, at most 25 characters, and may hold only letters, digits, space and +
    /// &amp; * / . _ - characters. For example, LAB-01 passes and LAB#01 fails validation.
    /// </summary>
    [MaxLength(25)]
    [Required]
    [RegularExpression("^[0-9a-zA-Z +&*/._-]+$", ErrorMessage = "Code: Use (-), (_), (.), (&), (*), (/), (+), space, letters and numbers only please")]
    public string Code { get; set; }

    [MaxLength(100)]
    [Required]
    public string Name { get; set; }

    public string Description { get; set; }

    public virtual ICollection<M2MBillingAditionalFeeOrder> Orders { get; set; }
    public virtual ICollection<M2MBillingAditionalFeeRequisition> Requisitions { get; set; }
    public virtual ICollection<M2MBillingAdditionalFeeStandingOrder> StandingOrders { get; set; }
    public virtual ICollection<M2MBillingAditionalFeeCptCode> CptCodes { get; set; }

}
