/*
 * Formats values for composite formatting: format "A" gives upper case, "a" gives lower case, and
 * any other format gives the plain ToString text.
 */
using System;

namespace App.Billing
{
    class CaseFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type type)
        {
            return this;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // A null arg throws here, before the format is checked.
            var value = arg.ToString();
            if (format == "A")
            {
                return value.ToUpper();
            }
            else if(format == "a")
            {
                return value.ToLower();
            }

            return value;
        }
    }
}
