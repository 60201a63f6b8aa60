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

    // Read by the desktop screens (010); nothing in this model fills them yet.
    public string FullMedicationName { get; set; }
}
