/*
 * Adds an ApiKey to the inherited integration fields; nothing here sets Type, so it stays None
 * until assigned.
 */
using MIVITIX.LIS.System.Core.Enums.Integrations;

namespace MIVITIX.LIS.System.Core.Integrations
{
    public class GoogleDriveIntegration : Integration
    {
        #region Methods

        public GoogleDriveIntegration()
        {
        }
        #endregion

        #region Properties

        public string ApiKey { get; set; }

        #endregion
    }
}
