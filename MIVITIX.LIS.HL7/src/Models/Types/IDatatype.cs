namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// Interface for HL7 V2 datatypes
    /// </summary>
    public interface IDatatype
    {
        /// <summary>
        /// Datatypes report their HL7 type name as a string instead of relying on the CLR type
        /// name.
        /// </summary>
        string TypeName { get; }
    }
}
