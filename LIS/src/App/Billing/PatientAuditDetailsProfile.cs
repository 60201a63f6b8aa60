/*
 * Registers an AutoMapper map that copies same-named members from the patient audit DTO into its
 * details view model.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using LIS.Express.ViewModels.Audit.Patients;

namespace App.Billing;

class PatientAuditDetailsProfile : Profile
{
	public PatientAuditDetailsProfile()
	{
		CreateMap<PatientAuditDTO, PatientAuditDetails>();
	}
}
