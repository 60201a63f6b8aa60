using System;

namespace MIVITIX.LIS.System.Exceptions
{
    /// <summary>
    /// No profile with the asked identifier is stored for the current account.
    /// </summary>
    public class MissingProfileException : Exception
    {
        public MissingProfileException(Guid profileId)
            : base($@"Profile for ID ""{profileId}"" could not be found.")
        {
        }
    }
}
