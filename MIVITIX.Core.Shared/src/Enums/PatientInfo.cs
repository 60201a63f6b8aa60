/*
 * Patient fields: PatientId through CountryName take implicit values 0 to 22. The lower-case
 * aliases reuse FirstName (1), MiddleName (2) and LastName (3). UniqueId jumps to 26, leaving 23
 * to 25 unnamed.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum PatientInfo
    {
        PatientId, 
        FirstName, 
        MiddleName, 
        LastName, 
        Gender, 
        MedicalRecordId, 
        CivilStatus, 
        Bed,
        Address,
        ClientId,
        ClientName,
        RoomId,
        RoomName,
        PrimaryPhysicianId,
        PrimaryPhysicianFullName,
        ZipCodeId,
        ZipCodeName,
        CityId,
        CityName,
        StateId,
        StateName,
        CountryId,
        CountryName,
        Firstname = FirstName,
        Lastname = LastName,
        Middlename = MiddleName,
        UniqueId = 26
    }
}
