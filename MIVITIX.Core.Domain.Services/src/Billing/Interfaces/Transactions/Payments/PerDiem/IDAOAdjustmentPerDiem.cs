/*
 * Declares data access for per-diem billing adjustments on top of the generic IDAO for
 * BillingAdjustmentPerDiem. Its read members return TransactionSearchPerDiemDTO rows, and it also
 * converts adjustment entities into those rows.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments.PerDiem
{
	public interface IDAOAdjustmentPerDiem : IDAO<BillingAdjustmentPerDiem>, IDisposable
	{
		IList<TransactionSearchPerDiemDTO> GetAllAdjustments();

		IList<TransactionSearchPerDiemDTO> GetRelatedTransactionsById(int adjustmentId);

		/// <summary>
		/// Takes any enumerable of entities, so a query result can be passed in without building a
		/// list first.
		/// </summary>
		IList<TransactionSearchPerDiemDTO> BuildTransactionSearchPerDiemDto(IEnumerable<BillingAdjustmentPerDiem> adjustments);

		List<BillingAdjustmentPerDiem> CalculateCodeMemoryAdjustment(List<BillingAdjustmentPerDiem> payments);
	}
}
