/*
 * Maps patient audit entries to grid rows and builds Entry from a date difference, the user name
 * and the patient id.
 */
using System;
using System.Data.Entity.SqlServer;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using LIS.Express.ViewModels.Audit.Patients;

namespace App.Billing;

class PatientAuditEntryProfile : Profile
{
	public PatientAuditEntryProfile()
	{
		var datePart = ResourceStrings.GetString2(82407);
		// DateDiff runs only inside LINQ to Entities projections. Because the parts are
		// concatenated with no separator, the key reads as one run of text.
		CreateMap<PatientAuditEntryDTO, PatientAuditEntryGrid>().ForMember(dest => dest.Entry, opt => opt.MapFrom(src => SqlFunctions.DateDiff(datePart, DateTime.MinValue, src.DateTime) + src.UserName + src.PatientId));
	}
}
