/*
 * A message-only exception type, distinct from CommandExecutionException, so catch blocks can tell
 * the two apart.
 */
using System;
namespace MIVITIX.LIS.Zebra.Scanners.Exceptions
{
    public class ScannerException : Exception
    {
        public ScannerException(string message) : base(message)
        {
        }
    }
}
