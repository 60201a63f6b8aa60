/*
 * Provides per-diem invoice operations by passing every call unchanged to one data-access object
 * built from the connection string and SQL configuration. The service owns that object, so callers
 * should dispose the service when finished with it.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
	public class InvoicePerDiemService : IDisposable
	{
		private readonly IDAOInvoicePerDiem _dao;

		/// <summary>
		/// Each service instance builds its own data-access object from these arguments.
		/// </summary>
		public InvoicePerDiemService(string connectionString, SqlConfiguration configuration)
		{
			_dao = new DAOInvoicePerDiem(connectionString, configuration);
		}

		/// <summary>
		/// Releases the data-access object created in the constructor.
		/// </summary>
		public void Dispose()
		{
			((IDisposable)_dao)?.Dispose();
		}

		public IList<PatientPerDiemDTO> GetPatientDto(int clientId, DateTime startDate, DateTime endDate)
		{
			return _dao.GetPatientDto(clientId, startDate, endDate);
		}

		public void CreateInvoice(IList<PatientPerDiemDTO> patientDto, DateTime startDate, DateTime endDate, string comment, int? userId, int clientId)
		{
			_dao.CreateInvoice(patientDto, startDate, endDate, comment, userId, clientId);
		}

		public void UpdateSendingStatus(IEnumerable<int> invoiceIds, BillingSendingStatus status)
		{
			_dao.UpdateSendingStatus(invoiceIds, status);
		}

		/// <summary>
		/// Finds patient rows by invoice id instead of by client and date range.
		/// </summary>
		public IList<PatientPerDiemDTO> GetPatientDtoById(int invoiceId)
		{
			return _dao.GetPatientDtoById(invoiceId);
		}

		public void VoidInvoice(IEnumerable<int> invoiceIds)
		{
			_dao.VoidInvoice(invoiceIds);
		}
	}
}
