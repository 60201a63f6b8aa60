/*
 * Links one organism to one test on one order, with an optional ordering physician id.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms
{
    public class OrganismOrderTestDTO : LISDTO
    {
        public int OrderId { get; set; }
        public int OrganismId { get; set; }
        public int TestId { get; set; }
        public int? OrderingPhysicianId { get; set; }
    }
}
