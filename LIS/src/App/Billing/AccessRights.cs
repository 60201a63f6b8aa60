/*
 * Flag set of access rights in which composite values are unions of the single-bit flags.
 */
using System;

namespace App.Billing
{
    [Flags]
    internal enum AccessRights
    {
        None = 0,
        /// <summary>
        /// 3 is Read | Write, just as Manage, 12, is Create | Delete, so a HasFlag check on either
        /// composite needs both of its bits.
        /// </summary>
        ReadWrite = 3,
        Read = 1,
        Write = 2,
        Manage = 12,
        Create = 4,
        Delete = 8,
        Execute = 16,
        /// <summary>
        /// 65535 sets all sixteen low bits, so it includes every flag defined above.
        /// </summary>
        All = 65535
    }
}
