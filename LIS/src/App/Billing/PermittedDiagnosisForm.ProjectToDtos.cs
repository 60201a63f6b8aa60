/*
 * Turns billing permitted-diagnosis entities into grid DTOs and sets up a CPT code lookup editor.
 * The projection returns a query that can be extended further, and it runs only when enumerated.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using System.Linq;

namespace App.Billing
{
    internal partial class PermittedDiagnosisForm : GridForm
    {
        internal static IQueryable<PermittedDiagnosisDTO> ProjectToDtos(IQueryable<BillingPermittedDiagnosis> queryable)
        {
            // Related bill types, payers and clients are reduced to their Id sequences. The CPT
            // code name comes through the CptCode navigation. StatusFormatted is derived from
            // Active, so a false value shows "Inactive".
            return queryable.Select(d => new PermittedDiagnosisDTO
            {
                Id = d.Id,
                Name = d.Name,
                Active = d.Active,
                Gender = d.Gender,
                Comments = d.Comments,
                CptCodeId = d.CptCodeId,
                CptCodeName = d.CptCode.Name,
                AllBillTypes = d.AllBillTypes,
                AllPayers = d.AllPayers,
                AllClients = d.AllClients,
                BillTypes = d.BillTypes.Select(bt => bt.Id),
                Payers = d.Payers.Select(p => p.Id),
                Clients = d.Clients.Select(c => c.Id),
                StatusFormatted = d.Active ? "Active" : "Inactive"
            });
        }

        private void ApplyCodeFilter(LookupEditor<CptCodeDTO> editor)
        {
            // The lookup is filled from active CPT codes only. It displays Code and uses CptCode
            // as the value.
            var source = editor.SetSource(cptCodeService.GetActives(), null, "CptCode")
                .SetDisplayMember("Code")
                .SetValueMember("CptCode");
            // Columns are added in order, Code then Name, with each call chained on the previous
            // result.
            var withCode = source.AddColumn<string>(c => c.Code, null, null, null, null);
            var withName = withCode.AddColumn<string>(c => c.Name, null, null, null, null);
        }
    }
}
