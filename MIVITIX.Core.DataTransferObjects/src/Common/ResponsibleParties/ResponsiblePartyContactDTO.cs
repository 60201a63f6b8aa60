/*
 * Ties a contact to a patient as a responsible party, with an integer Order value.
 */
namespace MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;

public class ResponsiblePartyContactDTO : LISDTO
{	
	public int ContactId { get; set; }
	public int PatientId { get; set; }
	public int Order { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Phone { get; set; }
    public string Type { get; set; }
	
    public ResponsiblePartyContactDTO()
    {
    }

    /// <summary>
    /// Copies only the ids, Order and Active from the entity; FirstName, LastName, Phone and Type
    /// stay null until a caller fills them.
    /// </summary>
    public ResponsiblePartyContactDTO(Domain.Data.Entities.Common.ResponsibleParties.ResponsiblePartyContacts rp)
    {
        Id = rp.Id;
        ContactId = rp.ContactId;
        PatientId = rp.PatientId;
        Order = rp.Order;
        Active = rp.Active;
    }
}
