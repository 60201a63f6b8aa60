using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Comparison;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology
{
    /// <summary>
    /// Microbiology result access and persistence for order tests, covering preliminary findings,
    /// final organism results, flags, alphas and comments at each level.
    /// </summary>
    public interface IMicrobiologyResultServices : IDisposable
    {
        /// <summary>
        /// Get results information from orders IDs
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        IEnumerable<OrderMicrobiologyResultDTO> GetMicrobiologyResultsByOrderIds(IEnumerable<int> orderIds);

        /// <summary>
        /// Get the distinct preliminary findings and final results for a collection of OrderIds
        /// Current usage in the compare result between 2 orders
        /// </summary>
        /// <param name="orders">Based on order information the results are going to be searched for. It is required Client Id, Patient Id and Test Id, And this object is also used for the comparison</param>
        /// <param name="excludeOrderIds">Exclude the results of this Order Ids (orders that are also included in the order parameter)</param>
        /// <returns></returns>
        IEnumerable<OrderMicrobiologyDistinctResultDTO> GetDistinctResults(IReadOnlyCollection<OrderMicrobiologyComparisonDTO> orders, IReadOnlyCollection<int> excludeOrderIds);

        /// <summary>
        /// Saves the given microbiology result tests as a batch.
        /// </summary>
        void Save(IEnumerable<MicrobiologyResultTestDTO> resultDtos);

        /// <summary>
        /// Update the final results and preliminary findings of all specified orders 
        /// Update the result status of a list of microbiology orders (updates result_id without any additional validation)
        /// </summary>
        /// <param name="orderDtos">List of microbiology orders to update.</param>
        void SaveResults(IEnumerable<OrderMicrobiologyResultDTO> orderDtos);

        /// <summary>
        /// Update the result status of a list of microbiology orders (updates result_id without any additional validation)
        /// </summary>
        /// <param name="resultsDto">List of microbiology orders to update.</param>
        void UpdateTestStatus(IEnumerable<MicrobiologyResultTestDTO> resultsDto);

        /// <summary>
        /// Returns result details for the given result ids.
        /// </summary>
        IEnumerable<MicrobiologyResultTestDetailsDTO> GetResultDetailsById(IEnumerable<int> resultIds);

        /// <summary>
        /// Adds a preliminary finding to an order test; instrumentId is null when the finding is
        /// not tied to an instrument.
        /// </summary>
        void InsertPreliminaryResult(int orderTestId, FindingMicrobiologyPreliminaryResultsDTO result, int? instrumentId);

        /// <summary>
        /// Adds a final organism result to an order test; instrumentId is null when the result is
        /// not tied to an instrument.
        /// </summary>
        void InsertFinalResult(int orderTestId, OrganismMicrobiologyFinalResultDTO result, int? instrumentId);

        /// <summary>
        /// Computes and sets the flag according to the result
        /// </summary>
        /// <param name="orderTestId"></param>
        /// <param name="flag"></param>
        void SaveMicrobiologyResultFlag(int orderTestId, string flag);

        /// <summary>
        /// Computes and sets the flag according to the result for multi orderTests
        /// </summary>
        /// <param name="orderTestFlags"></param>
        void SaveMicrobiologyResultFlag(Dictionary<int, string> orderTestFlags);
        
        /// <summary>
        /// Posts an edited result for the order and returns the outcome of result entry validation.
        /// </summary>
        ResultEntryValidationResult PostAndUpdateResult(OrderResultEditableDTO order, ResultEditableDTO result);

        /// <summary>
        /// The optional filter is an expression, so it can be applied to the query rather than in
        /// memory; null applies no extra filter.
        /// </summary>
        IEnumerable<ResultDTO> GetResultAlphaById(IEnumerable<int> resultIds, Expression<Func<ResultDTO, bool>> filter = null);

        /// <summary>
        /// Same as the lookup by result id, but selects by order; null filter returns every alpha
        /// result of those orders.
        /// </summary>
        IEnumerable<ResultDTO> GetResultAlphaByOrderId(IEnumerable<int> orderIds, Expression<Func<ResultDTO, bool>> filter = null);

        /// <summary>
        /// Release view of alpha results per order; null filter applies no extra filter.
        /// </summary>
        IEnumerable<ResultReleaseDTO> GetResultAlphaReleaseByOrderId(IEnumerable<int> orderIds, Expression<Func<ResultReleaseDTO, bool>> filter = null);
        /// <summary>
        /// Overload of Save for alpha result DTOs; the fully qualified type keeps it apart from the
        /// result test overload.
        /// </summary>
        void Save(IEnumerable<DataTransferObjects.Results.MicrobiologyAlphas.ResultMicrobiologyAlphaDTO> resultDtos);
        /// <summary>
        /// Comments are held per order test and procedure pair.
        /// </summary>
        string GetProcedureComments(int orderTestId, int procedureId);
        void SetProcedureComments(int orderTestId, int procedureId, string comments);
        string GetFinalResultComments(int orderTestId);
        /// <summary>
        /// Organism comments are held per order test and organism pair.
        /// </summary>
        string GetFinalResultOrganismComments(int orderTestId, int organismId);
        /// <summary>
        /// Antibiotic comments hang off an organism final result id, not an order test id.
        /// </summary>
        string GetFinalResultOrganismAntibioticComments(int organismFinalResultId, int antibioticId);
        /// <summary>
        /// Finding comments are held per order test and finding pair.
        /// </summary>
        string GetPreliminaryFindingComments(int orderTestId, int findingId);
        void SetFinalResultComments(int orderTestId, string comments);
        void SetFinalResultOrganismComments(int orderTestId, int organismId, string comments);
        void SetFinalResultOrganismAntibioticComments(int organismFinalResultId, int antibioticId, string comments);
        void SetPreliminaryFindingComments(int orderTestId, int findingId, string comments);
    }
}
