namespace MIVITIX.Core.DataTransferObjects.Common.Medications;

/// <summary>
/// Order-to-medication link carrying the medication's base info.
/// </summary>
public class M2MOrderMedicationDTO : LISDTO
{
    public int OrderId { get; set; }
    public virtual MedicationBaseInfoDTO Medication { get; set; }
    
    public M2MOrderMedicationDTO()
    {
    }
}
