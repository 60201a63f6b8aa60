namespace MIVITIX.LIS.Network.Tcp.Core.Handlers
{
    /// <summary>
    /// Receives each payload read from the remote server while the client polls its connection.
    /// </summary>
    /// <param name="payload">The payload read</param>
    public delegate void InboundNetworkMessageEventHandler(NetworkMessagePayload payload);
}
