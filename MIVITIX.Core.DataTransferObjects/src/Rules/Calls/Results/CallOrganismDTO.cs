/*
 * Organism attached to a call result; ResultText joins these names.
 */
namespace MIVITIX.Core.DataTransferObjects.Rules.Calls.Results
{
    public class CallOrganismDTO : LISDTO
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
