/*
 * Builds the invoice-insurance views of billing charge data for a set of orders or for one
 * attorney. The order-level methods start from the active charge rows of the given orders and
 * regroup them three ways: per order with nested test lists, as a flat code list, and as per-code
 * quantity sums. GetInsuranceInvoices selects processed public-insurance case invoices for an
 * attorney, keeps one order row per invoice, and calls GetInvoiceBillingInfo once per returned
 * row. That call issues extra queries for each of up to 200 rows.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Projections.OrderEntry;
using MIVITIX.Core.Projections.OrderEntry.Orders;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
    {
        /// <summary>
        /// Returns one projection per order id found among the active charges. The three cancel
        /// codes exclude quality-assurance-cancelled rows from the rad-tech code and the test list,
        /// but not from ChargeCodes.
        /// </summary>
        public IEnumerable<OrderCodeProjection> GetCodesByOrderId(IEnumerable<int> orderIds,
            ChargeCodeType radTechCode, ResultCode cancelCode, ResultCode cancelCode2, ResultCode cancelCode3,
            string[] defaultTests)
        {
            // ToArray runs the grouped query here, so the nested per-group projection below is
            // evaluated in memory, not translated to SQL.
            return (from o in this.ChargesOrderActiveQuery(orderIds)
                    group o by o.OrderId into od
                    select od)
                .ToArray()
                .Select(od => new OrderCodeProjection
                {
                    OrderId = od.First().OrderId,
                    ChargeCodes = od.Select(o => o.ChargeCode),
                    RadTechChargeCode =
                        od.Where(c =>
                                c.ChargeCodeType == radTechCode && c.QualityAssuranceCode != cancelCode &&
                                c.QualityAssuranceCode != cancelCode2 && c.QualityAssuranceCode != cancelCode3)
                            .Select(c => c.ChargeCode).FirstOrDefault(),
                    Tests = od
                        .GroupBy(r => r.ProfileId)
                        .SelectMany(g =>
                            g.Where(r => r.QualityAssuranceCode != cancelCode &&
                                         r.QualityAssuranceCode != cancelCode2 &&
                                         r.QualityAssuranceCode != cancelCode3).Select(r => new OrderCodeTest
                            {
                                Code = r.InformationType == BillingInfoType.Account ? "" : r.ChargeCode,
                                Name = r.ItemOrderedDescription,
                                Quantity = r.Quantity,
                                IsProfile = r.ProfileCode != "A" && !defaultTests.Contains(r.ChargeCode),
                                IsTest = r.ProfileCode != "A",
                                Tests = g.Select(tc => new OrderCodeTest
                                {
                                    Code = tc.InformationType == BillingInfoType.Account ? "" : tc.ChargeCode,
                                    Name = tc.ItemOrderedDescription
                                }),
                            })
                        )
                });
        }

        /// <summary>
        /// Iterator method: nothing is queried until the caller enumerates. Each code whose IsTest
        /// is false is replaced by its nested Tests. For example, such a row with three qualifying
        /// profile members yields those three entries and not itself.
        /// </summary>
        public IEnumerable<OrderCodeTest> GetAllCodesByOrderId(IEnumerable<int> orderIds,
            ResultCode cancelCode, ResultCode cancelCode2, ResultCode cancelCode3, BillingInfoType billingInfoType,
            ChargeCodeType radTechCode)
        {
            // Rows are active, not cancelled by any of the three codes, and not the comment item
            // code. Results come newest EffectiveDate first, and expanded tests keep their
            // parent's position.
            var codes = (from o in BillingChargesOrder.Where(o => orderIds.Contains(o.OrderId))
                         where o.IsActive &&
                                  o.QualityAssuranceCode != cancelCode &&
                                  o.QualityAssuranceCode != cancelCode2 &&
                                  o.QualityAssuranceCode != cancelCode3 &&
                                  o.ItemOrderedCode != CodesHelper.CometComment
                         orderby o.EffectiveDate descending
                         select new OrderCodeTest
                         {
                             // Nested Tests keep only active, uncancelled profile rows of the
                             // requested billingInfoType. ItemId is forced to 0 for Account rows.
                             // IsProfile is true when the profile has any active charge row,
                             // cancelled or not.
                             Code = o.ChargeCode,
                             ProfileId = o.ProfileId,
                             ItemId = o.ItemId,
                             GroupId = o.GroupId,
                             InformationType = o.InformationType,
                             Tests = o.Profile.BillingChargesOrder.Where(p =>
                                     p.IsActive &&
                                     p.QualityAssuranceCode != cancelCode &&
                                     p.QualityAssuranceCode != cancelCode2 &&
                                     p.QualityAssuranceCode != cancelCode3 && p.BillingInfoType == billingInfoType)
                                 .Select(p => new OrderCodeTest
                                 {
                                     TestGroupId = p.TestGroupId,
                                     Name = p.ItemOrderedDescription,
                                     Code = p.ChargeCode,
                                     ItemId = p.InformationType == BillingInfoType.Account ? 0 : p.ItemId,
                                     ServiceType = p.ServiceType,
                                     RadTechCode = p.ChargeCodeType == radTechCode,
                                 }),
                             Name = o.ItemOrderedDescription,
                             Quantity = o.Quantity,
                             IsProfile = o.Profile.BillingChargesOrder.Any(p => p.IsActive),
                             IsTest = o.ProfileCode != "A" && o.GroupProfileCode == "P" && o.GroupId == 0,
                             RadTechCode = o.ChargeCodeType == radTechCode,
                         });

            // Enumerating codes runs the query; each yielded item is produced during this loop.
            foreach (var code in codes)
                if (!code.IsTest)
                {
                    // If the profile has no qualifying members, nothing is yielded for this code.
                    foreach (var t in code.Tests)
                    {
                        yield return t;
                    }

                    // Skips the final yield so a non-test code never appears alongside its
                    // expanded tests.
                    continue;
                }

                yield return code;
        }

        /// <summary>
        /// Starts from the patient's stored billing info, or an empty DTO when none matches. It
        /// adds public-insurance details from the invoice's regulated charge only when that charge
        /// exists.
        /// </summary>
        public BasicBillingInfoDTO GetInvoiceBillingInfo(int patientId, int invoiceId)
        {
            // Shares this DAO's Context, so both DAOs read through the same context.
            var billingDao = new DAOBillingChargesOrder(Context);

            var insuranceBillingInfo = this
                .GetPatientBillingInfo<BasicBillingInfoDTO, BillingPatientInformation>(
                    billingInfo => billingInfo.PatientId == patientId, () => new BasicBillingInfoDTO());

            // A stored record that says the patient has no insurance is returned as-is, without
            // the charge lookup. With no stored record, BillingInfoId is not above 0, so the
            // method goes on to the lookup.
            if (insuranceBillingInfo.BillingInfoId > 0 && insuranceBillingInfo.HasInsurance == false)
                return insuranceBillingInfo;

            var billingCharge = billingDao
                .GetOntarioRegulatedCharge(invoiceId);

            // Without a regulated charge, the result carries only the patient-level fields.
            if (billingCharge == null)
                return insuranceBillingInfo;

            // The current public insurance wins; the preceding one is used only when the current
            // one or its code is missing.
            insuranceBillingInfo.OcipCode = billingCharge?.PublicInsurance?.OcipCode
                                            ?? billingCharge?.PrecedingPublicInsurance?.OcipCode;
            insuranceBillingInfo.Age = billingCharge?.Patient?.GetAge;
            // Uses the charge code of the order's veterans-affairs payor charge, falling back to
            // the fixed literal when there is none.
            insuranceBillingInfo.DVAPayorCode =
                billingDao.GetVeteranAffairsPayorCode(billingCharge.OrderId)?.ChargeCode ?? "G432";
            insuranceBillingInfo.HasVADocuments = billingDao.HasVADocument(billingCharge.PatientId);
            // Same precedence as OcipCode: current insurance first, then preceding, else null.
            insuranceBillingInfo.PublicInsurance = billingCharge?.PublicInsurance
                                                   ?? billingCharge?.PrecedingPublicInsurance
                                                   ?? null;
            insuranceBillingInfo.OrderingSource = billingCharge?.Order?.OrderingSource ?? null;

            return insuranceBillingInfo;
        }

        /// <summary>
        /// Groups active charges by order and then by charge Id, summing Quantity inside each Id
        /// group. Each order's sequence of sums is wrapped in a ChargeInsuranceDTO, and SelectMany
        /// flattens those DTOs into one sequence.
        /// </summary>
        public IEnumerable<ChargeInsuranceDTO> GetCombinedCodesByOrderId(IEnumerable<int> orderIds)
        {
            var combinedCodes = this.ChargesOrderActiveQuery(orderIds)
                .GroupBy(p => p.OrderId)
                .Select(g => g.GroupBy(code => code.Id).Select(d => d.Sum(c => c.Quantity)))
                .Select(c => new ChargeInsuranceDTO(c))
                .SelectMany(c => c);

            // Returned without materializing, so the query runs when the caller enumerates it.
            return combinedCodes;
        }

        /// <summary>
        /// Totals active charges across all given orders by charge code, largest total first.
        /// </summary>
        public IEnumerable<IndividulaCodeSum> GetAllIndividualCodesByOrderId(IEnumerable<int> orderIds)
        {
            // The nullable cast lets Sum yield 0 instead of failing on an empty or all-null set.
            // Max keeps the highest fee amount and defaults to 0 when every amount is null.
            // Example: rows (X, qty 2, fee 10) and (X, qty 3, fee null) give X with Quantity 5 and
            // FeeScheduleAmount 10.
            var individualCodes = ChargesOrderActiveQuery(orderIds)
                .GroupBy(p => p.ChargeCode)
                .Select(p => new IndividulaCodeSum()
                {
                    ChargeCode = p.Key,
                    Quantity = p.Sum(f => (int?)f.Quantity) ?? 0,
                    FeeScheduleAmount = p.Max(f => f.FeeScheduleAmount) ?? 0
                })
                .OrderByDescending(p => p.Quantity);

            // Deferred: the query runs when the caller enumerates it.
            return individualCodes;
        }

        /// <summary>
        /// Iterator: the database is queried only when the caller enumerates, and the 200-row cap
        /// is applied before any per-row work.
        /// </summary>
        public IEnumerable<InvoiceInsuranceDTO> GetInsuranceInvoices(int attorneyId, PublicInsuranceType insuranceType)
        {
            // Keeps orders that are processed, billing-enabled, not immediate payment, not
            // deleted, and neither written off, offset-adjusted nor excluded. They must belong to
            // case invoices whose patient has a public insurance number. The attorney matches when
            // it is the invoice's Attorney or its Icbc attorney id, and the finance client is null
            // or the one fixed id.
            var query =
                from o in BillingInvoiceOrder
                where !o.IsImmediatePayment &&
                      o.Invoice.BillingInformationType == BillingInfoType.Case &&
                      o.BillingStatusJob != JobBillingStatus.WriteOff &&
                      o.BillingStatusJob != JobBillingStatus.OffsetAdjustment && o.IsBillingEnabled &&
                      o.BillingStatus == BillingStatus.Processed &&
                      !o.IsDeleted && !o.Invoice.IsDeleted && o.BillingSystemStatus != BillingSystemStatus.Excluded &&
                      (o.FinanceClientId == null || o.FinanceClientId == 116) &&
                      (o.Invoice.Attorney != null && o.Invoice.Attorney.Id == attorneyId ||
                       o.Invoice.IcbcAttorneyId == attorneyId) &&
                      o.Invoice.BillingInformation.PatientInformation.PublicInsuranceNumber != null
                select o;

            // Collapses the matching orders to one arbitrary representative per invoice. Every
            // per-order field below comes from that single order.
            var order = from o in query
                        group o by o.InvoiceId into od
                        select new
                        {
                            invoiceId = od.Key,
                            order = od.FirstOrDefault()
                        };

            // Anonymous projection so related collections are gathered in the same query before
            // materialization.
            var orders = order.Select(af => new
            {
                Id = af.order.Id,
                InvoiceId = af.invoiceId,
                BillingStatus = af.order.BillingStatus,
                CodeValue = af.order.Invoice.Accountcode,
                BillingInfoType = af.order.Invoice.BillingInformationType,
                PatientCode = af.order.Invoice.BillingInformation.PatientInformation.Code,
                PatientLastName = af.order.Invoice.BillingInformation.PatientInformation.LastName,
                PatientFirstName = af.order.Invoice.BillingInformation.PatientInformation.FirstName,
                BirthDate = af.order.Invoice.BillingInformation.PatientInformation.BirthDate,
                PatientClient = af.order.Invoice.BillingInformation.PatientInformation.Client,
                PatientRoom = af.order.Invoice.BillingInformation.PatientInformation.Room,
                OrderDate = af.order.OrderDateCurrent,
                CollectionDate = af.order.CollectionDate,
                Active = from n in BillingInvoiceNote
                         where n.InvoiceId == af.invoiceId && n.NoteType == NoteType.Billing
                         orderby n.DateCreated
                         select n.Active && n.IsVisible,
                Tests = from t in BillingInvoiceOrderCode
                        where t.OrderId == af.order.Id && t.Invoice.Id == af.invoiceId &&
                              t.IsActive && t.GroupId == 0 &&
                              t.QualityAssuranceCode != ResultCode.X
                        select new
                        {
                            ShortName = t.Test.ReportText,
                            Name = t.Test.Name,
                        },
                IsRequisition = false,
                PatientID = af.order.Invoice.BillingInformation.PatientInformation.Id,
                Physicians = from p in af.order.Physicians
                             where p.ReportTo == L_BillTo.BillTo
                             group p by new { p.Description, p.Phone, p.FillIn, p.FillFaxEmail }
                            into g
                             select g.FirstOrDefault(),
                OrderStatus = af.order.OrderStatusRollup,
                ClientId = af.order.ClientCompanyId,
                OrderStatusJob = af.order.OrderStatusJob,
                PatientClientCode =
                    af.order.Invoice.BillingInformation.PatientInformation.ClientCode,
                PatientUnit = af.order.Invoice.BillingInformation.PatientInformation.Unit,
                Gender = af.order.Invoice.BillingInformation.PatientInformation.Gender,
                Employer = af.order.Invoice.BillingInformation.PatientInformation.Employer,
                Phone = af.order.Invoice.BillingInformation.PatientInformation.HomePhoneNumber,
                AttorneyId = af.order.Invoice.Attorney != null ? (int?)af.order.Invoice.Attorney.Id : null,
                InjuryDate = af.order.Invoice.InjuryDate,
                OrderingPhysicians = af.order.OrderPhysicianCompanies
                    .Select(c => new { c.PhysicianCompany.Client.ChartCode, c.PlumsPrefix }),
                BillingSystemStatus = af.order.BillingSystemStatus,
                ZipCodeExtra = af.order.ZipCode != null ? af.order.ZipCode.ExtraCode : "",
                ZipCode = af.order.ZipCode != null ? af.order.ZipCode.Code : "",
                Cases = ((from rl in BillingInvoiceOrder
                          where rl.InvoiceId == af.invoiceId && rl.IsIcbcCasesEnable
                          group rl by rl.OrderHoldBilling != null
                              ? rl.OrderHoldBilling.Cases
                              : "N/A"
                         into l
                          select l)
                    .ToList()
                    .Select(c => c.Key))
                    .ToList(),
                ClientAddress = af.order.ClientAddresses.FirstOrDefault(a => a.Client.Type == "P").Address,
                ClientCityName = af.order.ClientAddresses.FirstOrDefault().City,
                ClientState = af.order.ClientAddresses.FirstOrDefault().State,
                ClientZipCode = af.order.ClientAddresses.FirstOrDefault().ZipCode,
                ClientPhone = af.order.ClientAddresses.FirstOrDefault().Phone,
                ClientFax = af.order.ClientAddresses.FirstOrDefault().FaxNumber,
                ClientEmail = af.order.Client.Email
            });

            // Caps the output at 200 invoices; there is no ordering, so which 200 are kept is not
            // defined here.
            var list = orders.Take(200);

            // ToList materializes the capped rows before the loop. The database reader is closed
            // before GetInvoiceBillingInfo issues its own queries.
            foreach (var fee in list.ToList())
            {
                // Active takes the flag of the earliest billing note, or false when the invoice
                // has none. Tests joins each test's ReportText, or its Name when that is empty,
                // with "; ". Physicians joins the first bill-to physician of each distinct
                // description, phone and fill-in combination. CasesWithHoldBilling joins each
                // distinct hold-billing Cases value among the invoice's case-enabled orders, using
                // "N/A" for orders without hold billing. It is empty when no such orders exist.
                yield return new InvoiceInsuranceDTO
                {
                    Id = fee.Id,
                    BillingStatus = fee.BillingStatus,

                    Code = fee.CodeValue,
                    BillingInfoType = fee.BillingInfoType,

                    // patient information
                    PatientCode = fee.PatientCode,
                    PatientLastName = fee.PatientLastName,
                    PatientFirstName = fee.PatientFirstName,
                    PatientDoB = fee.BirthDate,
                    PatientClient = fee.PatientClient,
                    PatientRoom = fee.PatientRoom,

                    OrderDateCurrent = fee.OrderDate,
                    CollectionDate = fee.CollectionDate,

                    // notes
                    Active = fee.Active.FirstOrDefault(),
                    IsRequisition = false,

                    Tests = string.Join("; ",
                        fee.Tests.Select(m => !string.IsNullOrEmpty(m.ShortName) ? m.ShortName : m.Name)),
                    PatientID = fee.PatientID,
                    Physicians = string.Join("; ", fee.Physicians.Select(x => x.ToString())),

                    OrderStatus = fee.OrderStatus,

                    ClientId = fee.ClientId,

                    JobStatus = fee.OrderStatusJob,

                    Billing = GetInvoiceBillingInfo(fee.PatientID, fee.InvoiceId),

                    PatientClientCode = fee.PatientClientCode,
                    PatientUnit = fee.PatientUnit,

                    PatientGender = fee.Gender,
                    Employer = fee.Employer,
                    PatientPhone = fee.Phone,

                    AttorneyId = fee.AttorneyId,

                    InjuryDate = fee.InjuryDate,

                    OrderingPhysicians = fee.OrderingPhysicians,
                    BillingMode = fee.BillingSystemStatus,
                    ZipCodeExtra = fee.ZipCodeExtra,
                    ZipCode = fee.ZipCode,
                    
                    CasesWithHoldBilling = fee.Cases.Any() ? string.Join("; ", fee.Cases) : string.Empty,
                    //client address
                    ClientAddress = fee.ClientAddress,
                    ClientCityName = fee.ClientCityName,
                    ClientState = fee.ClientState,
                    ClientZipCode = fee.ClientZipCode,
                    ClientPhone = fee.ClientPhone,
                    ClientFax = fee.ClientFax,
                    ClientEmail = fee.ClientEmail
                };
            }
        }
    }
}
