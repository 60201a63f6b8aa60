/*
 * Patient model filled one way from PatientDTO. FirstName, LastName and Code map by name, while
 * DateOfBirth and Name get explicit rules.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using System;

namespace App.Billing
{
    internal class PatientModel2 : LISDTO
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Code { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public string Name { get; set; }
    }

    internal class PatientModelProfile : Profile
    {
        public PatientModelProfile()
        {
            // DateOfBirth is read from BirthDate. Name is FirstName, then a resource string, then
            // LastName. A null part becomes empty in C# concatenation, so a missing first name
            // still yields the resource string and the last name.
            CreateMap<PatientDTO, PatientModel2>()
                .ForMember(dest => dest.DateOfBirth, opt => opt.MapFrom(src => src.BirthDate))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.FirstName + ResourceStrings.GetString2(6227) + src.LastName));
        }
    }
}
