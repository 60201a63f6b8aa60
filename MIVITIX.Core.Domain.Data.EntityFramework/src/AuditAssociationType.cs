using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using Audit.EntityFramework;

namespace MIVITIX.Core.Domain.Data.EntityFramework
{
	/// <summary>
	/// Groups an entity type with the two audit table types used for its main and secondary
	/// associations.
	/// </summary>
	class AuditAssociationType
	{
		/// <summary>
		/// Type of Object
		/// </summary>
		public Type Type { get; set; }

		/// <summary>
		/// Type of Audit Table  for one (main) association
		/// </summary>
		public Type AuditMainAssociationType { get; set; }

		/// <summary>
		/// Type of Audit Table  for other (secondary) association
		/// </summary>
		public Type AuditSecondaryAssociationType { get; set; }
	}
}
