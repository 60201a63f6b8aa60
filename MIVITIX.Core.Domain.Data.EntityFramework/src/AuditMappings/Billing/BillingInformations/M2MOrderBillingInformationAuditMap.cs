using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing.BillingInformations
{
	/// <summary>
	/// Audits an order's billing-information links as changes on the order, under "Order Billing
	/// Information", including the link's Position.
	/// </summary>
	public class M2MOrderBillingInformationAuditMap : AuditM2MEntityMap<M2MOrderBillingInformation, OrderAuditEntry>
	{
		#region Constructor/Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="M2MOrderBillingInformationAuditMap"/> class.
		/// </summary>
		public M2MOrderBillingInformationAuditMap()
		{
			// The bill type is shown as "Code - Name". This reads through Billing.BillType, so
			// both must be reachable when the value is formatted.
			IncludeForeignProperty(x => x.Billing, x => $"{x.BillType.Code} - {x.BillType.Name}");
			Include(x => x.Position);
		}

		#endregion

		/// <summary>
		/// Gets the audit entry.
		/// </summary>
		/// <param name="mainForeignKey">The main foreign key.</param>
		/// <returns></returns>
		protected override OrderAuditEntry GetAuditEntry(int mainForeignKey)
		{
			return new OrderAuditEntry
			{
				OrderId = mainForeignKey,
				LogType = LogType.Order
			};
		}

		/// <summary>
		/// Gets the main foreign key selector.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns></returns>
		protected override Func<M2MOrderBillingInformation, int> GetMainForeignKeySelector(DbContext context)
		{
			return x => x.OrderId;
		}

		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		/// <returns></returns>
		protected override string GetPropertyName() => "Order Billing Information";

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="entity">The entity.</param>
		/// <returns></returns>
		protected override string GetValue(DbContext context, M2MOrderBillingInformation entity)
		{
			// When Billing or its BillType is not loaded, the bill type is looked up by BillingId.
			var billType = entity.Billing?.BillType ?? context.Set<PatientBillingInformation>().Where(x => x.Id == entity.BillingId).Select(x => x.BillType).FirstOrDefault();
			return $"{billType.Code} - {billType.Name}";
		}
	}
}
