/*
 * Empty class with no members, marked obsolete.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers.AuxiliarEntities
{
    [Obsolete("This wont be used anymore.")]    
    public class User
    {
    }
}
