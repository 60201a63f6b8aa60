using System;

namespace App.Billing
{
    /// <summary>
    /// Two independent flags, so errors and warnings can both be set.
    /// </summary>
    internal class ValidationState
    {
        public Boolean HasErrors { get; set; }

        public Boolean HasWarnings { get; set; }
    }
}
