namespace MIVITIX.LIS.System.Core.Profiles.Sql
{
    /// <summary>
    /// One named connection string with its provider name. Note the name clashes with
    /// System.Data.SqlClient.SqlConnection.
    /// </summary>
    public class SqlConnection
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the name of the connection.
        /// </summary>
        /// <value>
        ///     The name of the connection.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the connection string.
        /// </summary>
        /// <value>
        ///     The connection string.
        /// </value>
        public string ConnectionString { get; set; }

        /// <summary>
        ///     Gets or sets the name of the provider.
        /// </summary>
        /// <value>
        ///     The name of the provider.
        /// </value>
        public string ProviderName { get; set; }

        #endregion
    }
}
