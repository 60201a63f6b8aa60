/*
 * Constant hash algorithm names, written in the uppercase form the standard algorithm names use.
 */
namespace Helpers
{
    internal static class HashAlgorithmNames
    {
        internal const string Sha1 = "SHA1";
        internal const string Sha256 = "SHA256";
        internal const string Sha384 = "SHA384";
        internal const string Sha512 = "SHA512";
    }
}
