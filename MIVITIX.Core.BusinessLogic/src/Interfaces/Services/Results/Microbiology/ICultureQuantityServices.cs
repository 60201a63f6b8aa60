/*
 * Declares a disposable service that exposes active culture quantities as a composable query.
 */
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology
{
    public interface ICultureQuantityServices: IDisposable
    {
        IQueryable<CultureQuantityDTO> GetActives();
    }
}
