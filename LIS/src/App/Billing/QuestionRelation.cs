/*
 * Supplies active order-entry questions as primary elements and returns the ids set on ListIds as
 * the foreign keys; every call to GetPrimaryAllElements builds a new question service and queries
 * it afresh.
 */
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.AOEs;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Questions;

using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Question relation
    /// </summary>
    internal class QuestionRelation : IDtoRepository<QuestionDTO>
    {
        #region Implementation of IDtoRepository

        /// <summary>
        /// List of ids for filter
        /// </summary>
        public IList<int> ListIds { get; set; }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }

        public IList<QuestionDTO> GetPrimaryAllElements()
        {
            // The service is disposed once the method returns.
            using var questionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QuestionService>();

            // ToList materialises the rows so the returned list outlives the disposed service.
            IList<QuestionDTO> listQuestionDTO = questionService.GetActives().ToList();


            return listQuestionDTO;

        }
        #endregion Implementation of IDtoRepository
    }
}
