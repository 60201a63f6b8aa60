/*
 * Maps the online payment entity and gives Code a unique index, so the database rejects duplicate
 * codes.
 */
using System;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	class OnlinePaymentMap : LISEntityMap<OnlinePayment>
	{
		public OnlinePaymentMap()
		{
			HasIndex(x => x.Code).IsUnique();
		}
	}
}
