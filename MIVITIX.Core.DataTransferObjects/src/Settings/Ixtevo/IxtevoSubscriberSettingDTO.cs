/*
 * Holds subscriber settings, which consist of a single flag for production processing mode.
 */
namespace MIVITIX.Core.DataTransferObjects.Settings.Ixtevo
{
    public class IxtevoSubscriberSettingDTO : LISDTO
    {
        public bool IsProductionProcessingMode { get; set; }
    }
}
