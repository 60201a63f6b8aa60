/*
 * A minimal Id, Code and Description shape for billing grids, with no mapping logic.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing
{
    public class GenericGridWithDescriptionDTO : LISDTO
    {
        public string Code { get; set; }
        public string Description { get; set; }

    }
}
