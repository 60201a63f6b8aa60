/*
 * Reads patient invoices and turns them into DTOs for collection letters, status listings and
 * per-order invoice detail with charges. Queries go through GetAll or the BillingInvoicePatient
 * repository on the shared context. The GetInvoiceByID overloads build one row per order and then
 * call GetInvoiceCharges. GetInvoiceCharges finds the charges named by the invoice's InvoiceData
 * rows through the charge-type queries, merges them, and fills in each charge's amount and
 * modifier text.
 */
using System.Collections.Generic; 
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using System;
using System.Data.SqlClient;
using System.Data.Entity.SqlServer;
using System.Data.Entity;
using Z.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Domain.Services.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using Z.BulkOperations;
using System.Data.Entity.Validation;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoicePatient : DAO<BillingInvoicePatient>, IDAOInvoicePatient
    {

        /// <summary>
        /// Helper DAOs for additional fees, transactions and invoices, all built from the same
        /// connection string and configuration. Only the connection-string constructor assigns
        /// them, so they stay null when this DAO is built from an EfUnitOfWork.
        /// </summary>
        private readonly IDAOAditionalFee _daoAditionalFee;
        private readonly IDAOTransaction _daoTransaction;
        private readonly IDAOInvoice _daoInvoice;

        public DAOInvoicePatient(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) 
        {
            _daoAditionalFee = new DAOAditionalFee(connectionString, configuration);
            _daoTransaction = new DAOTransaction(connectionString, configuration);
            _daoInvoice = new DAOInvoice(connectionString, configuration);
        }

        /// <summary>
        /// Works on an existing unit of work and leaves the helper DAO fields unassigned.
        /// </summary>
        public DAOInvoicePatient(EfUnitOfWork context) : base(context)
        {

        }

        public IEnumerable<InvoiceCollectionLetterDTO> GetAllInvoiceCollectionLetter(
            Expression<Func<BillingInvoicePatient, bool>> filter)
        {
            // The filter is added to the queryable before projection, so filter and projection
            // stay one deferred query that runs when the caller enumerates it.
            return ProjectionCollectionLetter(GetAll(true).Where(filter));
        }

        public IEnumerable<int> GetAllInvoiceCollectionLetterIds(
            Expression<Func<BillingInvoicePatient, bool>> filter)
        {
            // Same filtering as the collection-letter query, but only invoice ids are selected;
            // nothing runs until the result is enumerated.
            return GetAll(true).Where(filter)
                .Select(x => x.Id);
        }

        /// <summary>
        /// Collection letter rows of patient invoices: the invoice, its first order and its patient.
        /// </summary>
        public static Func<IQueryable<BillingInvoicePatient>, IQueryable<InvoiceCollectionLetterDTO>> ProjectionCollectionLetter =>
            data => data.Select(t => new InvoiceCollectionLetterDTO
            {
                Id = t.Id,
                Active = t.Active,
                Code = t.Code,
                Status = t.Status,
                Amount = t.Amount,
                Balance = t.Balance,
                Date = t.Date,
                BillTo = BillingType.Patient,
                OrderId = t.Orders.Select(o => o.Id).FirstOrDefault(),
                Order = t.Orders.Select(o => o.CodeValue).FirstOrDefault(),
                PatientId = t.PatientId,
                FirstName = t.Patient.FirstName,
                LastName = t.Patient.LastName,
                BirthDate = t.Patient.BirthDate,
                Client = t.Patient.Client.Name,
                CollectionLetterLevel = t.CollectionLetterLevel
            });

        public IEnumerable<InvoiceClientPatientDTO> GetInvoiceByID(int InvoiceId)
        {
            // Loads a single patient invoice by id and uses only its first order, so the result
            // has at most one row.
            BillingInvoice invoice = _context.GetRepository<BillingInvoicePatient>().GetById(InvoiceId);
            // Only the first order of the invoice is used; an invoice with no orders returns no
            // rows.
            Order o = invoice.Orders.FirstOrDefault();
            if (o == null)
            {
                return Enumerable.Empty<InvoiceClientPatientDTO>();
            }
            // The invoice data rows are copied into a list once; every charge query reads the
            // charge ids from this list.
            List<BillingInvoiceData> data = invoice.InvoiceData.ToList();

            // A one-element array gives the same shape as the multi-id overload, so the charge
            // loop below is the same in both.
            InvoiceClientPatientDTO[] results = new[]
            {
                new InvoiceClientPatientDTO
                {
                    // Id holds the order id. The invoice id goes in InvoiceId, and
                    // GetInvoiceCharges uses that to link charges back.
                    Id = o.Id,
                    Code = o.CodeValue,
                    PatientCode = o.Patient.Code,
                    PatientLastName = o.PatientLastName,
                    PatientFirstName = o.PatientFirstName,
                    PatientClient = o.PatientClient?.Name,
                    ClientCode = o.PatientClient != null ? o.PatientClient.Code : string.Empty,
                    PatientPhone = o.Patient.Phone,
                    Address = o.PatientAddress,
                    City = o.PatientCity?.Name,
                    State = o.PatientState?.Name,
                    ZipCode = o.PatientZipCode?.Code,
                    BillingMode = o.BillingSystemStatus,
                    PatientRoom = o.PatientRoom?.Unit != null ? o.PatientRoom.Unit.Code : string.Empty,
                    OrderDate = o.OrderDate.ToString("g"),
                    Active = o.Active,
                    IsRequisition = false,
                    Tests = string.Join("; ", o.Tests.Select(m => !string.IsNullOrEmpty(m.Test.ShortName) ? m.Test.ShortName : m.Test.Name)),
                    InvoiceId = invoice.Id,
                    PatientID = o.PatientId,
                    Physicians = o.Physicians != null ? (o.Physicians.Any() ? string.Join("; ", o.Physicians.Select(x => x.ToString())) : string.Empty) : string.Empty,
                    ClientId = o.PatientClientId,
                    JobStatus = o.OrderStatusJob.ToString().ToUpper(),
                    OrderBillingStatus = o.BillingStatus,
                    BillingInfoType = o.BillingInfoType,
                    PatientDoB = o.Patient.BirthDate,
                    OrderCollectionDate = o.CollectionDate,
                    Status = o.Status
                }
            };

            foreach (InvoiceClientPatientDTO result in results)
            {
                // Fills Charges with every charge referenced by the invoice's data rows and sets
                // each charge's Parent to this row.
                result.Charges = GetInvoiceCharges(result, data);
            }

            return results;
        }

        /// <summary>
        /// Returns one row per invoice and order pair. An invoice with no orders adds no rows. An
        /// invoice with three orders adds three rows, and each of them gets the charges of the
        /// whole invoice, because GetInvoiceCharges gets the invoice's data rows, not the order's.
        /// </summary>
        public IEnumerable<InvoiceClientPatientDTO> GetInvoiceByID(IEnumerable<int> InvoiceIds)
        {
            // The result stays an IQueryable: it is enumerated once for the invoice and order
            // pairs and queried again for each row in the charge loop.
            IQueryable<BillingInvoicePatient> invoice = _context.GetRepository<BillingInvoicePatient>().GetById(InvoiceIds, false, 1000);

            // The pairs are built by SelectMany in the query, then ToArray brings them into memory
            // before the DTO projection. This is needed because the projection uses
            // null-conditional operators, which C# does not allow in expression-tree lambdas, and
            // calls ToString("g") on dates.
            InvoiceClientPatientDTO[] results = invoice.SelectMany(f => f.Orders, (i, order) => new
            {
                invoice = i,
                order = order
            }).ToArray().Select(t => new InvoiceClientPatientDTO
            {
                InvoiceId = t.invoice.Id,
                Id = t.order.Id,
                Code = t.order.CodeValue,
                PatientCode = t.order.Patient.Code,
                PatientLastName = t.order.PatientLastName,
                PatientFirstName = t.order.PatientFirstName,
                PatientClient = t.order.PatientClient?.Name,
                ClientCode = t.order.PatientClient != null ? t.order.PatientClient.Code : string.Empty,
                PatientPhone = t.order.Patient != null ? t.order.Patient.Phone : string.Empty,
                Address = t.order.PatientAddress,
                City = t.order.PatientCityId.HasValue ? t.order.PatientCity.Name : string.Empty,
                State = t.order.PatientStateId.HasValue ? t.order.PatientState.Name : string.Empty,
                ZipCode = t.order.PatientZipCodeId.HasValue ? t.order.PatientZipCode.Code : string.Empty,
                BillingMode = t.order.BillingSystemStatus,
                PatientRoom = t.order.PatientRoomId.HasValue ?
                        (t.order.PatientRoom.Unit != null ? t.order.PatientRoom.Unit.Code : string.Empty) : string.Empty,
                OrderDate = t.order.OrderDate.ToString("g"),
                Active = t.order.Active,
                IsRequisition = false,
                Tests = string.Join("; ", t.order.Tests.Select(m => !string.IsNullOrEmpty(m.Test.ShortName) ? m.Test.ShortName : m.Test.Name)),
                PatientID = t.order.PatientId,
                Physicians = t.order.Physicians != null ? (t.order.Physicians.Any() ? string.Join("; ", t.order.Physicians.Select(x => x.ToString())) : string.Empty) : string.Empty,
                ClientId = t.order.PatientClientId,
                JobStatus = t.order.OrderStatusJob.ToString().ToUpper(),
                OrderBillingStatus = t.order.BillingStatus,
                BillingInfoType = t.order.BillingInfoType,
                PatientDoB = t.order.Patient.BirthDate,
                OrderCollectionDate = t.order.CollectionDate,
                Status = t.order.Status
            }).ToArray();

            foreach (InvoiceClientPatientDTO result in results)
            {
                // Looks up the row's invoice again by id through the same query. SingleOrDefault
                // returns null if no invoice matches and throws if more than one does.
                BillingInvoice invoice_r = invoice.SingleOrDefault(t => t.Id == result.InvoiceId);

                // The null-conditional chain gives a null list when the invoice or its InvoiceData
                // is null.
                List<BillingInvoiceData> data = invoice_r?.InvoiceData?.ToList();

                result.Charges = GetInvoiceCharges(result, data);
            }

            return results;
        }

        /// <summary>
        /// Gives the ids of every order on the given invoices as a deferred query. An invoice with
        /// several orders adds several ids.
        /// </summary>
        public IEnumerable<int> GetOrderByInvoiceIds(IEnumerable<int> invoiceIds) =>
            _context.GetRepository<BillingInvoicePatient>().GetById(invoiceIds, false, 1000)
                .SelectMany(x => x.Orders)
                .Select(x => x.Id);

        public IEnumerable<InvoiceDTO> GetInvoicesPatientByStatus(IEnumerable<BillingInvoiceStatus> status, bool except = false)
        {
            // With except false, the result is invoices whose status is in the list; with except
            // true, it is those whose status is not. An empty list gives no invoices in the first
            // case and all invoices in the second.
            if (!except)
            {
                return Projection(GetAll(false)
                    .Where(x => status.Contains(x.Status)));
            }
            else
            {
                return Projection(GetAll(false)
                    .Where(x => !status.Contains(x.Status)));
            }
        }

        /// <summary>
        /// Combines the seven charge-type sources for one invoice into a list. It then sets each
        /// charge's parent row, amount and combined modifier text, and returns the same list.
        /// </summary>
        private IList<ChargeClientPatientDTO> GetInvoiceCharges(InvoiceClientPatientDTO invoice, List<BillingInvoiceData> data)
        {
            List<ChargeClientPatientDTO> charges = new List<ChargeClientPatientDTO>();

            // Union is a set operation, so rows it treats as equal appear only once. ToList runs
            // the combined sources.
            charges = GetInvoiceTestCharges(data)
                .Union(GetInvoiceProcedureCharges(data))
                .Union(GetInvoiceAdditionalFeeCharges(data))
                .Union(GetInvoiceTravelFeeCharges(data))
                .Union(GetInvoiceBillingRuleCharges(data))
                .Union(GetInvoiceOrganismCharges(data))
                .Union(GetInvoiceSensitivityCharges(data))
                .ToList();

            foreach (ChargeClientPatientDTO charge in charges)
            {
                charge.Parent = invoice;
                // A removed charge counts as zero; any other status is price times units. For
                // example, price 12.50 with 3 units gives 37.50.
                charge.Amount = charge.ChargeStatus != BillingChargeStatus.Removed ? charge.Price * charge.NumberOfUnits : 0;

                // Builds a comma-separated string from modifier codes 1 to 4 in order and skips
                // any modifier that is null or has an empty code. For example, codes A on
                // Modifier1 and B on Modifier3 give "A,B".
                var m = string.Empty;

                if (!string.IsNullOrEmpty(charge.Modifier1?.Code))
                {
                    m = $"{charge.Modifier1.Code}";
                }

                if (!string.IsNullOrEmpty(charge.Modifier2?.Code))
                {
                    m = $"{m},{charge.Modifier2.Code}";
                }

                if (!string.IsNullOrEmpty(charge.Modifier3?.Code))
                {
                    m = $"{m},{charge.Modifier3.Code}";
                }

                if (!string.IsNullOrEmpty(charge.Modifier4?.Code))
                {
                    m = $"{m},{charge.Modifier4.Code}";
                }

                charge.Modifier = m;
            }

            return charges;
        }

        /// <summary>
        /// Maps TestCharge rows whose id appears among the invoice data charge ids and whose bill
        /// mode is not DoNotBill. Id holds the charge row id, ChargeId holds the test id, and
        /// ParentId and TestId are always 0 here.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceTestCharges(List<BillingInvoiceData> data)
        {

            // The ids are copied into a list so that Contains on it can be translated into the SQL
            // query. An empty list matches no charges.
            var ids = data.Select(x => x.ChargeId).ToList();

            // Each modifier comes from the charge's insurance modifier record. When a modifier
            // slot is null the DTO field is null, which GetInvoiceCharges treats the same as an
            // empty code.
            return _context.GetRepository<TestCharge>().GetAll(false).Where(t => (ids.Contains(t.Id)) && t.BillMode != BillingChargeBillMode.DoNotBill).Select(t => new ChargeClientPatientDTO
            {
                OrderId = t.OrderId,
                ChargeType = BillingCharge.Test,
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

                PriceRuleId = t.PriceRule.Id,
                Deductible = t.Deductible,
                CoPay = t.CoPay,
                CoIns = t.CoIns,

                Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ?
                new ItemDTO
                {
                    Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                    Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                    Name = t.ModifierForInsuranceCharge.Modifier1.Name
                } : null,

                Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ?
                new ItemDTO
                {
                    Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                    Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                    Name = t.ModifierForInsuranceCharge.Modifier2.Name
                } : null,

                Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ?
                new ItemDTO
                {
                    Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                    Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                    Name = t.ModifierForInsuranceCharge.Modifier3.Name
                } : null,

                Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ?
                new ItemDTO
                {
                    Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                    Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                    Name = t.ModifierForInsuranceCharge.Modifier4.Name
                } : null
            });
        }
    }
}
