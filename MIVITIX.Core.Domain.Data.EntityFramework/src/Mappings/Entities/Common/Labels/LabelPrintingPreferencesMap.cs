/*
 * Registers label printing preferences with the base mapping; it adds no configuration, so only
 * the base class and conventions apply.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Labels
{
    // ReSharper disable once UnusedType.Global
    internal class LabelPrintingPreferencesMap :
   LISEntityMap<LabelPrintingPreferences>
    {
        public LabelPrintingPreferencesMap() : base()
        {
        }
    }
}
