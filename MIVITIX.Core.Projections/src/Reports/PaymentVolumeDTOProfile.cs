/*
 * Defines how billing transactions become payment volume report rows through AutoMapper. Because
 * the date uses DbFunctions.TruncateTime, this map only works when Entity Framework translates it
 * to SQL; mapping objects already in memory would throw.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using System.Data.Entity;

namespace MIVITIX.Core.Projections.Reports
{
	internal class PaymentVolumeDTOProfile : AutoMapper.Profile
	{
		public PaymentVolumeDTOProfile()
		{
			// BillTo prefers the patient when both ids are set, and falls back to None when
			// neither is. Each row counts as one payment, so summing NumberOfPayment gives the
			// payment count. The billed amount and invoice fields come from the parent
			// transaction. The patient name is written as last name, then first name.
			this.CreateMap<BillingTransaction, PaymentVolumeDTO>()
				.ForMember(x => x.Code, x => x.MapFrom(c => c.Code))
				.ForMember(x => x.AmountPaid, x => x.MapFrom(c => c.Amount))
				.ForMember(x => x.Date, x => x.MapFrom(c => DbFunctions.TruncateTime(c.Date)))
				.ForMember(x => x.BillTo, x => x.MapFrom(c => c.TransactionPatientId.HasValue ?
																		Shared.Enums.BillingType.Patient :
																		c.TransactionClientId.HasValue ?
																		Shared.Enums.BillingType.Client :
																		Shared.Enums.BillingType.None))
				.ForMember(x => x.BillType, x => x.MapFrom(c => c.TransactionBillType.Name))
				.ForMember(x => x.Payer, x => x.MapFrom(c => c.TransactionPayer.Name))
				.ForMember(x => x.Client, x => x.MapFrom(c => c.TransactionClient.Name))
				.ForMember(x => x.Patient, x => x.MapFrom(c => c.TransactionPatient.LastName + " " + c.TransactionPatient.FirstName))
				.ForMember(x => x.NumberOfPayment, x => x.MapFrom(c => 1))
				.ForMember(x => x.AmountBilled, x => x.MapFrom(c => c.ParentTransaction.Amount))
				.ForMember(x => x.InvoiceCode, x => x.MapFrom(c => c.ParentTransaction.Code))
				.ForMember(x => x.InvoiceDate, x => x.MapFrom(c => c.ParentTransaction.Date));
		}
	}
}
