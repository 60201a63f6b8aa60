/*
 * Internal contract for a numbered batch of ChargeInsuranceDTO charges tied to an order id, filled
 * through Add.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
	internal interface IChargeBatch
	{
		bool Fully { get; }

		IList<ChargeInsuranceDTO> Charges { get; }

		bool Add(ChargeInsuranceDTO charge);

		int BatchNumber { get; }

		int OrderId { get; }
	}
}
