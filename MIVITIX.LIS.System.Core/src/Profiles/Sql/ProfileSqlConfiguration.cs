using System.Collections.Generic;

namespace MIVITIX.LIS.System.Core.Profiles.Sql
{
    /// <summary>
    /// Named database connections for a profile.
    /// </summary>
    public class ProfileSqlConfiguration
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the connections.
        /// </summary>
        public IEnumerable<SqlConnection> Connections { get; set; }

        #endregion
    }
}
