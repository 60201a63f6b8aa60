/*
 * Subscriber-side Ixtevo integration settings, adding only a production processing mode flag.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Settings.Ixtevo
{
    public class IxtevoSubscriberIntegrationSetting : IntegrationSetting
    {
        public bool IsProductionProcessingMode { get; set; }
    }
}
