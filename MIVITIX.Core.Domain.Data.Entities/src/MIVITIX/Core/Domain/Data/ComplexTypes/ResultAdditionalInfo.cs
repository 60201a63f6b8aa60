using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.ComplexTypes
{
    /// <summary>
    /// Confirmation data of a critical result.
    /// </summary>
    public class ResultAdditionalInfo
    {
        public string SpecimenIntegrity { get; set; }
        public bool ProperlyLabeled { get; set; }
        public ResultConfirmationReason ConfirmationReason { get; set; }
        public string Comments { get; set; }
    }
}
