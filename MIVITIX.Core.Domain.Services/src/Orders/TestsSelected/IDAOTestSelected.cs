using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Orders.TestsSelected
{
    /// <summary>
    /// IDAOTestSelected interface expose methods to manage the selected tests of additional copies
    /// </summary>
    public interface IDAOTestSelected : IDAO<TestSelected>
    {
        /// <summary>
        /// Gets the by additional copy identifier.
        /// </summary>
        /// <param name="additionalCopyId">The additional copy identifier.</param>
        /// <returns></returns>
        IQueryable<TestSelectedDTO> GetByAdditionalCopyId(int additionalCopyId);
    }
}
