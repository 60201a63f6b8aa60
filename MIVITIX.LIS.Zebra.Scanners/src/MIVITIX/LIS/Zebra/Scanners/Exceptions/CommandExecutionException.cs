/*
 * Exception type whose one constructor passes just a message to the base class.
 */
using System;
namespace MIVITIX.LIS.Zebra.Scanners.Exceptions
{
    public class CommandExecutionException : Exception
    {
        public CommandExecutionException(string message) : base(message)
        {
        }
    }
}
