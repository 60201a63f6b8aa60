/*
 * Reads and updates insurance invoices and the order data around them, all through the shared
 * _context repositories. AddTravelFeeCharge adds travel-fee charges only to the in-memory invoice
 * DTOs, while UpdateStatus and SetInvoiceEDIStatus change loaded invoice entities and write them
 * with one BulkCommit per call. The EDI methods split their ids or codes with Split, run one query
 * per chunk and join the results. The order-based readers return flat lists keyed by order id, and
 * GetBillingInformation makes a second query to attach RequiredInfo. Charge reads can first call
 * _daoCharge.CreateChargesBySp so that new charges are in place before GetCharges1 reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    /// <summary>
    /// DAO class for Invoice Insurance
    /// </summary>
    public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
    {
        /// <summary>
        /// Changes only the DTOs passed in; nothing is written to the context. Each invoice gets
        /// one charge per loaded travel fee, unless it already has a charge with that ChargeId.
        /// </summary>
        public void AddTravelFeeCharge(IEnumerable<InvoiceInsuranceDTO> invoices,
            IEnumerable<M2MBillingTravelFeeOrderDTO> travelFees)
        {
            // Each TravelFeeId should appear at most once in travelFees, because the Units lookup
            // below uses SingleOrDefault, which throws when two entries match.
            var travelFeesIds = travelFees.Select(t => t.TravelFeeId);
            // ToArray loads the fee entities once, so the per-invoice projection below does not
            // query the repository again.
            var travelFeesData = _context.GetRepository<BillingTravelFee>().GetById(travelFeesIds, false, 1000).ToArray();

            foreach (var invoice in invoices)
            {
                // The projection is deferred, so it is rebuilt for each invoice. A fee without a
                // CptCode gets Price 0, an empty Code and a null CptCodeId. Units come from the
                // matching travelFees entry.
                var fees = travelFeesData.Select(t => new
                { 
                    Name = t.Name,
                    Id = t.Id,
                    Price = t.CptCode?.Price ?? decimal.Zero,
                    Code = t.CptCode?.Code ?? string.Empty,
                    CptCodeId = t.CptCode?.Id,
                    Units = travelFees.SingleOrDefault(tr => tr.TravelFeeId == t.Id).BillingUnits
                });

                foreach (var fee in fees)
                {
                    // Dedupe rule: an existing charge on the invoice whose ChargeId equals the
                    // travel fee id blocks the add. For example, calling this twice with the same
                    // fees adds each charge only once.
                    if (!invoice.Charges.Any(t => t.ChargeId == fee.Id))
                    {
                        // New charges are flagged Adding and start ReadyToReview. Amount starts
                        // equal to the unit Price, and OrderId and Parent link the charge back to
                        // its invoice.
                        var charge = new ChargeInsuranceDTO()
                        {
                            Adding = true,
                            Price = fee.Price,
                            ChargeId = fee.Id,
                            ChargeType = BillingCharge.TravelFee,
                            NumberOfUnits = fee.Units,
                            Active = true,
                            Charge = fee.Name,
                            ChargeStatus = BillingChargeStatus.ReadyToReview,
                            CptCode = fee.Code,
                            CptCodeId = fee.CptCodeId,
                            OrderId = invoice.Id,
                            Parent = invoice,
                            Amount = fee.Price
                        };

                        invoice.Charges.Add(charge);
                    }
                }
            }
        }

        /// <summary>
        /// Ids that match no invoice are skipped. Every match gets the same status, and all of them
        /// are saved together.
        /// </summary>
        public void UpdateStatus(IEnumerable<int> invoiceIds, BillingInvoiceStatus status)
        {
            var invoices = _context.GetRepository<BillingInvoiceInsurance>().GetById(invoiceIds, false, 1000);

            foreach (var invoice in invoices)
            {
                invoice.Status = status;
                // Each entity is marked as updated before the single commit below, so the status
                // change is part of what BulkCommit writes.
                _context.Update(invoice);
            }

            // One BulkCommit after the loop writes all status changes together instead of one
            // commit per invoice.
            _context.BulkCommit();
        }

        /// <summary>
        /// Get all invoices ids by invoice statuses
        /// </summary>
        /// <param name="status">An array of BillingInvoiceStatus</param>
        /// <returns>An IEnumerable of id type int</returns>
        public IEnumerable<int> GetInvoicesIdsByStatus(BillingInvoiceStatus[] status)
        {
            // The array becomes an IN-style filter on Status. An empty array matches nothing and
            // returns no ids.
            return GetIds(t => status.Contains(t.Status));
        }

        /// <summary>
        /// Get the ids with the specified condition in the selector
        /// </summary>
        /// <param name="predicate">The selector of invoices based on a condition</param>
        /// <returns>An IEnumerable of id type int</returns>
        private IEnumerable<int> GetIds(
            System.Linq.Expressions.Expression<Func<BillingInvoiceInsurance, bool>> predicate)
        {
            // ToArray runs the query here, so callers get a materialized id list rather than a
            // deferred query tied to the context.
            return GetAll()
                .Where(predicate)
                .Select(t => t.Id)
                .ToArray();
        }

        /// <summary>
        /// Ids are loaded chunk by chunk through Split, but every chunk's changes wait for the one
        /// BulkCommit after the loop.
        /// </summary>
        public void SetInvoiceEDIStatus(IEnumerable<int> invoiceIds, BillingInvoiceEDIStatus status)
        {
            // SelectMany joins the invoices from every chunk into one sequence, so a single loop
            // sets the status on all of them.
            foreach (var invoice in invoiceIds.Split()
                         .SelectMany(chunkIds => _context.GetRepository<BillingInvoiceInsurance>().GetById(chunkIds, false, 1000)))
            {
                invoice.EDIStatus = status;
            }
            _context.BulkCommit();
        }

        /// <summary>
        /// Get the base information of invoices divide in chunks of 1000
        /// </summary>
        /// <param name="invoiceIds">A list of invoice ids</param>
        /// <returns>A collection of InvoiceBaseEdiDTO</returns>
        public List<InvoiceBaseEdiDTO> GetInvoiceBaseEdiDtoByInvoiceIds(IEnumerable<int> invoiceIds)
        {
            // Each chunk becomes its own no-tracking query and the results are concatenated. An id
            // with no invoice yields no row rather than an error. ISID/IRID are the interchange
            // sender and receiver ids of the bill type and of its clearing house.
            return invoiceIds.Split()
                .SelectMany(chunkIds => GetAll(true).Where(t => chunkIds.Contains(t.Id))
                    .Select(t => new InvoiceBaseEdiDTO
                    {
                        Id = t.Id,
                        InvoiceStatus = t.Status,
                        InvoiceCode = t.Code,
                        PayerId = t.PayerId,
                        BillTypeFormat = t.BillType.Format,
                        BillTypePoS = t.BillType.POS,
                        BillTypeISID = t.BillType.InterchangeSenderId,
                        BillTypeIRID = t.BillType.InterchangeReceiverId,
                        ClearingHouseId = t.BillType.ClearingHouseId,
                        ClearingHouseISID = t.BillType.ClearingHouse.InterchangeSenderId,
                        ClearingHouseIRID = t.BillType.ClearingHouse.InterchangeReceiverId,
                        ChargeIds = t.InvoiceData.Select(d => d.ChargeId)
                    }).ToList()).ToList();
        }

        /// <summary>
        /// Matches orders by their code, chunked like the id lookups, with the patient and client
        /// data an electronic claim needs. Dates are formatted after the query has run.
        /// </summary>
        public List<InvoiceExtraEdiDTO> GetInvoiceExtraEdiDtoByOrderCodes(IEnumerable<string> codes)
        {
            // Runs in two stages. The inner anonymous projection is executed in the database per
            // chunk of codes and materialized with ToList. The outer Select then runs in memory,
            // so ToShortDateString and the string joins happen there. PatientFullName is built as
            // last name, comma, first name, for example "Doe" and "Jane" give "Doe, Jane". Room
            // and bed are joined with a space, and a null part adds nothing, so a missing room
            // with bed "12" gives " 12". A null BirthDate gives a null PatientDOB. Id and OrderId
            // both hold the order id.
            return codes.Split()
                .SelectMany(orderCodes =>
                    _context.GetRepository<Order>().GetAll(true)
                        .Where(t => orderCodes.Contains(t.CodeValue))
                        .Select(t => new
                        {
                            t.Id,
                            t.CodeValue,
                            t.CollectionDate,
                            t.BillingPriorAuthorization,
                            t.PatientLastName,
                            t.PatientFirstName,
                            PatientCode = t.Patient.Code,
                            t.Patient.BirthDate,
                            t.OrderDate,
                            PatientPhone = t.Patient.Phone,
                            Room = t.PatientRoom.Name,
                            t.PatientBed,
                            Unit = t.PatientUnit.Name,
                            Client = t.PatientClient
                        }).ToList())
                .Select(t => new InvoiceExtraEdiDTO
                {
                    Id = t.Id,
                    OrderId = t.Id,
                    OrderCode = t.CodeValue,
                    OrderCollectionDate = t.CollectionDate,
                    OrderPriorAuth = t.BillingPriorAuthorization,
                    PatientFullName = t.PatientLastName + ", " + t.PatientFirstName,
                    PatientCode = t.PatientCode,
                    PatientDOB = t.BirthDate?.ToShortDateString(),
                    OrderDate = t.OrderDate.ToShortDateString(),
                    PatientPhone = t.PatientPhone,
                    PatientRoomAndBed = t.Room + " " + t.PatientBed,
                    PatientUnit = t.Unit,
                    ClientCode = t.Client.Code,
                    ClientName = t.Client.Name,
                    ClientAddress = t.Client.Address,
                    ClientPhone = t.Client.Phone,
                    ClientFax = t.Client.Fax,
                    ClientEmail = t.Client.Email
                }).ToList();
        }

        /// <summary>
        /// Get an IList of InvoiceInsuranceDTO with the orderIds
        /// </summary>
        /// <param name="orderIds">Specify the orders to get the insurance invoices</param>
        /// <returns>An IList of type InvoiceInsuranceDTO</returns>
        public IList<InvoiceInsuranceDTO> GetInvoicesDtoFromOrderView(IEnumerable<int> orderIds)
        {
            // One query over the billing orders view with no chunking, so every id goes into a
            // single Contains filter. The view row's id fills both Id and OrderId. IsRequisition
            // is always false, Employer is taken from the view's CollectedBy column, and
            // BillingMode from BillingSystemStatus.
            var invoices = _context.GetRepository<vwBillingOrders>().GetAll(false)
                .Where(t => orderIds.Contains(t.Id))
                .Select(t => new InvoiceInsuranceDTO
                {
                    Id = t.Id,
                    OrderId = t.Id,
                    BillingStatus = t.OrderBillingStatus,
                    Code = t.OrderCode,
                    BillingInfoType = t.OrderBillTo,
                    PatientLastName = t.PatientLastName,
                    PatientFirstName = t.PatientFirstName,
                    PatientDoB = t.PatientDoB,
                    PatientClient = t.Client,
                    PatientRoom = t.Room,
                    OrderDateCurrent = t.OrderDate,
                    CollectionDate = t.OrderCollectionDate,
                    Active = t.Active,
                    IsRequisition = false,
                    Tests = t.TestNames,
                    PatientID = t.PatientId,
                    Physicians = t.OrderingPhysicians,
                    OrderStatus = t.OrderStatus,
                    ClientId = t.ClientId,
                    JobStatus = t.OrderStatusJob,
                    PatientUnit = t.Unit,
                    PatientGender = t.PatientGender,
                    PatientPhone = t.PatientPhone,
                    InjuryDate = t.InjuryDate,
                    PatientCode = t.PatientCode,
                    ZipCodeExtra = t.PatientZipCodeExtra,
                    ZipCode = t.PatientZipCode,
                    BillingMode = t.BillingSystemStatus,
                    Employer = t.CollectedBy
                }).ToList();

            // Ids with no view row yield no entry, so the list can be shorter than orderIds.
            return invoices;
        }

        /// <summary>
        /// Get an IList of BasicBillingInfoDTO with the orderIds
        /// </summary>
        /// <param name="orderIds">Specify the orders to get the billing information</param>
        /// <returns>An IList of type BasicBillingInfoDTO</returns>
        public IList<BasicBillingInfoDTO> GetBillingInformation(IEnumerable<int> orderIds)
        {
            // Only active links at Position 0 are read, which gives at most one billing record per
            // link position 0 of each order. BillTo is always Institution. Payer is filled only
            // when PayerId is set, and requiredInfoId comes from the payer in that case and from
            // the bill type otherwise.
            List<BasicBillingInfoDTO> orderBillingInformation = _context.GetRepository<M2MOrderBillingInformation>()
                .GetActives()
                .Where(t => orderIds.Contains(t.OrderId))
                .Where(t => t.Position == 0)
                .Select(t => new BasicBillingInfoDTO
                {
                    OrderId = t.OrderId,
                    BillTo = BillingType.Institution,
                    BillType = new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO
                    {
                        Id = t.Billing.BillTypeId,
                        Name = t.Billing.BillType.Name
                    },
                    BillTypeFormat = t.Billing.BillType.Format,
                    BillTypePos = t.Billing.BillType.POS,
                    BillTypeTos = t.Billing.BillType.TOS,
                    Payer = t.Billing.PayerId != null ? new MIVITIX.Core.DataTransferObjects.Billing.ItemDTO
                    {
                        Id = t.Billing.Payer.Id,
                        Name = t.Billing.Payer.Name
                    } : null,
                    requiredInfoId = t.Billing.PayerId != null ? t.Billing.Payer.RequiredInfoId : t.Billing.BillType.RequiredInfoId,
                    PayerIsRequired = t.Billing.BillType.MultiplePayer,
                    InsurancedID = t.Billing.InsuranceId,
                    InsuranceGroup = t.Billing.InstanceGroupId,
                    InsuredGender = t.Billing.InsuredGender,
                    RelationshipToInsured = t.Billing.InsuredRelationship,
                    InsurancPlan = t.Billing.InsurancePlan,
                    BillTypeMultiPayer = t.Billing.BillType.MultiplePayer,
                    InsuranceAddress = t.Billing.InsuredAddress,
                    InsuranceCity = t.Billing.InsuredCity.Name,
                    InsuranceState = t.Billing.InsuredState.Name,
                    InsuranceZipCode = t.Billing.InsuredZipCode.Code,
                    InsuranceZipCodeExtra = t.Billing.InsuredZipCodeExtra
                }).ToList();

            // Collects the distinct non-null ids so all RequiredInfo rows come back in one query
            // instead of one per item. For example, items with ids 5, 5 and null give the array
            // [5].
            var requiredInfoIds = orderBillingInformation.Select(t => t.requiredInfoId).Distinct().Where(t => t.HasValue).ToArray();

            // ToList brings the RequiredInfo rows into memory, so the matching loop below runs
            // without further queries.
            var requiredInfo = _context.GetRepository<RequiredInfo>().GetAll(false)
                .Where(t => requiredInfoIds.Contains(t.Id)).ToList();

            foreach (var item in orderBillingInformation)
            {
                // Items without a matching row, including those with a null requiredInfoId, get a
                // new empty RequiredInfo, so requiredInfo is never null afterwards. In the
                // example, both items with id 5 share row 5, and the null item gets an empty
                // object.
                var reqInfo = requiredInfo.SingleOrDefault(t => t.Id == item.requiredInfoId) ?? new RequiredInfo();
                item.requiredInfo = reqInfo;
            }


            // The list holds the same objects built by the first query, now with requiredInfo
            // filled in.
            return orderBillingInformation;
        }


        /// <summary>
        /// Get an IList of OrderingPhysicianDTO with the orderIds
        /// </summary>
        /// <param name="orderIds">Specify the orders to get the ordering phisicians</param>
        /// <returns>An IList of type OrderingPhysicianDTO</returns>
        public IList<OrderingPhysicianDTO> GetOrderingPhysicianByOrderId(IEnumerable<int> orderIds)
        {
            // Produces one DTO per order and physician pair. Orders without physicians add
            // nothing, and a physician on two orders appears twice with different OrderId values.
            // Name is formatted as last name, comma, first name.
            var physicians = _context.GetRepository<Order>().GetAll(false)
                .Where(t => orderIds.Contains(t.Id))
                .SelectMany(o => o.Physicians.Select(p =>
                    new OrderingPhysicianDTO
                    {
                        OrderId = o.Id,
                        Id = p.Id,
                        Code = p.Code,
                        Name = p.LastName + ", " + p.FirstName
                    })).ToList();

            // The result is flat, so callers group by OrderId to see each order's physicians.
            return physicians;
        }

        /// <summary>
        /// Get an IList of CaseOrderDTO with the orderIds
        /// </summary>
        /// <param name="orderIds">Specify the orders to get the cases</param>
        /// <returns>An IList of type CaseOrderDTO</returns>
        public IList<CaseOrderDTO> GetCasesByOrderId(IEnumerable<int> orderIds)
        {
            // Only cases with HoldBilling set are returned, so HoldBilling is always true in the
            // result. An order with no such case adds no row.
            var cases = _context.GetRepository<Order>().GetAll(false)
                .Where(t => orderIds.Contains(t.Id))
                .SelectMany(o => o.Cases.Where(x => x.HoldBilling), (o, x) => new CaseOrderDTO
                {
                    Id = x.Id,
                    CaseCode = x.Code,
                    OrderId = o.Id,
                    HoldBilling = x.HoldBilling,
                    OrderCode = o.CodeValue
                })
                .ToList();

            // Each row carries the order's id and code beside the case, so callers can tell which
            // orders are on hold.
            return cases;
        }

        /// <summary>
        /// Get the charge list of the orderIds
        /// </summary>
        /// <param name="orderIds">An IEnumerable of the order ids</param>
        /// <param name="reCalculate">Indicate if the charges will be recalculate based on the contract</param>
        /// <returns>An IList of type ChargeInsuranceDTO</returns>
        public IList<ChargeInsuranceDTO> GetInsuranceCharges(IEnumerable<int> orderIds, bool reCalculate = false)
        {
            // Reuses the array when the caller passed one, so the ids are enumerated only once
            // across the recalculation and the read.
            var idsArray = orderIds as int[] ?? orderIds.ToArray();

            // When reCalculate is true, CreateChargesBySp must run before GetCharges1 so that the
            // read returns the newly created charges.
            if (reCalculate)
            {
                _daoCharge.CreateChargesBySp(idsArray.ToList());
            }

            // Differs from GetInsuranceChargesManualMode only in passing false as the second
            // argument to GetCharges1.
            return GetCharges1(idsArray, false);
        }

        /// <summary>
        /// Get the charge list of the orderIds order by manual mode
        /// </summary>
        /// <param name="orderIds">An IEnumerable of the order ids</param>
        /// <param name="reCalculate">Indicate if the charges will be recalculate based on the contract</param>
        /// <returns>An IList of type ChargeInsuranceDTO</returns>
        public IList<ChargeInsuranceDTO> GetInsuranceChargesManualMode(IEnumerable<int> orderIds, bool reCalculate = false)
        {
            // Uses the same array reuse as GetInsuranceCharges, so orderIds is enumerated at most
            // once.
            var idsArray = orderIds as int[] ?? orderIds.ToArray();

            if (reCalculate)
            {
                // Charge creation happens first here too, so the read below includes the
                // recalculated charges.
                _daoCharge.CreateChargesBySp(idsArray.ToList());
            }

            // Passes true where GetInsuranceCharges passes false; everything else in the two
            // methods is the same.
            return GetCharges1(idsArray, true);
        }
    }
}
