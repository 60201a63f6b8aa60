/*
 * Maps a Medication entity's code, name, active flag and confirmatory test ids; the mapping
 * constructor leaves PatientsIdsString and the comment fields unset.
 */
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Common.Medications;

public class MedicationDTO : LISDTO
{
    public string Code { get; set; }
    public string Name { get; set; }
    
	public string PatientsIdsString { get; set; }
    public string Comments { get; set; }
    public string ReportComments { get; set; }
    public IEnumerable<int> ConfirmatoryTestsIds { get; set; }
	
    public MedicationDTO()
    {
    }

    public MedicationDTO(Domain.Data.Entities.Common.Medications.Medication m)
    {
        Id = m.Id;
        Code = m.Code;
        Name = m.Name;
        Active = m.Active;
        // Stays null when ConfirmatoryTests is null; otherwise it is a deferred query over that
        // collection.
        ConfirmatoryTestsIds = m.ConfirmatoryTests?.Select(x => x.Id);
    }
}
