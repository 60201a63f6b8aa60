/*
 * Maps billing bill type entities to BillTypeDTO rows through a query projection, and configures
 * the editor grid that shows them, with inactive rows allowed and Code, Name and ActiveDisplay as
 * editable columns.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using System.Linq;

namespace App.Billing
{
	internal partial class PayerEditorBinder : GridForm, IDtoRepository<BillTypeDTO>
	{
		/// <summary>
		/// Select on an IQueryable composes into the query expression instead of mapping each
		/// entity in memory; only Id, Code, Name and Active are carried over.
		/// </summary>
		private static IQueryable<BillTypeDTO> ProjectToBillTypeDtos(IQueryable<BillingBillType> queryableSource)
			=> queryableSource.Select(bt => new BillTypeDTO
			{
				Id = bt.Id,
				Code = bt.Code,
				Name = bt.Name,
				Active = bt.Active
			});

		private static void ApplyDefaultOrder(GridColumnBuilder2<BillTypeDTO, string> column)
		{
			column.WithCaption(ResourceStrings.GetString2(13842));
		}

		private static void BuildBillTypeOrdering(GridBuilder4<BillTypeDTO> builder)
		{
			// SetAllowInactive(true) keeps inactive bill types in the grid; only the ActiveDisplay
			// column gets a callback, which sets its caption.
			builder.SetAllowInactive(true)
				.AddEditableColumn<string>(bt => bt.Code, null, null, null, null)
				.AddEditableColumn<string>(bt => bt.Name, null, null, null, null)
				.AddEditableColumn<string>(bt => bt.ActiveDisplay, OrderByActiveDisplay, null, null, null);
		}

		/// <summary>
		/// Only sets the column caption, using the same resource id as ApplyDefaultOrder.
		/// </summary>
		private static void OrderByActiveDisplay(GridColumnBuilder2<BillTypeDTO, string> column)
		{
			column.WithCaption(ResourceStrings.GetString2(13842));
		}

		private static int GetEntityId(BillingBillType billType)
			=> billType.Id;

		/// <summary>
		/// Accepts any LISDTO, not just bill types, and returns true when Active is false.
		/// </summary>
		private static bool IsInactive(LISDTO dto)
			=> !dto.Active;
	}
}
