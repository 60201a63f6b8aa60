/*
 * Declares a contract for combining a sequence of named items into one string.
 */
using System.Collections.Generic;

namespace App.Management
{
    internal interface
        INameJoiner
    {
        string JoinNames(IEnumerable<INamed>
            items);
    }
}
