using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Rules;

public class CancellationRule : LISEntity
{
    // Criteria
    [Required]
    [MaxLength(21)]
    public string Code { get; set; }
    /// <summary>
    /// Plain int, so a rule that never set it holds zero.
    /// </summary>
    public int RescheduleTimes { get; set; }
    /// <summary>
    /// Free-text criteria matched against the requisition and the order comments.
    /// </summary>
    public string RequisitionComments { get; set; }
    public string OrderComments { get; set; }

    /// <summary>
    /// Non-nullable key, so every cancellation rule belongs to exactly one client.
    /// </summary>
    public int ClientId { get; set; }
    public virtual Client Client { get; set; }

    // Physician may be single or null
    public int? PhysicianId { get; set; }
    public virtual Physician Physician { get; set; }

    // Patient may be single or null
    public int? PatientId { get; set; }
    public virtual Patient Patient { get; set; }

    // CancellationReason may be single or null
    public int? CancellationReasonId { get; set; }
    public virtual CancellationReason CancellationReason { get; set; }

    // Tests may be zero, one or more
    public virtual ICollection<Test> Tests { get; set; }

    /// <summary>
    /// When true, the physician is used together with the client to pick orders.
    /// </summary>
    public bool FilterbyClientPhysician { get; set; }
}
