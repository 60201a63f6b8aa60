/*
 * Reads and writes per-diem invoices for clients. GetPatientDto builds one entry per patient from
 * patient bill rows and existing per-diem charges, and CreateInvoice turns those entries into an
 * invoice, posted charges and flagged bill rows. Later calls change sending and payment status,
 * void invoices or mark their charges paid, and BuildTransactionSearchPerDiemDto maps invoices to
 * search rows with an outstanding balance. The helper DAOs are built on the same unit of work as
 * this class, so their inserts and updates are saved by this class's BulkCommit calls.
 * CreateInvoice commits twice, because the secret code hashes the Id that exists only after the
 * first commit.
 */
namespace MIVITIX.Core.Domain.Services.Billing.Invoices {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Data.EntityFramework;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
    using MIVITIX.Core.Domain.Services.Billing.Charges;
    using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
    using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
    using MIVITIX.Core.Domain.Services.Billing.Transactions.Payments.PerDiem;
    using MIVITIX.Core.Domain.Services.Clients;
    using MIVITIX.Core.Domain.Services.Patients.PatientBill;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using MIVITIX.Core.Shared.Extensions;
    using MIVITIX.Core.Shared.Utils;

    /// <summary>
    /// Data access for BillingInvoicePerDiem entities, with helpers for patient bills, clients and
    /// per-diem charges.
    /// </summary>
    public class DAOInvoicePerDiem : DAO<BillingInvoicePerDiem>, IDAOInvoicePerDiem {
        private readonly IDAOPatientBill _daoPatientBill;
        private readonly IDAOClient _daoClient;
        private readonly IDAOPerDiemCharge _daoPerDiemCharge;

        /// <summary>
        /// The helpers get the same unit of work, so their pending changes are saved with this
        /// class's commits.
        /// </summary>
        public DAOInvoicePerDiem(EfUnitOfWork context) : base(context) {
            _daoPatientBill  = new DAOPatientBill(context);
            _daoClient       = new DAOClient(context);
            _daoPerDiemCharge = new DAOPerDiemCharge(context);
        }

        /// <summary>
        /// The base builds the unit of work from the connection string, and the helpers then reuse
        /// that _context.
        /// </summary>
        public DAOInvoicePerDiem(string connectionString, Data.EntityFramework.Services.SqlConfiguration configuration)
            : base(connectionString, configuration) {
            _daoPatientBill  = new DAOPatientBill(_context);
            _daoClient       = new DAOClient(_context);
            _daoPerDiemCharge = new DAOPerDiemCharge(_context);
        }

        /// <summary>
        /// Maps every invoice returned by GetAll(false) to a search row with its balance.
        /// </summary>
        public IList<TransactionSearchPerDiemDTO> GetAllInvoices() {
            var invoicesDTO = new List<TransactionSearchPerDiemDTO>();
            var invoices = GetAll(false).ToList();

            invoicesDTO.AddRange(BuildTransactionSearchPerDiemDto(invoices));

            return invoicesDTO;
        }

        /// <summary>
        /// Returns the invoice's own row first, then rows for its payments, then rows for the
        /// adjustments on those payments. The payment and adjustment DAOs are built from the
        /// connection string and configuration, not from the shared context.
        /// </summary>
        public IList<TransactionSearchPerDiemDTO> GetRelatedTransactionsById(int invoiceId) {
            var transactionDTOs = new List<TransactionSearchPerDiemDTO>();
            var invoice         = GetById(invoiceId);
            var perDiemPaymentDao    = new DAOPaymentPerDiem(_connectionString, _configuration);
            var perDiemAdjustmentDao = new DAOAdjustmentPerDiem(_connectionString, _configuration);

            transactionDTOs.AddRange(BuildTransactionSearchPerDiemDto(new List<BillingInvoicePerDiem> {invoice}));

            if (invoice.Payments.Any()) {
                transactionDTOs.AddRange(
                    perDiemPaymentDao.BuildTransactionSearchPerDiemDto(
                        invoice.Payments.ToList()));
            }

            // Adjustments are reached only through payments, so an invoice with no payments yields
            // no adjustment rows.
            var perDiemAdjustments = invoice.Payments.SelectMany(x => x.Adjustments).ToList();

            if (perDiemAdjustments.Any()) {
                transactionDTOs.AddRange(
                    perDiemAdjustmentDao.BuildTransactionSearchPerDiemDto(
                        perDiemAdjustments.ToList()));
            }

            return transactionDTOs;
        }

