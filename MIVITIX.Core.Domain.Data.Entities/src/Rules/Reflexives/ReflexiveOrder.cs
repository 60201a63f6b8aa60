/*
 * Ties a ParentTest, a ComparisonOperator and a string Value of at most 50 characters to a set of
 * ChildTests. It can be limited to one Client and one Patient and carries a CreateNewOrder flag.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;

public class ReflexiveOrder : LISEntity
{
    public int ParentTestId { get; set; }
    public virtual Test ParentTest { get; set; }
    public ComparisonOperator ComparisonOperator { get; set; }
    /// <summary>
    /// Value is a string, so any numeric comparison against it has to parse it first.
    /// </summary>
    [MaxLength(50)]
    public string Value { get; set; }
    
    public virtual ICollection<Test> ChildTests { get; set; }

    // Client may be single or null
    public int? ClientId { get; set; }
    public virtual Client Client { get; set; }

    // Patient may be single or null
    public int? PatientId { get; set; }
    public virtual Patient Patient { get; set; }

    public bool CreateNewOrder { get; set; }
}
