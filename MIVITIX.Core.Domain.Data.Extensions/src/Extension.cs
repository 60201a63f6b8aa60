/*
 * Generic repository queries that find active entities or look entities up by code, all built on
 * GetAll(false).
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Extensions;

public static class Extension
{
    public static string Get(this Order order)
    {
        return "";
    }

    public static IQueryable<T> GetActives<T>(this IRepository<T> repository) where T : LISEntity
    {
        return repository.GetAll(false).Where(m => m.Active);
    }

    public static T? GetByCode<T>(this IRepository<T> repository, string code) where T : LISEntity, ICoded
    {
        // SingleOrDefault returns null when no code matches and throws when more than one does;
        // inactive entities are included.
        return repository.GetAll(false).SingleOrDefault(e => e.Code == code);
    }

    public static int GetIdByCode<T>(this IRepository<T> repository, string code, bool activeOnly = true)
        where T : LISEntity, ICoded
    {
        // Returns 0 when nothing matches; the activeOnly branch applies the Active filter before
        // the code filter.
        return activeOnly
            ? repository.GetActives().Where(e => e.Code == code).Select(e => e.Id).SingleOrDefault()
            : repository.GetAll(activeOnly).Where(e => e.Code == code).Select(e => e.Id).SingleOrDefault();
    }
}
