/*
 * Names one adjustment group code; Code (at most 10 characters) and Name are both required.
 */
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Rules
{
	public class BillingAdjustmentGroupCode : LISEntity
	{
		[Required]
		[MaxLength(10)]
		public string Code { get; set; }

		[Required]
		[MaxLength(250)]
		public string Name { get; set; }
	}
}
