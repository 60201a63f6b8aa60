/*
 * Maps DocumentSetting's path and document service provider properties to columns with Entity
 * Framework convention defaults, since no length, nullability or name option is set.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings
{
    using MIVITIX.Core.Domain.Data.Entities.Settings;

    internal class DocumentSettingMap : LISEntityMap<DocumentSetting>
    {
        public DocumentSettingMap()
        {
            Property(x => x.DocumentsPath);
            Property(x => x.ReportsPath);
            Property(x => x.DocumentServiceProvider);
        }
    }
}
