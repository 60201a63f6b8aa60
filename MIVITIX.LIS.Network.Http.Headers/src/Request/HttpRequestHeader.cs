/*
 * Lists the request headers that the request collection sets by enum.
 */
namespace MIVITIX.LIS.Network.Http.Headers.Request
{
    public enum HttpRequestHeader
    {
        XRequestPublickey
    }
}
