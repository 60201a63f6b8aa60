/*
 * Validates insurance invoices before they are created or exported, and passes other calls
 * straight through to the insurance invoice data-access objects. Pre-invoice validation runs a
 * fixed sequence of private checks over order-level invoice DTOs. Each check returns its own list
 * of RequiredResultDTO rejections, mostly driven by the requiredInfo flags on each order's
 * Billing. Export validation first bulk-loads charge, diagnosis, invoice and billing data for
 * every requested invoice, then runs per-invoice checks that append to one shared list. Both paths
 * hand the combined list to RejectionReportItemsUtil.DistributeEvenly. The remaining public
 * methods forward to DAOs built once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Billing.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services;
using MIVITIX.Core.Domain.Services.Attorneys;
using MIVITIX.Core.Domain.Services.Billing;
using MIVITIX.Core.Domain.Services.Billing.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Invoices;
using MIVITIX.Core.Domain.Services.BillingSettings;
using MIVITIX.Core.Domain.Services.Physicians;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using Z.EntityFramework.Extensions;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    /// <summary>
    /// Adds insurance-specific validation and DAO pass-throughs to InvoiceService. Every DAO is
    /// created in the constructor from the same connection string, so all data access in an
    /// instance uses one database.
    /// </summary>
    public class InvoiceInsuranceService : InvoiceService, IDisposable
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IDAOInvoice _daoInvoice;
        private readonly IDAOInvoiceInsurance _daoInvoiceInsurance;
        private readonly IDAOChargeInsuranceDiagnosis _daoChargeInsuranceDiagnosis;
        private readonly IDAOCharge _daoCharge;
        private readonly IDAOM2MOrderBillingInformation _daoOrderBillingInfo;
        private readonly IDAOPhysician _daoPhysician;
        private readonly IDAOAttorney _daoAttorney;
        private readonly IDAOBillingSetting _daoBillingSetting;

        /// <summary>
        /// The base class receives the original connection string and configuration. The DAOs below
        /// are then built on top of them.
        /// </summary>
        public InvoiceInsuranceService(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            // These first five DAOs share the caller's SqlConfiguration instance unchanged.
            _daoInvoice = new DAOInvoice(connectionString, configuration);
            _daoInvoiceInsurance = new DAOInvoiceInsurance(connectionString, configuration);
            _daoChargeInsuranceDiagnosis = new DAOChargeInsuranceDiagnosis(connectionString, configuration);
            _daoCharge = new DAOCharge(connectionString, configuration);
            _daoOrderBillingInfo = new DAOM2MOrderBillingInformation(connectionString, configuration);
            // Builds a separate SqlConfiguration that copies only the three listed flags, for the
            // physician, attorney and billing-setting DAOs. When the caller passes null
            // configuration, those three DAOs also receive null.
            var configurationDao = configuration == null ? null : new SqlConfiguration
            {
                AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled,
                EnableProxy = configuration.EnableProxy,
                LazyLoadingEnabled = configuration.LazyLoadingEnabled
            };
            _daoPhysician = new DAOPhysician(connectionString, configurationDao);
            _daoAttorney = new DAOAttorney(connectionString, configurationDao);
            _daoBillingSetting = new DAOBillingSetting(connectionString, configurationDao);
        }

        /// <summary>
        /// Only the insurance invoice DAO is disposed here. The null-conditional call makes Dispose
        /// a no-op if that field is null.
        /// </summary>
        public void Dispose()
        {
            _daoInvoiceInsurance?.Dispose();
        }

        /// <summary>
        /// Pure pass-through: results and failure behaviour come entirely from the insurance
        /// invoice DAO.
        /// </summary>
        public IEnumerable<InvoiceInsuranceDTO> GetInvoicesByOrderIds(IEnumerable<int> orderids)
        {
            return _daoInvoiceInsurance.GetInvoicesByOrderIds(orderids);
        }

        /// <summary>
        /// The dictionary returned by the DAO is handed back unchanged, keyed as the DAO builds it.
        /// </summary>
        public Dictionary<int, List<ChargeInsuranceDTO>> GetChargesByOrderIds(List<int> orderIds)
        {
            return _daoInvoiceInsurance.GetChargesByOrderIds(orderIds);
        }

        public IEnumerable<int> GetInvoicesIdsWithPendingReviewPayments()
        {
            return _daoInvoiceInsurance.GetInvoicesIdsWithPendingReviewPayments();
        }

        /// <summary>
        /// Charge ordering is written by the DAO from the ChargeInsuranceDTO values passed in.
        /// </summary>
        public void ReorderCharges(IEnumerable<ChargeInsuranceDTO> orderCharges)
        {
            _daoInvoiceInsurance.ReorderCharges(orderCharges);
        }

        public void UpdateAdditionalFee(IEnumerable<int> orderids, IEnumerable<int> additionalFees)
        {
            _daoInvoiceInsurance.UpdateAdditionalFee(orderids, additionalFees);
        }

        /// <summary>
        /// The DAO receives the invoice DTOs, their charges, the diagnosis cap and the
        /// multiple-invoices flag as given. It returns the created ids.
        /// </summary>
        public IList<int> CreateInvoices(List<InvoiceInsuranceDTO> dtos, List<ChargeInsuranceDTO> orderCharges, int maxDiagnoses, bool multipleInvoices)
        {
            return _daoInvoiceInsurance.CreateInvoices(dtos, orderCharges, maxDiagnoses, multipleInvoices);
        }

        public IEnumerable<InvoiceInsuranceDTO> GetInvoiceByID(int InvoiceId)
        {
            return _daoInvoiceInsurance.GetInvoiceByID(InvoiceId);
        }

        /// <summary>
        /// Maps invoice ids back to order ids through the DAO's GetOrderByInvoiceIds.
        /// </summary>
        public IEnumerable<int> GetRelatedOrders(IEnumerable<int> invoiceIds)
        {
            return _daoInvoiceInsurance.GetOrderByInvoiceIds(invoiceIds);
        }

        public void UpdateOrderCharges(List<int> orderIds, List<ChargeInsuranceDTO> chargesDtos)
        {
            _daoInvoiceInsurance.UpdateOrderCharges(orderIds, chargesDtos);
        }

        /// <summary>
        /// Both fee methods attach extra charges to the given invoices through the DAO. One uses
        /// billing additional fees, the other uses travel-fee order links.
        /// </summary>
        public void AddAdditionalFeeCharge(IEnumerable<InvoiceInsuranceDTO> invoices, IEnumerable<BillingAditionalFee> additionalsFees)
        {
            _daoInvoiceInsurance.AddAdditionalFeeCharge(invoices, additionalsFees);
        }
        public void AddTravelFeeCharge(IEnumerable<InvoiceInsuranceDTO> invoices, IEnumerable<M2MBillingTravelFeeOrderDTO> travelFees)
        {
            _daoInvoiceInsurance.AddTravelFeeCharge(invoices, travelFees);
        }

        /// <summary>
        /// The array lets callers ask for several statuses in one query.
        /// </summary>
        public IEnumerable<int> GetInvoicesIdsByStatus(BillingInvoiceStatus[] status)
        {
            return _daoInvoiceInsurance.GetInvoicesIdsByStatus(status);
        }

        public void SetInvoiceEDIStatus(IEnumerable<int> invoiceIds, BillingInvoiceEDIStatus status)
        {
            _daoInvoiceInsurance.SetInvoiceEDIStatus(invoiceIds, status);
        }

        /// <summary>
        /// Materialises the input once, so every check below walks the same list instead of
        /// re-enumerating the source. The checks run in a fixed order and their lists are
        /// concatenated in that order before distribution. An empty input gives an empty list to
        /// DistributeEvenly.
        /// </summary>
        public List<RequiredResultDTO> CheckMissingInfo(IEnumerable<InvoiceInsuranceDTO> dtoList)
        {
            var result = new List<RequiredResultDTO>();
            var invoicesDto = dtoList.ToList();

            result.AddRange(CheckNullBilling(invoicesDto));
            result.AddRange(CheckCasesHoldBilling(invoicesDto));
            result.AddRange(CheckCollectionDate(invoicesDto));
            result.AddRange(CheckInsurance(invoicesDto));
            result.AddRange(CheckPatientInfo(invoicesDto));
            result.AddRange(CheckPhysicianInfo(invoicesDto));
            result.AddRange(CheckAttorneyInfo(invoicesDto));
            result.AddRange(CheckDiagnosisAndCptCodeInfo(invoicesDto));
            result.AddRange(CheckInsuranceCharges(invoicesDto));
            result.AddRange(CheckMultipleCptCode(invoicesDto));

            return RejectionReportItemsUtil.DistributeEvenly(result);
        }

        /// <summary>
        /// An order with no Billing gets two Detailed rejections, one for insurance name and one
        /// for insurance id. The other Billing-based checks skip such orders, so these are the only
        /// insurance messages they receive.
        /// </summary>
        private List<RequiredResultDTO> CheckNullBilling(IEnumerable<InvoiceInsuranceDTO> orders)
        {
            var result = new List<RequiredResultDTO>();

            foreach (var order in orders.Where(t => t.Billing == null))
            {
                result.Add(new RequiredResultDTO(order, RejectionLevel.Detailed, "Insurance Name"));
                result.Add(new RequiredResultDTO(order, RejectionLevel.Detailed, "Insurance Id"));
            }

            return result;
        }

        /// <summary>
        /// Any non-empty CasesWithHoldBilling text yields one Summarized rejection that embeds that
        /// text. It does not depend on requiredInfo.
        /// </summary>
        private List<RequiredResultDTO> CheckCasesHoldBilling(IEnumerable<InvoiceInsuranceDTO> orders)
        {
            var result = new List<RequiredResultDTO>();

            foreach (var order in orders.Where(x => !string.IsNullOrEmpty(x.CasesWithHoldBilling)).ToList())
            {
                result.Add(new RequiredResultDTO(order, RejectionLevel.Summarized, $"On Hold by Case: {order.CasesWithHoldBilling}"));
            }

            return result;
        }

        private List<RequiredResultDTO> CheckCollectionDate(IEnumerable<InvoiceInsuranceDTO> orders)
        {
            // Rejects an order only when Billing exists, its requiredInfo.OrderDate flag is false,
            // and the order has no CollectionDate. When the OrderDate flag is true, a missing
            // collection date is not reported.
            return orders.Where(t => t.Billing != null && !t.Billing.requiredInfo.OrderDate && !t.CollectionDate.HasValue)
                .Select(t => new RequiredResultDTO(t, RejectionLevel.Summarized, "Collection Date")).ToList();
        }

        /// <summary>
        /// Each insured field is reported only when its requiredInfo flag is set and the value is
        /// absent: null or empty for strings, no value for dates. Address uses the precomputed
        /// MissingAddress flag.
        /// </summary>
        private List<RequiredResultDTO> CheckInsurance(IEnumerable<InvoiceInsuranceDTO> orders)
        {
            var result = new List<RequiredResultDTO>();

            foreach (var order in orders)
            {
                // Orders without Billing have no requiredInfo to read. They are already reported
                // by CheckNullBilling.
                if (order.Billing == null) continue;

                var requiredInfo = order.Billing.requiredInfo;

                if (requiredInfo.PatientBirthdate && !order.Billing.InsuredBirthDate.HasValue)
                {
                    result.Add(new RequiredResultDTO(order, RejectionLevel.Detailed, "Insured Birthdate"));
                }

                if (requiredInfo.InsuranceGroup && string.IsNullOrEmpty(order.Billing.InsuranceGroup))
                {
                    result.Add(new RequiredResultDTO(order, RejectionLevel.Detailed, "Insurance Group ID"));
                }

                if (requiredInfo.InsuranceId && string.IsNullOrEmpty(order.Billing.InsurancedID))
                {
                    result.Add(new RequiredResultDTO(order, RejectionLevel.Detailed, "Insurance ID"));
                }

                if (requiredInfo.InsuredAddress && order.Billing.MissingAddress)
                {
                    result.Add(new RequiredResultDTO(order, RejectionLevel.Detailed, "Insured Address"));
                }

                if (requiredInfo.InsuredZipCodeExtra && string.IsNullOrEmpty(order.Billing.InsuranceZipCodeExtra))
                {
                    result.Add(new RequiredResultDTO(order, RejectionLevel.Detailed, "Zip Code Four Digit"));
                }

                if (requiredInfo.InsuredsGender && string.IsNullOrEmpty(order.Billing.InsuredGender))
                {
                    result.Add(new RequiredResultDTO(order, RejectionLevel.Detailed, "Insured Gender"));
                }

                if (requiredInfo.RelationshipInsured && string.IsNullOrEmpty(order.Billing.RelationshipToInsured))
                {
                    result.Add(new RequiredResultDTO(order, RejectionLevel.Detailed, "Relationship to Insured"));
                }

                if (requiredInfo.InsurancePlan && string.IsNullOrEmpty(order.Billing.InsurancPlan))
                {
                    result.Add(new RequiredResultDTO(order, RejectionLevel.Detailed, "Insurance Plan"));
                }
            }

            return result;
        }

        /// <summary>
        /// Patient fields follow the same pattern: a requiredInfo flag plus a null-or-empty value
        /// on the order itself.
        /// </summary>
        private List<RequiredResultDTO> CheckPatientInfo(IEnumerable<InvoiceInsuranceDTO> orders)
        {
            var result = new List<RequiredResultDTO>();

            foreach (var order in orders)
            {
                if (order.Billing == null) continue;

                var requiredInfo = order.Billing.requiredInfo;

                if (requiredInfo.PatientGender && string.IsNullOrEmpty(order.PatientGender))
                {
                    result.Add(new RequiredResultDTO(order, RejectionLevel.Detailed, "Patient's Gender"));
                }

                if (requiredInfo.PatientEmployer && string.IsNullOrEmpty(order.Employer))
                {
                    result.Add(new RequiredResultDTO(order, RejectionLevel.Detailed, "Patient's Employer"));
                }

                if (requiredInfo.PatientPhone && string.IsNullOrEmpty(order.PatientPhone))
                {
                    result.Add(new RequiredResultDTO(order, RejectionLevel.Detailed, "Patient's Phone"));
                }
            }

            return result;
        }

        /// <summary>
        /// Works in two phases. First it loads active physicians for every submitted charge's
        /// ordering physician across all orders, in groups of 1000 ids. Then it checks each order
        /// against that shared list, so there is no per-order physician lookup.
        /// </summary>
        private List<RequiredResultDTO> CheckPhysicianInfo(IEnumerable<InvoiceInsuranceDTO> orders)
        {
            var result = new List<RequiredResultDTO>();

            var ordersList = orders.ToList();
            // Orders with null Charges contribute no ids. Only Submitted charges with a positive
            // physician id count. The id list is split into groups of 1000, and each group is
            // matched with Contains against the active physician entities.
            var physicians = ordersList
                .SelectMany(order =>
                    order.Charges?
                        .Where(t => t.ChargeStatus == BillingChargeStatus.Submitted && t.OrderingPhysician != null && t.OrderingPhysician.Id > 0)
                        .Select(c => c.OrderingPhysician.Id) ?? Enumerable.Empty<int>()
                )
                .ToList()
                .Split(1000)
                .SelectMany(chunkIds =>
                    _daoPhysician.GetAllPhysicianEntities()
                        .Where(p => p.Active && chunkIds.Contains(p.Id))
                        .Select(
                            t => new
                            {
                                t.Id,
                                Name = t.LastName + ", " + t.FirstName,
                                t.Provider,
                                t.NPI,
                                t.UPIN,
                                t.ZipCodeId,
                                t.Address
                            }
                        )
                )
                .ToList();

            foreach (var order in ordersList)
            {
                if (order.Billing == null) continue;
                var requiredInfo = order.Billing.requiredInfo;

                // When none of the five physician-related requirements is set, the order needs no
                // physician check at all.
                if ((!requiredInfo.OrderingPhysician && !requiredInfo.PhisiciansAddress && !requiredInfo.ProviderID && !requiredInfo.NPI && !requiredInfo.UPIN)) continue;

                var physicianIds = order.Charges?
                        .Where(t => t.ChargeStatus == BillingChargeStatus.Submitted && t.OrderingPhysician != null && t.OrderingPhysician.Id > 0)
                        .Select(t => t.OrderingPhysician.Id).ToList() ?? new List<int>();

                // Collects submitted charges that have physician id 0, a price rule and a zero
                // amount. When every charge of the order is of this kind, a missing ordering
                // physician is tolerated.
                var priceRuleChargeIds = order.Charges?
                        .Where(t => t.ChargeStatus == BillingChargeStatus.Submitted && t.OrderingPhysician != null && t.OrderingPhysician.Id == 0 && t.PriceRuleId.HasValue && t.Amount == 0)
                        .Select(t => t.Id).ToList() ?? new List<int>();

                // Example: three charges, all zero-amount price-rule charges without a physician,
                // give a count of 3 equal to Charges.Count, so nothing is reported. With a null
                // Charges list the count 0 is compared with null, which is unequal, so the order
                // is reported.
                if (requiredInfo.OrderingPhysician && !physicianIds.Any() &&
                    priceRuleChargeIds.Count != order.Charges?.Count)
                {
                    result.Add(new RequiredResultDTO(order, RejectionLevel.Summarized, "Ordering Physician"));
                    // After reporting a missing physician there are no physician records to
                    // inspect, so detail checks are skipped.
                    continue;
                }

                // One set of messages is produced per active physician referenced by the order's
                // submitted charges, each naming the physician as "Last, First".
                foreach (var physician in physicians.Where(x => physicianIds.Contains(x.Id)).ToList())
                {
                    if (requiredInfo.ProviderID && string.IsNullOrEmpty(physician.Provider))
                    {
                        result.Add(new RequiredResultDTO(order, RejectionLevel.Summarized,
                            $"Ordering Physician's Provider ({physician.Name})"));
                    }

                    if (requiredInfo.NPI && string.IsNullOrEmpty(physician.NPI))
                    {
                        result.Add(new RequiredResultDTO(order, RejectionLevel.Summarized,
                            $"Ordering Physician's NPI ({physician.Name})"));
                    }

                    if (requiredInfo.UPIN && string.IsNullOrEmpty(physician.UPIN))
                    {
                        result.Add(new RequiredResultDTO(order, RejectionLevel.Summarized,
                            $"Ordering Physician's UPIN ({physician.Name})"));
                    }

                    // An empty street address is accepted as long as a zip code is linked. Only
                    // when both are missing is the address reported.
                    if (requiredInfo.PhisiciansAddress && string.IsNullOrEmpty(physician.Address))
                    {
                        if (!physician.ZipCodeId.HasValue)
                        {
                            result.Add(new RequiredResultDTO(order, RejectionLevel.Summarized,
                                $"Ordering Physician's Address ({physician.Name})"));
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads active attorneys for every order's AttorneyId in groups of 1000, then checks each
        /// order against that list. It follows the same two-phase shape as the physician check.
        /// </summary>
        private List<RequiredResultDTO> CheckAttorneyInfo(IEnumerable<InvoiceInsuranceDTO> orders)
        {
            var result = new List<RequiredResultDTO>();
            var ordersList = orders.ToList();
            var attorneys = ordersList
                .Select(order => order.AttorneyId)
                .ToList()
                .Split(1000)
                .SelectMany(chunkIds =>
                    _daoAttorney.GetAllAttorneysEntities()
                        .Where(p => p.Active && chunkIds.Contains(p.Id))
                        .Select(
                            t => new
                            {
                                t.Id,
                                Name = t.LastName + ", " + t.FirstName,
                                t.ZipCodeId,
                                t.Address
                            }
                        )
                )
                .ToList();

            foreach (var order in ordersList)
            {
                if (order.Billing == null) continue;

                var requiredInfo = order.Billing.requiredInfo;

                // The injury-date rule is independent of the attorney rules and is checked first.
                if (requiredInfo.DateOfInjury && !order.InjuryDate.HasValue)
                {
                    result.Add(new RequiredResultDTO(order, RejectionLevel.Summarized, "Date Of Injury"));
                }

                if (requiredInfo.Attorney || requiredInfo.AttorneysAddress)
                {
                    if (requiredInfo.Attorney)
                    {
                        if (!order.AttorneyId.HasValue)
                        {
                            result.Add(new RequiredResultDTO(order, RejectionLevel.Summarized, "Attorney"));
                            // With no attorney to look up, the address check below cannot apply,
                            // so the order moves on.
                            continue;
                        }
                    }

                    // Single expects exactly one matching entry in the preloaded active attorneys
                    // list for this order's AttorneyId.
                    var attorney = attorneys.Single(at => at.Id == order.AttorneyId);

                        // As with physicians, an attorney is reported as lacking an address only
                        // when both Address and ZipCodeId are empty.
                        if (requiredInfo.AttorneysAddress && string.IsNullOrEmpty(attorney.Address))
                        {
                            if (!attorney.ZipCodeId.HasValue)
                            {
                                result.Add(new RequiredResultDTO(order, RejectionLevel.Summarized, "Attorney's Address"));
                            }
                        }
                }
            }

            return result;
        }

        /// <summary>
        /// Produces at most one ChargeDetailed rejection per submitted charge, combining every
        /// problem found on that charge into one comma-separated message such as "Dx1, CPTCode".
        /// Orders with null Charges are skipped.
        /// </summary>
        private List<RequiredResultDTO> CheckDiagnosisAndCptCodeInfo(IEnumerable<InvoiceInsuranceDTO> orders)
        {
            var result = new List<RequiredResultDTO>();

            foreach (var order in orders)
            {
                if (order.Charges == null) continue;

                foreach (var charge in order.Charges.Where(x => x.ChargeStatus == BillingChargeStatus.Submitted))
                {
                    var messages = new List<string>();

                    // && binds tighter than ||, so Dx1 is flagged when Billing exists, at least
                    // one diagnosis is required, and Diagnosis1 is unset, and either the amount is
                    // positive or the amount is zero with no price rule. Zero-amount price-rule
                    // charges are exempt. Example: NumberOfDiagnoses 2 checks only Dx1 and Dx2.
                    if (order.Billing != null && order.Billing.requiredInfo.NumberOfDiagnoses >= 1 &&
                        charge.Diagnosis1.Id == 0 && charge.Amount > 0 ||
                        order.Billing != null && order.Billing.requiredInfo.NumberOfDiagnoses >= 1 &&
                        charge.Diagnosis1.Id == 0 && charge.Amount == 0 && !charge.PriceRuleId.HasValue)
                    {
                        messages.Add("Dx1");
                    }

                    // Same rule as Dx1, applied to the second diagnosis slot when at least two
                    // diagnoses are required.
                    if (order.Billing != null && order.Billing.requiredInfo.NumberOfDiagnoses >= 2 &&
                        charge.Diagnosis2.Id == 0 && charge.Amount > 0 || order.Billing != null &&
                        order.Billing.requiredInfo.NumberOfDiagnoses >= 2 && charge.Diagnosis2.Id == 0 &&
                        charge.Amount == 0 && !charge.PriceRuleId.HasValue)
                    {
                        messages.Add("Dx2");
                    }

                    // Same rule for the third slot when three or more diagnoses are required.
                    if (order.Billing != null && order.Billing.requiredInfo.NumberOfDiagnoses >= 3 &&
                        charge.Diagnosis3.Id == 0 && charge.Amount > 0 || order.Billing != null &&
                        order.Billing.requiredInfo.NumberOfDiagnoses >= 3 && charge.Diagnosis3.Id == 0 &&
                        charge.Amount == 0 && !charge.PriceRuleId.HasValue)
                    {
                        messages.Add("Dx3");
                    }

                    // Same rule for the fourth slot. No slot beyond four is checked.
                    if (order.Billing != null && order.Billing.requiredInfo.NumberOfDiagnoses >= 4 &&
                        charge.Diagnosis4.Id == 0 && charge.Amount > 0 || order.Billing != null &&
                        order.Billing.requiredInfo.NumberOfDiagnoses >= 4 && charge.Diagnosis4.Id == 0 &&
                        charge.Amount == 0 && !charge.PriceRuleId.HasValue)
                    {
                        messages.Add("Dx4");
                    }

                    // The CPT code is checked on every submitted charge, regardless of Billing or
                    // requiredInfo.
                    if (string.IsNullOrEmpty(charge.CptCode))
                    {
                        messages.Add("CPTCode");
                    }

                    // A zero price is an error only when no price rule explains it.
                    if (charge.Amount == 0 && charge.ChargeStatus == BillingChargeStatus.Submitted)
                    {
                        if (!charge.PriceRuleId.HasValue)
                        {
                            messages.Add("Price = 0");
                        }
                    }

                    // Uses all of the order's charges, not only submitted ones, to decide whether
                    // any physician is assigned anywhere on the order.
                    var physicianIds = order.Charges?
                            .Where(t => t.OrderingPhysician != null && t.OrderingPhysician.Id > 0).Select(t => t.OrderingPhysician.Id)
                            .ToList() ?? new List<int>();
                    // A charge without a physician is flagged only when another charge on the same
                    // order has one. When no charge has a physician, the order-level
                    // CheckPhysicianInfo reports it instead. The same amount/price-rule exemption
                    // as the diagnosis checks applies.
                    if (order.Billing != null && order.Billing.requiredInfo.OrderingPhysician &&
                        charge.OrderingPhysician.Id == 0 && physicianIds.Any() &&
                        charge.Amount > 0 || order.Billing != null &&
                        order.Billing.requiredInfo.OrderingPhysician && charge.OrderingPhysician.Id == 0 &&
                        physicianIds.Any() && charge.Amount == 0 && !charge.PriceRuleId.HasValue)
                    {
                        messages.Add("Ordering Physician");
                    }

                    if (messages.Any())
                    {
                        // The rejection carries the charge description and id, so the report can
                        // point at the specific charge.
                        result.Add(new RequiredResultDTO(order, RejectionLevel.ChargeDetailed, string.Join(", ", messages) ?? "", charge.Description, charge.Id));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Adds "No Charges" when Charges is null, when no charge is Submitted, or when every
        /// charge is a zero-amount price-rule charge. Only orders with a submitted charge and at
        /// least one real charge pass.
        /// </summary>
        private List<RequiredResultDTO> CheckInsuranceCharges(IEnumerable<InvoiceInsuranceDTO> orders)
        {
            var result = new List<RequiredResultDTO>();

            foreach (var order in orders)
            {
                if (order.Charges != null)
                {
                    if (order.Charges.Any(t => t.ChargeStatus == BillingChargeStatus.Submitted))
                    {
                        // All is evaluated over every charge, not just submitted ones. Example:
                        // one submitted charge of 0 with a price rule plus one voided charge of 20
                        // means not all charges are zero price-rule charges, so the order passes.
                        if (!order.Charges.All(
                            t => t.PriceRuleId.HasValue &&
                                 t.Amount == 0))
                        {
                            continue;
                        }
                    }
                }

                result.Add(new RequiredResultDTO(order, RejectionLevel.Summarized, "No Charges"));
            }

            return result;
        }

        /// <summary>
        /// Behaviour depends on the first billing setting's MoreThanOneChargeSameCPTCode value.
        /// With no settings, FirstOrDefault yields the enum's default value.
        /// </summary>
        private List<RequiredResultDTO> CheckMultipleCptCode(IEnumerable<InvoiceInsuranceDTO> orders)
        {
            var result = new List<RequiredResultDTO>();

            var moreThanOneChargeSameCPTCode = _daoBillingSetting.GetAll().Select(x => x.MoreThanOneChargeSameCPTCode).FirstOrDefault();

            // Only the two not-allowed modes run the duplicate search. Every other value returns
            // an empty list.
            switch (moreThanOneChargeSameCPTCode)
            {
                case BillingSettingCPTCode.NotAllowWarning:
                case BillingSettingCPTCode.NotAllow:
                    foreach (var order in orders)
                    {
                        var chargesPending = order.Charges?.Where(x => x.ChargeStatus == BillingChargeStatus.Submitted).ToList() ?? new List<ChargeInsuranceDTO>();

                        // This pre-check uses CPT code alone, and charges whose CptCode is null
                        // match each other. Under the warning mode it can pass while the
                        // price-aware filter below still finds nothing.
                        if (chargesPending.Any(x => chargesPending.Count(ct => ct.CptCode == x.CptCode) > 1))
                        {
                            // NotAllow flags every submitted charge whose CPT code repeats.
                            // NotAllowWarning flags only charges sharing both CPT code and price.
                            // Example: A(code K, 50), B(K, 50), C(K, 70): NotAllow flags A, B and
                            // C, while the warning mode flags A and B.
                            var duplicateChargesCptCode = moreThanOneChargeSameCPTCode == BillingSettingCPTCode.NotAllow ? chargesPending.Where(x => chargesPending.Count(ct => ct.CptCode == x.CptCode ) > 1).ToList() : chargesPending.Where(x => chargesPending.Count(ct => ct.CptCode == x.CptCode && ct.Price == x.Price ) > 1).ToList();

                            foreach (var chargesDuplicate in duplicateChargesCptCode)
                            {
                                // Each duplicate charge gets its own ChargeDetailed rejection, so
                                // a pair produces two entries.
                                result.Add(new RequiredResultDTO(order, RejectionLevel.ChargeDetailed, "Duplicate CPT Code", chargesDuplicate.Description, chargesDuplicate.Id));
                            }
                        }
                    }

                    return result;
            }

            return result;
        }

        /// <summary>
        /// Pre-export validation for EDI. All lookups are bulk-loaded up front by invoice id, order
        /// code or order id, then each invoice is checked in memory. Every check appends to the
        /// same result list instead of returning its own.
        /// </summary>
        public List<RequiredResultDTO> CheckEdiExportMissingInfo(IEnumerable<TransactionSearchDTO> invoicesDto)
        {
            var result = new List<RequiredResultDTO>();

            var dtoList = invoicesDto.ToList();
            var invoiceIds = dtoList.Select(x => x.Id).ToList();
            var orderCodes = dtoList.Select(x => x.Order).ToList();

            // The invoice's charges feed both the diagnosis and the per-charge EDI lookups below.
            var charges = _daoInvoice.GetChargesByInvoiceIds(invoiceIds).ToList();

            var dxInsuranceCharge = _daoChargeInsuranceDiagnosis.GetChargeInsuranceDxEdiDtoByChargeIds(charges);
            var chargeInfo = _daoCharge.GetChargeEdiDtoByByChargeIds(charges);

            var invoiceBaseEdiDtos = _daoInvoiceInsurance.GetInvoiceBaseEdiDtoByInvoiceIds(invoiceIds);
            var invoiceExtraEdiDtos = _daoInvoiceInsurance.GetInvoiceExtraEdiDtoByOrderCodes(orderCodes);
            // Billing info is keyed by the distinct order ids found through the order codes, not
            // by invoice id. It is matched back per invoice inside CheckPatientBillingInformation.
            var orderIds = invoiceExtraEdiDtos.Select(x => x.OrderId).Distinct();
            var billingInfos = _daoInvoiceInsurance.GetOrderBillingInfoEdiDtoByOrderIds(orderIds);


            foreach (var invoice in invoiceBaseEdiDtos)
            {
                // Each loaded invoice must have a matching search entry by code and a matching
                // extra entry by order code. First throws InvalidOperationException if either has
                // no match.
                var dtoEntry = dtoList.First(x => x.Code == invoice.InvoiceCode);
                var extra = invoiceExtraEdiDtos.First(x => dtoEntry.Order == x.OrderCode);

                CheckInvoicesInformation(invoice, extra, dxInsuranceCharge, chargeInfo, result);
                CheckOrderInformation(invoice, extra, result);
                CheckOrderingPhysicianInformation(invoice, extra, chargeInfo, result);
                CheckRenderingProviderInformation(invoice, extra, chargeInfo, result);
                CheckPayerInformation(invoice, extra, result);
                CheckPoSInformation(invoice, extra, chargeInfo, result);
                CheckBillTypeInformation(invoice, extra, result);
                // Rejecting paper bill-type formats is specific to EDI export and is not applied
                // in the CMD100 path.
                CheckBillTypeFormat(invoice, extra, result);
                CheckPatientBillingInformation(invoice, billingInfos, extra, result);
            }

            return RejectionReportItemsUtil.DistributeEvenly(result);
        }

        /// <summary>
        /// Same loading and per-invoice checks as the EDI export, except that CheckBillTypeFormat
        /// is not run. Invoices with a paper bill type are therefore not rejected for that reason
        /// here.
        /// </summary>
        public List<RequiredResultDTO> CheckCMD100ExportMissingInfo(IEnumerable<TransactionSearchDTO> invoicesDto)
        {
            var result = new List<RequiredResultDTO>();

            var dtoList = invoicesDto.ToList();
            var invoiceIds = dtoList.Select(x => x.Id).ToList();
            var orderCodes = dtoList.Select(x => x.Order).ToList();

            var charges = _daoInvoice.GetChargesByInvoiceIds(invoiceIds).ToList();

            var dxInsuranceCharge = _daoChargeInsuranceDiagnosis.GetChargeInsuranceDxEdiDtoByChargeIds(charges);
            var chargeInfo = _daoCharge.GetChargeEdiDtoByByChargeIds(charges);

            var invoiceBaseEdiDtos = _daoInvoiceInsurance.GetInvoiceBaseEdiDtoByInvoiceIds(invoiceIds);
            var invoiceExtraEdiDtos = _daoInvoiceInsurance.GetInvoiceExtraEdiDtoByOrderCodes(orderCodes);
            var orderIds = invoiceExtraEdiDtos.Select(x => x.OrderId).Distinct();
            var billingInfos = _daoInvoiceInsurance.GetOrderBillingInfoEdiDtoByOrderIds(orderIds);

            foreach (var invoice in invoiceBaseEdiDtos)
            {
                var dtoEntry = dtoList.First(x => x.Code == invoice.InvoiceCode);
                var extra = invoiceExtraEdiDtos.First(x => dtoEntry.Order == x.OrderCode);

                CheckInvoicesInformation(invoice, extra, dxInsuranceCharge, chargeInfo, result);
                CheckOrderInformation(invoice, extra, result);
                CheckOrderingPhysicianInformation(invoice, extra, chargeInfo, result);
                CheckRenderingProviderInformation(invoice, extra, chargeInfo, result);
                CheckPayerInformation(invoice, extra, result);
                CheckPoSInformation(invoice, extra, chargeInfo, result);
                CheckBillTypeInformation(invoice, extra, result);
                CheckPatientBillingInformation(invoice, billingInfos, extra, result);
            }

            return RejectionReportItemsUtil.DistributeEvenly(result);
        }

        /// <summary>
        /// Invoice-level checks: voided status, code length, and whether the invoice's charges
        /// carry at least one diagnosis and one ordering physician. Each failure adds one
        /// Summarized rejection tied to the extra DTO.
        /// </summary>
        private void CheckInvoicesInformation(InvoiceBaseEdiDTO invoice,
            InvoiceExtraEdiDTO extra, 
            List<ChargeInsuranceDxEdiDTO> dxInsuranceCharge, 
            List<ChargeEdiDTO> chargeInfo,
            List<RequiredResultDTO> list)
        {
            if (invoice.InvoiceStatus == BillingInvoiceStatus.Voided)
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Voided"));
            }

            // Codes of 38 characters pass; 39 or more are reported.
            if (invoice.InvoiceCode.Length > 38)
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Code length is greater than {38} characters"));
            }

            var charges = invoice.ChargeIds.ToList();

            // Narrows the preloaded diagnosis rows to this invoice's charges.
            var invoiceDxCharges = dxInsuranceCharge.Where(x => charges.Contains(x.ChargeId));

            var dxInsuranceCount = 0;

            // Counts every filled Dx slot across all of the invoice's charges. Example: two
            // charges with only Dx1 each give a count of 2, so the invoice passes. A diagnosis on
            // any one charge is enough.
            foreach (var charge in invoiceDxCharges)
            {
                if (charge.Dx1Id.HasValue)
                {
                    dxInsuranceCount++;
                }

                if (charge.Dx2Id.HasValue)
                {
                    dxInsuranceCount++;
                }

                if (charge.Dx3Id.HasValue)
                {
                    dxInsuranceCount++;
                }

                if (charge.Dx4Id.HasValue)
                {
                    dxInsuranceCount++;
                }
            }

            if (dxInsuranceCount < 1)
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Missing Diagnosis"));
            }

            var invoiceCharges = chargeInfo.Where(x => charges.Contains(x.ChargeId));

            var orderingPhysicianCount = 0;

            // As with diagnoses, one charge with an ordering physician satisfies the whole
            // invoice.
            foreach (var charge in invoiceCharges)
            {
                if (charge.OrderingPhysicianId.HasValue)
                {
                    orderingPhysicianCount++;
                }
            }

            if (orderingPhysicianCount < 1)
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Missing Ordering Physician"));
            }
        }

        private void CheckOrderInformation(InvoiceBaseEdiDTO invoice, InvoiceExtraEdiDTO extra,
            List<RequiredResultDTO> list)
        {
            // Collection date is always required for export, unlike the requiredInfo-driven
            // pre-invoice check.
            if (!extra.OrderCollectionDate.HasValue)
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Missing Order's Collection Date"));
            }

            // Prior authorization is optional, but when present it must be at most 50 characters.
            if (!string.IsNullOrEmpty(extra.OrderPriorAuth))
            {
                if (extra.OrderPriorAuth.Length > 50)
                {
                    list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Order's Prior Auth greater than {50} characters"));
                }
            }
        }

        private void CheckOrderingPhysicianInformation(InvoiceBaseEdiDTO invoice, InvoiceExtraEdiDTO extra, List<ChargeEdiDTO> chargeInfo, List<RequiredResultDTO> list)
        {
            var charges = invoice.ChargeIds.ToList();
            var invoiceCharges = chargeInfo.Where(x => charges.Contains(x.ChargeId));

            // One message per invoice, raised if any of its charges has an empty ordering
            // physician NPI.
            if (invoiceCharges.Any(x => string.IsNullOrEmpty(x.OrderingPhysicianNPI)))
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Missing Ordering Physician's NPI"));
            }
        }

        private void CheckRenderingProviderInformation(InvoiceBaseEdiDTO invoice, InvoiceExtraEdiDTO extra,
            List<ChargeEdiDTO> chargeInfo, List<RequiredResultDTO> list)
        {
            var charges = invoice.ChargeIds.ToList();
            var invoiceCharges = chargeInfo.Where(x => charges.Contains(x.ChargeId));

            // Only charges that have a rendering provider are checked, so charges without one
            // never cause this rejection.
            if (invoiceCharges.Any(x => x.RenderingProviderId.HasValue && string.IsNullOrEmpty(x.RenderingProviderNPI)))
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Missing Rendering Provider's NPI"));
            }
        }

        private void CheckPayerInformation(InvoiceBaseEdiDTO invoice, InvoiceExtraEdiDTO extra,
            List<RequiredResultDTO> list)
        {
            if (!invoice.PayerId.HasValue)
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Missing Payer"));
            }
        }

        private void CheckPoSInformation(InvoiceBaseEdiDTO invoice, InvoiceExtraEdiDTO extra,
            List<ChargeEdiDTO> chargeInfo, List<RequiredResultDTO> list)
        {
            var charges = invoice.ChargeIds.ToList();
            var invoiceCharges = chargeInfo.Where(x => charges.Contains(x.ChargeId));

            // An invoice-level bill type PoS covers all charges. Only when it is empty must every
            // charge supply its own PoS through its CPT code.
            if (string.IsNullOrEmpty(invoice.BillTypePoS))
            {
                if (invoiceCharges.Any(x => !x.CptCodesPos.HasValue))
                {
                    list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                        $"Invoice {invoice.InvoiceCode} : Invalid PoS"));
                }
            }
        }

        /// <summary>
        /// Without a clearing house the bill type's interchange ids are needed; with one, the
        /// clearing house's ids are needed. shouldBeAdded turns false when either required id is
        /// empty, and false is what triggers the rejection.
        /// </summary>
        private void CheckBillTypeInformation(InvoiceBaseEdiDTO invoice, InvoiceExtraEdiDTO extra, List<RequiredResultDTO> list)
        {
            var shouldBeAdded = true;

            if (!invoice.ClearingHouseId.HasValue)
            {
                if (string.IsNullOrEmpty(invoice.BillTypeIRID) || string.IsNullOrEmpty(invoice.BillTypeISID))
                {
                    shouldBeAdded = false;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(invoice.ClearingHouseISID) || string.IsNullOrEmpty(invoice.ClearingHouseIRID))
                {
                    shouldBeAdded = false;
                }
            }

            if (!shouldBeAdded)
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Missing Interchange Sender / Receiver Ids"));
            }
        }

        private void CheckBillTypeFormat(InvoiceBaseEdiDTO invoice, InvoiceExtraEdiDTO extra, List<RequiredResultDTO> list)
        {
            if (invoice.BillTypeFormat == BillingFormat.Paper)
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Bill type format: Paper"));
            }
        }

        private void CheckPatientBillingInformation(InvoiceBaseEdiDTO invoice, List<OrderBillingInfoEdiDTO> billingInfos, InvoiceExtraEdiDTO extra, List<RequiredResultDTO> list)
        {
            // A null list, or one holding only nulls, gives a single message and stops, so none of
            // the field checks below run.
            if (billingInfos is null || !billingInfos.Any(t => t != null))
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} :Missing Billing Information"));
                return;
            }

            // Matches on both the invoice id and the order id taken from the extra DTO.
            var billingInfo = billingInfos.Find(x => x.InvoiceId == invoice.Id && x.OrderId == extra.OrderId);

            if (string.IsNullOrEmpty(billingInfo.InsuranceId))
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Missing Insurance ID"));
            }

            // The address counts as present only when the street, city, state and zip code are all
            // set. The empty branch is the passing case, and any missing part takes the else
            // branch.
            if (!string.IsNullOrEmpty(billingInfo.InsuredAddress) &&
                billingInfo.InsuredCityId.HasValue && billingInfo.InsuredStateId.HasValue && billingInfo.InsuredZipCodeId.HasValue)
            {
            }
            else
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Missing Insured Address fields"));
            }

            if (!billingInfo.InsuredBirthDate.HasValue)
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Missing Insured DOB"));
            }

            if (string.IsNullOrEmpty(billingInfo.InsuredGender))
            {
                list.Add(new RequiredResultDTO(extra, RejectionLevel.Summarized,
                    $"Invoice {invoice.InvoiceCode} : Missing Insured Gender"));
            }
        }

        public IList<InvoiceInsuranceDTO> GetInvoicesDtoFromOrderView(IEnumerable<int> orderIds)
        {
            return _daoInvoiceInsurance.GetInvoicesDtoFromOrderView(orderIds);
        }

        public IList<BasicBillingInfoDTO> GetBillingInformation(IEnumerable<int> orderIds)
        {
            return _daoInvoiceInsurance.GetBillingInformation(orderIds);
        }

        public IList<OrderingPhysicianDTO> GetOrderingPhysicianByOrderId(IEnumerable<int> orderIds)
        {
            return _daoInvoiceInsurance.GetOrderingPhysicianByOrderId(orderIds);
        }

        public IList<CaseOrderDTO> GetCasesByOrderId(IEnumerable<int> orderIds)
        {
            return _daoInvoiceInsurance.GetCasesByOrderId(orderIds);
        }

        /// <summary>
        /// reCalculateIsPending is forwarded unchanged to the DAO's GetInsuranceCharges.
        /// </summary>
        public IList<ChargeInsuranceDTO> GetCharges(IEnumerable<int> orderIds, bool reCalculateIsPending = false)
        {
            return _daoInvoiceInsurance.GetInsuranceCharges(orderIds, reCalculateIsPending);
        }

        /// <summary>
        /// Manual-mode variant of GetCharges, forwarding its reCalculate flag to
        /// GetInsuranceChargesManualMode.
        /// </summary>
        public IList<ChargeInsuranceDTO> GetChargesManualMode(IEnumerable<int> orderIds, bool reCalculate = false)
        {
            return _daoInvoiceInsurance.GetInsuranceChargesManualMode(orderIds, reCalculate);
        }

        /// <summary>
        /// The DAO fills invalidOrders through the out parameter and returns the ids of the created
        /// invoices.
        /// </summary>
        public IList<int> CreateInvoicesBySp(IEnumerable<InvoiceInsuranceDTO> dtos, IEnumerable<ChargeInsuranceDTO> orderCharges, int maxDiag, out List<int> invalidOrders)
        {
            return _daoInvoiceInsurance.CreateInvoicesBySp(dtos, orderCharges, maxDiag, out invalidOrders);
        }
    }
}
