using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;


namespace LIS.Express.ViewModels.Rules
{
    /// <summary>
    /// Status and StatusFormatted, shown in the rule grid, come from BaseGridDTO; this class adds
    /// only the three displayed fields.
    /// </summary>
    public class BillingPermittedDiagnosisGridDTO : BaseGridDTO
    {
        /// <summary>
        /// Name - Line
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Cpt Code Name - Line
        /// </summary>
        public string CptCodeName { get; set; }
        /// <summary>
        /// Gender - Line
        /// </summary>
        public Gender Gender { get; set; }
    }
}
