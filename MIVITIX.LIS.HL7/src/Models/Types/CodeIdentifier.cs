namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// HL7 2.3.1 Primitive: ID (Coded value for HL7 defined tables)
    /// </summary>
    public class CodeIdentifier : AbstractPrimitive
    {
        public CodeIdentifier() : base(null)
        {
        }

        public CodeIdentifier(string value = null) : base(value)
        {
        }
    }
}
