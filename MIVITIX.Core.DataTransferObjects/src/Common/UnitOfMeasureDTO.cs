/*
 * Holds a unit of measure's short and long names.
 */
namespace MIVITIX.Core.DataTransferObjects.Common;

public class UnitOfMeasureDTO : LISDTO
{
    public string ShortName { get; set; }
    public string LongName { get; set; }

    public UnitOfMeasureDTO()
    {
    }
}
