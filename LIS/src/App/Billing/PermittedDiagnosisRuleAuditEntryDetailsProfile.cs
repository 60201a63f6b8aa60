/*
 * Registers an AutoMapper map from permitted-diagnosis-rule audit entry DTOs to entry detail view
 * models; PermittedDiagnosisId is filled only if the source has a same-named member.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.PermittedDiagnosisRules;
using MIVITIX.Core.DataTransferObjects.Audit;
namespace App.Billing
{
	class PermittedDiagnosisRuleAuditEntryDetailsProfile : Profile
	{
		public PermittedDiagnosisRuleAuditEntryDetailsProfile()
		{
			CreateMap<PermittedDiagnosisRuleAuditEntryDTO, PermittedDiagnosisRuleAuditEntryDetails>();
		}
	}
}
