/*
 * Maps the payer entity. Code and Name are mandatory and Name must be unique. Location parts are
 * optional lookups, and payers share destinations and bill types many-to-many.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using System;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
	[Obsolete("This wont be used anymore.")]
	class PayerMap : LISEntityMap<Payer>
	{
		public PayerMap()
		{
			Property(t => t.Code).IsRequired();
			Property(t => t.Name).IsRequired();
			// Each location part has its own nullable key, so a payer may hold any mix of country,
			// state, city and zip.
			HasOptional(t => t.Country).WithMany().HasForeignKey(t => t.CountryId);
			HasOptional(t => t.State).WithMany().HasForeignKey(t => t.StateId);
			HasOptional(t => t.City).WithMany().HasForeignKey(t => t.CityId);
			HasOptional(t => t.ZipCode).WithMany().HasForeignKey(t => t.ZipCodeId);
			HasMany(t => t.Destinations).WithMany();
			HasMany(t => t.BillTypes).WithMany(t => t.Payers);
			HasIndex(x => x.Name).IsUnique();
		}
	}
}
