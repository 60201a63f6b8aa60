/*
 * Registers an AutoMapper profile that maps a PatientDTO both ways to the PatientGrid model and to
 * the PatientDetails model.
 */
using AutoMapper;
using LIS.Express.Forms.MasterFiles.PatientForTesting;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
namespace App.Billing
{
    internal class PatientMappingProfile : Profile
    {
        #region Constructors
        public PatientMappingProfile()
        {
            CreateMap<PatientDTO, PatientGrid>()
                .ReverseMap();
            // Each map is declared on its own, so the same DTO can fill either model and be filled
            // back from it.
            CreateMap<PatientDTO, PatientDetails>()
                .ReverseMap();
        }
        #endregion
    }
}
