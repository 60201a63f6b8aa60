/*
 * Builds "previous ERA" report rows for a given set of billing payments. GetPreviousERAReport
 * loads the payments and, for each one linked to a parent insurance invoice, calls
 * MapToPreviousERAReport to build a header from that invoice, its payer and its first order. It
 * then calls GetPaymentChargesByPaymentId to build one line per payment charge and rolls those
 * lines up into totals on the header. All queries go through the single unit of work that the
 * constructor creates and Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Reports.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;


namespace MIVITIX.Core.BusinessLogic.Services.Reports.Billing
{
    /// <summary>
    /// Report service that owns its own unit of work, so callers should dispose it when the report
    /// calls are finished.
    /// </summary>
    public class BillingReportServices : MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports.IBillingReportServices, IDisposable
    {
        /// <summary>
        /// Created once in the constructor and shared by every query in this class; it is released
        /// only in Dispose.
        /// </summary>
        protected readonly IUnitOfWork _context;

        /// <summary>
        /// Opens a new unit of work on the given connection string.
        /// </summary>
        public BillingReportServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// Releases the unit of work; any report call made after this would run against a disposed
        /// context.
        /// </summary>
        public virtual void Dispose()
        {
            ((IDisposable)_context)?.Dispose();
        }
        /// <summary>
        /// Returns one report entry per requested payment that has a parent invoice with at least
        /// one order; all other payments are left out, so the result can be shorter than
        /// paymentIds.
        /// </summary>
        public IEnumerable<PreviousERAReportDTO> GetPreviousERAReport(IEnumerable<int> paymentIds)
        {
            var result = new List<PreviousERAReportDTO>();

            // Lists the payments first so the loop works over a fixed set, while each pass runs
            // its own header and charge queries.
            var previousERARecords = _context.GetRepository<BillingPayment>().GetAll(false).Where(p => paymentIds.Contains(p.Id)).ToList();

            foreach(var record in previousERARecords)
            {
                // The parent transaction id is what MapToPreviousERAReport uses to find the
                // insurance invoice, so a payment without one has no header and is skipped.
                if(!record.ParentTransactionId.HasValue){
                    continue;
                }

                var previousERAReport = MapToPreviousERAReport(record);

                // A null header means no matching invoice or an invoice with no orders; the
                // payment is dropped rather than reported without patient data.
                if(previousERAReport == null)
                {
                    continue;
                }

                // Runs a separate charge query for each payment, so the number of database round
                // trips grows with the number of payments.
                var paymentChargesRecord = GetPaymentChargesByPaymentId(record.Id);

                previousERAReport.PaymentId = record.Id;
                previousERAReport.PaymentDate = record.Date;
                // The sums start from the zeroes set in MapToPreviousERAReport; a payment with no
                // charges keeps all totals at 0.
                previousERAReport.TotalBilled = paymentChargesRecord.Sum(c => c.Billed);
                previousERAReport.TotalPaid = paymentChargesRecord.Sum(c => c.Paid);
                previousERAReport.TotalAdjusted = paymentChargesRecord.Sum(c => c.Adjusted);
                previousERAReport.TotalPatientResponsibility = paymentChargesRecord.Sum(c => c.PatientResponsibility);
                previousERAReport.Balance = paymentChargesRecord.Sum(c => c.Balance);
                // Flags the entry when paid plus adjusted exceeds billed: for example, billed 100,
                // paid 70 and adjusted 40 gives 110 > 100, so OverBilled is true.
                previousERAReport.OverBilled = previousERAReport.TotalPaid + previousERAReport.TotalAdjusted > previousERAReport.TotalBilled;
                // Replaces the empty list from the mapper with the charge lines that the totals
                // above were computed from.
                previousERAReport.PaymentCharges = paymentChargesRecord;


                result.Add(previousERAReport);

            }

            return result;
        }

        /// <summary>
        /// Builds the report header from the invoice whose Id equals the payment's parent
        /// transaction id, or returns null when the invoice or its order is missing.
        /// </summary>
        private PreviousERAReportDTO MapToPreviousERAReport(BillingPayment payment)
        {

            // Filters on the nullable parent id; the caller has already checked that it has a
            // value.
            var query = _context.GetRepository<BillingInvoiceInsurance>().GetAll(false).Where(i => i.Id == payment.ParentTransactionId);

            // Projects only the needed columns into one query. PaymentCode comes from the
            // in-memory payment, not from the database row. City, state and zip become an empty
            // string when their id is null, so the navigation is not read.
            var reportHeaderDetailsRecord = query.Select(i => new
            {
                i.Id,
                i.Code,
                i.Date,
                BillTypeName = i.BillType.Name,
                PayerName = i.Payer.Name,
                PayerCode = i.Payer.Code,
                PaymentCode = payment.Code,
                i.InsuredFirstName,
                i.InsuredLastName,
                i.InsuredRelationship,
                InsurancePlan = i.InsurancePlan,
                InsuranceId = i.InsuranceId,
                i.InsuredAddress,
                InsuredBirthDate = i.InsuredBirthDate,
                InsuredGender = i.InsuredGender,
                InsuredCity = i.InsuredCityId != null ? i.InsuredCity.Name : string.Empty,
                IncuredState = i.InsuredStateId != null ? i.InsuredState.USPCode : string.Empty,
                IncuredZipCode = i.InsuredZipCodeId != null ? i.InsuredZipCode.Code : string.Empty,
                Order = i.Orders.Select(o => new
                {
                    o.CodeValue,
                    FirstName = o.Patient.FirstName,
                    LastName = o.Patient.LastName,
                    BirthDate = o.Patient.BirthDate,
                    Name = o.PatientClient.Name,
                    o.PatientGender,
                    o.CollectionDate,
                    o.PatientAddress,
                    PatientCity = o.PatientCityId != null ? o.PatientCity.Name : string.Empty,
                    PatientState = o.PatientStateId != null ? o.PatientState.USPCode : string.Empty,
                    PatientZipCode = o.PatientZipCodeId != null ? o.PatientZipCode.Code : string.Empty

                }).FirstOrDefault()

            }).FirstOrDefault();

            // Only the first order of the invoice is used for patient fields, and the header needs
            // one to exist.
            if (reportHeaderDetailsRecord == null || reportHeaderDetailsRecord.Order == null)
            {
                return null;
            }

            // Totals, flags and charges start empty here; GetPreviousERAReport fills them after
            // loading the charge lines.
            return new PreviousERAReportDTO
            {
                InvoiceCode = reportHeaderDetailsRecord.Code,
                InvoiceDate = reportHeaderDetailsRecord.Date,
                OrderCode = reportHeaderDetailsRecord.Order.CodeValue,
                PaymentCode = reportHeaderDetailsRecord.PaymentCode,
                PatientFirstName = reportHeaderDetailsRecord.Order.FirstName,
                PatientLastName = reportHeaderDetailsRecord.Order.LastName,
                PatientBirthDate = reportHeaderDetailsRecord.Order.BirthDate,
                Client = reportHeaderDetailsRecord.Order.Name,
                Payer = reportHeaderDetailsRecord.PayerName,
                PayerCode = reportHeaderDetailsRecord.PayerCode,
                BillType = reportHeaderDetailsRecord.BillTypeName,
                PatientAddress = reportHeaderDetailsRecord.Order.PatientAddress,
                PatientCity = reportHeaderDetailsRecord.Order.PatientCity,
                PatientState = reportHeaderDetailsRecord.Order.PatientState,
                PatientZipCode = reportHeaderDetailsRecord.Order.PatientZipCode,
                PatientGender = reportHeaderDetailsRecord.Order.PatientGender,
                CollectionDate = reportHeaderDetailsRecord.Order.CollectionDate,
                InsuredFirstName = reportHeaderDetailsRecord.InsuredFirstName,
                InsuredLastName = reportHeaderDetailsRecord.InsuredLastName,
                RelationshipToPatient = reportHeaderDetailsRecord.InsuredRelationship,
                InsurancePlanName = reportHeaderDetailsRecord.InsurancePlan,
                InsuredID = reportHeaderDetailsRecord.InsuranceId,
                InsuredAddress = reportHeaderDetailsRecord.InsuredAddress,
                InsuredCity = reportHeaderDetailsRecord.InsuredCity,
                InsuredState = reportHeaderDetailsRecord.IncuredState,
                InsuredZipCode = reportHeaderDetailsRecord.IncuredZipCode,
                PaymentIdentifier = payment.InsurancePaymentIdentifier,
                InsuredBirthDate = reportHeaderDetailsRecord.InsuredBirthDate,
                InsuredGender = reportHeaderDetailsRecord.InsuredGender,
                ImportedPaymentStatus = payment.ImportedPaymentStatus.ToString(),
                TotalBilled = 0,
                TotalPaid = 0,
                TotalAdjusted = 0,
                TotalPatientResponsibility = 0,
                Balance = 0,
                OnHold = false,
                OverBilled = false,
                PaymentCharges = new List<PreviousERAPaymentChargeDTO>()
            };
        }
        /// <summary>
        /// Builds one report line per payment charge that belongs to the given payment, across
        /// every insurance invoice that has such a charge.
        /// </summary>
        private List<PreviousERAPaymentChargeDTO> GetPaymentChargesByPaymentId(int paymentId)
        {
            var result = new List<PreviousERAPaymentChargeDTO>();

            // Keeps only invoices that hold at least one payment charge for this payment.
            var query = _context.GetRepository<BillingInvoiceInsurance>().GetAll(false)
                .Where(inv => inv.InvoiceData.Any(d => d.paymentCharges.Any(pc => pc.BillingPaymentId == paymentId)));

            // Flattens each matched invoice into its invoice data rows, including rows with no
            // charge for this payment; those rows get an empty PaymentCharges list and produce no
            // output below. Billed is computed in the query as price times units, so price 25 and
            // 3 units gives 75.
            var invoiceInsuranceRecords = query
                .SelectMany(inv => inv.InvoiceData, (i, d) => new
                {
                    InvoiceId = i.Id,
                    InvoiceDataId = d.Id,

                    ChargeId = d.Charge.Id,
                    OrderId = d.Charge.Order.Id,
                    OrderNumber = d.Charge.Order.CodeValue,
                    CPTCode = d.Charge.CptCode.Code,
                    Description = d.Charge.ChargeName,
                    ChargeType = d.Charge.BillMode,

                    NumberOfUnits = d.Charge.Units,
                    Price = d.Charge.Price,
                    Billed = d.Charge.Price * d.Charge.Units,

                    Position = d.Position,
                    POS = d.Charge.POS,

                    Modifier1 = d.Charge.ModifierForInsuranceCharge.Modifier1.Code,
                    Modifier2 = d.Charge.ModifierForInsuranceCharge.Modifier2.Code,
                    Modifier3 = d.Charge.ModifierForInsuranceCharge.Modifier3.Code,
                    Modifier4 = d.Charge.ModifierForInsuranceCharge.Modifier4.Code,

                    PaymentCharges = d.paymentCharges.Where(pc => pc.BillingPaymentId == paymentId)
                    .Select(pc => new
                    {
                        pc.Id,
                        pc.Amount,
                        pc.BillingPaymentId,

                        AdjustmentCodes = pc.AdjustmentCodes.Select(ac => new
                        {
                            Code = ac.AdjustmentCode.Code,
                            Amount = ac.Amount
                        }).ToList(),

                        RemarkCodes = pc.RemarkCodes.Select(rc => rc.Code)
                    }).ToList()
                }).ToList();

            // Each payment charge on an invoice data row becomes its own line, and the
            // charge-level fields (order, CPT, units, price, billed, modifiers) are copied onto
            // every line from that row.
            foreach (var orderRecord in invoiceInsuranceRecords)
            {

                foreach (var item in orderRecord.PaymentCharges)
                {
                    // Adjusted sums all of the item's adjustment amounts, but only the first four
                    // are copied into the numbered slots. With amounts 10 and 5, Adjusted is 15,
                    // slots 1 and 2 hold them, and slots 3 and 4 stay null. A fifth adjustment
                    // would count toward Adjusted but appear in no slot.
                    var paymentCharges = new PreviousERAPaymentChargeDTO
                    {
                        OrderNumber = orderRecord.OrderNumber,
                        CptCode = orderRecord.CPTCode,
                        Description = orderRecord.Description,
                        Units = orderRecord.NumberOfUnits,
                        Price = orderRecord.Price,
                        Billed = orderRecord.Billed,
                        POS = orderRecord.POS,
                        Paid = item.Amount,
                        Adjusted = item.AdjustmentCodes?.Sum(ad => ad.Amount) ?? 0,
                        AdjustmentCode1 = item.AdjustmentCodes?.ElementAtOrDefault(0)?.Code,
                        AdjustmentAmount1 = item.AdjustmentCodes?.ElementAtOrDefault(0)?.Amount,
                        AdjustmentCode2 = item.AdjustmentCodes?.ElementAtOrDefault(1)?.Code,
                        AdjustmentAmount2 = item.AdjustmentCodes?.ElementAtOrDefault(1)?.Amount,
                        AdjustmentCode3 = item.AdjustmentCodes?.ElementAtOrDefault(2)?.Code,
                        AdjustmentAmount3 = item.AdjustmentCodes?.ElementAtOrDefault(2)?.Amount,
                        AdjustmentCode4 = item.AdjustmentCodes?.ElementAtOrDefault(3)?.Code,
                        AdjustmentAmount4 = item.AdjustmentCodes?.ElementAtOrDefault(3)?.Amount,
                        ModifierCode1 = orderRecord.Modifier1,
                        ModifierCode2 = orderRecord.Modifier2,
                        ModifierCode3 = orderRecord.Modifier3,
                        ModifierCode4 = orderRecord.Modifier4
                    };

                    result.Add(paymentCharges);

                }

            }
            // Returns an empty list when no invoice carries a charge for this payment, which
            // leaves the caller's totals at zero.
            return result;
        }
    }
}
