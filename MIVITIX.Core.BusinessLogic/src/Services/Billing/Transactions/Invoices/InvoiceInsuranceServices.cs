/*
 * Reads and updates insurance-billed invoices and the data around them: which orders can be
 * invoiced, which insurance coverage applies to each order, the order's charges, and the rows that
 * feed a CMS-1500 claim form. Most methods build a query through _context.GetRepository and
 * project it straight into DTOs, materializing with ToList so the database does the joins.
 * Coverage for an order is resolved in layers. The data stored on the invoice comes first, then
 * the patient's billing information with the lowest BillingOrder, then a record built from the
 * patient's own address and demographics. GetCMS1500Data joins these layers with per-charge
 * diagnosis and modifier data. The update methods load entities, change them and commit through
 * the shared context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Common;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Extensions;
using LinqKit;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using System.Data.SqlClient;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    /// <summary>
    /// Insurance variant of InvoiceServices. It overrides RemovePaymentsPendingReview so that only
    /// payments attached to insurance invoices are removed.
    /// </summary>
    public class InvoiceInsuranceServices : InvoiceServices, IInsuranceInvoiceServices
    {
        public InvoiceInsuranceServices(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        /// <summary>
        /// Loads invoice candidates from the vwBillingOrders view for orders billed to insurance
        /// whose billing status is Pending, PendingReview or NotValidated. Ids that fail these
        /// filters are dropped without notice. Each chunk from Split(1000) is queried on its own
        /// and SelectMany joins the results, so no single query carries the whole id list in its
        /// Contains.
        /// </summary>
        public IList<InvoiceInsuranceDTO> GetInvoicesDtoFromOrderView(IEnumerable<int> orderIds)
            => orderIds.Split(1000).SelectMany(chunkIds =>
                from t in _context.GetRepository<vwBillingOrders>().GetAll(false)
                    .Where(t => t.OrderBillTo == BillingType.Insurance)
                    .Where(t => t.OrderBillingStatus == BillingStatus.Pending || t.OrderBillingStatus == BillingStatus.PendingReview
                        || t.OrderBillingStatus == BillingStatus.NotValidated)
                    .Where(t => chunkIds.Contains(t.Id))
                select new InvoiceInsuranceDTO
                {
                    // Id and OrderId both take the view row's Id, and IsRequisition is fixed to
                    // false for every row.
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
                    BillingMode = t.BillingSystemStatus,
                    PatientCode = t.PatientCode,
                    ZipCodeExtra = t.PatientZipCodeExtra,
                    ZipCode = t.PatientZipCode,
                    InjuryDate = t.InjuryDate,
                }).ToList();

        /// <summary>
        /// Returns the primary insurance coverage linked to each order and fills requiredInfo
        /// afterwards. An order with no active billing link yields no row.
        /// </summary>
        public IList<BasicBillingInfoDTO> GetBillingInformation(IEnumerable<int> orderIds)
        {
            // This active-link query is never executed on its own. It serves only as the
            // correlated subquery in the Where below.
            var billingInfoSubQuery = _context.GetRepository<M2MOrderBillingInformation>().GetActives();
            // For each order, only the link with the smallest Position is kept. Example: links at
            // positions 1 and 2 yield only the position 1 row, but two links sharing the minimum
            // both come through. requiredInfoId is taken from the payer when a payer is set,
            // otherwise from the bill type.
            var billingInformations = _context.GetRepository<M2MOrderBillingInformation>().GetActives().Where(t => orderIds.Contains(t.OrderId))
                .Where(t => t.Position == billingInfoSubQuery.Where(b => b.OrderId == t.OrderId).Min(p => p.Position))
                .Select(t => new BasicBillingInfoDTO
            {
                OrderId = t.OrderId,
                BillTo = BillingType.Insurance,
                BillType = new ItemDTO
                {
                    Id = t.Billing.BillTypeId,
                    Name = t.Billing.BillType.Name
                },
                BillTypeFormat = t.Billing.BillType.Format,
                BillTypePos = t.Billing.BillType.POS,
                BillTypeTos = t.Billing.BillType.TOS,
                Payer = t.Billing.PayerId != null ? new ItemDTO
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
                InsuranceZipCodeExtra = t.Billing.InsuredZipCodeExtra,
                InsuredZipCodeId = t.Billing.InsuredZipCodeId,
                InsuredCityId = t.Billing.InsuredCityId,
                InsuredStateId = t.Billing.InsuredStateId,
                InsuredBirthDate = t.Billing.InsuredBirthDate,
                InsuredFirstName = t.Billing.InsuredFirstName,
                InsuredMiddleName = t.Billing.InsuredMiddleName,
                InsuredLastName = t.Billing.InsuredLastName,
                ClaimIndicator = t.Billing.BillType.ClaimIndicator
            }).ToList();

            // RequiredInfo rows are fetched in one query for all distinct ids rather than one
            // query per item. Null ids are dropped first so the Contains list holds only real
            // keys.
            var requiredInfoIds = billingInformations.Select(t => t.requiredInfoId).Where(t => t.HasValue).Distinct().ToArray();
            var requiredInfos = _context.GetRepository<RequiredInfo>().GetAll(false).Where(t => requiredInfoIds.Contains(t.Id)).ToList();

            foreach (var item in billingInformations)
            {
                // Items whose requiredInfoId is null or matches no fetched row get an empty
                // RequiredInfo, so callers do not get null here.
                item.requiredInfo = requiredInfos.SingleOrDefault(t => t.Id == item.requiredInfoId) ?? new RequiredInfo();
            }

            return billingInformations;
        }

        /// <summary>
        /// Coverage for orders that are already invoiced. The bill type and payer of the invoice
        /// decide which of the patient's billing information applies.
        /// </summary>
        public IList<BasicBillingInfoDTO> GetInvoiceBillingInformation(IEnumerable<int> orderIds)
        {
            // Keeps one row per distinct combination of order, patient, bill type and payer. An
            // order on two invoices with the same bill type and payer appears once, while
            // different payers give separate rows. The ToList runs this query before the per-row
            // lookups that follow.
            var billingInformations = _context.GetRepository<BillingInvoiceInsurance>().GetAll(false)
                .SelectMany(t => t.Orders.Where(o => orderIds.Contains(o.Id)).Select(o => new { o.Id, o.PatientId, t.BillTypeId, PayerId = t.PayerId }))
                .Distinct().ToList().Select(o =>
                {
                    // Each row runs its own query for the patient's active billing information
                    // with the same bill type and payer, taking the one with the lowest
                    // BillingOrder.
                    BasicBillingInfoDTO patientInfo = _context.GetRepository<PatientBillingInformation>().GetActives()
                        .Where(t => t.PatientId == o.PatientId && t.BillTypeId == o.BillTypeId && t.PayerId == o.PayerId)
                        .OrderBy(t => t.BillingOrder)
                        .Select(t => new BasicBillingInfoDTO
                        {
                            OrderId = o.Id,
                            BillTo = BillingType.Insurance,
                            BillType = new ItemDTO
                            {
                                Id = t.BillTypeId,
                                Name = t.BillType.Name
                            },
                            BillTypeFormat = t.BillType.Format,
                            BillTypePos = t.BillType.POS,
                            BillTypeTos = t.BillType.TOS,
                            Payer = t.PayerId != null ? new ItemDTO
                            {
                                Id = t.Payer.Id,
                                Name = t.Payer.Name
                            } : null,
                            PayerIsRequired = t.BillType.MultiplePayer,
                            requiredInfoId = t.PayerId != null ? t.Payer.RequiredInfoId : t.BillType.RequiredInfoId,
                            InsurancedID = t.InsuranceId,
                            InsuranceGroup = t.InstanceGroupId,
                            InsuredGender = t.InsuredGender,
                            RelationshipToInsured = t.InsuredRelationship,
                            InsurancPlan = t.InsurancePlan,
                            BillTypeMultiPayer = t.BillType.MultiplePayer,
                            InsuranceAddress = t.InsuredAddress,
                            InsuranceCity = t.InsuredCity.Name,
                            InsuranceState = t.InsuredState.Name,
                            InsuranceZipCode = t.InsuredZipCode.Code,
                            InsuranceZipCodeExtra = t.InsuredZipCodeExtra,
                            InsuredZipCodeId = t.InsuredZipCodeId,
                            InsuredStateId = t.InsuredStateId,
                            InsuredCityId = t.InsuredCityId,
                            InsuredBirthDate = t.InsuredBirthDate,
                            InsuredLastName = t.InsuredLastName,
                            InsuredFirstName = t.InsuredFirstName,
                            InsuredMiddleName = t.InsuredMiddleName,
                            InsuranceStateCode = t.InsuredState.USPCode,
                            ClaimIndicator = t.BillType.ClaimIndicator,
                        }).FirstOrDefault();

                    // When no patient billing information matches, the row falls back to a record
                    // assembled from the patient's demographics. That method returns a new object
                    // rather than null.
                    if (patientInfo == null)
                    {
                        patientInfo = GetInvoiceBillingInfoByPatient(o.PatientId, o.BillTypeId, o.PayerId, o.Id);
                    }

                    return patientInfo;
                })
                .ToList();

            // Same requiredInfo fill as in GetBillingInformation: one batched query, then an empty
            // RequiredInfo for null or unmatched ids.
            var requiredInfoIds = billingInformations.Select(t => t.requiredInfoId).Where(t => t.HasValue).Distinct().ToArray();
            var requiredInfos = _context.GetRepository<RequiredInfo>().GetAll(false).Where(t => requiredInfoIds.Contains(t.Id)).ToList();

            foreach (var item in billingInformations)
            {
                item.requiredInfo = requiredInfos.SingleOrDefault(t => t.Id == item.requiredInfoId) ?? new RequiredInfo();
            }
            return billingInformations;
        }

        /// <summary>
        /// Resolves coverage for every order on the given invoices. A row whose stored InsurancedID
        /// is null or empty is replaced by the patient's billing information for the same bill type
        /// and payer, or failing that by patient demographics. Replaced rows are removed and the
        /// new ones appended, so they move to the end of the list. GetCMS1500Data matches rows by
        /// OrderId, not by position.
        /// </summary>
        private List<BasicBillingInfoDTO> GetInvoiceBillingInfo(IEnumerable<int> invoiceIds)
        {
            List<BasicBillingInfoDTO> billingInfo = GetInvoiceBillingInfoByInvoiceId(invoiceIds);
            List<BasicBillingInfoDTO> billingToRemove = new List<BasicBillingInfoDTO>();
            List<BasicBillingInfoDTO> billingToAdd = new List<BasicBillingInfoDTO>();

            foreach (BasicBillingInfoDTO item in billingInfo)
            {
                if (string.IsNullOrEmpty(item.InsurancedID))
                {
                    // Removal waits until after the loop because the list cannot be modified while
                    // foreach is enumerating it.
                    billingToRemove.Add(item);

                    // Payer?.Id passes null when the invoice row has no payer.
                    BasicBillingInfoDTO billingInfoByPatientBillingInformation = GetInvoiceBillingInfoByPatientBillingInformation(item.PatientId, item.BillType.Id, item.Payer?.Id, item.OrderId);
                    if (billingInfoByPatientBillingInformation == null)
                    {
                        billingInfoByPatientBillingInformation = GetInvoiceBillingInfoByPatient(item.PatientId, item.BillType.Id, item.Payer?.Id, item.OrderId);
                    }
                    billingToAdd.Add(billingInfoByPatientBillingInformation);
                }
            }

            foreach (var item in billingToRemove)
            {
                billingInfo.Remove(item);
            }
            billingInfo.AddRange(billingToAdd);
            return billingInfo;
        }

        /// <summary>
        /// Flattens each selected invoice into one row per attached order, copying the coverage
        /// stored on the invoice itself. Every order of an invoice therefore gets the same insured,
        /// bill type and payer data. requiredInfo comes from the payer when one is set, else from
        /// the bill type.
        /// </summary>
        private List<BasicBillingInfoDTO> GetInvoiceBillingInfoByInvoiceId(IEnumerable<int> invoiceIds)
        {
            return _context.GetRepository<BillingInvoiceInsurance>().GetAll(false).Where(t => invoiceIds.Contains(t.Id))
                .SelectMany(t => t.Orders,
                    (t, o) => new BasicBillingInfoDTO
                    {
                        OrderId = o.Id,
                        BillTo = BillingType.Insurance,
                        PatientId = o.PatientId,
                        BillType = new ItemDTO
                        {
                            Id = t.BillType.Id,
                            Name = t.BillType.Name
                        },
                        BillTypeFormat = t.BillType.Format,
                        BillTypePos = t.BillType.POS,
                        BillTypeTos = t.BillType.TOS,
                        Payer = t.Payer != null ? new ItemDTO
                        {
                            Id = t.Payer.Id,
                            Name = t.Payer.Name
                        } : null,
                        PayerIsRequired = t.BillType.MultiplePayer,
                        requiredInfo = t.Payer != null ? t.Payer.RequiredInfo : t.BillType.RequiredInfo,
                        InsurancedID = t.InsuranceId,
                        InsuranceGroup = t.InstanceGroupId,
                        InsuredGender = t.InsuredGender,
                        RelationshipToInsured = t.InsuredRelationship,
                        InsurancPlan = t.InsurancePlan,
                        BillTypeMultiPayer = t.BillType.MultiplePayer,
                        InsuranceAddress = t.InsuredAddress,
                        InsuranceCity = t.InsuredCity.Name,
                        InsuranceState = t.InsuredState.Name,
                        InsuranceZipCode = t.InsuredZipCode.Code,
                        InsuranceZipCodeExtra = t.InsuredZipCodeExtra,
                        InsuredZipCodeId = t.InsuredZipCodeId,
                        InsuredStateId = t.InsuredStateId,
                        InsuredCityId = t.InsuredCityId,
                        InsuredBirthDate = t.InsuredBirthDate,
                        InsuredCountryId = t.InsuredCountryId,
                        InsuredLastName = t.InsuredLastName,
                        InsuredFirstName = t.InsuredFirstName,
                        InsuredMiddleName = t.InsuredMiddleName,
                        InsuredPhone = t.InsuredPhone,
                        InsuranceStateCode = t.InsuredState.USPCode,
                    }).ToList();
        }

        /// <summary>
        /// Returns the patient's billing information with the lowest BillingOrder for this bill
        /// type and payer, or null when none exists. It reads through GetAll(false), where
        /// GetInvoiceBillingInformation uses GetActives.
        /// </summary>
        private BasicBillingInfoDTO GetInvoiceBillingInfoByPatientBillingInformation(int patientId, int billTypeId, int? payerId, int orderId)
        {
            return _context.GetRepository<PatientBillingInformation>().GetAll(false)
                .Where(t => t.PatientId == patientId && t.BillTypeId == billTypeId && t.PayerId == payerId)
                .OrderBy(t => t.BillingOrder)
                .Select(t => new BasicBillingInfoDTO
                {
                    OrderId = orderId,
                    PatientId = patientId,
                    BillTo = BillingType.Client,
                    BillType = new ItemDTO
                    {
                        Id = t.BillType.Id,
                        Name = t.BillType.Name
                    },
                    BillTypeFormat = t.BillType.Format,
                    BillTypePos = t.BillType.POS,
                    BillTypeTos = t.BillType.TOS,
                    Payer = t.Payer != null ? new ItemDTO
                    {
                        Id = t.Payer.Id,
                        Name = t.Payer.Name
                    } : null,
                    PayerIsRequired = t.BillType.MultiplePayer,
                    requiredInfo = t.Payer != null ? t.Payer.RequiredInfo : t.BillType.RequiredInfo,
                    InsurancedID = t.InsuranceId,
                    InsuranceGroup = t.InstanceGroupId,
                    InsuredGender = t.InsuredGender,
                    RelationshipToInsured = t.InsuredRelationship,
                    InsurancPlan = t.InsurancePlan,
                    BillTypeMultiPayer = t.BillType.MultiplePayer,
                    InsuranceAddress = t.InsuredAddress,
                    InsuranceCity = t.InsuredCity.Name,
                    InsuranceState = t.InsuredState.Name,
                    InsuranceZipCode = t.InsuredZipCode.Code,
                    InsuranceZipCodeExtra = t.InsuredZipCodeExtra,
                    InsuredZipCodeId = t.InsuredZipCodeId,
                    InsuredStateId = t.InsuredStateId,
                    InsuredCityId = t.InsuredCityId,
                    InsuredBirthDate = t.InsuredBirthDate,
                    InsuredCountryId = t.InsuredCountryId,
                }).FirstOrDefault();
        }

        /// <summary>
        /// Builds a coverage record from three GetById lookups. The patient's address, gender and
        /// birth date stand in for the insured's, while insurance id, group, plan and insured names
        /// stay unset. Payer is null when no payer row is found, and requiredInfo then comes from
        /// the bill type.
        /// </summary>
        private BasicBillingInfoDTO GetInvoiceBillingInfoByPatient(int patientId, int billTypeId, int? payerId, int orderId)
        {
            var patient = _context.GetRepository<Patient>().GetById(patientId);
            var payer = _context.GetRepository<BillingPayer>().GetById(payerId);
            var billType = _context.GetRepository<BillingBillType>().GetById(billTypeId);

            var billingInfo = new BasicBillingInfoDTO
            {
                OrderId = orderId,
                PatientId = patientId,
                BillTo = BillingType.Insurance,
                BillType = new ItemDTO
                {
                    Id = billType.Id,
                    Name = billType.Name
                },
                BillTypeFormat = billType.Format,
                BillTypePos = billType.POS,
                BillTypeTos = billType.TOS,
                Payer = payer == null ? null : new ItemDTO
                {
                    Id = payer.Id,
                    Name = payer.Name
                },
                PayerIsRequired = billType.MultiplePayer,
                requiredInfo = payer != null ? payer.RequiredInfo : billType.RequiredInfo,
                InsuredGender = patient.Gender,
                BillTypeMultiPayer = billType.MultiplePayer,
                InsuranceAddress = patient.Address,
                InsuranceCity = patient.City?.Name,
                InsuranceState = patient.State?.Name,
                InsuranceZipCode = patient.ZipCode?.Code,
                InsuranceZipCodeExtra = patient.ZipCodeExtra,
                InsuredZipCodeId = patient.ZipCodeId,
                InsuredStateId = patient.StateId,
                InsuredCityId = patient.CityId,
                InsuredBirthDate = patient.BirthDate,
                InsuredCountryId = patient.CountryId,
            };

            return billingInfo;
        }

        /// <summary>
        /// Produces one row per pair of order and ordering physician, with Name formatted as
        /// "LastName, FirstName". Orders without physicians add no rows.
        /// </summary>
        public IList<OrderingPhysicianDTO> GetOrderingPhysicianByOrderId(IEnumerable<int> orderIds)
        {
            return _context.GetRepository<Order>().GetAll(false).Where(t => orderIds.Contains(t.Id))
                    .SelectMany(o => o.Physicians.Select(
                        p => new OrderingPhysicianDTO
                        {
                            OrderId = o.Id,
                            Id = p.Id,
                            Code = p.Code,
                            Name = p.LastName + ", " + p.FirstName
                        }
                    )).ToList();
        }

        /// <summary>
        /// Delegates to an InvoiceChargeServices built over this service's context. With
        /// reCalculate, the stored procedure runs first so the read that follows sees the
        /// regenerated charges. Passing false is the only difference from
        /// GetInsuranceChargesManualMode.
        /// </summary>
        public IList<ChargeInsuranceDTO> GetInsuranceCharges(IEnumerable<int> orderIds, bool reCalculate = false)
        {
            IChargeServices serviceCharges = new InvoiceChargeServices(this._context);

            // Enumerates orderIds once, reusing the array when the caller already passed one, so a
            // lazy sequence is not evaluated twice.
            var ids = orderIds as int[] ?? orderIds.ToArray();

            if (reCalculate)
            {
                serviceCharges.CreateChargesBySp(ids.ToList());
            }

            return serviceCharges.GetInsuranceCharges(ids, false);
        }

        /// <summary>
        /// Same flow as GetInsuranceCharges, except that true is passed to request manual-mode
        /// charges.
        /// </summary>
        public IList<ChargeInsuranceDTO> GetInsuranceChargesManualMode(IEnumerable<int> orderIds, bool reCalculate = false)
        {
            IChargeServices serviceCharges = new InvoiceChargeServices(this._context);

            var ids = orderIds as int[] ?? orderIds.ToArray();

            if (reCalculate)
            {
                serviceCharges.CreateChargesBySp(ids.ToList());
            }

            return serviceCharges.GetInsuranceCharges(ids, true);
        }

        /// <summary>
        /// Loads the quick-edit view of one insurance invoice. When the invoice has no insurance
        /// id, coverage is filled in from the patient. It then works out a single rendering
        /// provider for the order's charges. First throws when no invoice has this id.
        /// </summary>
        public QuitEditInsuranceInvoiceDTO LoadCommonInfoInsuranceInvoice(int invoiceId)
        {
            QuitEditInsuranceInvoiceDTO quickEditDto = this._context.GetRepository<BillingInvoiceInsurance>().GetAll(false)
                .Where(t => t.Id == invoiceId)
                .ProjectTo<QuitEditInsuranceInvoiceDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .First();

            if (string.IsNullOrEmpty(quickEditDto.InsuranceId))
            {
                // The first order's patient supplies the coverage. With no orders, patientId
                // becomes 0.
                var patientId = quickEditDto.Orders?.FirstOrDefault()?.PatientId ?? 0;
                var patientBillingInformation = this._context.GetRepository<PatientBillingInformation>().GetActives()
                    .Where(t => t.PatientId == patientId)
                    .Where(t => t.BillTypeId == quickEditDto.BillTypeId && t.PayerId == quickEditDto.PayerId)
                    .OrderBy(t => t.BillingOrder).FirstOrDefault();

                if (patientBillingInformation != null)
                {
                    // Maps the patient's billing information onto the existing DTO in place,
                    // overwriting invoice values for every member the shared configuration maps.
                    new Mapper(DataAccessMapper.Instance.ConfigurationProvider).Map(patientBillingInformation, quickEditDto);
                }
            }

            // charges stays an IQueryable, so each FirstOrDefault and All below is a separate
            // database query.
            IQueryable<Domain.Data.Entities.Billing.Charges.Charge> charges = this._context.GetRepository<Domain.Data.Entities.Billing.Charges.Charge>().GetAll(false).Where(t => t.OrderId == quickEditDto.OrderId);
            // A physician is reported only when every charge of the order names the same one.
            // Example: charges with 7, 7 and 7 give 7. Charges with 7 and null fail All and fall
            // through to the lab check. An order with no charges leaves both ids unset.
            int? renderingProvPhysicianId = charges.FirstOrDefault(t => t.RenderingProviderId != null)?.RenderingProviderId;
            if (renderingProvPhysicianId != null && charges.All(t => t.RenderingProviderId == renderingProvPhysicianId.Value))
            {
                quickEditDto.RenderingProvider.RenderingProviderPhysicianId = renderingProvPhysicianId.Value;
            }
            else
            {
                // The same all-charges-agree rule for a rendering lab, tried only when the
                // physician check fails.
                int? renderingProvLabId = charges.FirstOrDefault(t => t.RenderingProviderLabId != null)?.RenderingProviderLabId;
                if (renderingProvLabId != null && charges.All(t => t.RenderingProviderLabId == renderingProvLabId.Value))
                {
                    quickEditDto.RenderingProvider.RenderingProviderLabId = renderingProvLabId.Value;
                }
            }

            return quickEditDto;
        }

        /// <summary>
        /// Applies up to four independent groups of changes. Each group is guarded by its own flag
        /// and committed on its own, so a failure in a later group leaves the earlier groups
        /// already saved.
        /// </summary>
        public void UpdateCommonInfoInsuranceInvoice(QuitEditInsuranceInvoiceDTO infoDto)
        {
            if (infoDto.HasBillingInfoChanges)
            {
                // infoDto.Id is used as the PatientBillingInformation key. The same DTO is then
                // mapped onto both that row and the invoice.
                PatientBillingInformation patient = _context.GetRepository<PatientBillingInformation>().GetById(infoDto.Id);

                new Mapper(DataAccessMapper.Instance.ConfigurationProvider).Map(infoDto, patient);

                BillingInvoiceInsurance invoice = _context.GetRepository<BillingInvoiceInsurance>().GetById(infoDto.InvoiceId);

                new Mapper(DataAccessMapper.Instance.ConfigurationProvider).Map(infoDto, invoice);

                // The patient billing information and the invoice are saved in the same commit.
                _context.BulkCommit();
            }

            // Every charge of the order receives both provider ids from the DTO. Setting a
            // physician with a null lab id therefore clears any lab id, and the reverse.
            if (infoDto.RenderingProvider.HasChange)
            {
                foreach (var charge in _context.GetRepository<Domain.Data.Entities.Billing.Charges.Charge>().GetAll(false).Where(x => x.OrderId == infoDto.OrderId).ToList())
                {
                    charge.RenderingProviderId = infoDto.RenderingProvider.RenderingProviderPhysicianId;
                    charge.RenderingProviderLabId = infoDto.RenderingProvider.RenderingProviderLabId;
                }
                _context.BulkCommit();
            }

            if (infoDto.HasBillingInvoicesChanges)
            {
                //invoice info updates
                var insuranceInvoice = _context.GetRepository<BillingInvoiceInsurance>().GetById(infoDto.InvoiceId);
                // The reference lab cost and both service facility ids are copied together. The
                // DTO must carry the current values of any of them it does not mean to change.
                insuranceInvoice.ReferenceLabCost = infoDto.ReferenceLabCost;

                insuranceInvoice.ServiceFacilityLabId = infoDto.ServiceFacilityLabId;
                insuranceInvoice.ServiceFacilityPhysicianId = infoDto.ServiceFacilityPhysicianId;

                _context.Commit();
            }

            // Returns early when the order is unchanged, skipping the last load and commit.
            if (!infoDto.HasOrderChanges)
            {
                return;
            }
            //order info updates
            var order = _context.GetRepository<Order>().GetById(infoDto.OrderId);
            // CollectionDate is the only field copied onto the order.
            order.CollectionDate = infoDto.OrderCollectionDate;

            _context.Commit();
        }

        /// <summary>
        /// Sets both rendering provider ids on the listed charges and saves them in one BulkCommit.
        /// Ids are queried in chunks from Split(1000) and materialized with ToList before any
        /// entity is changed. Ids with no matching charge are ignored.
        /// </summary>
        public void UpdateRenderingProviderCharges(IEnumerable<int> chargesIds, ChargeRenderingProviderDTO chargeRenderingProvider)
        {
            foreach (var charge in chargesIds.Split(1000).SelectMany(shunk => _context.GetRepository<Domain.Data.Entities.Billing.Charges.Charge>().GetAll(false).Where(x => shunk.Contains(x.Id))).ToList())
            {
                charge.RenderingProviderId = chargeRenderingProvider.RenderingProviderPhysicianId;
                charge.RenderingProviderLabId = chargeRenderingProvider.RenderingProviderLabId;
            }
            _context.BulkCommit();
        }

        /// <summary>
        /// Sums the Cost of the order's tests whose Test belongs to referenceLabId. The database
        /// computes the sum.
        /// </summary>
        public decimal? GetReferenceLabCost(int orderId, int referenceLabId)
        {
            return this._context.GetRepository<Order>().GetAll(false).Where(t => t.Id == orderId)
               .SelectMany(t => t.Tests).Where(t => t.Test.LaboratoryId == referenceLabId)
               .Sum(t => t.Test.Cost);
        }

        /// <summary>
        /// Builds CMS-1500 claim rows, one for each pair of invoice and attached order. Each row
        /// carries the lab location, the resolved coverage and service lines built from the
        /// invoice's charges.
        /// </summary>
        public IEnumerable<CMS1500> GetCMS1500Data(IEnumerable<int> invoiceIds)
        {
            // The first active location is the billing location for every claim, and First throws
            // when no location is active. The zip code becomes code and extra joined by a hyphen
            // when the extra part is non-empty, for example 12345 and 6789 give 12345-6789.
            var location = _context.GetRepository<Domain.Data.Entities.LabManagement.Location>().GetActives()
                .Select(t => new LocationDTO
                {
                    Code = t.Code,
                    Name = t.Name,
                    NPI = t.NPI,
                    Street = t.Address,
                    City = t.City != null ? t.City.Name : string.Empty,
                    State = t.State != null ? t.State.USPCode : string.Empty,
                    ZipCode = t.ZipCodeExtra != "" ? t.ZipCode.Code + "-" + t.ZipCodeExtra : t.ZipCode.Code,
                    Telephone = t.Phone,
                    FederalId = t.FederalId,
                    TaxonomyCode = t.TaxonomyCode,
                    CLIA = t.CLIA
                })
                .First();

            var query = _context.GetRepository<Domain.Data.Entities.Billing.Transactions.Invoices.BillingInvoiceInsurance>().GetActives().Where(t => invoiceIds.Contains(t.Id));

            // Charge ids from all invoice lines are collected up front so that diagnosis and
            // modifier data can be fetched in a single call.
            var invoicesDataIds = query.SelectMany(t => t.InvoiceData).Select(t => t.ChargeId).ToList();
            var orderIds = query.SelectMany(t => t.Orders).Select(t => t.Id).Distinct().ToList();

            var chargesDiagnosticModifiers = new InvoiceChargeServices(this._context).GetDiagnosisModifierByCharges(invoicesDataIds);

            // Coverage is resolved for each order: invoice data first, with patient data as the
            // fallback for rows that lack an insurance id.
            IList<BasicBillingInfoDTO> billingInfo = this.GetInvoiceBillingInfo(invoiceIds);

            // An invoice with several orders yields one CMS1500 per order, and each of them
            // receives all of that invoice's InvoiceData lines as service lines.
            List<CMS1500> invoices = query
                .SelectMany(t => t.Orders, (t, o) => new CMS1500
                {
                    OrderId = o.Id,
                    Id = t.Id,
                    InvoiceCode = t.Code,
                    Date = t.Date,
                    TotalCharge = t.Balance,
                    PatientBirthDate = o.Patient.BirthDate,
                    PatientName = o.PatientLastName + ", " + o.PatientFirstName,
                    PatientAddress_Street = o.PatientAddress,
                    PatientAddress_City = o.PatientCity != null ? o.PatientCity.Name : string.Empty,
                    PatientAddress_State = o.PatientState != null ? o.PatientState.USPCode : string.Empty,
                    PatientAddress_Zip = o.Patient.ZipCodeExtra != "" ? o.PatientZipCode.Code + "-" + o.PatientZipCodeExtra : o.PatientZipCode.Code,
                    PatientAddress_Telephone = o.Patient.Phone,
                    PatientGender = o.PatientGender,
                    CollectionDate = o.CollectionDate,
                    Charges = t.InvoiceData.Select(i => new CMS1500ServiceLine { ChargeId = i.ChargeId }).ToList()
                }).ToList();

            foreach (CMS1500 invoice in invoices)
            {
                invoice.Location = location;

                BasicBillingInfoDTO orderBillingInfo = billingInfo.Where(t => t.OrderId == invoice.OrderId).FirstOrDefault();

                // A missing coverage row becomes an empty DTO, so CMS1500BillingInfo is always
                // constructed from an object.
                invoice.BillingInfo = new CMS1500BillingInfo(orderBillingInfo ?? new BasicBillingInfoDTO());

                foreach (CMS1500ServiceLine charge in invoice.Charges)
                {
                    // A line whose charge has no diagnosis and modifier data keeps only its
                    // ChargeId.
                    var chargeDto = chargesDiagnosticModifiers.SingleOrDefault(t => t.Id == charge.ChargeId);
                    if (chargeDto != null)
                    {
                        charge.CollectionDate = invoice.CollectionDate;
                        // Place of service uses the charge's own Pos when it is set and non-zero,
                        // else the bill type's POS. Example: Pos 11 gives "11", while Pos 0 or
                        // null gives BillTypePos.
                        charge.PlaceOfService = chargeDto.Pos.HasValue && chargeDto.Pos.Value != 0 ? chargeDto.Pos.Value.ToString() : orderBillingInfo.BillTypePos;
                        charge.CptCode = chargeDto.CptCode;
                        charge.UnitCount = chargeDto.NumberOfUnits;
                        charge.Price = chargeDto.Price;

                        charge.OrderingPhysician = chargeDto.OrderingPhysician;
                        charge.Modifier1 = chargeDto.Modifier1;
                        charge.Modifier2 = chargeDto.Modifier2;
                        charge.Modifier3 = chargeDto.Modifier3;
                        charge.Modifier4 = chargeDto.Modifier4;
                        charge.Diagnosis1 = chargeDto.Diagnosis1;
                        charge.Diagnosis2 = chargeDto.Diagnosis2;
                        charge.Diagnosis3 = chargeDto.Diagnosis3;
                        charge.Diagnosis4 = chargeDto.Diagnosis4;
                    }
                }
            }

            return invoices;
        }

        /// <summary>
        /// Restricts the given ids to insurance invoices, then removes payment transactions whose
        /// parent is one of those invoices and whose HoldCriteria is Pending. Ids that are not
        /// insurance invoices are ignored.
        /// </summary>
        protected override void RemovePaymentsPendingReview(IEnumerable<int> invoicesIds)
        {
            List<int> invoicesInsurance = this._context.GetRepository<BillingInvoiceInsurance>().GetAll(false).Where(x => invoicesIds.Contains(x.Id)).Select(x => x.Id).ToList();
            List<int> paymentTransactionsIds = _context.GetRepository<Domain.Data.Entities.Billing.Transactions.BillingTransaction>().GetAll(false)
                .Where(t => t.ParentTransactionId != null && invoicesInsurance.Contains(t.ParentTransactionId.Value)
                && t.HoldCriteria == BillingHoldCriteria.Pending)
                .Select(t => t.Id)
                .ToList();
            RemovePayments(paymentTransactionsIds);
        }

        /// <summary>
        /// Returns each order id that has at least one charge in patient-responsibility bill mode,
        /// once per order through GroupBy. The result is not materialized, so the query runs each
        /// time the result is enumerated, against this service's context.
        /// </summary>
        public IEnumerable<int> GetOrderIdsWithPatientResponsibilityCharges(IEnumerable<int> orderIds)
        {
            return _context.GetRepository<Domain.Data.Entities.Billing.Charges.Charge>().GetAll(false).
                Where(t => orderIds.Contains(t.OrderId) && t.BillMode == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeBillMode.PatientResponsability).
                GroupBy(t => t.OrderId).Select(t => t.Key);
        }
    }
}
