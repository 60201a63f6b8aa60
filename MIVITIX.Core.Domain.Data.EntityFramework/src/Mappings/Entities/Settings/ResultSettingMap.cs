/*
 * Maps ResultSetting's toxicology, fax method, critical info and autovalidation properties to
 * columns with convention defaults, since no column options are set.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings
{
    using MIVITIX.Core.Domain.Data.Entities.Settings;

    internal class ResultSettingMap : LISEntityMap<ResultSetting>
    {
        public ResultSettingMap()
        {
            Property(x => x.NormalToxicology);
            Property(x => x.AbnormalToxicology);
            Property(x => x.AdditionalCopiesFaxMethod);
            Property(x => x.AllowCriticalAdditionalInfo);
            Property(x => x.AutovalidationRule);
            Property(x => x.ReportRulesFaxMethod);
        }
    }
}
