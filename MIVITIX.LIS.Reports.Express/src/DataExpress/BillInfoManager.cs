/*
 * Builds BillingInfoViewModel rows for reports from requisitions, patients, orders and
 * transactions. The two constructors fill a private list once, which Get(Id) then filters by
 * OwnerId and ToList hands back. The static methods build rows on demand and keep no state.
 * Requisition rows and the order-based GetBill read billing data through a
 * PatientBillingInformationService, which is created from the global provider service and disposed
 * when the call ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using BillType = MIVITIX.Core.Domain.Data.Entities.Archive.BillType;

namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public class BillInfoManager
    {
        /// <summary>
        /// Filled only by the constructor that runs. OwnerId is a requisition id or a patient id,
        /// depending on which constructor was used.
        /// </summary>
        private readonly List<BillingInfoViewModel> _items;

        public BillInfoManager(IList<Requisition> items)
        {
            // The foreach sits inside the using block because SelectMany is lazy. Each requisition
            // is queried as the loop advances, so moving the loop out of the block would call a
            // disposed service.
            using (var billingInformationService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                       .Create<PatientBillingInformationService>())
            {
                _items = new List<BillingInfoViewModel>();
                // Each requisition's links are sorted by Position and then filtered. Rows
                // therefore follow input requisition order and, within one requisition, Position
                // order. A link is dropped when it or its billing record is inactive. Payer falls
                // back to the bill type name when no payer is attached.
                foreach (var m2m in items.SelectMany(e => billingInformationService
                             .GetBillingInfoEntityByRequisition(e.Id).OrderBy(p => p.Position)
                             .Where(m => m.Active && m.Billing.Active).ToList()))
                    _items.Add(new BillingInfoViewModel
                    {
                        OwnerId = m2m.RequisitionId,
                        Payer = m2m.Billing.Payer != null ? m2m.Billing.Payer.Name : m2m.Billing.BillType.Name,
                        InsuranceId = m2m.Billing.InsuranceId, InsuranceGroupId = m2m.Billing.InstanceGroupId,
                        InsuredName = $"{m2m.Billing.InsuredLastName} {m2m.Billing.InsuredFirstName}",
                        InsuredRelationShip = m2m.Billing.InsuredRelationship,
                        InsuredBirthDate = m2m.Billing.InsuredBirthDate?.ToString("d") ?? string.Empty,
                        InsuredAddress = AddressHelper.GetFormattedAddress(m2m.Billing.InsuredAddress,
                            m2m.Billing.InsuredCity, m2m.Billing.InsuredState, m2m.Billing.InsuredZipCode,
                            m2m.Billing.InsuredZipCodeExtra)
                    });
            }
        }

        /// <summary>
        /// Needs no service. It gives one row per billing-information entry of each patient, with
        /// no insured details, and OwnerId is the patient id.
        /// </summary>
        public BillInfoManager(IEnumerable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient> items)
        {
            _items = items.SelectMany(p => p.BillingInformation).Select(item => new BillingInfoViewModel
            {
                BillType = item.BillTypeName(), Payer = item.PayerName(),
                InsuranceId = item.InsuranceId, InsuranceGroupId = item.InstanceGroupId, OwnerId = item.PatientId
            }).ToList();
        }

        /// <summary>
        /// Loads all billing info for the order's patient, but stamps each row with the order id as
        /// OwnerId and with the given LabId. As an example of the address, "12 Main St",
        /// "Springfield", "IL", "62701" and "1234" give "12 Main St, Springfield IL, 62701-1234".
        /// The address is empty whenever the street line is empty, even if the city and zip are
        /// set.
        /// </summary>
        public static IEnumerable<BillingInfoViewModel> GetBill(Order item, int LabId = 0)
        {
            // The final ToList runs the projection inside the using block, so the caller never
            // enumerates against a disposed service.
            using (var billingInformationService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillingInformationService>())
                return billingInformationService.GetAllBillingInfoByPatient(item.PatientId).ToList().Select(p => new BillingInfoViewModel
                {
                    OwnerId = item.Id,
                    Payer = string.IsNullOrEmpty(p.PayerName) ? p.BillTypeName : p.PayerName,
                    InsuranceId = p.InsuranceId,
                    InsuranceGroupId = p.InsuranceGroupId,
                    InsuredName = $"{p.InsuredLastName} {p.InsuredFirstName}",
                    InsuredRelationShip = p.InsuredRelationShip,
                    InsuredBirthDate = p.InsuredBirthDate?.ToString("d") ?? string.Empty,
                    InsuredAddress = !string.IsNullOrEmpty(p.InsuredAddress) ? $"{p.InsuredAddress}, {p.InsuredCity} {p.InsuredState}, {p.InsuredZipCode}-{p.InsuredZipCodeExtra}" : string.Empty,
                    LabId = LabId
                }).ToList();
        }

        /// <summary>
        /// Returns a deferred filter over _items. An id with no rows yields an empty sequence, not
        /// null.
        /// </summary>
        public IEnumerable<BillingInfoViewModel> Get(int Id)
        {
            return _items.Where(c => c.OwnerId == Id);
        }

        /// <summary>
        /// Chooses the bill-to party by priority: client first, then patient, then bill type. It
        /// returns null when none of them is set. OwnerId is always the transaction id.
        /// </summary>
        public static BillingInfoViewModel GetBill(Transaction t)
        {
            if (t.Client != null)
                return new BillingInfoViewModel
                {
                    BillTo = BillingType.Company.ToString(), Payer = t.Client.Name,
                    PayerAddress = t.Client.GetFullAddress(), PayerCode = t.Client.Code, OwnerId = t.Id
                };
            if (t.Patient != null)
                return new BillingInfoViewModel
                {
                    BillTo = BillingType.Patient.ToString(), Payer = t.Patient.FullName(),
                    PayerAddress = t.Patient.PatientFullAddress(), PayerCode = t.Patient.Code, OwnerId = t.Id
                };
            // With bill type name "BT", code "C1" and payer "P1", this gives Payer "BT, P1" and
            // PayerCode "Bill Code: C1". With no payer it gives just "BT".
            return t.BillType != null
                ? new BillingInfoViewModel
                {
                    BillTo = BillingType.Insurance.ToString(),
                    Payer = t.BillType.Name + (t.Payer != null ? ", " + t.Payer.Name : string.Empty),
                    PayerCode = "Bill Code: " + t.BillType.Code, OwnerId = t.Id
                }
                : null;
        }

        /// <summary>
        /// Produces the same insurance shape as the transaction fallback, built from explicit
        /// arguments. The payer may be null, but billType is dereferenced.
        /// </summary>
        public static BillingInfoViewModel GetbyBilltype(BillType billType, Payer payer, int Id)
        {
            return new BillingInfoViewModel
            {
                BillTo = BillingType.Insurance.ToString(),
                Payer = billType.Name + (payer != null ? ", " + payer.Name : string.Empty),
                PayerCode = "Bill Code: " + billType.Code, OwnerId = Id
            };
        }

        public static BillingInfoViewModel GetbyOrder(Order order)
        {
            switch (order.BillingInfoType)
            {
                // Insurance orders produce the same row as company orders: the client name with
                // BillTo set to Company.
                case BillingType.Insurance:
                case BillingType.Company:
                    return new BillingInfoViewModel
                        { BillType = order.ClientName(), BillTo = BillingType.Company.ToString() };
                case BillingType.Patient:
                    return new BillingInfoViewModel
                        { BillType = order.Patient.FullName(), BillTo = BillingType.Patient.ToString() };
                default:
                    // Any other BillingInfoType value throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns the internal list itself. Changes made through the result alter what later Get
        /// calls return.
        /// </summary>
        public IList ToList()
        {
            return _items;
        }
    }
}
