/*
 * Client facility kinds, numbered 0 to 17 in declaration order. Empty (7), Other (8) and None (9)
 * are three separate values, so a check for an unset client has to name the one that is stored.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum ClientType
    {
        NursingHome = 0,
        AssistedLiving  = 1,
        SupportiveLiving = 2,
        IndependentLiving = 3,
        DoctorOffice = 4,
        MedicalLaboratory  = 5,
        HomeHealth = 6,
        Empty = 7,
        Other = 8,
        None = 9,
        LongTermCareHospital = 10,
        ClinicsAndMedicalOffices = 11,
        ReferenceLabGeneralTesting = 12,
        AddictionTreatmentCenter = 13,
        OpioidTreatmentCenter = 14,
        MentalHealthFacility = 15,
        ReferenceLabCorrelationsValidations = 16,
        NoDefinido = 17
    }
}
