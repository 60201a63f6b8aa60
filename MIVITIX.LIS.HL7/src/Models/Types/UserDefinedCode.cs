namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// HL7 2.3.1 Primitive: IS (Coded Value)
    /// </summary>
    public class UserDefinedCode : AbstractPrimitive
    {
        public UserDefinedCode()
            : base(null)
        {
        }

        public UserDefinedCode(string value)
            : base(value)
        {
        }
    }
}
