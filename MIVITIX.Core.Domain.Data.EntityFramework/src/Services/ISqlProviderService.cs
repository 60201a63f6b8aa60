using MIVITIX.Core.Domain.Data;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Services
{
    /// <summary>
    /// Creates units of work on one database; implemented by <see cref="Impl.SqlProviderService"/>.
    /// </summary>
    public interface ISqlProviderService
    {
        IUnitOfWork Create();

        IUnitOfWork Create(SqlConfiguration configuration);
    }
}
