/*
 * Turns the billing service's active diagnoses into flat DiagnosisRecord rows for a listing. Each
 * diagnosis is copied field by field, and its patient collection is joined into one string. A
 * separate AutoMapper profile maps DiagnosisDTO to the record for Code and Name. ListIds is handed
 * back unchanged as the foreign ids.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    class DiagnosisRecord : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        public DiagnosisRecord()
        {

        }

        public string Code { get; set; }
        public string Name { get; set; }
        public string Patients { get; set; }
    }

    class DiagnosisMappingProfile : Profile
    {
        public DiagnosisMappingProfile()
        {
            // Only Code and Name are set here; any other member is left to AutoMapper's matching
            // by name.
            CreateMap<MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.DiagnosisDTO, DiagnosisRecord>()
                .ForMember(x => x.Code, x => x.MapFrom(y => y.Code))
                .ForMember(x => x.Name, x => x.MapFrom(y => y.Name));
        }
    }

    class DiagnosisListing : IDtoRepository<DiagnosisRecord>
    {
        public DiagnosisListing()
        {
        }

        public int? Id { get; set; }

        public IList<int> ListIds { get; set; }

        public IList<DiagnosisRecord> GetPrimaryAllElements()
        {
            // The service is looked up through the global registry on each call. The query runs
            // when the loop below enumerates it.
            IQueryable<MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.DiagnosisDTO> l_objMasters =
                GlobalConfiguration.Current.Services
                                            .Get<IProviderService>()
                                            .Create<DiagnosisService>()
                                            .GetActives();

            List<DiagnosisRecord> l_objDiagnoses = new List<DiagnosisRecord>();
            foreach (var l_obj in l_objMasters)
            {
                // Patients are joined with separator resource 6235, so patients A and B become A,
                // separator, B, and an empty collection gives an empty string.
                l_objDiagnoses.Add(new DiagnosisRecord()
                {
                    Id = l_obj.Id,
                    Active = l_obj.Active,
                    Code = l_obj.Code,
                    Name = l_obj.Name,
                    Patients = String.Join(ResourceStrings.GetString2(6235), l_obj.Patients)
                });
            }

            return l_objDiagnoses;
        }

        public IList<int> GetForeignIds()
        {
            // Returns the list exactly as the caller assigned it, or null if ListIds was never
            // set.
            return ListIds;
        }
    }
}
