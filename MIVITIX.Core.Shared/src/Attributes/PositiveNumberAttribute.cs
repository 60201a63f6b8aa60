using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Shared.Attributes
{
    /// <summary>
    /// Accepts null and any value whose text parses as a decimal of zero or more, so zero counts as
    /// valid.
    /// </summary>
    public class PositiveNumberAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            if (value == null)
            {
                return true; // Meaning optional. If required, we would use "Required" after this attribute.
            }

            // Parsing uses the current culture, so decimal separators follow the thread's culture
            // setting.
            if (decimal.TryParse(value.ToString(), out decimal decimalValue) && decimalValue >= decimal.Zero)
            {
                return true;
            }

            return false;
        }
    }
}
