using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing.BillingInformations
{
	/// <summary>
	/// Audits a requisition's billing-information links as changes on the requisition, under
	/// "Requisition Billing Information", including each link's Position.
	/// </summary>
	public class M2MRequisitionBillingInformationAuditMap : AuditM2MEntityMap<M2MRequisitionBillingInformation, RequisitionAuditEntry>
	{
		#region Constructor/Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="M2MRequisitionBillingInformationAuditMap"/> class.
		/// </summary>
		public M2MRequisitionBillingInformationAuditMap()
		{
			// The value is formatted as "BillType.Code - BillType.Name" taken through Billing, so
			// that navigation chain has to be populated.
			IncludeForeignProperty(x => x.Billing, x => $"{x.BillType.Code} - {x.BillType.Name}");
			Include(x => x.Position);
		}

		#endregion

		/// <summary>
		/// Gets the audit entry.
		/// </summary>
		/// <param name="mainForeignKey">The main foreign key.</param>
		/// <returns></returns>
		protected override RequisitionAuditEntry GetAuditEntry(int mainForeignKey)
		{
			return new RequisitionAuditEntry
			{
				RequisitionId = mainForeignKey,
				LogType = LogType.Requisition
			};
		}

		/// <summary>
		/// Gets the main foreign key selector.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns></returns>
		protected override Func<M2MRequisitionBillingInformation, int> GetMainForeignKeySelector(DbContext context)
		{
			// The RequisitionId ties each change to its requisition's audit history.
			return x => x.RequisitionId;
		}

		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		/// <returns></returns>
		protected override string GetPropertyName() => "Requisition Billing Information";

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="entity">The entity.</param>
		/// <returns></returns>
		protected override string GetValue(DbContext context, M2MRequisitionBillingInformation entity)
		{
			// When Billing or its BillType is not loaded, the bill type is looked up by BillingId.
			var billType = entity.Billing?.BillType ?? context.Set<PatientBillingInformation>().Where(x => x.Id == entity.BillingId).Select(x => x.BillType).FirstOrDefault();
			return $"{billType.Code} - {billType.Name}";
		}
	}
}
