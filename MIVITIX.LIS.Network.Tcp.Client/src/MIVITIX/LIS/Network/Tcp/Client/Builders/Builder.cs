namespace MIVITIX.LIS.Network.Tcp.Client.Builders
{
    

    /// <summary>
    /// Builder class
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class Builder<T>
    {
        /// <summary>
        /// Internal, so only code in this assembly can turn a builder into its product; callers
        /// outside can configure a builder but never call Build on it themselves.
        /// </summary>
        internal abstract T Build();
    }
}
