namespace MIVITIX.LIS.System.Providers.Enums
{
    /// <summary>
    /// Represents an enumeration with registry entries in system path.
    /// </summary>
    internal enum SystemRegistryEntry
    {
        /// <summary>
        /// Represents the account provider id.
        /// </summary>
        AccountProviderId,
        /// <summary>
        /// Represents the url of service to authenticate.. Maps <see cref="SystemProvider.GetServiceUrl()"/>
        /// </summary>
        ServiceUrl,
        /// <summary>
        /// Represents the url of mirror service to authenticate. 
        /// </summary>
        MirrorServiceUrl,
    }
}
