using MIVITIX.Core.DataTransferObjects.Results;

namespace LIS.Express.ViewModels.Results.Standard
{
    /// <summary>
    /// ResultHistoryStandardDetails
    /// </summary>
    public class ResultHistoryStandardDetails : LIS.Express.ViewModels.Results.History.ResultHistoryDetails
    {
        /// <summary>
        /// Default constructor for ResultHistoryStandardDetails
        /// </summary>
        public ResultHistoryStandardDetails()
            : base()
        {
        }
    }
}
