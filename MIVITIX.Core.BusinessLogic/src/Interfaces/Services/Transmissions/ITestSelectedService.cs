/*
 * Declares a disposable service that returns a composable query of selected tests for one
 * additional copy id.
 */
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Transmissions
{
    public interface ITestSelectedService : IDisposable
    {
        IQueryable<TestSelectedDTO> GetByAdditionalCopyId(int additionalCopyId);
    }
}
