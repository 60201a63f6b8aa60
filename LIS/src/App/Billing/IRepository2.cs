/*
 * Covariant entity repository that exposes an IQueryable query and a Refresh call.
 */
using System.Linq;

namespace App.Billing
{
    internal interface IRepository2<out T> where T : MIVITIX.Core.Domain.Data.Entities.LISEntity
    {
        IQueryable<T> Query();

        void Refresh();
    }
}
