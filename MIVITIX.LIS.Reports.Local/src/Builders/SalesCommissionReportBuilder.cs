/*
 * Builds a salesman commission report over clients. For each client it finds per-diem invoices
 * tied to payments dated inside the owner's StartDate/EndDate window. Each such invoice is wrapped
 * in a ViewInvoice carrying the salesman's id, name, commission, summed in-window payments and
 * price. The resulting list becomes the ViewInvoices data source, alongside the formatted start
 * and end dates. PaymentsCondition supplies the date predicate, and the payment-id query it
 * filters is reused for every client and invoice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.BusinessLogic.Archive;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    // Commision sales report
    public class SalesCommissionReportBuilder : ReportBuilder<Client>
    {
        public SalesCommissionReportBuilder(IReportProxy report, ReportTypeEnum type = ReportTypeEnum.None, ReportFormat format = ReportFormat.Odf) : base(report, type, format)
        {
	        // Any other report type, including the default None, is rejected when the builder is
	        // constructed.
	        if (type != ReportTypeEnum.SalesCommissionDetailsReport && type != ReportTypeEnum.SalesCommissionSummaryReport)
	        {
		        throw new InvalidOperationException();
	        }
        }

        /// <summary>
        /// These keys are read from the owner's parameters; StartDate and EndDate are also reused
        /// as report parameter names, and ViewInvoices names the data source.
        /// </summary>
        const string StartDate = "StartDate";
        const string EndDate = "EndDate";
        const string SalesmanId = "SalesmanId";
        const string ViewInvoices = "ViewInvoices";

        public override void ConfigureForGeneric(IList<Client> items, IUnitOfWork context)
        {
			var list = new List<ViewInvoice>();
			var SalesmanID = this.SalesmanID();
	        
			// This is kept as an id query rather than a list, so it composes into the per-diem
			// filter below.
			var payments = context.GetRepository<Payment>().GetAll(false).Where(this.PaymentsCondition()).Select(x => x.Id);

	        foreach (var item in items)
	        {
		        // Searches the salesmen of all passed clients for the entry matching both the
		        // chosen salesman and this client. First throws when there is no match, so every
		        // client passed in must have that salesman assigned.
		        var _salesman = items.SelectMany(x => x.Salesmen).First(x => x.SalesmanId == SalesmanID && x.ClientId == item.Id);

		        var orderIds = context.GetRepository<Order>().GetAll(false)
					.Where(x => x.PatientClientId == item.Id)
					.Select(x => x.Id);

		        var invoices = context.GetRepository<InvoiceOrder>().GetAll(false)
                    .Where(x => x.BilledEntities.Select(y => y.BillableEntity).Any(y => y.OrderId.HasValue && orderIds.Contains(y.OrderId.Value)) && x.TransactionManagers.Any(c => c.PaymentId.HasValue && payments.Contains(c.PaymentId.Value)))
                    .ToList();

		        foreach(var invoice in invoices)
		        {
			        var invoiceObject = new InvoiceOrderBusinessObject(invoice);
			        var paid = invoice.TransactionManagers.Where(x => x.PaymentId.HasValue).Where(x => payments.Contains(x.PaymentId.Value)).Sum(x => (decimal?)x.PaymentValue);
			        var isOverpaid = paid > invoiceObject.Price;
		        }

                // Per-diems already marked Paid are excluded, and a per-diem qualifies only if at
                // least one of its transactions references an in-window payment.
                var perdiems = context.GetRepository<InvoicePerDiem>().GetAll(false)
					.Where(x => x.ClientId == item.Id && x.Status != InvoiceBillingStatus.Paid && x.TransactionManagers.Any(c => c.PaymentId.HasValue && payments.Contains(c.PaymentId.Value)));

				foreach (var invoice in perdiems)
				{
                    var _viewInvoice = new ViewInvoice(invoice)
                    {
                        SalesmanId = _salesman.SalesmanId,
                        SalesmanName = _salesman.GetSalesmanName(),
                        SalesmanCommision = _salesman.Commission,
                    };

                    // Only in-window payments are summed: transactions of 40 and 60 with only the
                    // 60 in range give RealPaid 60.
                    var paid = invoice.TransactionManagers.Where(x => x.PaymentId.HasValue).Where(x => payments.Contains(x.PaymentId.Value)).Sum(x => (decimal?)x.PaymentValue);
                    _viewInvoice.RealPaid = paid.Value;
                    _viewInvoice.Price = InvoiceManager.Price(invoice);
                    list.Add(_viewInvoice);
                }
			}

			var __addDataSource = this.AddDataSource(ViewInvoices, list);
	        var __addParameter = this.AddParameter(StartDate, this.Start());
	        var __addParameter1 = this.AddParameter(EndDate, this.End());
        }

        /// <summary>
        /// Every client passed in is reported unfiltered.
        /// </summary>
        public override IEnumerable<Client> FilterReportDataGeneric(IEnumerable<Client> items)
        {
            return items;
        }

        private int SalesmanID()
        {
	        // The owner parameter must hold an int; a missing value makes the cast throw.
	        return ((int)this.GetOwnerParameter(SalesmanId));
        }

        private string Start()
        {
	        // "g" gives the culture's short date and time, and a missing date yields an empty
	        // string.
	        return (DateTime?)this.GetOwnerParameter(StartDate) is DateTime start ? start.ToString("g") : string.Empty;
        }

        private string End()
        {
	        return (DateTime?)this.GetOwnerParameter(EndDate) is DateTime end ? end.ToString("g") : string.Empty;
        }

        private System.Linq.Expressions.Expression<Func<Payment, bool>> PaymentsCondition()
        {
	        // A missing bound widens to MinValue or MaxValue, leaving that side of the window
	        // open; both bounds are inclusive.
	        DateTime _startDateTime = (DateTime?)this.GetOwnerParameter(StartDate) ?? DateTime.MinValue;
	        DateTime _endDateTime = (DateTime?)this.GetOwnerParameter(EndDate) ?? DateTime.MaxValue;

	        return u => u.Date >= _startDateTime && u.Date <= _endDateTime;
        }
    }
}
