/*
 * Holds a client's code and name, filled from ClientDTO by ClientGlassProfile.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels;

public class ClientGlassDTO : LISDTO
{
    public ClientGlassDTO() { }
    public string Code { get; set; }
    public string Name { get; set; }
}
