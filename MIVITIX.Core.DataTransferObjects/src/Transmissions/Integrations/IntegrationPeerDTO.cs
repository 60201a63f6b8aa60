/*
 * Integration peer identified by Id, with a code and display name.
 */
namespace MIVITIX.Core.DataTransferObjects.Transmissions.Integrations
{
    public class IntegrationPeerDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
