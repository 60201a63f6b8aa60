/*
 * Describes one billable code entry: validated code and name fields, two optional integers, and
 * links to additional fees, to reference lab order and result tests, and to other entries of the
 * same type as parents or children. The class has no constructor, so every collection is null on a
 * new instance until something assigns it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes
{
	public class BillingCptCode : BillableItem, ICoded
	{
		[Required]
		[MaxLength(25)]
		[RegularExpression("^[0-9a-zA-Z +&*/._-]+$", ErrorMessage = "Code: Use (-), (_), (.), (&), (*), (/), (+), space, letters and numbers only please")]
		public string Code { get; set; }

		[Required]
		[MaxLength(50)]
		public string Name { get; set; }

		[Required]
		[MaxLength(25)]
		public string ShortName { get; set; }

		[MaxLength(100)]
		public string AlternateNames { get; set; }

		public string Comments { get; set; }

		public int? Pos { get; set; }
		public int? Tos { get; set; }

		public virtual ICollection<M2MBillingAditionalFeeCptCode> AdditionalFees { get; set; }

		public virtual ICollection<M2MTestRefLabOrderBillingCptCode> OrderTestReferenceLabs { get; set; }
		public virtual ICollection<M2MTestRefLabResultBillingCptCode> ResultTestReferenceLabs { get; set; }

		public virtual ICollection<BillingCptCode> ParentCptCodes { get; set; }
		public virtual ICollection<BillingCptCode> ChildrenCptCodes { get; set; }
	}
}
