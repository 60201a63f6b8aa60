/*
 * Turns permitted-diagnosis billing entities into transfer objects, flattening the CPT code to its
 * id and name and reducing bill types, payers and clients to lists of ids. The result stays a
 * query, so callers can still filter or page it.
 */
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
namespace App.Billing
{
[AreaAttribute(typeof(LocaleEntry58))]
internal partial class PermittedDiagnosisForm : GridForm
{
    /// <summary>
    /// Nothing is loaded here; the data is fetched only when the returned query is enumerated.
    /// </summary>
    internal static IQueryable<PermittedDiagnosisDTO> ProjectPermittedDiagnoses(IQueryable<BillingPermittedDiagnosis> diagnoses)
    {
        // StatusFormatted picks one of two resource strings by the Active flag.
        return diagnoses.Select<BillingPermittedDiagnosis, PermittedDiagnosisDTO>(p => new PermittedDiagnosisDTO()
        {
            Id = p.Id,
            Name = p.Name,
            Active = p.Active,
            Gender = p.Gender,
            Comments = p.Comments,
            CptCodeId = p.CptCodeId,
            CptCodeName = p.CptCode.Name,
            AllBillTypes = p.AllBillTypes,
            AllPayers = p.AllPayers,
            AllClients = p.AllClients,
            BillTypes = p.BillTypes.Select<BillingBillType, int>(b => b.Id),
            Payers = p.Payers.Select<BillingPayer, int>(b => b.Id),
            Clients = p.Clients.Select<Client, int>(b => b.Id),
            StatusFormatted = p.Active ? ResourceStrings.GetString2(323052) : ResourceStrings.GetString2(323065)
        });
    }
}
}
