namespace MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys;

/// <summary>
/// Attorney summary used on orders and requisitions: code and names, with the full name as the
/// query that fills it writes it.
/// </summary>
public class AttorneyOrderRequisitionDTO : LISDTO
{
    public string Code { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string FullName { get; set; }
}
