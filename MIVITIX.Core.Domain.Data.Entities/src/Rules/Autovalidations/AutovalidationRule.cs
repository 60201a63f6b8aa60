/*
 * Abstract base for autovalidation rules. It holds a required code and name, a test type, result
 * type, action and comments, plus the Tests, Clients, Patients and Physicians a rule covers. The
 * Standard, Toxicology and Microbiology subclasses set Type in their constructors and add their
 * own criteria.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;

public abstract class AutovalidationRule : LISEntity, ICoded
{
    /// <summary>
    /// Creates the four collections empty, so callers can Add to a new rule without a null check.
    /// </summary>
    public AutovalidationRule()
    {
        Tests = new List<Test>();
            
        Clients = new List<Client>();
        Patients = new List<Patient>();
        Physicians = new List<Physician>();
    }

    /// <summary>
    /// Code must be present, at most 50 characters, and made only of letters, digits, dot,
    /// underscore and hyphen. For example, lab-1.a passes and lab 1 fails on the space.
    /// </summary>
    [Required]
    [MaxLength(50)]
    [RegularExpression("^[0-9a-zA-Z._-]+$", ErrorMessage = "Code: Use (-), (_), (.), letters and numbers only please")]
    public string Code { get; set; }

    [Required]
    [MaxLength(250)]
    public string Name { get; set; }

    public TestType Type { get; set; }

    public ResultType ResultType { get; set; }

    public AutovalidationAction Action { get; set; }

    public string Comments { get; set; }

    public virtual ICollection<Test> Tests { get; set; }

    public virtual ICollection<Client> Clients { get; set; }
    public virtual ICollection<Physician> Physicians { get; set; }
    public virtual ICollection<Patient> Patients { get; set; }
}
