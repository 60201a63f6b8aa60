/*
 * Registers an AutoMapper map that copies same-named members from the patient audit DTO into its
 * grid row.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using LIS.Express.ViewModels.Audit.Patients;

namespace App.Billing;

class PatientAuditGridProfile : Profile
{
	public PatientAuditGridProfile()
	{
		CreateMap<PatientAuditDTO, PatientAuditGrid>();
	}
}
