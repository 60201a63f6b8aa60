/*
 * Configures the archived fee entity so that code and name are non-null columns and name carries a
 * database index.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	/// <summary>
	/// Obsolete only makes the compiler warn where this class is referenced; it does not change
	/// what the mapping configures.
	/// </summary>
	[Obsolete("This wont be used anymore.")]
	internal class AdditionalFeeMap : LISEntityMap<AditionalFee>
	{
		public AdditionalFeeMap()
		{
			Property(t => t.Code).IsRequired();
			Property(t => t.Name).IsRequired();
			// The index is not unique, so rows with the same name still save.
			HasIndex(x => x.Name);
		}
	}
}
