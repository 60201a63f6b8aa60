/*
 * Links a procedure id and a test id with an optional ordering physician id and a price.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures
{
    public class ProcedureTestDTO : LISDTO
    {
        public int ProcedureId { get; set; }
        public int TestId { get; set; }
        public int? OrderingPhysicianId { get; set; }
        public decimal Price { get; set; }
    }
}
