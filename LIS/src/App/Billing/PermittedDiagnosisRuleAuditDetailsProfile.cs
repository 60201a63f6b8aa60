/*
 * Registers an AutoMapper map that copies permitted-diagnosis-rule audit DTOs into audit detail
 * view models, matching members by name.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.PermittedDiagnosisRules;
using MIVITIX.Core.DataTransferObjects.Audit;
namespace App.Billing
{
	class PermittedDiagnosisRuleAuditDetailsProfile : Profile
	{
		public PermittedDiagnosisRuleAuditDetailsProfile()
		{
			CreateMap<PermittedDiagnosisRuleAuditDTO, PermittedDiagnosisRuleAuditDetails>();
		}
	}
}
