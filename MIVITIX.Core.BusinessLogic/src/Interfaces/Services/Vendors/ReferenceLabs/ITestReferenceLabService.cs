/*
 * Declares a disposable service that exposes a composable query over all TestReferenceLab
 * entities.
 */
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.ReferenceLabs
{
    public interface ITestReferenceLabService : IDisposable
    {
        IQueryable<TestReferenceLab> GetAll();
    }
}
