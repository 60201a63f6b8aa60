/*
 * Finds orders whose insurance payments left billed charges, marks them as patient responsibility,
 * and builds invoice DTOs with charge lines for them. GetOrderPatientResponsability returns order
 * Ids, and UpdateOrderPatientResponsability can flag those orders and commit them in one bulk
 * save. GetInvoiceByOrder reads insurance invoices that have a payment, fills each order's charges
 * through GetChargesByInvoice, and then overlays payment sums and child charges. GetInvoiceByID
 * reads patient invoices and fills their charges through GetInvoiceCharges, which unions the seven
 * per-type query helpers and overlays the values stored on the invoice lines.
 * GetPatientResponsabilityInvoiceByOrder reads the same order fields from a flat view instead.
 * Every query and the commit go through the _context inherited from the base DAO.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Z.EntityFramework.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    /// <summary>
    /// The base type is bound to BillingInvoicePatient, yet every method here reaches its entities
    /// through _context.GetRepository, including BillingInvoicePatient in GetInvoiceByID. The class
    /// declares no fields of its own, so the only state its methods share is that inherited
    /// _context.
    /// </summary>
    public class DAOInvoicePatientResponsability : DAO<BillingInvoicePatient>, IDAOPatientResponsability
    {
        /// <summary>
        /// Passes the connection string and SqlConfiguration straight to the base DAO and does no
        /// work of its own.
        /// </summary>
        public DAOInvoicePatientResponsability(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {

        }

        /// <summary>
        /// Takes an existing EfUnitOfWork in place of a connection string and configuration and
        /// hands it to the base.
        /// </summary>
        public DAOInvoicePatientResponsability(EfUnitOfWork context): base(context) { }

        /// <summary>
        /// Marks the given orders as patient responsibility and saves them in one bulk commit. Ids
        /// with no matching order are skipped. An empty list still calls the commit.
        /// </summary>
        public void UpdateOrderPatientResponsability(IEnumerable<int> orderIds)
        {
            // Loads the orders as entities rather than as a projection, because the loop below
            // changes them and passes them back to the context.
            var orders = _context.GetRepository<Order>().GetById(orderIds, false);
            foreach (var order in orders)
            {
                // The flag is only ever set to true here, and nothing in this class clears it, so
                // a repeated call with the same Ids leaves the flag as it was.
                order.PatientResponsability = true;
                // Each changed order is passed to _context.Update inside the loop, while the save
                // happens only once, after the loop.
                _context.Update(order);
            }

            // BulkCommit runs once per call, after every order has been changed, so a long Id list
            // costs a single commit rather than one per order.
            _context.BulkCommit();
        }

        /// <summary>
        /// Returns the Ids of orders whose insurance payments left billed charges. Each step's Id
        /// list is materialized and then used in a Contains filter in the next query.
        /// </summary>
        public IEnumerable<int> GetOrderPatientResponsability()
        {
            // Step 1 collects the Ids of payment transactions that are children of any invoice,
            // across all invoices.
            var prPayments = _context.GetRepository<BillingInvoice>().GetAll().SelectMany(t => t.Children).Where(t => t.TransactionType == BillingTransactionType.BillingPayment).Select(x => x.Id).ToList();
            // Step 2 keeps the payments that have at least one charge line whose charge still has
            // a Billed child charge. These are payments that left billed charges behind.
            var prPaymentChargesPaymentIds = _context.GetRepository<BillingPaymentCharges>().GetAll().Where(p => prPayments.Contains(p.BillingPayment.Id) && p.BillingInvoiceData.Charge.Children.Any(c => c.Status == BillingChargeStatus.Billed)).Select(x => x.BillingPaymentId).ToList();
            // Step 3 returns the orders of every invoice that holds one of those payments. The
            // same order can appear more than once when several invoices qualify.
            var ordersIds = _context.GetRepository<BillingInvoice>().GetAll().Where(t => t.Children.Any(c => prPaymentChargesPaymentIds.Contains(c.Id))).SelectMany(t => t.Orders).Select(t => t.Id).ToArray();
           
            // When no invoice has a payment child, step 1 yields an empty list, steps 2 and 3 then
            // match nothing, and the result is an empty array. The ToList and ToArray calls make
            // the three steps three separate round trips.
            return ordersIds;
        }

        /// <summary>
        /// Builds one DTO per (insurance invoice, order) pair for the given orders, covering only
        /// insurance invoices that already have a payment. An order on two such invoices yields two
        /// DTOs.
        /// </summary>
        public IEnumerable<InvoiceClientPatientDTO> GetInvoiceByOrder(IEnumerable<int> ordersIds)
        {
            // fee is not materialized here. It is enumerated once for result and again for
            // invoices, so the filter runs twice. The Contains on ordersIds selects invoices
            // holding any of the given orders, and the Any on Children keeps only those that have
            // a BillingPayment child. An empty ordersIds matches no invoice, so the method returns
            // an empty array.
            var fee = _context.GetRepository<BillingInvoiceInsurance>().GetAll().Where(t => t.Orders.Any(o => ordersIds.Contains(o.Id)) && t.Children.Any(o => o.TransactionType == BillingTransactionType.BillingPayment));
            // Materializes each invoice's charge Ids once, so the loop below can pick them without
            // querying again.
            var result = fee.Select(t => new
            {
                t.Id,
                charges = t.InvoiceData.Select(c => c.ChargeId)
            }).ToArray();

            // Maps each parent charge Id to its child charge on the same orders. ToDictionary
            // throws if two child charges share one ParentChargeId, so each parent must have at
            // most one child within these orders. Charges without a parent are left out, because a
            // null key would also throw.
            var chargesDictionary = _context.GetRepository<Charge>()
                .GetAll()
                .Where(x => ordersIds.Contains(x.OrderId) && x.ParentChargeId.HasValue)
                .ToDictionary(x => x.ParentChargeId, x => new Tuple<int, BillingChargeStatus>(x.Id, x.Status));

            // Projects the data in SQL first and builds the DTOs in memory, because the DTO step
            // uses ToLocalTime, string.Join and the ?. operator, none of which translate to SQL.
            var invoices = fee.SelectMany(t => t.Orders, (t, o) => new
            {
                InvoiceId = t.Id,
                o.Id,
                OrderId = o.Id,
                o.BillingStatus,
                o.CodeValue,
                o.BillingInfoType,
                PatientCode = o.Patient.Code,
                o.PatientLastName,
                o.PatientFirstName,
                o.Patient.BirthDate,
                o.PatientClient,
                o.PatientRoom,
                o.OrderDate,
                o.CollectionDate,
                o.PatientAddress,
                o.PatientCity,
                o.PatientState,
                o.PatientZipCode,
                o.Active,
                IsRequisition = false,
                o.Tests,
                PatientID = o.PatientId,
                o.Physicians,
                OrderStatus = o.Status,
                ClientId = o.PatientClientId,
                JobStatus = o.OrderStatusJob,
                Cases = o.Cases.Where(x => x.HoldBilling).Select(c => c.Code),
                ClientAddress = o.PatientClient.Address,
                ClientCityName = o.PatientClient.ZipCode.City.Name,
                ClientState = o.PatientClient.ZipCode.City.State.USPCode,
                ClientZipCode = o.PatientClient.ZipCodeExtra != "" ? o.PatientClient.ZipCode.Code + "-" + o.PatientClient.ZipCodeExtra : o.PatientClient.ZipCode.Code,
                ClientPhone = o.PatientClient.Phone,
                ClientFax = o.PatientClient.Fax,
                ClientEmail = o.PatientClient.Email,
                o.BillingSystemStatus,
                o.PatientResponsability
            }).ToArray().Select(t => new InvoiceClientPatientDTO()
            {
                InvoiceId = t.InvoiceId,
                Id = t.Id,
                Code = t.CodeValue,
                PatientCode = t.PatientCode,
                PatientLastName = t.PatientLastName,
                PatientFirstName = t.PatientFirstName,
                PatientClient = (t.PatientClient != null) ? t.PatientClient.Name : "",
                Address = t.PatientAddress,
                City = t.PatientCity?.Name,
                State = t.PatientState?.Name,
                ZipCode = t.PatientZipCode?.Code,
                PatientRoom = (t.PatientRoom?.Unit != null) ? t.PatientRoom.Unit.Code : "",
                OrderDate = t.OrderDate.ToLocalTime().ToShortDateString(),
                Active = t.Active,
                IsRequisition = false,
                Tests = string.Join("; ", t.Tests.Select(m => !string.IsNullOrEmpty(m.Test.ShortName) ? m.Test.ShortName : m.Test.Name)),
                PatientID = t.PatientID,
                Physicians = string.Join("; ", t.Physicians.Select(x => x.ToString())),
                ClientId = t.ClientId,
                JobStatus = t.JobStatus.ToString().ToUpperInvariant(),
                BillingMode = t.BillingSystemStatus,
                PatientResponsability = t.PatientResponsability,
                CasesWithHoldBilling = t.Cases.Any() ? string.Join("; ", t.Cases) : string.Empty,
                ClientAddress = t.ClientAddress,
                ClientCityName = t.ClientCityName,
                ClientState = t.ClientState,
                ClientZipCode = t.ClientZipCode,
                ClientPhone = t.ClientPhone,
                ClientFax = t.ClientFax,
                ClientEmail = t.ClientEmail,
                OrderBillingStatus = t.BillingStatus,
                BillingInfoType = t.BillingInfoType,
                PatientDoB = t.BirthDate,
                OrderCollectionDate = t.CollectionDate,
                Status = t.OrderStatus
            }).ToArray();

            // Each DTO is one (invoice, order) pair. The loop calls GetChargesByInvoice for every
            // DTO, and that method runs its union query and its payment-sum query each time. For
            // 10 DTOs that is 20 round trips.
            foreach (var item in invoices)
            {
                // result holds one row per invoice, so this picks that invoice's charge Ids by a
                // scan in memory, with no new query.
                var charges = result.Where(t => t.Id == item.InvoiceId).SelectMany(t => t.charges);
                // The charge Ids belong to the whole invoice, and GetChargesByInvoice does not
                // filter them by order. So when an invoice covers orders A and B, both DTOs get
                // the charges of A and of B. Each DTO still gets its own charge objects, because
                // each call projects new ones.
                item.Charges = GetChargesByInvoice(item, charges);

                // This swap runs after GetChargesByInvoice has already set prices and statuses, so
                // for a swapped charge it overrides the Billed status that method forced on paid
                // charges.
                foreach (var charge in item.Charges)
                {
                    // chargeId is the charge's own Id from the projection, used here as a parent
                    // key. The int is widened to int? to match the dictionary's nullable key type.
                    var chargeId = charge.Id;
                    if (chargesDictionary.ContainsKey(chargeId))
                    {
                        // Replace the DTO's Id with the Id of the charge whose ParentChargeId
                        // points at it, and take that child's status. Ids with no child keep their
                        // own Id and the status computed earlier.
                        charge.Id = chargesDictionary[chargeId].Item1;
                        // Only Id and ChargeStatus move to the child, while Price, Deductible,
                        // CoPay, CoIns and Amount stay as they were computed for the parent. For
                        // example, parent 100 with payment lines summing to 35.50 and child 250
                        // with status Voided ends as Id 250, status Voided, with Price and Amount
                        // still 35.50.
                        charge.ChargeStatus = chargesDictionary[chargeId].Item2;
                    }
                }
            }

            // Returned as an array in which each DTO's Charges list is already filled and every
            // charge's Parent points back at its DTO.
            return invoices;
        }

        /// <summary>
        /// Builds one DTO per (patient invoice, order) pair for the given invoice Ids. Navigation
        /// properties such as Patient and PatientClient are read in memory, so they must be loaded
        /// or lazily loadable.
        /// </summary>
        public IEnumerable<InvoiceClientPatientDTO> GetInvoiceByID(IEnumerable<int> InvoiceIds)
        {
            // fee is enumerated twice: once by the SelectMany below, and again by SingleOrDefault
            // for each DTO in the loop. An invoice with no orders produces no DTO, since the pairs
            // come from its Orders.
            var fee = _context.GetRepository<BillingInvoicePatient>().GetById(InvoiceIds, false);

            // Paired with each order, the whole invoice entity is kept, so its InvoiceData can be
            // read later without running the query again.
            var invoices = fee.SelectMany(t => t.Orders, (invoice, order) => new
            {
                invoice,
                order
            }).ToArray().Select(t => new InvoiceClientPatientDTO()
            {
                InvoiceId = t.invoice.Id,
                Id = t.order.Id,
                Code = t.order.CodeValue,
                PatientCode = t.order.Patient.Code,
                PatientLastName = t.order.PatientLastName,
                PatientFirstName = t.order.PatientFirstName,
                PatientClient = t.order.PatientClient?.Name,
                Address = t.order.PatientAddress,
                City = t.order.PatientCityId.HasValue ? t.order.PatientCity.Name : string.Empty,
                State = t.order.PatientStateId.HasValue ? t.order.PatientState.Name : string.Empty,
                ZipCode = t.order.PatientZipCodeId.HasValue ? t.order.PatientZipCode.Code : string.Empty,
                BillingMode = t.order.BillingSystemStatus,
                PatientRoom = t.order.PatientRoomId.HasValue ? (t.order.PatientRoom.Unit != null ? t.order.PatientRoom.Unit.Code : string.Empty) : string.Empty,
                OrderDate = t.order.OrderDate.ToString("g"),
                Active = t.order.Active,
                IsRequisition = false,
                Tests = string.Join("; ", t.order.Tests.Select(m => !string.IsNullOrEmpty(m.Test.ShortName) ? m.Test.ShortName : m.Test.Name)),
                PatientID = t.order.PatientId,
                Physicians = (t.order.Physicians != null && t.order.Physicians.Any()) ? string.Join("; ", t.order.Physicians.Select(x => x.ToString())) : string.Empty,
                ClientId = t.order.PatientClientId,
                JobStatus = t.order.OrderStatusJob.ToString().ToUpper(),
                OrderBillingStatus = t.order.BillingStatus,
                BillingInfoType = t.order.BillingInfoType,
                PatientDoB = t.order.Patient.BirthDate,
                OrderCollectionDate = t.order.CollectionDate,
                Status = t.order.Status
            }).ToArray();

            // Each (invoice, order) DTO is filled on its own. An invoice with three orders
            // therefore has its invoice lines read and its charge query built three times, and
            // each of the three DTOs holds every charge on the invoice, not only those of its own
            // order.
            foreach (var result in invoices)
            {
                // SingleOrDefault throws if fee holds two invoices with the same Id. When the
                // invoice is missing, data is null, and GetInvoiceCharges then throws on
                // data.Select.
                var data = fee.SingleOrDefault(t => t.Id == result.InvoiceId)?.InvoiceData.ToList();
                // GetInvoiceCharges copies units, price and split amounts from these invoice lines
                // onto the charges it reads, so the values stored on the invoice win over those on
                // the charge rows.
                result.Charges = GetInvoiceCharges(result, data);
            }
            // OrderDate here is the stored value formatted with ToString("g"). It includes the
            // time and is not passed through ToLocalTime, unlike in GetInvoiceByOrder.
            return invoices;
        }

        /// <summary>
        /// Reads the charges with the given Ids from the seven charge tables, tags each one with
        /// its ChargeType, links it to the invoice DTO and builds its modifier text. For charges
        /// that have payment lines, it also replaces the price with the patient's share. Unlike the
        /// helpers that GetInvoiceCharges uses, it keeps charges whose BillMode is NoCharge and
        /// sets no ParentId or TestId. Each Union branch sets its own ChargeType, so Union can only
        /// merge rows that come from the same branch. An empty chargeIds yields an empty list.
        /// </summary>
        private IList<ChargeClientPatientDTO> GetChargesByInvoice(InvoiceClientPatientDTO invoice, IEnumerable<int> chargeIds)
        {
            // Each charge type lives in its own repository, so each type is queried by the same Id
            // list and the results are combined into one list. Union removes duplicates, so two
            // identical projected rows appear only once.
            var charges = _context.GetRepository<TestCharge>()
                      .GetAll()
                      .Where(t => chargeIds.Contains(t.Id))
                      .Select(t => new ChargeClientPatientDTO()
                      {
                          OrderId = t.OrderId,
                          ChargeType = BillingCharge.Service,
                          Id = t.Id,
                          ChargeId = t.TestId,
                          Charge = t.Test.ShortName,
                          Description = t.Test.Name,
                          CptCodeId = t.CptCode.Id,
                          CptCode = t.CptCode.Code,
                          Price = t.Price,
                          NumberOfUnits = t.Units,
                          ChargeStatus = t.Status
                      })
                      .Union(_context.GetRepository<ProcedureCharge>()
                          .GetAll()
                          .Where(t => chargeIds.Contains(t.Id))
                          .Select(t => new ChargeClientPatientDTO()
                          {
                              OrderId = t.OrderId,
                              ChargeType = BillingCharge.Procedure,
                              Id = t.Id,
                              ChargeId = t.ProcedureId,
                              Charge = t.Procedure.Name,
                              Description = t.Procedure.Name,
                              CptCodeId = t.CptCode.Id,
                              CptCode = t.CptCode.Code,
                              Price = t.Price,
                              NumberOfUnits = t.Units,
                              ChargeStatus = t.Status
                          }))
                      .Union(_context.GetRepository<AdditionalFeeCharge>()
                          .GetAll()
                          .Where(t => chargeIds.Contains(t.Id))
                          .Select(t => new ChargeClientPatientDTO()
                          {
                              OrderId = t.OrderId,
                              ChargeType = BillingCharge.AdditionalFee,
                              Id = t.Id,
                              ChargeId = t.AdditionalFeeId,
                              Charge = t.AdditionalFee.Name,
                              Description = t.AdditionalFee.Description,
                              CptCodeId = t.CptCode.Id,
                              CptCode = t.CptCode.Code,
                              Price = t.Price,
                              NumberOfUnits = t.Units,
                              ChargeStatus = t.Status
                          }))
                      .Union(_context.GetRepository<TravelFeeCharge>()
                          .GetAll()
                          .Where(t => chargeIds.Contains(t.Id))
                          .Select(t => new ChargeClientPatientDTO()
                          {
                              OrderId = t.OrderId,
                              ChargeType = BillingCharge.TravelFee,
                              Id = t.Id,
                              ChargeId = t.TravelFeeId,
                              Charge = t.TravelFee.Code,
                              Description = t.TravelFee.Description,
                              CptCodeId = t.CptCode.Id,
                              CptCode = t.CptCode.Code,
                              Price = t.Price,
                              NumberOfUnits = t.Units,
                              ChargeStatus = t.Status
                          }))
                      .Union(_context.GetRepository<BillingRuleCharge>()
                          .GetAll()
                          .Where(t => chargeIds.Contains(t.Id))
                          .Select(t => new ChargeClientPatientDTO()
                          {
                              OrderId = t.OrderId,
                              ChargeType = BillingCharge.BillingRule,
                              Id = t.Id,
                              ChargeId = t.BillingRuleId,
                              Charge = t.BillingRule.Name,
                              Description = t.BillingRule.Name,
                              CptCodeId = t.CptCode.Id,
                              CptCode = t.CptCode.Code,
                              Price = t.Price,
                              NumberOfUnits = t.Units,
                              ChargeStatus = t.Status
                          }))
                      .Union(_context.GetRepository<OrganismCharge>()
                          .GetAll()
                          .Where(t => chargeIds.Contains(t.Id))
                          .Select(t => new ChargeClientPatientDTO()
                          {
                              OrderId = t.OrderId,
                              ChargeType = BillingCharge.Organism,
                              Id = t.Id,
                              ChargeId = t.OrganismId,
                              Charge = t.Organism.Name,
                              Description = t.Organism.Name,
                              CptCodeId = t.CptCode.Id,
                              CptCode = t.CptCode.Code,
                              Price = t.Price,
                              NumberOfUnits = t.Units,
                              ChargeStatus = t.Status
                          }))
                      .Union(_context.GetRepository<SensitivityCharge>()
                          .GetAll()
                          .Where(t => chargeIds.Contains(t.Id))
                          .Select(t => new ChargeClientPatientDTO()
                          {
                              OrderId = t.OrderId,
                              ChargeType = BillingCharge.Sensitivity,
                              Id = t.Id,
                              ChargeId = t.SensitivityId,
                              Charge = t.Sensitivity.Name,
                              Description = t.Sensitivity.Name,
                              CptCodeId = t.CptCode.Id,
                              CptCode = t.CptCode.Code,
                              Price = t.Price,
                              NumberOfUnits = t.Units,
                              ChargeStatus = t.Status
                          })).ToList();

            // Sums the deductible, copay and coinsurance of every payment line per charge. The sum
            // covers all payment lines in the table, not only those for this invoice. The query
            // runs once for every invoice DTO that GetInvoiceByOrder processes.
            var deductible = _context.GetRepository<BillingPaymentCharges>()
                  .GetAll().Include(t => t.BillingInvoiceData).GroupBy(t => t.BillingInvoiceData.ChargeId)
                  .Select(t => new { Id = t.Key, Deductible = t.Sum(o => o.Deductible), CoPay = t.Sum(o => o.CoPay), CoIns = t.Sum(o => o.CoIns) }).ToArray();

            // For each charge read above, the loop sets the back link, the modifier text and,
            // where payments exist, the patient amounts. It runs no query, since deductible is
            // already in memory.
            foreach (var item in charges)
            {
                // Parent points back at the invoice DTO whose Charges list receives this result,
                // so each charge can reach its invoice and order fields.
                item.Parent = invoice;
                
                // The modifiers are joined with ", " after ToString. Modifier1 starts the list, so
                // when it is null and Modifier2 is set, the text begins with ", ".
                var items = item.Modifier1?.ToString();

                // Interpolating a null gives "", so null and empty modifiers are both skipped.
                // With Modifier1 "A", Modifier2 null and Modifier3 "C", the text is "A, C".
                if (!string.IsNullOrEmpty($"{item.Modifier2}"))
                    items += $", {item.Modifier2}";

                if (!string.IsNullOrEmpty($"{item.Modifier3}"))
                    items += $", {item.Modifier3}";

                if (!string.IsNullOrEmpty($"{item.Modifier4}"))
                    items += $", {item.Modifier4}";

                // If all four modifiers are null, items stays null, so Modifier is null here.
                // GetInvoiceCharges gives an empty string in the same case.
                item.Modifier = items;

                // Charges with no payment line keep their billed price and status, and Amount is
                // never set for them here.
                var charge_deductible = deductible.FirstOrDefault(t => t.Id == item.Id);
                // FirstOrDefault scans the whole deductible array for each charge, so the work
                // grows with the number of charges times the number of charges that have payment
                // lines anywhere.
                if (charge_deductible != null)
                {
                    // These are sums over every payment line of the charge. A charge paid in two
                    // payments with deductibles 15 and 5 shows a Deductible of 20.
                    item.Deductible = charge_deductible.Deductible;
                    item.CoPay = charge_deductible.CoPay;
                    item.CoIns = charge_deductible.CoIns;
                    // For a paid charge, the price shown to the patient is what remains their
                    // responsibility, not the billed price. For example, deductible 20 + copay 10
                    // + coinsurance 5.50 gives a price and amount of 35.50. The status is then
                    // forced to Billed.
                    item.Price = charge_deductible.Deductible + charge_deductible.CoPay + charge_deductible.CoIns;
                    // Amount follows Price here with no Voided check, unlike in GetInvoiceCharges.
                    // The next line then sets the status to Billed.
                    item.Amount = item.Price;
                    item.ChargeStatus = BillingChargeStatus.Billed;
                }
            }

            // Returns the List built by the union query, with every element already changed in
            // place by the loop.
            return charges;
        }

        /// <summary>
        /// Combines the invoice's charges of every type and overlays the units, price and split
        /// amounts stored on the invoice lines. Voided charges show an amount of 0.
        /// </summary>
        private IList<ChargeClientPatientDTO> GetInvoiceCharges(InvoiceClientPatientDTO invoice, List<BillingInvoiceData> data)
        {
            var charges = new List<ChargeClientPatientDTO>();

            // Every helper below runs data.Select, so a null list throws here before the null
            // check in the loop is ever reached.
            charges =
                GetInvoiceTestCharges(data)
                      .Union(GetInvoiceProcedureCharges(data))
                      .Union(GetInvoiceAdditionalFeeCharges(data))
                      .Union(GetInvoiceTravelFeeCharges(data))
                      .Union(GetInvoiceBillingRuleCharges(data))
                      .Union(GetInvoiceOrganismCharges(data))
                      .Union(GetInvoiceSensitivityCharges(data))
                      .ToList();


            // Each charge is completed in one pass: the invoice line's values are copied in first,
            // and then Amount and the modifier text are derived from them.
            foreach (var charge in charges)
            {
                if (data != null && data.Any())
                {
                    // Every charge came from Ids in data, so Find is expected to match. If it
                    // returned null, the next line would throw.
                    var single = data.Find(f => f.ChargeId == charge.Id);
                    // InvoiceDataId records which BillingInvoiceData row the values below were
                    // copied from.
                    charge.InvoiceDataId = single.Id;
                    charge.NumberOfUnits = single.Units;
                    // The invoice line's price replaces the price read from the charge table. For
                    // example, a charge row priced 50 on an invoice line priced 40 shows Price 40
                    // and, unless voided, Amount 40. NumberOfUnits likewise comes from the line.
                    charge.Price = single.Price;
                    charge.Deductible = single.Deductible;
                    charge.CoPay = single.CoPay;
                    // Deductible, CoPay and CoIns here are the amounts stored on this one invoice
                    // line, not sums over payment lines as in GetChargesByInvoice.
                    charge.CoIns = single.CoIns;
                }
                // Parent links each charge to the DTO that the caller assigns this list to.
                charge.Parent = invoice;
                // A voided charge stays on the invoice but adds nothing to its total.
                charge.Amount = (charge.ChargeStatus != BillingChargeStatus.Voided) ? charge.Price : 0;

                // items starts empty, so a charge with no modifier codes gets an empty string, not
                // null.
                var items = string.Empty;

                // Modifier codes are joined with "," and no space, unlike GetChargesByInvoice,
                // which uses ", ". Empty codes are skipped. If Modifier1 is empty, the text begins
                // with ",".
                if (!string.IsNullOrEmpty($"{charge.Modifier1?.Code}"))
                    items = $"{charge.Modifier1.Code}";

                // A null modifier and an empty code both interpolate to "" and are skipped. Codes
                // "A", none and "C" give "A,C".
                if (!string.IsNullOrEmpty($"{charge.Modifier2?.Code}"))
                    items += $",{charge.Modifier2.Code}";

                if (!string.IsNullOrEmpty($"{charge.Modifier3?.Code}"))
                    items += $",{charge.Modifier3.Code}";

                if (!string.IsNullOrEmpty($"{charge.Modifier4?.Code}"))
                    items += $",{charge.Modifier4.Code}";

                // Modifier holds only the joined codes. The full ItemDTO for each slot stays on
                // Modifier1 to Modifier4, with its Id and Name.
                charge.Modifier = items;
            }

            // The list is new on each call, and GetInvoiceByID stores it on the DTO as Charges.
            return charges;
        }

        /// <summary>
        /// Each Get*Charges helper below filters out charges with BillMode NoCharge and leaves the
        /// query open, so the Union in GetInvoiceCharges can run as one SQL statement. ParentId
        /// links a charge to its parent: the test for procedures and organisms, the organism for
        /// sensitivities, and 0 for a top-level charge.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceTestCharges(List<BillingInvoiceData> data)
        {
            // ids is copied into a List so that the Contains below becomes an IN filter over plain
            // values. An empty data gives an empty list, and the query then matches no charge.
            // Every helper builds its own copy in the same way.
            var ids = data.Select(x => x.ChargeId).ToList();

            // Test charges are top-level, so ParentId and TestId are both 0. Each Modifier slot
            // becomes an ItemDTO only when the insurance modifier in that slot is set, and is null
            // otherwise. GetInvoiceCharges reads these slots with ?. when it joins the codes.
            return _context.GetRepository<TestCharge>()
                           .GetAll()
                           .Where(t => ids.Contains(t.Id) && t.BillMode != BillingChargeBillMode.NoCharge)
                           .Select(t => new ChargeClientPatientDTO()
                           {
                               OrderId = t.OrderId,
                               ChargeType = BillingCharge.Service,
                               Id = t.Id,
                               ChargeId = t.TestId,
                               Charge = t.Test.ShortName,
                               Description = t.Test.Name,
                               CptCodeId = t.CptCode.Id,
                               CptCode = t.CptCode.Code,
                               Price = t.Price,
                               NumberOfUnits = t.Units,
                               ChargeStatus = t.Status,
                               ParentId = 0,
                               TestId = 0,
                               Modifier1 = (t.ModifierForInsuranceCharge.Modifier1 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                               Modifier2 = (t.ModifierForInsuranceCharge.Modifier2 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                               Modifier3 = (t.ModifierForInsuranceCharge.Modifier3 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                               Modifier4 = (t.ModifierForInsuranceCharge.Modifier4 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null,
                           });

        }

        /// <summary>
        /// A procedure charge points at its test through both ParentId and TestId, and both take
        /// the charge's TestId.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceProcedureCharges(List<BillingInvoiceData> data)
        {
            var ids = data.Select(x => x.ChargeId).ToList();

            return _context.GetRepository<ProcedureCharge>()
                           .GetAll()
                           .Where(t => ids.Contains(t.Id) && t.BillMode != BillingChargeBillMode.NoCharge)
                           .Select(t => new ChargeClientPatientDTO()
                           {
                               OrderId = t.OrderId,
                               ChargeType = BillingCharge.Procedure,
                               Id = t.Id,
                               ChargeId = t.ProcedureId,
                               Charge = t.Procedure.Name,
                               Description = t.Procedure.Name,
                               CptCodeId = t.CptCode.Id,
                               CptCode = t.CptCode.Code,
                               Price = t.Price,
                               NumberOfUnits = t.Units,
                               ChargeStatus = t.Status,
                               ParentId = t.TestId,
                               TestId = t.TestId,
                               Modifier1 = (t.ModifierForInsuranceCharge.Modifier1 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                               Modifier2 = (t.ModifierForInsuranceCharge.Modifier2 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                               Modifier3 = (t.ModifierForInsuranceCharge.Modifier3 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                               Modifier4 = (t.ModifierForInsuranceCharge.Modifier4 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null,
                           });
        }

        /// <summary>
        /// Additional fees are top-level, with ParentId and TestId set to 0. Charge shows the fee's
        /// Name, and Description shows the fee's Description.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceAdditionalFeeCharges(List<BillingInvoiceData> data)
        {
            var ids = data.Select(x => x.ChargeId).ToList();

            return _context.GetRepository<AdditionalFeeCharge>()
                           .GetAll()
                           .Where(t => ids.Contains(t.Id) && t.BillMode != BillingChargeBillMode.NoCharge)
                           .Select(t => new ChargeClientPatientDTO()
                           {
                               OrderId = t.OrderId,
                               ChargeType = BillingCharge.AdditionalFee,
                               Id = t.Id,
                               ChargeId = t.AdditionalFeeId,
                               Charge = t.AdditionalFee.Name,
                               Description = t.AdditionalFee.Description,
                               CptCodeId = t.CptCode.Id,
                               CptCode = t.CptCode.Code,
                               Price = t.Price,
                               NumberOfUnits = t.Units,
                               ChargeStatus = t.Status,
                               ParentId = 0,
                               TestId = 0,
                               Modifier1 = (t.ModifierForInsuranceCharge.Modifier1 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                               Modifier2 = (t.ModifierForInsuranceCharge.Modifier2 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                               Modifier3 = (t.ModifierForInsuranceCharge.Modifier3 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                               Modifier4 = (t.ModifierForInsuranceCharge.Modifier4 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null,
                           });
        }

        /// <summary>
        /// Travel fees are also top-level. Charge uses TravelFee.Name here, while
        /// GetChargesByInvoice uses TravelFee.Code for the same field, so the two invoice builders
        /// can show different text for the same travel fee.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceTravelFeeCharges(List<BillingInvoiceData> data)
        {
            var ids = data.Select(x => x.ChargeId).ToList();

            return _context.GetRepository<TravelFeeCharge>()
                           .GetAll()
                           .Where(t => ids.Contains(t.Id) && t.BillMode != BillingChargeBillMode.NoCharge)
                           .Select(t => new ChargeClientPatientDTO()
                           {
                               OrderId = t.OrderId,
                               ChargeType = BillingCharge.TravelFee,
                               Id = t.Id,
                               ChargeId = t.TravelFeeId,
                               Charge = t.TravelFee.Name,
                               Description = t.TravelFee.Description,
                               CptCodeId = t.CptCode.Id,
                               CptCode = t.CptCode.Code,
                               Price = t.Price,
                               NumberOfUnits = t.Units,
                               ChargeStatus = t.Status,
                               ParentId = 0,
                               TestId = 0,
                               Modifier1 = (t.ModifierForInsuranceCharge.Modifier1 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                               Modifier2 = (t.ModifierForInsuranceCharge.Modifier2 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                               Modifier3 = (t.ModifierForInsuranceCharge.Modifier3 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                               Modifier4 = (t.ModifierForInsuranceCharge.Modifier4 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null,
                           });
        }

        /// <summary>
        /// Billing-rule charges are top-level and show the rule's Name in both Charge and
        /// Description, so the two fields always match for this type.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceBillingRuleCharges(List<BillingInvoiceData> data)
        {
            var ids = data.Select(x => x.ChargeId).ToList();

            return _context.GetRepository<BillingRuleCharge>()
                           .GetAll()
                           .Where(t => ids.Contains(t.Id) && t.BillMode != BillingChargeBillMode.NoCharge)
                           .Select(t => new ChargeClientPatientDTO()
                           {
                               OrderId = t.OrderId,
                               ChargeType = BillingCharge.BillingRule,
                               Id = t.Id,
                               ChargeId = t.BillingRuleId,
                               Charge = t.BillingRule.Name,
                               Description = t.BillingRule.Name,
                               CptCodeId = t.CptCode.Id,
                               CptCode = t.CptCode.Code,
                               Price = t.Price,
                               NumberOfUnits = t.Units,
                               ChargeStatus = t.Status,
                               ParentId = 0,
                               TestId = 0,
                               Modifier1 = (t.ModifierForInsuranceCharge.Modifier1 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                               Modifier2 = (t.ModifierForInsuranceCharge.Modifier2 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                               Modifier3 = (t.ModifierForInsuranceCharge.Modifier3 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                               Modifier4 = (t.ModifierForInsuranceCharge.Modifier4 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null,
                           });
        }

        /// <summary>
        /// Organism charges carry the TestId in both ParentId and TestId, as procedure charges do.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceOrganismCharges(List<BillingInvoiceData> data)
        {
            var ids = data.Select(x => x.ChargeId).ToList();

            return _context.GetRepository<OrganismCharge>()
                           .GetAll()
                           .Where(t => ids.Contains(t.Id) && t.BillMode != BillingChargeBillMode.NoCharge)
                           .Select(t => new ChargeClientPatientDTO()
                           {
                               OrderId = t.OrderId,
                               ChargeType = BillingCharge.Organism,
                               Id = t.Id,
                               ChargeId = t.OrganismId,
                               Charge = t.Organism.Name,
                               Description = t.Organism.Name,
                               CptCodeId = t.CptCode.Id,
                               CptCode = t.CptCode.Code,
                               Price = t.Price,
                               NumberOfUnits = t.Units,
                               ChargeStatus = t.Status,
                               ParentId = t.TestId,
                               TestId = t.TestId,
                               Modifier1 = (t.ModifierForInsuranceCharge.Modifier1 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                               Modifier2 = (t.ModifierForInsuranceCharge.Modifier2 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                               Modifier3 = (t.ModifierForInsuranceCharge.Modifier3 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                               Modifier4 = (t.ModifierForInsuranceCharge.Modifier4 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null,
                           });
        }

        /// <summary>
        /// Sensitivity charges are the only type whose ParentId and TestId differ: ParentId carries
        /// the OrganismId and TestId the TestId. For example, OrganismId 7 and TestId 3 give
        /// ParentId 7 and TestId 3.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceSensitivityCharges(List<BillingInvoiceData> data)
        {
            var ids = data.Select(x => x.ChargeId).ToList();

            return _context.GetRepository<SensitivityCharge>()
                           .GetAll()
                           .Where(t => ids.Contains(t.Id) && t.BillMode != BillingChargeBillMode.NoCharge)
                           .Select(t => new ChargeClientPatientDTO()
                           {
                               OrderId = t.OrderId,
                               ChargeType = BillingCharge.Sensitivity,
                               Id = t.Id,
                               ChargeId = t.SensitivityId,
                               Charge = t.Sensitivity.Name,
                               Description = t.Sensitivity.Name,
                               CptCodeId = t.CptCode.Id,
                               CptCode = t.CptCode.Code,
                               Price = t.Price,
                               NumberOfUnits = t.Units,
                               ChargeStatus = t.Status,
                               ParentId = t.OrganismId,
                               TestId = t.TestId,
                               Modifier1 = (t.ModifierForInsuranceCharge.Modifier1 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                               Modifier2 = (t.ModifierForInsuranceCharge.Modifier2 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                               Modifier3 = (t.ModifierForInsuranceCharge.Modifier3 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                               Modifier4 = (t.ModifierForInsuranceCharge.Modifier4 != null) ? new ItemDTO() { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null,
                           });
        }

        /// <summary>
        /// Reads active orders from the billing orders view, where names, tests and physicians are
        /// already flattened to text. Only the order-level fields are filled; charges and InvoiceId
        /// are left unset. Ids that are inactive or unknown are skipped.
        /// </summary>
        public IEnumerable<InvoiceClientPatientDTO> GetPatientResponsabilityInvoiceByOrder(IEnumerable<int> ordersIds)
        {
            // The view already holds flattened text columns, so the whole projection runs in SQL
            // and, unlike GetInvoiceByOrder, needs no in-memory step. The query does not run until
            // the ToList below.
            var result =
                _context
                    .GetRepository<vwBillingOrders>()
                    .GetActives()
                    .Where(t => ordersIds.Contains(t.Id))
                    .Select(t => new InvoiceClientPatientDTO()
                    {
                        Id = t.Id,
                        Code = t.OrderCode,
                        OrderId = t.Id,
                        PatientCode = t.PatientCode,
                        PatientLastName = t.PatientLastName,
                        PatientFirstName = t.PatientFirstName,
                        PatientDoB = t.PatientDoB,
                        PatientClient = t.Client,
                        ClientCode = t.ClientCode,
                        PatientPhone = t.PatientPhone,
                        BillingMode = t.BillingSystemStatus,
                        PatientRoom = t.Room,
                        Active = t.Active,
                        IsRequisition = false,
                        Tests = t.TestNames,
                        PatientID = t.PatientId,
                        Physicians = t.OrderingPhysicians,
                        ClientId = t.ClientId,
                        Address = t.PatientAddress,
                        City = t.PatientCity,
                        State = t.PatientState,
                        ZipCode = t.PatientZipCode,
                        ZipCodeExtra = t.PatientZipCodeExtra,
                        OrderJobStatus = t.OrderStatusJob,
                        OrderBillingStatus = t.OrderBillingStatus,
                        BillingInfoType = t.OrderBillTo,
                        OrderCollectionDate = t.OrderCollectionDate,
                        Status = t.OrderStatus,
                        PatientResponsability = t.PatientResponsability
                    });

            // ToList runs the single query. ZipCodeExtra is returned as its own field rather than
            // joined to ZipCode with "-", and OrderDate is left at its default.
            return result.ToList();
        }
    }
}
