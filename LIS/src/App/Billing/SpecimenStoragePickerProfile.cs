/*
 * Registers a two-way AutoMapper map between the core and form-side specimen storage picker
 * objects, matching members by name with no custom rules.
 */
namespace App.Billing
{
    class SpecimenStoragePickerProfile : AutoMapper.Profile
    {
        public SpecimenStoragePickerProfile() :
        base()
        {
            AutoMapper.IMappingExpression<LIS.Express.Forms.SpecimenStorage.SpecimenStoragePickerDTO, MIVITIX.Core.DataTransferObjects.SpecimenStorage.SpecimenStoragePickerDTO> mapping = base.CreateMap<MIVITIX.Core.DataTransferObjects.SpecimenStorage.SpecimenStoragePickerDTO, LIS.Express.Forms.SpecimenStorage.SpecimenStoragePickerDTO>().ReverseMap();
        }
    }
}
