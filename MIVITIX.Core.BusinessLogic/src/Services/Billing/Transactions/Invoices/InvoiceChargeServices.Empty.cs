using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using System;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
	public partial class InvoiceChargeServices : IChargeServices, IDisposable
	{
	}
}
