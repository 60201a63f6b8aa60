/*
 * Builds client-billed invoice rows for a set of order ids, each carrying its billable charges.
 * Active orders whose billing type is Client are loaded and projected in the database, then
 * materialized and mapped in memory to InvoiceClientPatientDTO. Charges are then collected from
 * the class's seven charge sources for the surviving order ids and filtered by one shared
 * predicate. Each charge gets its parent row, amount and modifier text. The charges are then
 * grouped onto their order's Charges list.
 */
using AutoMapper.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceClient : DAO<BillingInvoiceClient>, IDAOInvoiceClient
    {
        #region Methods

        /// <summary>
        /// Empty or unmatched ids yield an empty result, and the charge sources are then queried
        /// with an empty id list. Duplicate ids do not duplicate rows, because they only feed the
        /// Contains filter.
        /// </summary>
        public IEnumerable<InvoiceClientPatientDTO> GetInvoicesByOrderIds(IEnumerable<int> orderids)
        {
            // GetActives narrows to active orders. Contains on the id list becomes a
            // set-membership test in the query, and only orders billed to a client are kept.
            var query = _context.GetRepository<Data.Entities.OrderEntry.Order>().GetActives()
                .Include(t => t.Tests)
                .Include(t => t.Physicians)
                .Include(t => t.Cases).Where(t => orderids.Contains(t.Id))
                .Where(t => (t.BillingInfoType == Shared.Enums.BillingType.Client));

            // The anonymous projection runs as part of the database query. ToArray then
            // materializes it, because the later formatting (ToString("g"), string.Join, ToUpper)
            // is done in memory. Only top-level tests (Level 0) and cases with HoldBilling set are
            // carried. ClientZipCode becomes "12345-6789" when the extra part is "6789", or just
            // "12345" when it is "".
            var result = query
                .Select(
                    t =>
                    new
                    {
                        t.Id,
                        t.CodeValue,
                        t.BillingInfoType,
                        PatientCode = t.Patient.Code,
                        t.PatientLastName,
                        t.PatientFirstName,
                        t.Patient.BirthDate,
                        PatientClient = t.PatientClient != null ? t.PatientClient.Name : "",
                        ClientCode = t.PatientClient != null ? t.PatientClient.Code : string.Empty,
                        PatientPhone = t.Patient != null ? t.Patient.Phone : string.Empty,
                        PatientRoom = t.PatientRoom != null && t.PatientRoom.Unit != null ? t.PatientRoom.Unit.Code : "",
                        t.OrderDate,
                        t.CollectionDate,
                        t.Active,
                        Tests = t.Tests.Where(ts => ts.Level == 0).Select(ts => new { ts.Test.ShortName, ts.Test.Name }),
                        t.PatientId,
                        t.Physicians,
                        t.BillingSystemStatus,
                        PatientBillingInformations = t.Patient.BillingInformation,
                        OrderStatus = t.Status,
                        ClientId = t.PatientClientId,
                        t.BillingStatus,
                        t.OrderStatusJob,
                        Cases = t.Cases.Where(x => x.HoldBilling),
                        ClientEmail = t.PatientClient.Email,
                        ClientAddress = t.PatientClient.Address,
                        ClientCityName = t.PatientClient.ZipCode.City.Name,
                        ClientState = t.PatientClient.ZipCode.City.State.USPCode,
                        ClientZipCode = t.PatientClient.ZipCodeExtra != "" ? t.PatientClient.ZipCode.Code + "-" + t.PatientClient.ZipCodeExtra : t.PatientClient.ZipCode.Code,
                        ClientPhone = t.PatientClient.Phone,
                        ClientFax = t.PatientClient.Fax,
                    })
                .ToArray()
                .Select(
                    t =>
                    new InvoiceClientPatientDTO
                    {
                        Id = t.Id,
                        Code = t.CodeValue,
                        PatientCode = t.PatientCode,
                        PatientLastName = t.PatientLastName,
                        PatientFirstName = t.PatientFirstName,
                        PatientDoB = t.BirthDate,
                        PatientClient = t.PatientClient,
                        ClientCode = t.ClientCode,
                        PatientPhone = t.PatientPhone,
                        PatientRoom = t.PatientRoom,
                        OrderDate = t.OrderDate.ToString("g"),
                        OrderCollectionDate = t.CollectionDate,
                        Active = t.Active,
                        IsRequisition = false,
                        Tests = string.Join("; ", t.Tests.Select(m => !string.IsNullOrEmpty(m.ShortName) ? m.ShortName : m.Name)),
                        PatientID = t.PatientId,
                        Physicians = string.Join("; ", t.Physicians.Select(x => x.ToString())),
                        BillingMode = t.BillingSystemStatus,
                        ClientId = t.ClientId,
                        Status = t.OrderStatus,
                        OrderBillingStatus = t.BillingStatus,
                        JobStatus = t.OrderStatusJob.ToString().ToUpper(),
                        CasesWithHoldBilling = t.Cases.Any() ? string.Join("; ", t.Cases.Select(x => x.Code)) : string.Empty,
                        BillingInfoType = t.BillingInfoType,
                        ClientEmail = t.ClientEmail,
                        ClientAddress = t.ClientAddress,
                        ClientCityName = t.ClientCityName,
                        ClientState = t.ClientState,
                        ClientZipCode = t.ClientZipCode,
                        ClientPhone = t.ClientPhone,
                        ClientFax = t.ClientFax,
                    }
                    ).ToArray();

            // Charges are fetched only for the orders that passed every filter above, so charges
            // of other orders never enter the result.
            var orderIds = result.Select(x => x.Id).ToList();
          
            var tempResult = new List<ChargeClientPatientDTO>();
            // A charge is kept unless its bill mode is AgreementOnly or its status is Void or
            // VoidPerContract. The same predicate is applied to every charge source.
            Expression<Func<ChargeClientPatientDTO, bool>> chargesfilter =
             t => t.BillMode != BillingChargeBillMode.AgreementOnly 
                  && t.ChargeStatus != BillingChargeStatus.Void 
                  && t.ChargeStatus != BillingChargeStatus.VoidPerContract;
            // The charge sources are concatenated in this order, and each order's Charges list
            // keeps that order: test, procedure, additional fee, travel fee, billing rule,
            // organism, then sensitivity charges.
            tempResult.AddRange(GetTestCharges(orderIds).Where(chargesfilter).ToList());
            tempResult.AddRange(GetProcedureCharges(orderIds).Where(chargesfilter).ToList());
            tempResult.AddRange(GetAdditionalFeeCharges(orderIds).Where(chargesfilter).ToList());
            tempResult.AddRange(GetTravelFeeCharges(orderIds).Where(chargesfilter).ToList());
            tempResult.AddRange(GetBillingRuleCharges(orderIds).Where(chargesfilter).ToList());
            tempResult.AddRange(GetOrganismCharges(orderIds).Where(chargesfilter).ToList());
            tempResult.AddRange(GetSensitivityCharges(orderIds).Where(chargesfilter).ToList());
            // Parent lookup is a linear scan of result for each charge. A charge whose OrderId
            // matches no row keeps its Parent, Amount and Modifier untouched and is also never
            // attached below.
            foreach (var charge in tempResult)
            {
                var parent = result.FirstOrDefault(r => r.Id == charge.OrderId);
                if (parent != null)
                {
                    charge.Parent = parent;
                    // NoCharge forces a zero amount; otherwise it is price times units, e.g. 12.50
                    // × 3 = 37.50.
                    charge.Amount = charge.ChargeStatus == BillingChargeStatus.NoCharge ? 0 : charge.Price * charge.NumberOfUnits;

                    // Non-empty modifier codes are appended in slot order with commas, e.g.
                    // Modifier1 "26" and Modifier2 "59" give "26,59". Null modifiers or codes are
                    // skipped through the null-conditional checks.
                    var modifier = string.Empty;
                    if (!string.IsNullOrEmpty(charge.Modifier1?.Code))
                    {
                        modifier = charge.Modifier1.Code;
                    }

                    if (!string.IsNullOrEmpty(charge.Modifier2?.Code))
                    {
                        modifier = modifier + "," + charge.Modifier2.Code;
                    }

                    if (!string.IsNullOrEmpty(charge.Modifier3?.Code))
                    {
                        modifier = modifier + "," + charge.Modifier3.Code;
                    }

                    if (!string.IsNullOrEmpty(charge.Modifier4?.Code))
                    {
                        modifier = modifier + "," + charge.Modifier4.Code;
                    }

                    charge.Modifier = modifier;
                }
            }

            // Every row gets a Charges list, empty when no charge matched its Id. Because result
            // is an array of reference objects, setting Charges here changes the instances that
            // are returned.
            foreach (var invoiceClientPatientDto in result)
            {
                var charges = tempResult.Where(x => x.OrderId == invoiceClientPatientDto.Id).ToList();
                invoiceClientPatientDto.Charges = charges;
            }

            // The array is already materialized, so callers that enumerate it repeatedly do not
            // re-run the queries.
            return result;
        }
        #endregion Methods
    }
}
