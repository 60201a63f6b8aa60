/*
 * Carries a client's code and name for autovalidation rules.
 */
namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations
{
    public class ClientAutovalidationRuleDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
