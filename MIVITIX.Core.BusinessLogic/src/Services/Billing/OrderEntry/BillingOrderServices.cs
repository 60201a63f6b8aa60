/*
 * Reassigns which billing records (patient, client or third party) each order is billed to, keeps
 * each order's ordered list of billing links consistent, and recomputes each order's BillingStatus
 * from its charges and invoices. Public entry points load orders in chunks through one shared unit
 * of work, change the loaded entities, insert new link and patient billing rows in bulk, and end
 * with BulkCommit. The status methods read charges through a ChargeServices built on that same
 * unit of work, then write statuses grouped by value. Several public methods chain into
 * UpdateBillingStatus after changing charges, so statuses reflect the new charge states.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry
{
    public class BillingOrderServices : IBillingOrderServices, IDisposable
    {
        /// <summary>
        /// Unit of work shared by every query and write in this class; it is also handed to the
        /// charge service so both work through one context.
        /// </summary>
        private readonly IUnitOfWork _context;
        private readonly IChargeServices _chargeServices;

        /// <summary>
        /// Builds its own EF unit of work from the connection string; the configuration argument is
        /// not read here.
        /// </summary>
        public BillingOrderServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
            _chargeServices = new ChargeServices(_context);
        }

        /// <summary>
        /// Uses a unit of work supplied by the caller, which lets this service take part in work
        /// the caller has already started on that context.
        /// </summary>
        public BillingOrderServices(IUnitOfWork context)
        {
            _context = context;
            _chargeServices = new ChargeServices(_context);
        }

        public void Dispose()
        {
            // The context is released before the charge service that was built on it.
            _context?.Dispose();
            _chargeServices.Dispose();
        }

        #region Orders

        /// <summary>
        /// Collects ids of orders that are Approved or NotReviewed and not canceled, for each
        /// patient listed in billingConfig on the given days. Only the month and year of StartDate
        /// are used, so days {3, 17} select orders on the 3rd and 17th of that month. The ids are
        /// then updated under billingMode and returned even when the list is empty.
        /// </summary>
        public IList<int> UpdateOrderBillingByDate(BillingOrderDateDTO billingConfig, BillingType billto, BillingUpdateMode billingMode, int? billTypeId, int? payerId)
        {
            var orderIds = new List<int>();

            var month = billingConfig.StartDate.Month;
            var year = billingConfig.StartDate.Year;

            foreach (var patientConfig in billingConfig.PatientDays)
            {
                var patientId = patientConfig.PatientId;
                var days = patientConfig.Days;

                // Query runs once per patient; days.Contains is translated into the SQL filter on
                // the day of OrderDate.
                var orders = _context.GetRepository<Order>().GetAll()
                    .Where(t => (t.BillingStatus == BillingStatus.Approved
                                || t.BillingStatus == BillingStatus.NotReviewed)
                                && t.Status != OrderStatus.Canceled
                                && t.PatientClientId == billingConfig.ClientId
                                && t.PatientId == patientId
                                && days.Contains(t.OrderDate.Day)
                                && t.OrderDate.Month == month
                                && t.OrderDate.Year == year)
                    .Select(t => t.Id).ToList();

                orderIds.AddRange(orders);
            }

            // The mode decides the billing change; the billTo argument is passed along, but each
            // branch picks its own target.
            UpdateOrderBillingInfo(orderIds, billto, billingMode, billTypeId, payerId);

            return orderIds;
        }

        /// <summary>
        /// Dispatches on billingMode. New bills the orders to the patient with the given bill type
        /// and payer. SameXPatient and SameXInsurance switch the orders to Client or TPL with no
        /// billing record. The remaining modes reorder existing links. Any other mode leaves the
        /// orders unchanged.
        /// </summary>
        public void UpdateOrderBillingInfo(IEnumerable<int> orderIds, BillingType billTo, BillingUpdateMode billingMode, int? billTypeId, int? payerId)
        {
            switch (billingMode)
            {
                case BillingUpdateMode.New:
                    UpdateOrderBillingInfo(orderIds, BillingType.Patient, billTypeId, payerId);
                    break;

                case BillingUpdateMode.SameXPatient:
                    UpdateOrderBillingInfo(orderIds, BillingType.Client, billTypeId: null, payerId: null);
                    break;

                case BillingUpdateMode.SameXInsurance:
                    UpdateOrderBillingInfo(orderIds, BillingType.TPL, billTypeId: null, payerId: null);
                    break;

                case BillingUpdateMode.RetorePrimary:
                    RestorePrimaryBilling(orderIds);
                    break;

                case BillingUpdateMode.SwapPrimary:
                    // Index 1 swaps the first-positioned link with the second; index 2 swaps it
                    // with the third.
                    SwapBillingPositions(orderIds, 1);
                    break;

                case BillingUpdateMode.SwapSecondary:
                    SwapBillingPositions(orderIds, 2);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Makes each order's primary patient billing record (lowest BillingOrder, then lowest Id)
        /// the link at Position 0. Orders, their links and the patients' billing records are loaded
        /// in chunks of ids. Orders whose patient has no billing records are only switched to
        /// BillingType.Patient.
        /// </summary>
        private void RestorePrimaryBilling(IEnumerable<int> orderIds)
        {
            var idsCollection = orderIds.ToList();
            var orders = idsCollection
                .Split()
                .SelectMany(chunks => _context.GetRepository<Order>().GetAll().Where(o => chunks.Contains(o.Id)))
                .ToList();

            var orderBillingInfos = idsCollection
                .Split()
                .SelectMany(chunks => _context.GetRepository<M2MOrderBillingInformation>().GetAll()
                    .Include(t => t.Billing)
                    .Where(obi => chunks.Contains(obi.OrderId))
                    .ToList())
                .ToList();

            // Billing records are loaded per distinct patient, so several orders of the same
            // patient share one lookup.
            var patientBillingInfos = orders
                .Select(o => o.PatientId)
                .Distinct()
                .ToList()
                .Split()
                .SelectMany(chunks => _context.GetRepository<PatientBillingInformation>().GetActives()
                    .Where(pbi => chunks.Contains(pbi.PatientId))
                    .ToList())
                .ToList();

            var orderBillingInformationToInsert = new List<M2MOrderBillingInformation>();

            foreach (var order in orders)
            {
                order.BillingInfoType = BillingType.Patient;

                var obisGroup = orderBillingInfos.Where(obi => obi.OrderId == order.Id).ToList();
                var patientBillingInfoGroup = patientBillingInfos.Where(p => p.PatientId == order.PatientId)
                    .OrderBy(p => p.BillingOrder).ThenBy(p => p.Id).ToList();
                // Primary is the first record after sorting; e.g. BillingOrder values 2, 1, 1 with
                // Ids 5, 9, 7 pick Id 7.
                var patientPrimary = patientBillingInfoGroup.FirstOrDefault();

                if (patientBillingInfoGroup.Any())
                {
                    // An order with no links gets one new link per patient billing record, at
                    // positions 0, 1, 2… in primary-first order.
                    if (!obisGroup.Any())
                    {
                        var index = 0;
                        foreach (var patientBilling in patientBillingInfoGroup)
                        {
                            orderBillingInformationToInsert.Add(new M2MOrderBillingInformation()
                            {
                                Active = true,
                                OrderId = order.Id,
                                BillingId = patientBilling.Id,
                                Position = index
                            });
                            index++;
                        }
                    }
                    else
                    {
                        var primaryBillingInfo = obisGroup.FirstOrDefault(x => x.BillingId == patientPrimary.Id);

                        // Primary not linked yet: a new link is added at Position 0 and the
                        // existing links are renumbered from 1. Links whose Billing is null sort
                        // last through int.MaxValue, and ties fall back to the current Position
                        // and then Id.
                        if (primaryBillingInfo == null)
                        {
                            orderBillingInformationToInsert.Add(new M2MOrderBillingInformation()
                            {
                                Active = true,
                                OrderId = order.Id,
                                BillingId = patientPrimary.Id,
                                Position = 0
                            });

                            var obisToBeSorted = obisGroup.OrderBy(x => x.Billing?.BillingOrder ?? int.MaxValue)
                                .ThenBy(x => x.Position)
                                .ThenBy(x => x.Id)
                                .ToList();
                            var index = 1;
                            foreach (var orderBillingInfo in obisToBeSorted)
                            {
                                orderBillingInfo.Position = index++;
                            }
                        }
                        else
                        {
                            // Primary already linked: it moves to 0 and the other links are
                            // renumbered from 1 by BillingOrder and Id. E.g. links with
                            // BillingOrder 2 (Position 0) and 1 (Position 1, primary) end up at 1
                            // and 0.
                            var obisToBeSorted = obisGroup.OrderBy(x => x.Billing?.BillingOrder ?? int.MaxValue)
                                .ThenBy(x => x.Id)
                                .ToList();
                            primaryBillingInfo.Position = 0;
                            var index = 1;
                            foreach (var orderBillingInfo in obisToBeSorted)
                            {
                                // The primary is skipped so the counter does not overwrite its
                                // Position 0.
                                if (orderBillingInfo.Id != primaryBillingInfo.Id)
                                {
                                    orderBillingInfo.Position = index++;
                                }
                            }
                        }
                    }

                }
            }

            if (orderBillingInformationToInsert.Any())
            {
                _context.BulkInsertMultiple(orderBillingInformationToInsert);
            }

            // Called even when nothing was inserted, so the BillingInfoType and Position changes
            // made in the loop are committed with any new rows.
            _context.BulkCommit();
        }

        /// <summary>
        /// Exchanges the Position values of an order's first link and the link at swapWithIndex,
        /// after sorting by Position and then Id. Orders with too few links keep their positions
        /// but still get the status and billing type changes.
        /// </summary>
        private void SwapBillingPositions(IEnumerable<int> orderIds, int swapWithIndex)
        {
            var idsCollection = orderIds.ToList();
            var orders = idsCollection
                .Split()
                .SelectMany(chunks => _context.GetRepository<Order>().GetAll().Where(o => chunks.Contains(o.Id)))
                .ToList();
            var orderBillingInfos = idsCollection
                .Split()
                .SelectMany(chunks => _context.GetRepository<M2MOrderBillingInformation>().GetAll()
                    .Include(t => t.Billing)
                    .Where(obi => chunks.Contains(obi.OrderId))
                    .ToList())
                .ToList();

            foreach (var order in orders)
            {
                order.OrderStatusJob = OrderRequisitionStatus.Indifferent;
                order.BillingInfoType = BillingType.Patient;

                var obis = orderBillingInfos
                    .Where(obi => obi.OrderId == order.Id)
                    .OrderBy(t => t.Position)
                    .ThenBy(t => t.Id)
                    .ToList();

                // Needs at least swapWithIndex + 1 links; e.g. index 2 needs three.
                if (obis.Count > swapWithIndex)
                {
                    var primary = obis[0];
                    var other = obis[swapWithIndex];
                    // Position values are exchanged, not list slots, so gaps survive: positions 0,
                    // 3, 5 swapped at index 2 become 5, 3, 0.
                    var posPrimary = primary.Position;
                    primary.Position = other.Position;
                    other.Position = posPrimary;
                }
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Sets billTo on every loaded order. For Patient with a bill type id it also makes sure
        /// the order has a link to the patient billing record for that bill type and payer, and
        /// puts that link at Position 0. The address-related includes feed the insured address when
        /// a new patient billing record has to be built.
        /// </summary>
        public void UpdateOrderBillingInfo(IEnumerable<int> orderIds, BillingType billTo, int? billTypeId, int? payerId)
        {
            var idsCollection = orderIds.ToList();
            var orders = idsCollection
                .Split()
                .SelectMany(chunks => _context.GetRepository<Order>().GetAll()
                    .Include(o => o.Patient)
                    .Include(o => o.PatientClient)
                    .Include(o => o.PatientClient.ZipCode)
                    .Include(o => o.PatientClient.ZipCode.City)
                    .Include(o => o.PatientClient.ZipCode.City.State)
                    .Include(o => o.PatientClient.ZipCode.City.State.Country)
                    .Include(o => o.Cases)
                    .Include(o => o.Documents)
                    .Where(o => chunks.Contains(o.Id)))
                .ToList();
            var patientBillingInfo = new List<PatientBillingInformation>();
            var orderBillingInfos = new List<M2MOrderBillingInformation>();

            BillingBillType billType = null;
            BillingPayer payer = null;

            // Patient records, current links, bill type and payer are loaded only for Patient;
            // other targets just change BillingInfoType.
            if (billTo == BillingType.Patient)
            {
                patientBillingInfo = orders
                    .Select(o => o.PatientId)
                    .Split()
                    .SelectMany(chunks => _context.GetRepository<PatientBillingInformation>().GetActives()
                        .Where(pbi => chunks.Contains(pbi.PatientId))
                        .ToList())
                    .ToList();
                orderBillingInfos = idsCollection.Split()
                    .SelectMany(chunks => _context.GetRepository<M2MOrderBillingInformation>().GetActives()
                        .Where(obi => chunks.Contains(obi.OrderId))
                        .ToList())
                    .ToList();
                billType = _context.GetRepository<BillingBillType>().GetById(billTypeId);
                payer = _context.GetRepository<BillingPayer>().GetById(payerId);
            }

            var patientBillingInfoInsert = new List<PatientBillingInformation>();
            var orderBillingInfosInsert = new List<M2MOrderBillingInformation>();

            foreach (var order in orders)
            {
                order.OrderStatusJob = OrderRequisitionStatus.Indifferent;

                order.BillingInfoType = billTo;
                // Without a bill type id, the Patient target only changes BillingInfoType and
                // OrderStatusJob.
                if (billTo == BillingType.Patient && billTypeId.HasValue)
                {
                    var orderBillingInfosByOrder = orderBillingInfos.Where(obi => obi.OrderId == order.Id).ToList();
                    // Match is on both bill type and payer; a null payerId matches links whose
                    // billing has no payer.
                    var orderBillingInfo = orderBillingInfosByOrder.FirstOrDefault(obi =>
                        obi.Billing.BillTypeId == billTypeId && obi.Billing.PayerId == payerId);

                    // Existing matching link is moved to the front and the others shift up,
                    // keeping their relative order.
                    if (orderBillingInfo != null)
                    {
                        RearrangeOrderBillings(orderBillingInfo, orderBillingInfosByOrder);
                    }
                    else
                    {
                        var patientByOrder =
                            patientBillingInfo.Where(pbi => pbi.PatientId == order.PatientId).ToList();
                        // New patient records created earlier in this loop are searched too, so
                        // two orders of the same patient share one new record instead of inserting
                        // duplicates.
                        var patientBillingInfoInsertByOrder = patientBillingInfoInsert
                            .Where(pbi => pbi.PatientId == order.PatientId)
                            .ToList();

                        var (patientInfo, orderInfo) = CreateOrderBillingInfo(order, billType, payer, patientByOrder, patientBillingInfoInsertByOrder);

                        if (patientInfo != null)
                            patientBillingInfoInsert.Add(patientInfo);

                        if (orderInfo != null)
                            orderBillingInfosInsert.Add(orderInfo);

                        // The new link was created at Position 0, so the existing links are
                        // renumbered from 1 in their loaded order.
                        RearrangeOrderBillings(orderBillingInfosByOrder);
                    }
                }
            }

            // Patient billing rows go in first; the links below point at these objects.
            if (patientBillingInfoInsert.Any())
                _context.BulkInsertMultiple(patientBillingInfoInsert);

            if (orderBillingInfosInsert.Any())
            {
                // BillingId is copied from the linked record only after the patient billing rows
                // are inserted, because links may point at records created in this call.
                foreach (var orderBillingInfo in orderBillingInfosInsert)
                {
                    orderBillingInfo.BillingId = orderBillingInfo.Billing.Id;
                }

                _context.BulkInsertMultiple(orderBillingInfosInsert);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Lists the distinct patients with orders for the client between startDate and the end of
        /// endDate. InsuranceName is "BillType(Payer)" of the active billing record with the lowest
        /// BillingOrder.
        /// </summary>
        public IEnumerable<PatientBillingUpdateByDateDTO> GetPatients(int clientId, DateTime startDate, DateTime endDate)
        {
            // The end date is moved to 23:59:59 so orders placed any time on the last day are
            // included; an endDate at midnight would otherwise stop at the start of that day.
            var endateTemp = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59); //set end day with highest time
            var patientBillingInfos = _context.GetRepository<PatientBillingInformation>().GetActives();

            var patients = _context.GetRepository<Order>().GetActives()
                .Where(o => o.PatientClientId == clientId
                            && o.OrderDate >= startDate
                            && o.OrderDate <= endateTemp)
                .Select(o => o.Patient)
                .Distinct()
                .GroupJoin(patientBillingInfos, p => p.Id, b => b.PatientId, (x, y) => new
                {
                    Patients = x,
                    BillingInformations = y
                });

            // The projection runs inside the database query; a patient with no billing records
            // gets a null InsuranceName there.
            return patients.Select(
                    t => new PatientBillingUpdateByDateDTO
                    {
                        Id = t.Patients.Id,
                        FullName = t.Patients.LastName + ", " + t.Patients.FirstName,
                        LastName = t.Patients.LastName,
                        FirstName = t.Patients.FirstName,
                        BirthDate = t.Patients.BirthDate,
                        Active = t.Patients.Active,
                        InsuranceName = t.BillingInformations.OrderBy(b => b.BillingOrder).Select(b => new
                        {
                            FullName = b.BillType.Name + "(" + b.Payer.Name + ")"
                        }).FirstOrDefault().FullName
                    })
                .ToList();
        }

        /// <summary>
        /// Same projection as GetPatients, but selected by patient id with no client or date
        /// filter; ids not found are simply absent.
        /// </summary>
        public IEnumerable<PatientBillingUpdateByDateDTO> GetPatientByIds(IEnumerable<int> ids)
        {
            var patientBillingInfos = _context.GetRepository<PatientBillingInformation>().GetActives();

            var patients = _context.GetRepository<Patient>().GetAll().Where(t => ids.Contains(t.Id))
                .GroupJoin(patientBillingInfos, p => p.Id, b => b.PatientId, (x, y) => new
                {
                    Patients = x,
                    BillingInformations = y
                });
            return patients.Select(
                    t => new PatientBillingUpdateByDateDTO
                    {
                        Id = t.Patients.Id,
                        FullName = t.Patients.LastName + ", " + t.Patients.FirstName,
                        LastName = t.Patients.LastName,
                        FirstName = t.Patients.FirstName,
                        BirthDate = t.Patients.BirthDate,
                        Active = t.Patients.Active,
                        InsuranceName = t.BillingInformations.OrderBy(b => b.BillingOrder).Select(b => new
                        {
                            FullName = b.BillType.Name + "(" + b.Payer.Name + ")"
                        }).FirstOrDefault().FullName
                    })
                .ToList();
        }

        /// <summary>
        /// Numbers links 1, 2, 3… in the order given, leaving Position 0 free for a link added
        /// elsewhere.
        /// </summary>
        private void RearrangeOrderBillings(IEnumerable<M2MOrderBillingInformation> orderBillings)
        {
            var index = 1;
            foreach (var orderBilling in orderBillings)
            {
                orderBilling.Position = index;
                index++;
            }
        }

        /// <summary>
        /// Puts match at Position 0 and renumbers the rest from 1 by their current Position. E.g.
        /// positions 0, 1, 2 with the match at 2 become 1, 2, 0. If match is already at 0, nothing
        /// changes.
        /// </summary>
        private void RearrangeOrderBillings(M2MOrderBillingInformation match, IEnumerable<M2MOrderBillingInformation> orderBillings)
        {
            if (match.Position == 0)
                return;

            match.Position = 0;

            var orderedObis = orderBillings.Where(t => t.Id != match.Id).OrderBy(q => q.Position).ToList();

            var index = 1;
            foreach (var q in orderedObis)
            {
                q.Position = index++;
            }
        }

        /// <summary>
        /// Returns the link for an order plus, only when one had to be created, a new patient
        /// billing record. An existing record for the patient with the same bill type and payer is
        /// reused; loaded records are searched before pending inserts. billType must not be null
        /// because its Id is read, while payer may be null.
        /// </summary>
        private (PatientBillingInformation info, M2MOrderBillingInformation orderInfo) CreateOrderBillingInfo(Order order, BillingBillType billType, BillingPayer payer, IEnumerable<PatientBillingInformation> patientBillingInfo, IEnumerable<PatientBillingInformation> patientBillingInfoInsert)
        {
            var orderInfo = new M2MOrderBillingInformation() { Active = true, OrderId = order.Id };
            PatientBillingInformation patientInfo = null;

            var patientBillingInfoByOrder = patientBillingInfo.ToList();
            var patientBillingInfoInsertByOrder = patientBillingInfoInsert.ToList();
            var patientBillingInformation = patientBillingInfoByOrder.FirstOrDefault(b =>
                                                b.PatientId == order.PatientId
                                                && b.BillTypeId == billType.Id && b.PayerId == payer?.Id)
                                            ?? patientBillingInfoInsertByOrder.FirstOrDefault(b =>
                                                b.PatientId == order.PatientId
                                                && b.BillTypeId == billType.Id && b.PayerId == payer?.Id);

            // Reuse returns a null first element, so the caller inserts no duplicate patient
            // record.
            if (patientBillingInformation != null)
            {
                orderInfo.Billing = patientBillingInformation;
            }
            else
            {
                // Insured details are copied from the order as the patient themself.
                // FillAddressClient takes the address from the client and its zip code chain
                // instead of from the order.
                patientInfo = new PatientBillingInformation()
                {
                    Active = true,
                    PatientId = order.PatientId,
                    BillType = billType,
                    BillTypeId = billType.Id,
                    Payer = payer,
                    PayerId = payer?.Id,
                    InsuredLastName = order.PatientLastName,
                    InsuredFirstName = order.PatientFirstName,
                    InsuredMiddleName = order.PatientMiddleName,
                    InsuredGender = order.PatientGender,
                    InsuredBirthDate = order.Patient.BirthDate,
                    InsuredPhone = order.Patient.Phone,
                    InsuredRelationship = "SELF",
                    InsuredAddress = order.Patient.FillAddressClient ? order.PatientClient.Address : order.PatientAddress,
                    InsuredZipCodeId = order.Patient.FillAddressClient ? order.PatientClient.ZipCodeId : order.PatientZipCodeId,
                    InsuredZipCodeExtra = order.Patient.FillAddressClient ? order.PatientClient.ZipCodeExtra : order.PatientZipCodeExtra,
                    InsuredCityId = order.Patient.FillAddressClient ? order.PatientClient.ZipCode?.CityId : order.PatientCityId,
                    InsuredStateId = order.Patient.FillAddressClient ? order.PatientClient.ZipCode?.City?.StateId : order.PatientStateId,
                    InsuredCountryId = order.Patient.FillAddressClient ? order.PatientClient.ZipCode?.City?.State?.CountryId : order.PatientCountryId,
                };

                // New record goes after the patient's existing ones: BillingOrder 1, 2 give 3; no
                // records give 1.
                if (!patientBillingInfoByOrder.Any())
                {
                    patientInfo.BillingOrder = 1;
                }
                else
                {
                    var max = patientBillingInfoByOrder.Max(b => b.BillingOrder);
                    patientInfo.BillingOrder = max + 1;
                }

                orderInfo.Billing = patientInfo;
                orderInfo.Position = 0;
            }

            return (patientInfo, orderInfo);
        }

        /// <summary>
        /// Charge statuses are changed first so the recalculation reads the new states.
        /// </summary>
        public void SetChargeStatus(IEnumerable<int> chargesIds, BillingChargeStatus newChargeStatus, IEnumerable<int> orderIds)
        {
            _chargeServices.UpdateStatus(chargesIds, newChargeStatus);
            UpdateBillingStatus(orderIds);
        }

        public void UpdateChargesAndBillingSatus(IEnumerable<int> orderIds)
        {
            // A null id list is treated as empty.
            var orders = (orderIds ?? new List<int>()).ToList();

            var invoiceChargeServices = new InvoiceChargeServices(_context);
            // Charges are generated for the orders before the statuses are recalculated from them.
            invoiceChargeServices.CreateChargesBySp(orders);

            UpdateBillingStatus(orders);
        }

        /// <summary>
        /// Recalculates each order from its stored charges and invoices. The current stored status
        /// is passed in so an order that was Waived and now has no charges goes back to
        /// NotReviewed.
        /// </summary>
        public void UpdateBillingStatus(IEnumerable<int> orderIds)
        {
            var orderBillingRules = new List<OrderBillingRuleDTO>();

            foreach (var orderId in orderIds)
            {
                var previousBillingStatus = GetBillingStatus(orderId);
                orderBillingRules.Add(new OrderBillingRuleDTO()
                {
                    Id = orderId,
                    BillingStatus = CalculateBillingStatus(orderId,  previousBillingStatus),
                    DftBillingStatus = CalculateDftBillingStatus(orderId)
                });
            }

            UpdateBillingStatus(orderBillingRules);
        }

        public void RestoreWaivedOrderCharges(IEnumerable<int> orderIds)
        {
            // Only orders that are not NonBillable are restored; the early return skips all writes
            // when none qualify.
            var billableOrders = _context.GetRepository<Order>().GetAll(false).Where(x=>orderIds.Contains(x.Id) && !x.NonBillable).Select(t => t.Id).ToList();
            var filteredOrders = orderIds.Intersect(billableOrders);

            if (!filteredOrders.Any())
                return;

            // Waived charges of those orders become Active and are committed before the status
            // recalculation reads them.
            var charges = _context.GetRepository<Charge>().GetAll(false).Where(x => filteredOrders.Contains(x.OrderId) && x.Status == BillingChargeStatus.Waived);

            foreach (var charge in charges)
                charge.Status = BillingChargeStatus.Active;

            _context.BulkCommit();

            UpdateBillingStatus(filteredOrders);
        }

        #endregion

        #region Billing Status

        /// <summary>
        /// Calculates statuses from the charges and invoices passed in instead of reloading them.
        /// Only orders that appear in charges are updated; invoices apply to an order when their
        /// Orders list contains its id.
        /// </summary>
        public void UpdateBillingStatus(IEnumerable<InvoiceDTO> invoices, IList<ChargeBaseDTO> charges)
        {
            var orderBillingRules = new List<OrderBillingRuleDTO>();

            foreach (var orderId in charges.Select(t => t.OrderId).Distinct().ToList())
            {
                var orderCharges = charges.Where(x => x.OrderId == orderId).ToList();
                var orderInvoices = invoices.Where(x => x.Orders.Contains(orderId)).ToList();
                orderBillingRules.Add(new OrderBillingRuleDTO()
                {
                    Id = orderId,
                    BillingStatus = CalculateBillingStatus(orderCharges, orderInvoices),
                    DftBillingStatus = CalculateDftBillingStatus(orderId)
                });
            }

            UpdateBillingStatus(orderBillingRules);
        }

        private BillingStatus CalculateBillingStatus(int orderId, BillingStatus previousOrderBillingStatus)
        {
            // Canceled charges and invoices are left out before the rules run.
            var charges = _chargeServices.GetChargesByOrderId(orderId).Where(x=>x.Status != BillingChargeStatus.Canceled).ToList();
            var invoices = GetInvoicesByOrder(orderId).Where(x=>x.Status != BillingInvoiceStatus.Canceled).ToList();

            return CalculateBillingStatus(charges, invoices, previousOrderBillingStatus);
        }

        /// <summary>
        /// Rules are checked in order and the first match wins. All over an empty list is true, so
        /// with no charges the result is Waived unless the previous status was Waived. E.g.
        /// {Active, Waived} gives NotReviewed; {Review, Waived} gives Override; {Created, Created}
        /// gives Editing; {Active, Created} with no invoices gives Approved.
        /// </summary>
        private BillingStatus CalculateBillingStatus(List<ChargeBaseDTO> charges, List<InvoiceDTO> invoices, BillingStatus? previousOrderBillingStatus = null)
        {
            var withoutCharges = !charges.Any();
            var hasWaived = charges.All(x => x.Status == BillingChargeStatus.Waived);
            var hasBilled = charges.All(x => x.Status == BillingChargeStatus.Active || x.Status == BillingChargeStatus.Waived);
            var hasForReview = charges.All(x => x.Status == BillingChargeStatus.Review || x.Status == BillingChargeStatus.Waived);
            var hasCreated = charges.All(x => x.Status == BillingChargeStatus.Created);


            // Verified needs at least one invoice, all of them Verified.
            var hasVerified = invoices.Any() && invoices.All(x => x.Status == BillingInvoiceStatus.Verified);
            var hasActive = charges.Any(x => x.Status == BillingChargeStatus.Active);
            var hasWaitingForApproval = charges.Any(x => x.Status == BillingChargeStatus.Review);
            var hasRejected = charges.Any(x => x.Status == BillingChargeStatus.Rejected);
            var hasCreatedCharge = charges.Any(x => x.Status == BillingChargeStatus.Created);
            // Both invoice-based flags are false whenever the order has no invoices, whatever the
            // charges are.
            var hasChargesNotVerified = invoices.Any() && charges.All(x => x.Status != BillingChargeStatus.Created);
            var hasChargesNotBilled = invoices.Any() && charges.All(x => x.Status != BillingChargeStatus.Active);

            if (previousOrderBillingStatus.HasValue
                && withoutCharges
                && previousOrderBillingStatus.Value == BillingStatus.Waived)
                return BillingStatus.NotReviewed;

            if (hasWaived)
                return BillingStatus.Waived;

            if (hasBilled)
                return BillingStatus.NotReviewed;

            if (hasForReview)
                return BillingStatus.Override;

            // E.g. one Verified invoice with charges {Review, Rejected} reaches Review here.
            if (hasVerified && hasChargesNotBilled)
                return BillingStatus.Review;

            if (hasRejected && hasChargesNotBilled && !hasCreatedCharge)
                return BillingStatus.Review;

            if (hasCreated || ((hasWaitingForApproval || hasCreatedCharge) && hasChargesNotBilled))
                return BillingStatus.Editing;

            if ((hasCreatedCharge || hasRejected) && hasActive)
                return BillingStatus.Approved;

            if (hasWaitingForApproval && hasActive && hasChargesNotVerified)
                return BillingStatus.Billed;
            return BillingStatus.NotReviewed;
        }

        /// <summary>
        /// Recalculates statuses with the rebill rules, which ignore invoices and the stored
        /// status.
        /// </summary>
        public void UpdateBillingStatusForReBillOrders(IEnumerable<int> orderIds)
        {
            var orderBillingRules = new List<OrderBillingRuleDTO>();

            foreach (var orderId in orderIds)
            {
                orderBillingRules.Add(new OrderBillingRuleDTO()
                {
                    Id = orderId,
                    BillingStatus = CalculateBillingStatusForReBill(orderId),
                    DftBillingStatus = CalculateDftBillingStatus(orderId)
                });
            }

            UpdateBillingStatus(orderBillingRules);
        }

        /// <summary>
        /// Canceled charges are not excluded here. A non-empty all-Waived set gives Waived; any
        /// Created charge gives Approved; a Review charge gives Billed, since reaching that check
        /// means none are Created. No charges gives NotReviewed.
        /// </summary>
        private BillingStatus CalculateBillingStatusForReBill(int orderId)
        {
            var charges = _chargeServices.GetChargesByOrderId(orderId).ToList();

            var hasBilled = charges.Any() && charges.All(x => x.Status == BillingChargeStatus.Waived);

            var hasRejected = charges.Any(x => x.Status == BillingChargeStatus.Created);
            var hasWaitingForApproval = charges.Any(x => x.Status == BillingChargeStatus.Review);
            var invoice = charges.Any() && charges.All(x => x.Status != BillingChargeStatus.Created);

            if (hasBilled)
                return BillingStatus.Waived;
            if (hasRejected)
                return BillingStatus.Approved;
            if (hasWaitingForApproval && invoice)
                return BillingStatus.Billed;
            return BillingStatus.NotReviewed;
        }

        /// <summary>
        /// Deferred query returning only Id and Status of invoices whose Orders include the order.
        /// </summary>
        private IEnumerable<InvoiceDTO> GetInvoicesByOrder(int orderId)
        {
            return _context.GetRepository<Domain.Data.Entities.Billing.Transactions.Invoices.BillingInvoice>()
                .GetAll().Where(x => x.Orders.Select(y => y.Id).Contains(orderId)).Select(x => new InvoiceDTO
                {
                    Id = x.Id,
                    Status = x.Status
                });
        }

        private BillingStatus GetBillingStatus(int orderId)
        {
            return _context.GetRepository<Order>().GetById(orderId).BillingStatus;
        }

        private BillingStatus CalculateDftBillingStatus(int orderId)
        {
            return BillingStatus.NotReviewed;
        }

        /// <summary>
        /// Groups orders by calculated status and runs one Update per distinct status that sets
        /// only BillingStatus on the matching ids. E.g. two Approved orders and one Waived make two
        /// Update calls.
        /// </summary>
        private void UpdateBillingStatus(IEnumerable<OrderBillingRuleDTO> porders)
        {
            var orders = porders.ToList();
            foreach (var billingStatus in orders.Select(x => x.BillingStatus).Distinct().ToList())
            {
                var orderIds = orders.Where(x => x.BillingStatus == billingStatus)
                    .Select(x => x.Id)
                    .ToList();

                _context.Update<Order>(x => orderIds.Contains(x.Id),
                    order => new Order
                    {
                        BillingStatus = billingStatus
                    });
            }
        }

        #endregion
    }
}
