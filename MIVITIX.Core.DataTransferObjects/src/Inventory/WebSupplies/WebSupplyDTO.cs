/*
 * Holds a web supply's code and name, plus its category's name flattened in.
 */
namespace MIVITIX.Core.DataTransferObjects.Inventory.WebSupplies;

public class WebSupplyDTO : LISDTO
{
    public string Code { get; set; }
    public string Name { get; set; }
    public string WebSupplyCategoryName { get; set; }

    public WebSupplyDTO()
    {
    }
}