        /// <summary>
        /// Merges the patients found in bill rows and in per-diem charges for the client and
        /// period, and gives each patient a list of charge lines and a total. If neither source has
        /// rows, an empty list is returned.
        /// </summary>
        public IList<PatientPerDiemDTO> GetPatientDto(int clientId, DateTime startDate, DateTime endDate) {
            var patientIds = new List<int>();
            var bill       = _daoPatientBill.GetPatientBill(clientId, startDate, endDate).ToList();
            var charges    = _daoPerDiemCharge.GetChargesByPatient(clientId, startDate, endDate).ToList();

            if (!bill.Any() && !charges.Any()) {
                return new List<PatientPerDiemDTO>();
            }

            if (bill.Any()) {
                patientIds.AddRange(bill.Select(x => x.PatientId).Distinct().ToList());
            }

            var patientsFromCharges = charges.Select(x => x.PatientId).Distinct().ToList();

            // Charge patient ids are appended only when at least one of them is not already among
            // the bill patient ids. When they all overlap, the list stays as the bill ids.
            if (charges.Any() && patientsFromCharges.Except(patientIds).Any()) {
                patientIds.AddRange(patientsFromCharges);
            }

            // Each patient entry starts with that patient's existing charges. ToList makes the
            // list mutable, so the loop below can add a line to it.
            var patientsDto = _context.GetRepository<Data.Entities.OrderEntry.Patients.Patient>()
                                      .GetById(patientIds)
                                      .ToList()
                                      .Select(x => new PatientPerDiemDTO {
                                          Id = x.Id, PatientFirstName = x.FirstName, PatientLastName = x.LastName,
                                          PatientDob = x.BirthDate, PatientPerDiemCharges =
                                              charges.Where(y => y.PatientId == x.Id).ToList()
                                      }).ToList();

            // A patient's bill rows become one per-diem line. Price is the ClientPerRate of the
            // first matching row and Units is the number of matching rows, so 3 rows at a rate of
            // 50 give Units 3 and Amount 150.
            foreach (var patient in patientsDto) {
                if (bill.Any(x => x.PatientId == patient.Id)) {
                    var charge = new PatientPerDiemChargeDTO {
                        PatientId   = patient.Id, ChargeType = Enum.GetName(typeof(BillingCharge), BillingCharge.PerDiem),
                        Description = "Per Diem Charge", Price = (decimal)bill.First(x => x.PatientId == patient.Id).ClientPerRate,
                        Units = bill.Count(x => x.PatientId == patient.Id), PatientLastName = patient.PatientLastName,
                        PatientFirstName = patient.PatientFirstName
                    };

                    charge.Amount = charge.Price * charge.Units;

                    patient.PatientPerDiemCharges.Add(charge);
                }

                // The patient total covers every line, including the per-diem line just added.
                patient.Price = patient.PatientPerDiemCharges.Sum(x => x.Amount);
            }

            return patientsDto;
        }

        /// <summary>
        /// Rebuilds the patient entries from an invoice already stored, one for each distinct
        /// PatientId in its data rows. Names and birth date come from the first data row for that
        /// patient.
        /// </summary>
        public IList<PatientPerDiemDTO> GetPatientDtoById(int invoiceId) {
            var patientDto = new List<PatientPerDiemDTO>();
            var invoice    = GetById(invoiceId);

            foreach (var patientId in invoice.BillingInvoicePerDiemData.Select(x => x.PatientId).Distinct().ToList()) {
                var billInvoicePerDiem = invoice.BillingInvoicePerDiemData.First(x => x.PatientId == patientId);
                // Fetches the charges for the whole invoice on every pass and then keeps only this
                // patient's charges.
                var charges            = _daoPerDiemCharge.GetChargesByInvoice(invoice).ToList();

                // A data row whose per-diem charges include one without a ChargeId holds a manual
                // per-diem line. Its Price and Units come from that data row.
                var perDiemChargeManual = invoice.BillingInvoicePerDiemData
                                                 .FirstOrDefault(x => x.PatientId == patientId &&
                                                                      x.BillingPerDiemCharges.Any(y => !y.ChargeId.HasValue));

                var patient = new PatientPerDiemDTO {
                    Id = patientId, PatientFirstName = billInvoicePerDiem.Patient.FirstName, PatientLastName = billInvoicePerDiem.Patient.LastName,
                    PatientDob = billInvoicePerDiem.Patient.BirthDate,
                    StartDate = invoice.StartDate, EndDate = invoice.EndDate,
                    PatientPerDiemCharges =
                        charges.Where(x => x.PatientId == patientId).ToList()
                };

                if (perDiemChargeManual != null) {
                    var charge = new PatientPerDiemChargeDTO {
                        PatientId   = patientId,
                        ChargeType  = Enum.GetName(typeof(BillingCharge), BillingCharge.PerDiem),
                        Description = "Per Diem Charge",
                        Price       = perDiemChargeManual.Price,
                        Units       = perDiemChargeManual.Units,
                        PatientLastName = billInvoicePerDiem.Patient.LastName,
                        PatientFirstName = billInvoicePerDiem.Patient.FirstName
                    };

                    // For example, Price 40 and Units 5 give an Amount of 200.
                    charge.Amount = charge.Price * charge.Units;

                    patient.PatientPerDiemCharges.Add(charge);
                }

                patient.Price = patient.PatientPerDiemCharges.Sum(x => x.Amount);
                patientDto.Add(patient);
            }

            return patientDto;
        }

