using MIVITIX.LIS.System.Core.Enums.Integrations;
using MIVITIX.LIS.System.Core.Integrations;

namespace MIVITIX.LIS.System.Core.Profiles.Integrations
{
    /// <summary>
    /// Pairs an integration with its type tag. Nothing here enforces that the two agree.
    /// </summary>
    public class ProfileIntegration
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the type of the integration.
        /// </summary>
        public IntegrationType Type { get; set; }

        /// <summary>
        ///     Gets or sets the integration.
        /// </summary>
        public Integration Integration { get; set; }

        #endregion
    }
}
