/*
 * Holds a salesman's code, a single name and a float commission.
 */
namespace MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;

public class ClientSalesmanDTO : LISDTO
{
    public string Code { get; set; }
    public string Name { get; set; }
    public float Commission { get; set; }

    public ClientSalesmanDTO()
    {
    }
}
