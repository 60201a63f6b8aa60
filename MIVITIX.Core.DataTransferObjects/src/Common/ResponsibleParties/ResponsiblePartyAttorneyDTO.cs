/*
 * Ties an attorney to a patient as a responsible party, with an integer Order value.
 */
namespace MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;

public class ResponsiblePartyAttorneyDTO : LISDTO
{	
	public int AttorneyId { get; set; }
	public int PatientId { get; set; }
	public int Order { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Phone { get; set; }
    public string Type { get; set; }
	
    public ResponsiblePartyAttorneyDTO()
    {
    }

    /// <summary>
    /// Copies only the ids, Order and Active from the entity; FirstName, LastName, Phone and Type
    /// stay null until a caller fills them.
    /// </summary>
    public ResponsiblePartyAttorneyDTO(Domain.Data.Entities.Common.ResponsibleParties.ResponsiblePartyAttorney rp)
    {
        Id = rp.Id;
        AttorneyId = rp.AttorneyId;
        PatientId = rp.PatientId;
        Order = rp.Order;
        Active = rp.Active;
    }
}
