using System;

namespace MIVITIX.LIS.Drive.Google.Asserts
{
    /// <summary>
    /// Argument checks of the drive services.
    /// </summary>
    public static class Assert
    {
        public static void IsNotNull(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
        }
    }
}
