/*
 * Instrument view model that adds only a name to LISDTO.
 */
namespace LIS.ViewModels.Entities.Instrument
{
    public class InstrumentViewModel : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        public string Name { get; set; }
    }
}
