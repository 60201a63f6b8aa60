using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Results.Toxicology
{
    public class DAOResultToxicology : DAOOrderTestResult<ResultToxicologyDTO>, IDAOResultToxicology
    {
        private static readonly TestType[] ToxicologyTypes =
        {
            TestType.Toxicology, TestType.ToxicologyConfirmation, TestType.ToxicologyFormula, TestType.ToxicologyOnBatch,
            TestType.ToxicologyPanel, TestType.ToxicologyRatio, TestType.ToxicologyScreen
        };

        public DAOResultToxicology(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// The toxicology results (screens, confirmations, panels, ratios, formulas) of one order.
        /// </summary>
        public IEnumerable<ResultToxicologyDTO> GetResultsByOrder(int orderId)
        {
            return Project(GetAll(true).Where(x => x.OrderId == orderId && ToxicologyTypes.Contains(x.Test.Type)));
        }

        public void Save(IEnumerable<ResultToxicologyDTO> results)
        {
            ResultStore.Save(_context, results, (entity, result) =>
            {
                entity.Comments = result.Comments;
                entity.ReferenceRange = result.ReferenceRange;
                entity.MeasuringUnit = result.MeasuringUnit;
                entity.ClinicalRangeComment = result.ClinicalRangeComment;
                entity.AlphaResultCode = result.AlphaResultCode;
            });
        }
    }
}
