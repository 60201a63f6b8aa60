/*
 * Defines a form object holding a code, name and description, plus an AutoMapper profile that maps
 * it to and from the core specimen location transfer object.
 */
namespace App.Billing
{
    class SpecimenLocationForm2 : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        private string _code;
        private string _name;
        private string _description;
        public SpecimenLocationForm2() { }
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
    class SpecimenLocationProfile : AutoMapper.Profile
    {
        public SpecimenLocationProfile() :
        base()
        {
            // Both directions rely on AutoMapper matching same-named members, since no member
            // rules are added to the returned expression.
            AutoMapper.IMappingExpression<SpecimenLocationForm2, MIVITIX.Core.DataTransferObjects.SpecimenStorage.SpecimenLocationDTO> mapping = base.CreateMap<MIVITIX.Core.DataTransferObjects.SpecimenStorage.SpecimenLocationDTO, SpecimenLocationForm2>().ReverseMap();
        }
    }
}
