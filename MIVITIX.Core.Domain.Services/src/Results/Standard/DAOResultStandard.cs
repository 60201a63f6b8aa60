using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Results.Standard
{
    public class DAOResultStandard : DAOOrderTestResult<ResultStandardDTO>, IDAOResultStandard
    {
        public DAOResultStandard(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// The standard results of one order.
        /// </summary>
        public IEnumerable<ResultStandardDTO> GetResultsByOrder(int orderId)
        {
            return Project(GetAll(true).Where(x => x.OrderId == orderId && x.Test.Type == TestType.Standard));
        }

        public void Save(IEnumerable<ResultStandardDTO> results)
        {
            ResultStore.Save(_context, results, (entity, result) =>
            {
                entity.Comments = result.Comments;
                entity.ReferenceRange = result.ReferenceRange;
                entity.MeasuringUnit = result.MeasuringUnit;
                entity.ClinicalRangeComment = result.ClinicalRangeComment;
                entity.AlphaResultCode = result.AlphaResultCode;
                entity.MarkedForRerun = result.MarkedForReRun;
            });
        }
    }
}
