/*
 * Bit-flag SSH authentication methods, combined with bitwise OR; None means no bits set.
 */
using System;

namespace MIVITIX.LIS.Network.Ssh.Enums
{
    [Flags]
    public enum AuthenticationMethod
    {
        None = 0,
        PublicKey = 1,
        Password = 2,
        PublicKeyPassword = 4,
        KeyboardInteractive = 8,
        GssapiWithMic = 16
    }
}
