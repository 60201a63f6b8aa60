/*
 * Creates insurance invoices from billable order charges in two ways. CreateInvoicesBySp hands the
 * charges to a ManagementInvoiceBatch, which splits them into batches and marks incompatible
 * orders, then sends the (order, charge, batch) rows to a stored procedure that inserts the
 * invoices and returns their ids. CreateInvoices builds the invoices in code instead, with one per
 * charge group for each rendering physician on an order, and then flags the ones priced at zero by
 * a price rule. Other helpers read rendering providers for charges and replace the additional fees
 * linked to orders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Constants;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;


namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
	public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
	{
		
		#region "Private methods"

        /// <summary>
        /// Returns only the charges from the given ids that have a lab rendering provider, with the
        /// lab's name; charges without one are left out instead of being returned with empty
        /// values.
        /// </summary>
        private IEnumerable<RenderingProviderDTO> GetRenderingProviderLab(IEnumerable<int> chargeIds)
        {
            return _context.GetRepository<Charge>().GetAll(false).Where(t => chargeIds.Contains(t.Id)
                && t.RenderingProviderLabId != null
            ).Select(t => new RenderingProviderDTO
            {
                Id = t.Id,
                RenderingProviderId = t.RenderingProviderLabId.Value,
                RenderingProviderName = t.RenderingProviderLab.Name
            });
        }

        /// <summary>
        /// Same as the lab lookup but for physician providers, with the name built as "LastName,
        /// FirstName".
        /// </summary>
        private IEnumerable<RenderingProviderDTO> GetRenderingProviderPhysician(IEnumerable<int> chargeIds)
        {
            return _context.GetRepository<Charge>().GetAll(false).Where(t => chargeIds.Contains(t.Id)
                && t.RenderingProviderId != null
            ).Select(t => new RenderingProviderDTO
            {
                Id = t.Id,
                RenderingProviderId = t.RenderingProviderId.Value,
                RenderingProviderName = t.RenderingProvider.LastName + ", " + t.RenderingProvider.FirstName
            });
        }

        /// <summary>
        /// Each order gets its own fee list from BuildAdditionalFees, and UpdateOrder is called
        /// once per order id.
        /// </summary>
        public void UpdateAdditionalFee(IEnumerable<int> orderids, IEnumerable<int> additionalFees)
        {
            foreach (var orderid in orderids)
            {
                _daoAditionalFee.UpdateOrder(orderid, BuildAdditionalFees(orderid, additionalFees));
            }
        }

        /// <summary>
        /// Each fee id becomes an active link to the order, and that id fills both Id and
        /// AdditionalFeeId.
        /// </summary>
        private List<M2MBillingAdditionalFeeOrderDTO> BuildAdditionalFees(int orderId, IEnumerable<int> additionalFees)
        {
            var additionalfeesList = new List<M2MBillingAdditionalFeeOrderDTO>();

            // A null fee list gives an empty list, so each order is still passed to UpdateOrder,
            // just with no fees.
            if (additionalFees != null)
            {
                foreach (var additionalfee in additionalFees)
                {
                    var dto = new M2MBillingAdditionalFeeOrderDTO()
                    {
                        Id = additionalfee,
                        AdditionalFeeId = additionalfee,
                        OrderId = orderId,
                        Active = true,
                    };

                    additionalfeesList.Add(dto);
                }
            }

            return additionalfeesList;
        }

		#endregion

		#region "Public methods"

        /// <summary>
        /// The batch manager does the grouping, and the stored procedure does the inserts. Orders
        /// the manager rejects come back through invalidOrders, and the return value holds the ids
        /// the procedure produced.
        /// </summary>
        public IList<int> CreateInvoicesBySp(IEnumerable<InvoiceInsuranceDTO> dtos, IEnumerable<ChargeInsuranceDTO> orderCharges, int maxDiag, out List<int> invalidOrders)
        {
            // Takes the flag from the first settings row; with no rows, FirstOrDefault yields the
            // default value.
            var investigativeMethodSetting = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Archive.BillingSetting>().GetAll(false)
                .Select(t => t.MoreThanOneChargeSameCPTCode).FirstOrDefault();

            var batchManager = new ManagementInvoiceBatch(maxDiag, investigativeMethodSetting);

            // Orders run from the highest OrderId down, so with OrderIds 5 and 9, order 9 is
            // batched first.
            foreach (var orderItem in dtos.OrderByDescending(t => t.OrderId))
            {
                // The charges are matched against the DTO's Id, while the batch manager receives
                // orderItem.OrderId.
                var chargesByOrderId = orderCharges.Where(x => x.OrderId == orderItem.Id && x.ChargeStatus == BillingChargeStatus.Billable).ToList();
                if (chargesByOrderId.Any())
                {
                    batchManager.ProcessInsuranceOrder(orderItem.OrderId, chargesByOrderId);
                }
            }

            // Only charges with a CPT code take part; duplicates are dropped before the lookup.
            var cptCodeIds = orderCharges.Where(t => t.CptCodeId.HasValue).Select(t => t.CptCodeId.Value).Distinct().ToList();

            // Maps each CPT code that has child codes to the ids of those children. Codes without
            // children get no entry at all.
            var cptParents = _context.GetRepository<Data.Entities.Billing.CptCodes.BillingCptCode>().GetAll(false).Where(t => cptCodeIds.Contains(t.Id)
                && t.ChildrenCptCodes.Any()
            ).Select(t => new
            {
                CptCodeId = t.Id,
                ChildCptCode = t.ChildrenCptCodes.Select(x => x.Id).ToList()
            }).ToDictionary(t => t.CptCodeId, t => t.ChildCptCode);

            batchManager.ProcessCompatibilityCptCodesByOrder(cptParents);

            // An order with several rejected batches is listed once.
            invalidOrders = batchManager.InvalidBatchList.Select(t => t.OrderId).Distinct().ToList();

            var invoiceIds = new List<int>();
            var batchCharges = batchManager.BatchList.SelectMany(t => t.Charges).ToList();

            // With no batched charges, the procedure is not called and an empty list is returned.
            if (batchCharges.Any())
            {
                DataTable invoiceParamList = new System.Data.DataTable();

                var param = new SqlParameter("@orders", System.Data.SqlDbType.Structured);
                // The three unnamed int columns must line up, in order, with the
                // dbo.TupleIntegerList table type.
                param.TypeName = "dbo.TupleIntegerList";

                invoiceParamList.Columns.Add("n1", typeof(int));
                invoiceParamList.Columns.Add("n2", typeof(int));
                invoiceParamList.Columns.Add("n3", typeof(int));

                batchCharges.ForEach((o) =>
                {
                    // Each row is the order id, the charge id and the batch number the manager
                    // gave that charge.
                    invoiceParamList.Rows.Add(o.OrderId, o.Id, o.Batch);
                });

                param.Value = invoiceParamList;

                // The procedure must return a single int column; every returned value is taken as
                // a new invoice id.
                DbRawSqlQuery<int> queryObject = _context.Database.SqlQuery<int>("EXECUTE [dbo].[BillingInvoice_CreateMultipleInsuranceInvoice]  @orders", param);

                invoiceIds.AddRange(queryObject.ToList());
            }

            return invoiceIds;
        }

        /// <summary>
        /// Charges are grouped per order and then per rendering physician, and each group that
        /// GetValidCharges returns becomes one invoice.
        /// </summary>
        public IList<int> CreateInvoices(IEnumerable<InvoiceInsuranceDTO> dtos, IEnumerable<ChargeInsuranceDTO> orderCharges, int MaxDiag, bool multipleInvoices)
        {
            var invoices = new List<BillingInvoiceInsurance>();

            var orderChargesList = orderCharges.ToList();

            var dxNumber = MaxDiag;

                foreach (var orderItem in dtos.OrderByDescending(t => t.OrderId))
                {
                    var chargesByOrderId = orderChargesList.Where(x => x.OrderId == orderItem.Id && x.ChargeStatus == BillingChargeStatus.Billable).ToList();
                    if (chargesByOrderId.Any())
                    {
                        // Charges with no rendering physician are not in any group, so they get no
                        // invoice on this path.
                        var physicians = chargesByOrderId.Where(t => t.RenderingProvider.RenderingProviderPhysicianId.HasValue).Select(t => t.RenderingProvider.RenderingProviderPhysicianId.Value).Distinct();
                        foreach (var physicianId in physicians)
                        {
                            // Only this physician's charges on this order go in, so no invoice
                            // mixes physicians.
                            var validCharges = GetValidCharges(dxNumber, multipleInvoices, chargesByOrderId.Where(t => t.RenderingProvider.RenderingProviderPhysicianId == physicianId).ToList());
                        
                            foreach (var charges in validCharges)
                            {
                            var chargeGroup = charges.Value;
                            var chargeIds = chargeGroup.Select(t => t.Id).ToList();
                                // Payer is optional; a missing payer passes null for its id.
                                invoices.Add(CreateInvoice(orderItem.Id, orderItem.Billing.BillType.Id, orderItem.Billing.Payer?.Id, chargeIds, chargeGroup));
                            }
                        }
                    }
                }

                // Runs after every invoice is built, because the zero-price check reads the
                // created invoices and their ids.
                IntentionalZeroPriceProcess(invoices);

            return invoices.Select(t => t.Id).ToList();
                
        }

        /// <summary>
        /// All on an empty collection is true, so an invoice with no InvoiceData lines is also set
        /// to IntentionalZeroPrice.
        /// </summary>
        private void IntentionalZeroPriceProcess(List<BillingInvoiceInsurance> invoices)
        {


            // An invoice counts only if every line is priced at zero and that line's charge has a
            // price rule; a single line priced above zero keeps it out.
            var intentionzeroinvoice = invoices.Where(i => i.InvoiceData.All(id => id.Price == 0 && id.Charge.PriceRule != null)).ToList();

            if (intentionzeroinvoice.Any())
            {
                var intentionzeroinvoiceids = intentionzeroinvoice.Select(x => x.Id);

                _daoInvoice.UpdateStatus(intentionzeroinvoiceids, BillingInvoiceStatus.IntentionalZeroPrice);
            }

        }

        /// <summary>
        /// The result starts empty, and each charge is folded in one at a time.
        /// </summary>
        private Dictionary<int, List<ChargeInsuranceDTO>> GetValidCharges(int dxNumber, bool cptMultipleInvoices, List<ChargeInsuranceDTO> orderCharges)
        {
            var cptByCharges = new Dictionary<int, List<ChargeInsuranceDTO>>();

            foreach (var charge in orderCharges)
            {
                // InsertCharge returns the dictionary that the next charge is added to, so the
                // order of orderCharges can change the grouping.
                cptByCharges = this.InsertCharge(cptByCharges, charge, dxNumber, cptMultipleInvoices);
            }
            return cptByCharges;
        }

		#endregion

	}
}
