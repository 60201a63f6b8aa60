/*
 * Drives patient billing: invoice and charge lookups, invoice creation, fee charges, and
 * validation of orders before invoicing. Most methods pass their arguments to a DAOInvoicePatient
 * created in the constructor. Some add logic of their own: a delinquency filter, a creation step
 * that also updates order billing status, and a set of missing-information checks. A caller would
 * normally run CheckMissingInfo to collect rejection items before creating invoices. Dispose must
 * be called to release both the base service and the DAO.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.BusinessLogic.Services.Billing.Utils;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public class InvoicePatientService : InvoiceService, IDisposable
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        /// <summary>
        /// Protected so derived services can reach the same DAO instance this class creates and
        /// disposes.
        /// </summary>
        protected readonly IDAOInvoicePatient _dao;

        public InvoicePatientService(string connectionString, SqlConfiguration configuration) : base(connectionString,
            configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _dao = new DAOInvoicePatient(connectionString, configuration);
        }

        /// <summary>
        /// Because the class lists IDisposable again, calls made through IDisposable or a using
        /// block reach this method rather than the hidden base one. The base is released first,
        /// then the DAO.
        /// </summary>
        public new void Dispose()
        {
            base.Dispose();
            _dao?.Dispose();
        }
        public IEnumerable<InvoiceClientPatientDTO> GetInvoiceByID(int InvoiceId)
        {
            return _dao.GetInvoiceByID(InvoiceId);
        }
        
        public IEnumerable<InvoiceClientPatientDTO> GetInvoicesByIDS(IEnumerable<int> InvoiceIds)
        {
            return _dao.GetInvoiceByID(InvoiceIds);
        }

        public IEnumerable<int> GetRelatedOrders(IEnumerable<int> invoiceIds)
        {
            return _dao.GetOrderByInvoiceIds(invoiceIds);
        }

        public IEnumerable<InvoiceClientPatientDTO> GetInvoicesByOrderIds(IEnumerable<int> orderids)
        {
            return _dao.GetInvoicesByOrderIds(orderids, BillingType.Patient);
        }

        public Dictionary<int, List<ChargeClientPatientDTO>>GetChargesByOrderIds(List<int> orderIds)
        {
            return _dao.GetChargesByOrderIds(orderIds);
        }

        public IEnumerable<InvoiceClientPatientDTO> GetInvoicesByOrderIdsTypeInsurance(IEnumerable<int> orderids)
        {
            // Same DAO query as GetInvoicesByOrderIds; only the billing type passed differs,
            // Insurance instead of Patient.
            return _dao.GetInvoicesByOrderIds(orderids,BillingType.Insurance);
        }
        
        public IEnumerable<InvoiceClientPatientDTO> GetPatientResponsabilityByOrderIds(IEnumerable<int> orderIds)
        {
            return _dao.GetPatientResponsabilityByOrderIds(orderIds, BillingType.Patient);
        }
        
        public IEnumerable<InvoiceDTO> GetInvoicesPatientByStatus(IEnumerable<BillingInvoiceStatus> status, bool except = false)
        {
            return _dao.GetInvoicesPatientByStatus(status, except);
        }

        public IEnumerable<int> GetInvoiceWithDelinquentPatientIds()
        {
            // The cutoff is local time minus exactly 100 days, time of day included. An invoice
            // dated 101 days ago passes the later Date test; one dated 99 days ago does not.
            var date = DateTime.Now.Subtract(new TimeSpan(100, 0, 0, 0));       // today - 100 days
            // Built as an expression tree rather than a delegate, so the DAO receives the
            // condition as data it can translate. The Patient null check comes first so Blocked is
            // only read when a patient exists. Invoices of blocked patients are left out. Only the
            // two listed statuses qualify.
            Expression<Func<BillingInvoicePatient, bool>> predicate = invoice => invoice.Patient != null && !invoice.Patient.Blocked &&
                   (invoice.Status == BillingInvoiceStatus.AssignedToinvoice ||
                    invoice.Status == BillingInvoiceStatus.ApprovedWithPayment) &&
                   (invoice.Date < date);

            return _dao.GetInvoiceIds(predicate);
        }

      

        public void UpdateAdditionalFee(IEnumerable<int> orderids, IEnumerable<int> additionalFees)
        {
            _dao.UpdateAdditionalFee(orderids, additionalFees);
        }

        public IList<int> CreateInvoices(List<InvoiceClientPatientDTO> dtos, List<ChargeClientPatientDTO> orderCharges)
        {
            return _dao.CreateInvoices(dtos, orderCharges);
        }

        public void UpdateOrderCharges(List<int> orderIds, List<ChargeClientPatientDTO> chargesDtos)
        {
            _dao.UpdateOrderCharges(orderIds, chargesDtos);
        }

        public void UpdateInvoices(IEnumerable<InvoiceClientPatientDTO> invoices)
        {
            _dao.UpdateInvoices(invoices);
        }

        public void AddAdditionalFeeCharge(IEnumerable<InvoiceClientPatientDTO> invoices,
            IEnumerable<BillingAditionalFee> additionalsFees)
        {
            _dao.AddAdditionalFeeCharge(invoices, additionalsFees);
        }

        public void AddTravelFeeCharge(IEnumerable<InvoiceClientPatientDTO> invoices,
            IEnumerable<M2MBillingTravelFeeOrderDTO> travelFees)
        {
            _dao.AddTravelFeeCharge(invoices, travelFees);
        }
        public void ReorderCharges(IEnumerable<ChargeClientPatientDTO> orderCharges)
        {
            _dao.ReorderCharges(orderCharges);
        }
        /// <summary>
        /// Invoices are created before the order billing status is updated. If the DAO call throws,
        /// no status is changed. The DTO Id values are used as the order ids.
        /// </summary>
        public void CreatePatientInvoices(List<InvoiceClientPatientDTO> orders, List<ChargeClientPatientDTO> charges)
        {
            _dao.CreatePatientInvoices(orders, charges);

            var ordersIds = orders.Select(t => t.Id).ToList();
            // A separate BillingOrderService is opened for this single update and disposed as soon
            // as it finishes.
            using (var clntOrder = new BillingOrderService(_connectionString, _configuration))
            {
                clntOrder.UpdateBillingStatus(ordersIds);
            }
        }
        public List<RequiredResultDTO> CheckMissingInfo(IEnumerable<InvoiceClientPatientDTO> dtoList)
        {
            var result = new List<RequiredResultDTO>();
            // The input is copied to a list once, so each of the four checks reads the same
            // materialized items.
            var dtos = dtoList.ToList();

            // The checks run in a fixed order and their results are concatenated. One order can
            // therefore produce several items before RejectionReportItemsUtil.DistributeEvenly
            // reorders the combined list.
            result.AddRange(CheckCasesHoldBilling(dtos));
            result.AddRange(CheckNoCharges(dtos));
            result.AddRange(CheckZeroPrice(dtos));
            result.AddRange(CheckPatientAddress(dtos));

            return RejectionReportItemsUtil.DistributeEvenly(result);
        }
        private List<RequiredResultDTO> CheckCasesHoldBilling(IEnumerable<InvoiceClientPatientDTO> missingInfo)
        {
            var result = new List<RequiredResultDTO>();

            // Any order whose CasesWithHoldBilling text is non-empty gets one Order-level item,
            // with that text appended to the message.
            foreach (var dto in missingInfo.Where(x => !string.IsNullOrEmpty(x.CasesWithHoldBilling)).ToList())
            {
                result.Add(new RequiredResultDTO(dto, RejectionLevel.Order, "On Hold by Case: " + dto.CasesWithHoldBilling));
            }

            return result;
        }

        private List<RequiredResultDTO> CheckNoCharges(IEnumerable<InvoiceClientPatientDTO> orders)
        {
            var result = new List<RequiredResultDTO>();
            foreach (var patient in orders)
            {
                // An order is skipped only if it has at least one charge that is not a
                // zero-amount, price-rule charge. Example: two charges with PriceRuleId set and
                // Amount 0 are flagged; adding one charge of 5 skips the order. Charge status is
                // not checked here.
                if (patient.Charges != null && patient.Charges.Any() &&
                    !patient.Charges.All(t => t.PriceRuleId.HasValue && t.Amount == decimal.Zero))
                    continue;

                result.Add(new RequiredResultDTO(patient, RejectionLevel.NoActiveCharges, "No Charges"));
            }

            return result;
        }

        private IEnumerable<RequiredResultDTO> CheckZeroPrice(IEnumerable<InvoiceClientPatientDTO> orders)
        {
            var result = new List<RequiredResultDTO>();
            foreach (var patientDTO in orders)
            {
                if (patientDTO.Charges != null)
                {
                    // Only active charges are examined for a zero price. Inactive charges are
                    // ignored even if their amount is zero.
                    var charges = patientDTO.Charges.Where(x => x.ChargeStatus == BillingChargeStatus.active);
                    foreach (var charge in charges)
                    {
                        if (charge.Amount != decimal.Zero)
                            continue;

                        // A zero amount is flagged only when the charge has no price rule and the
                        // order's PatientResponsability is false. Each such charge adds its own
                        // item, so one order can be reported several times.
                        if (!charge.PriceRuleId.HasValue && patientDTO.PatientResponsability == false)
                            result.Add(new RequiredResultDTO(patientDTO, RejectionLevel.ServiceType, charge.Description + " ( Price = 0 )"));
                    }
                }
            }

            return result;
        }

        private List<RequiredResultDTO> CheckPatientAddress(IEnumerable<InvoiceClientPatientDTO> orders)
        {
            var result = new List<RequiredResultDTO>();
            foreach (var charge in orders)
            {
                // A null or empty zip code or address triggers the item. The NoActiveCharges level
                // is reused here, with "Patient Address" as the message.
                if (string.IsNullOrEmpty(charge.ZipCode) || string.IsNullOrEmpty(charge.Address))
                {
                    result.Add(new RequiredResultDTO(charge, RejectionLevel.NoActiveCharges, "Patient Address"));
                }
            }
            return result;
        }
    }
}
