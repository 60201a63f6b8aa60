/*
 * Holds a web supply category's code and name.
 */
namespace MIVITIX.Core.DataTransferObjects.Inventory.WebSupplies;

public class WebSupplyCategoryDTO : LISDTO
{
    public string Code { get; set; }
    public string Name { get; set; }

    public WebSupplyCategoryDTO()
    {
    }
}
