using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Domain.Data.Entities.Results;

namespace MIVITIX.Core.Domain.Services.UnreportableResults
{
    public interface IDAOUnreportableResult : IDAO<UnreportableResult>, IDisposable
    {
    }
}
