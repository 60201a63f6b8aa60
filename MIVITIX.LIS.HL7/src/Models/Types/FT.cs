namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// HL7 2.3.1 Primitive: FT (Formatted Text)
    /// </summary>
    public class FT : AbstractPrimitive
    {
        /// <summary>
        /// Calling new FT() with no arguments resolves to this constructor, since C# prefers the
        /// overload without optional parameters.
        /// </summary>
        public FT() : base(null)
        {
        }

        public FT(string value = null) : base(value)
        {
        }
    }
}
