/*
 * Holds a LOINC code with separate order and result codes; there is no entity constructor.
 */
namespace MIVITIX.Core.DataTransferObjects.Common;

public class LOINCCodeDTO : LISDTO
{
    public string Code { get; set; }
    public string OrderCode { get; set; }
    public string ResultCode { get; set; }

    public LOINCCodeDTO()
    {
    }
}