        /// <summary>
        /// Creates the invoice, posts its charges, flags the bill rows and adds an optional
        /// comment, all in one commit. patientDto is expected in the shape GetPatientDto returns.
        /// </summary>
        public void CreateInvoice(IList<PatientPerDiemDTO> patientDto, DateTime startDate, DateTime endDate,
                                  string comment, int? userId, int clientId) {
            // Server UTC time serves as both the invoice date and the day used for the code
            // sequence.
            var utcDate = _context.GetUTCServerTime();

            // Code is "INV" plus MMddyy plus a five-digit daily count, and Amount is the sum of
            // the patient totals.
            var invoice = new BillingInvoicePerDiem {
                Code      = "INV" + this.GetSequence(utcDate), Date = utcDate, StartDate = startDate,
                EndDate   = endDate, Status = BillingInvoiceStatus.Pending,
                Amount    = patientDto.Sum(x => x.Price), ClientId = clientId,
                Active    = true
            };

            // The invoice is inserted before the charge calls that receive it.
            _context.Insert(invoice);

            var patientIds = patientDto.Select(x => x.Id).ToList();
            // Lines whose ChargeType differs from the PerDiem enum name are existing charges, and
            // they are updated to Posted against the invoice.
            var updateCharges =
                patientDto.SelectMany(x =>
                                          x.PatientPerDiemCharges.Where(t =>
                                              t.ChargeType != Enum.GetName(typeof(BillingCharge), BillingCharge.PerDiem)))
                          .ToList();

            // Lines typed with the PerDiem name are per-diem lines built from bill rows, and new
            // per-diem charges are created for them.
            var manualCharges =
                patientDto.SelectMany(x =>
                                          x.PatientPerDiemCharges.Where(t =>
                                              t.ChargeType == Enum.GetName(typeof(BillingCharge), BillingCharge.PerDiem)))
                          .ToList();

            if (updateCharges.Any()) {
                _daoPerDiemCharge.UpdateCharges(updateCharges, BillingChargeStatus.Posted, invoice);
            }

            if (manualCharges.Any()) {
                _daoPerDiemCharge.CreatePerDiemCharge(manualCharges, BillingChargeStatus.Posted, invoice);
            }

            // Flags the bill rows of these patients and dates with true; VoidInvoice later passes
            // false for the same call.
            _daoPatientBill.UpdatePatientBill(clientId, patientIds, startDate, endDate, true);

            // An exactly empty string skips the comment; any other value is added as an internal
            // comment on the client.
            if (comment != string.Empty) {
                _daoClient.AddInternalComment(comment, new List<int> {clientId}, LocationType.Invoice,
                                              userId);
            }

            // After this commit the invoice has its Id, which GenerateSecretCode needs.
            _context.BulkCommit();

            GenerateSecretCode(invoice);
        }

        /// <summary>
        /// Sets SecretCode to the first 10 characters of the hash of Code and Id, then commits a
        /// second time.
        /// </summary>
        private void GenerateSecretCode(BillingInvoicePerDiem invoice) {
            var secretCode =
                StringUtils.getHashSha265(invoice.Code, invoice.Id.ToString()).Substring(0, 10);

            invoice.SecretCode = secretCode;

            _context.Update(invoice);
            _context.BulkCommit();
        }

