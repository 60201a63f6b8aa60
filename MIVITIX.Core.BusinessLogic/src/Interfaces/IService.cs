/*
 * Base query contract that returns all items or only actives, both as IQueryable, and is
 * disposable.
 */
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces
{
    public interface IService<T> : IDisposable
    {
        IQueryable<T> GetAll();
        IQueryable<T> GetActives();
    }
}
