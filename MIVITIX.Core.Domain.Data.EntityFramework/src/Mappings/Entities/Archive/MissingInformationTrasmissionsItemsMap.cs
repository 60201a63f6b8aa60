using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	class MissingInformationTrasmissionsItemsMap : LISEntityMap<MissingInformationTrasmissionsItems>
	{
		public MissingInformationTrasmissionsItemsMap()
		{
			// Orders have no back-reference, so EF creates a join table holding only the two keys.
			HasMany(m => m.Orders).WithMany();
			// Deleting a transmission also deletes its required-information rows in the database.
			HasMany(m => m.RequiredInformations).WithRequired(m => m.Transmission).HasForeignKey(m => m.TransmissionId).WillCascadeOnDelete();
			// This type's rows are kept in this table beside their TransmissionItems row. Requires(...)
			// .Equals adds no condition: Type is a plain column, set by the entity's constructor.
			Map((t) =>
			{
				t.Requires(m => m.Type).Equals(TransmissionItemsType.MissingInformation);
			}).ToTable("MissingInformationTrasmissionsItems");
		}
	}
}
