/*
 * Lists the response headers read and written by the response collection.
 */
namespace MIVITIX.LIS.Network.Http.Headers.Response
{
    public enum HttpResponseHeader
    {
        XResponseKey,
        XResponseEncoding
    }
}
