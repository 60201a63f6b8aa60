/*
 * Declares, for a Patient, the watched fields and the label each is reported under. Names,
 * address, unit, room and bed are compared as strings, and the birth date as a date. Client,
 * country, state, city and zip code are compared by id and shown by name. The primary physician is
 * compared as an entity. Lookups go through the unit of work captured by the constructor's
 * lambdas, and GetNewActionLog supplies a PatientActionLog.
 */
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Extensions;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor
{
    [Obsolete("This wont be used anymore.")]
    public class PatientChangesMonitor : ObjectChangesMonitor<Patient>
    {
        public PatientChangesMonitor(IUnitOfWork context)
        {
            AddStringProperty(p => p.FirstName, "FIRST NAME");

            AddStringProperty(p => p.LastName, "LAST NAME");
            
            AddDateProperty(p => p.BirthDate, "BIRTHDATE");

            // ClientId is compared with ==. Its resolver queries the repository for any value,
            // with no guard for zero, and shows an empty name when nothing is found.
            AddScalarPropertyChangeMonitor(p=>p.ClientId,"CLIENT",(c1,c2)=>c1==c2, c =>
            {
                Client client = context.GetRepository<Client>().GetById(c);
                if (client == null)
                    return string.Empty;
                return client.Name;
            });

            // The unit is read through UnitName(). The room line reads Room.Name, or null when no
            // room is assigned.
            AddStringProperty(p=>p.UnitName(), "UNIT");

            AddStringProperty(p => p.Room != null ? p.Room.Name : null, "ROOM");

            AddStringProperty(p => p.Bed, "BED");

            // Two null physicians count as equal, while one null against one set counts as a
            // change. Two set physicians are equal when their Ids match, even if they are
            // different instances. A null physician shows as empty, and a set one as FullName().
            AddScalarPropertyChangeMonitor(p=>p.PrimaryPhysician,"PRIMARY PHYSICIAN",(p1,p2)=> (p1==null && p2==null)||(p1!=null && p2!=null && p1.Id==p2.Id),p=> p!=null ? p.FullName(): string.Empty);

            AddStringProperty(p => p.Address, "ADDRESS");

            // With nullable ids, == treats two nulls as equal and a null against a value as
            // different. So clearing a country is recorded as a change.
            AddScalarPropertyChangeMonitor(p => p.CountryId, "COUNTRY", (c1, c2) => c1==c2 ,
                c =>
                {
                    // A null id shows as empty without querying the repository.
                    if (!c.HasValue) 
                        return string.Empty;

                    Country country = context.GetRepository<Country>().GetById(c.Value);
                    if (country == null)
                        return string.Empty;
                    return country.Name;
                });

            AddScalarPropertyChangeMonitor(p => p.StateId, "STATE", (s1, s2) => s1 == s2,
                s =>
                {
                    if (!s.HasValue) 
                        return string.Empty;

                    State state = context.GetRepository<State>().GetById(s.Value);
                    if (state == null)
                        return string.Empty;

                    return state.Name;
                });

            AddScalarPropertyChangeMonitor(p => p.CityId, "CITY", (c1, c2) => c1 == c2,
                c =>
                {
                    if(!c.HasValue) 
                        return string.Empty;

                    City city = context.GetRepository<City>().GetById(c.Value);
                    if (city == null)
                        return string.Empty;

                    return city.Name;
                });

            AddScalarPropertyChangeMonitor(p => p.ZipCodeId, "ZIP CODE", (z1, z2) => z1 == z2,
                z =>
                {
                    if (!z.HasValue) 
                        return string.Empty;

                    ZipCode zipCode = context.GetRepository<ZipCode>().GetById(z.Value);
                    if (zipCode == null)
                        return string.Empty;

                    // Zip codes are shown by their Code, not by a name.
                    return zipCode.Code;
                });

            // The extra zip digits are tracked as a separate string from the ZipCodeId lookup
            // above.
            AddStringProperty(p => p.ZipCodeExtra, "ZIP CODE EXTRA");
        }
        protected override ActionLog GetNewActionLog()
        {
            return new PatientActionLog();
        }

    }
}
