using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Services
{
    /// <summary>
    /// Configuration class for EF context.
    /// </summary>
    public class SqlConfiguration
    {
        /// <summary>
        /// Specifies whether the proxy creation is enabled or disabled.
        /// </summary>
        public bool EnableProxy { get; set; }

        /// <summary>
        /// Specifies whether the automatic change detection is enable or disabled.
        /// </summary>
        public bool AutoDetectChangesEnabled { get; set; }

        /// <summary>
        /// Specifies whether the lazy loading is enabled or disabled.
        /// </summary>
        public bool LazyLoadingEnabled { get; set; }
    }
}
