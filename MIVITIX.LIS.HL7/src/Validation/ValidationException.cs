/*
 * An exception that carries a code alongside its message, and the code can be set only through the
 * constructor.
 */
using System;

namespace MIVITIX.LIS.HL7.Validation
{
    public class ValidationException : Exception
    {
        private String _code;

        public ValidationException(String code, String message) : base(message)
        {
            Code = code;
        }

        public String Code
        {
            get => _code;
            private set => _code = value;
        }
    }
}
