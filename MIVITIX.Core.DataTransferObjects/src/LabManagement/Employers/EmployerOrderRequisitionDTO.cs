/*
 * Holds an employer's code and long name.
 */
namespace MIVITIX.Core.DataTransferObjects.LabManagement.Employers;

public class EmployerOrderRequisitionDTO : LISDTO
{
    public string Code { get; set; }
    public string LongName { get; set; }

    public EmployerOrderRequisitionDTO()
    {
    }
}