        /// <summary>
        /// Sets the sending status on every found invoice and saves them in one commit.
        /// </summary>
        public void UpdateSendingStatus(IEnumerable<int> invoiceIds, BillingSendingStatus status) {
            foreach (var invoice in GetById(invoiceIds)) {
                invoice.SendingStatus = status;
                _context.Update(invoice);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Sets the invoice status on every found invoice and saves them in one commit.
        /// </summary>
        public void UpdateStatus(IEnumerable<int> invoiceIds, BillingInvoiceStatus status) {
            foreach (var invoice in GetById(invoiceIds)) {
                invoice.Status = status;
                _context.Update(invoice);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Collects the ChargeId of every linked per-diem charge on the given invoices and marks
        /// those charges Paid. Lines without a ChargeId are skipped. Split breaks the ids into
        /// chunks, and each chunk is committed separately.
        /// </summary>
        public void UpdateStatusChargesToPaid(IEnumerable<int> ids) {
            foreach (var chunk in this._context.GetRepository<BillingInvoicePerDiem>().GetAll()
                                      .Where(t => ids.Contains(t.Id)).SelectMany(t => t.BillingInvoicePerDiemData)
                                      .SelectMany(t => t.BillingPerDiemCharges).Where(t => t.ChargeId != null)
                                      .Select(t => t.ChargeId.Value).ToList().Split()) {
                foreach (var charge in this._context.GetRepository<Charge>().GetById(chunk)) {
                    charge.Status = BillingChargeStatus.Paid;
                }

                this._context.BulkCommit();
            }
        }

        /// <summary>
        /// Voids each invoice. For each linked charge it inserts a new Pending BillingPerDiemCharge
        /// and leaves the existing rows unchanged. Everything is saved in one commit at the end.
        /// </summary>
        public void VoidInvoice(IEnumerable<int> invoiceIds) {
            foreach (var invoice in GetById(invoiceIds).ToList()) {
                invoice.Status = BillingInvoiceStatus.Void;

                invoice.BillingInvoicePerDiemData.SelectMany(x => x.BillingPerDiemCharges)
                       .Where(x => x.ChargeId.HasValue)
                       .ToList()
                       .ForEach(x => {
                                    var billingPerDiemCharge = new BillingPerDiemCharge {
                                        ChargeId = x.ChargeId, Active = x.Active,
                                        Status = BillingChargeStatus.Pending
                                    };

                                    _context.Insert(billingPerDiemCharge);
                                });

                _context.Update(invoice);

                // Only patients whose data has a line without a ChargeId (the bill-derived lines)
                // get their bill rows reset with false. StartDate.Value and EndDate.Value throw
                // InvalidOperationException when a date is null.
                var patientIds = invoice.BillingInvoicePerDiemData.Where(x => x.BillingPerDiemCharges.Any(y => !y.ChargeId.HasValue))
                                                                  .Select(x => x.PatientId).Distinct().ToList();

                _daoPatientBill.UpdatePatientBill(invoice.ClientId, patientIds, invoice.StartDate.Value,
                                                  invoice.EndDate.Value, false);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Counts the invoices dated within [date, date + 1 day) and adds one, so 12 existing
        /// invoices give 13.
        /// </summary>
        private string GetSequence(DateTime dateParam) {
            var culture              = CultureInfo.InvariantCulture;
            var date                 = dateParam.Date;
            var tomorrow             = date.AddDays(1);
            var countTransactions    = GetAll(false).Count(t => t.Date >= date && t.Date < tomorrow) + 1;
            var stringCountTransactions = countTransactions.ToString(culture);
            var len                  = stringCountTransactions.Length;
            // Left-pads the count to five digits, so 13 becomes "00013". A count longer than five
            // digits is left as it is.
            for (var i = 0; i < 5 - len; i++) {
                stringCountTransactions = "0" + stringCountTransactions;
            }

            return date.ToString("MMddyy") + stringCountTransactions;
        }

        /// <summary>
        /// Balance is Amount minus the summed payments minus the summed adjustments on those
        /// payments. For example, 500 − 300 − 50 = 150.
        /// </summary>
        public IList<TransactionSearchPerDiemDTO>
            BuildTransactionSearchPerDiemDto(IEnumerable<BillingInvoicePerDiem> invoices) {
            var invoicesDTO = new List<TransactionSearchPerDiemDTO>();

            foreach (var invoice in invoices) {
                var billingPaymentPerDiem   = invoice.Payments.ToList();
                var billingAdjustmentPerDiem = billingPaymentPerDiem.SelectMany(x => x.Adjustments).ToList();
                var appliedPayment          = billingPaymentPerDiem.Any() ? billingPaymentPerDiem.Sum(x => x.Amount) : 0;
                var appliedAdjustment       = billingAdjustmentPerDiem.Any() ? billingAdjustmentPerDiem.Sum(x => x.Amount) : 0;

                // Date is converted from stored UTC to local time, and the status fields are enum
                // names.
                var invoiceDTO = new TransactionSearchPerDiemDTO {
                    Id             = invoice.Id, Code = invoice.Code,
                    Date           = invoice.Date.ToLocalTime(),
                    Type           = Enum.GetName(typeof(BillingTransactionTypePerDiem), BillingTransactionTypePerDiem.Invoice),
                    ClientId       = invoice.ClientId, ClientName = invoice.Client.Name, Amount = invoice.Amount,
                    Status        = Enum.GetName(typeof(BillingInvoiceStatus), invoice.Status),
                    SendingStatus = Enum.GetName(typeof(BillingSendingStatus), invoice.SendingStatus),
                    Balance       = invoice.Amount - appliedPayment - appliedAdjustment
                };

                invoicesDTO.Add(invoiceDTO);
            }

            return invoicesDTO;
        }
    }
}
