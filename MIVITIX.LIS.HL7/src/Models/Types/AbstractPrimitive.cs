/*
 * Base for datatypes that carry one string, exposed as an HL7 property and returned by ToString.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    public abstract class AbstractPrimitive : AbstractType
    {
        private string _value;

        protected AbstractPrimitive(string value = null)
        {
            Value = value;
        }

        [HL7Property]
        public string Value { get { return _value; } set { _value = value; } }

        public override string ToString()
        {
            // Yields null when no value was given.
            return Value;
        }
    }
}
