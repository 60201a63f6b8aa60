/*
 * Carries a medication's code, name and abbreviation; M2MOrderMedicationDTO refers to it as its
 * Medication.
 */
namespace MIVITIX.Core.DataTransferObjects.Common.Medications;

public class MedicationBaseInfoDTO : LISDTO
{
    public string Code { get; set; }
    public string Name { get; set; }
    public string Abbreviation { get; set; }

    public MedicationBaseInfoDTO()
    {
    }
}
