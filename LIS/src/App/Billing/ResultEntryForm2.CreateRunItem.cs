using MIVITIX.Core.DataTransferObjects.Results;
using System.Linq;

namespace App.Billing
{
    internal partial class ResultEntryForm2 : ResultEntryForm3
    {
        /// <summary>
        /// One editable row of a result for one of its runs: the result's values, with the run as
        /// its valid run.
        /// </summary>
        private static ResultStandardItem CreateRunItem(MIVITIX.Core.DataTransferObjects.Results.Standard.ResultStandardDTO result, TestRunDTO run)
        {
            ResultStandardItem item = LIS.Automapper.LISMapper.Instance.Mapper.Map<MIVITIX.Core.DataTransferObjects.Results.Standard.ResultStandardDTO, ResultStandardItem>(result);
            item.ValidRun = run;
            item.RunNumber = run.RunNumber;
            return item;
        }

        /// <summary>
        /// Holds the form and the worksheet group of changed results for one ApplyResultChanges pass.
        /// </summary>
        private sealed class ResultGroupContext
        {
            public ResultEntryForm2 Owner;
            public IGrouping<int, ResultStandardItem> Group;
        }

        /// <summary>
        /// Carries the recalculated order DTO of one worksheet group to the UI thread.
        /// </summary>
        private sealed class OrderFilterContext
        {
            public ResultGroupContext scope;
            public OrderResultEditableDTO Order;

            // Copies the recalculated values of the DTO results back onto the group's results
            // with the same id.
            internal void MapMatchingResults()
            {
                foreach (ResultStandardItem item in scope.Group)
                {
                    ResultEditableDTO source = Order.Results.SingleOrDefault(r => r.Id == item.Id);
                    if (source != null)
                    {
                        LIS.Automapper.LISMapper.Instance.Mapper.Map(source, item, source.GetType(), item.GetType());
                    }
                }
            }
        }
    }
}
