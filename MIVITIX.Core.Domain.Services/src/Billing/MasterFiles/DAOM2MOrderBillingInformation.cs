/*
 * Looks up the billing records linked to orders and, for each order, keeps the one with the lowest
 * Position. The single-order method returns only the bill type and payer of that record. The batch
 * method builds EDI insured details for many orders by querying their ids in groups from
 * Split(1000). It then chooses each order's lowest-Position record in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
	public class DAOM2MOrderBillingInformation : DAO<M2MOrderBillingInformation>,
		IDAOM2MOrderBillingInformation
	{
		public DAOM2MOrderBillingInformation(string connectionString, SqlConfiguration configuration) : base(
			connectionString,
			configuration)
		{
		}

		public DAOM2MOrderBillingInformation(EfUnitOfWork context) : base(context) { }

		public BillingInformationDTO GetBillingInformationByOrderId(int orderId)
		{
			// With several links the lowest Position wins; with none, FirstOrDefault yields null.
			var orderBillingInformation = _context.GetRepository<M2MOrderBillingInformation>()
				.GetAll(false)
				.Where(x => x.OrderId == orderId)
				.OrderBy(x => x.Position)
				.FirstOrDefault();

			// A missing link or missing Billing falls back to each property type's default value.
			// The caller always receives a DTO, never null.
			return new BillingInformationDTO
			{
				BillTypeId = orderBillingInformation?.Billing?.BillTypeId ?? default,
				PayerId = orderBillingInformation?.Billing?.PayerId ?? default,
			};
		}

		public List<OrderBillingInfoEdiDTO> GetOrderBillingInfoEdiDtoByOrderIds(IEnumerable<int> orderIds)
		{
			var list = new List<OrderBillingInfoEdiDTO>();
			var orderIdsList = orderIds.ToList();
			// The id list is split into groups of this size, and each group gets its own query
			// with its own Contains filter, keeping the id list in each query bounded.
			const int numberOfRecords = 1000;

			var orderBillingInformations = orderIdsList.Split(numberOfRecords)
				.SelectMany(chunkIds => GetAll(false)
				.Where(x => chunkIds.Contains(x.OrderId))
				.Select(x => new OrderBillingInfoEdiDTO
				{
					OrderId = x.OrderId,
					InsuranceId = x.Billing.InsuranceId,
					InsuredAddress = x.Billing.InsuredAddress,
					InsuredBirthDate = x.Billing.InsuredBirthDate,
					InsuredCityId = x.Billing.InsuredCityId,
					InsuredCountryId = x.Billing.InsuredCountryId,
					InsuredGender = x.Billing.InsuredGender,
					InsuredStateId = x.Billing.InsuredStateId,
					InsuredZipCodeExtra = x.Billing.InsuredZipCodeExtra,
					InsuredZipCodeId = x.Billing.InsuredZipCodeId,
					Position = x.Position
				})
				.ToList())
				.ToList();



			// The output keeps the order and length of the input ids. An id without billing rows
			// adds a null entry, and a repeated id adds a repeated entry. Each id scans the whole
			// merged list.
			foreach (var orderId in orderIdsList)
			{
				var orderBillingInfo = orderBillingInformations
					.Where(x => x.OrderId == orderId)
					.OrderBy(x => x.Position)
					.FirstOrDefault();

				list.Add(orderBillingInfo);
			}

			return list;

		}
	}
}
