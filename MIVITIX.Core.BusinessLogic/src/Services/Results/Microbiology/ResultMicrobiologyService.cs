/*
 * Handles the editing and checking of microbiology test results. It writes a value onto a result's
 * chosen run, refreshes the result's reference range and flags, and checks numeric values against
 * the test's active unreportable rules. It also compares organisms and antibiotics with earlier
 * results and computes ratio values from the order's other numeric results. Data access goes
 * through one DAO that is built in the constructor and released in Dispose. Helper services for
 * unreportable results, clinical ranges, ratio formulas, patients and orders are built per call
 * from the inherited connection string and configuration, and disposed before that call returns.
 * An edit first validates the value, then sets the run, then calls PostEditResult.
 */
namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology
{
    #region Usings

    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
    using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Results;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Mismatch;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Services.Results.Microbiology;
    using MIVITIX.Core.Shared.Enums;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations.Schema;
    using global::System.Linq;
    using global::System.Text.RegularExpressions;

    #endregion

    /// <summary>
    /// Microbiology version of ResultService; it overrides editing, lookup by id and disposal, and
    /// adds valid-run updates, mismatch checks and ratio evaluation.
    /// </summary>
    public class ResultMicrobiologyService : ResultService
    {
        #region Fields

        /// <summary>
        /// Owned by this service: it is created in the constructor and released in Dispose, so
        /// every instance must be disposed after use.
        /// </summary>
        private readonly IDAOResultMicrobiology _dao;

        private readonly Regex _titerMask = new Regex("^1:[1-9][0-9]*$");
        #endregion

        #region Constructors

        public ResultMicrobiologyService(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
            _dao = new DAOResultMicrobiology(connectionString, configuration);
        }

        #endregion

        #region Public methods

        public override void Dispose()
        {
            // The DAO is released before the base class, and the null-conditional call skips it if
            // the field was never set.
            _dao?.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Edits the result.
        /// </summary>
        /// <param name="result">The result object to edit</param>
        /// <param name="resultValue">The value of the result to edit</param>
        public override bool EditResult(ResultDTO result, string resultValue)
        {

            // Only microbiology results are handled; any other ResultDTO, or null, returns false
            // with nothing changed.
            if (!(result is ResultMicrobiologyDTO resultToEdit))
            {
                return false;
            }

            // Validation runs before any change, so a rejected value leaves the result's runs
            // exactly as they were.
            if (!Validate(resultToEdit, resultValue))
            {
                return false;
            }

            // The change is made only on the DTO in memory; this method does not save it.
            EditValidRun(resultToEdit, resultValue);

            // Retrieve the results of the same order
            // Exclude the ones with correction status because it will not be reviewed & saved
            // Changes are only saved for reviewed results
            List<ResultMicrobiologyDTO> orderResults = _dao.GetResultsByOrder(resultToEdit.OrderId).Where(x => x.Status != TestStatus.Corrected).ToList();

            // Recomputes the edited result's reference range, unit, flag and report text from its
            // new value.
            PostEditResult(resultToEdit, orderResults);

            return true;
        }

        /// <summary>
        /// Keys are results and values are the ids of the runs to mark as valid. Example: {A (order
        /// 5): 12, B (order 5): 20, C (order 7): 3} gives two groups; A and B are handled and saved
        /// together for order 5, then C for order 7.
        /// </summary>
        public void UpdateResultValidRuns(Dictionary<ResultDTO, int> resultValidRuns)
        {
            IEnumerable<IGrouping<int, ResultDTO>> resultGroupedByOrder = resultValidRuns.Keys.GroupBy(x => x.OrderId);
            foreach (IGrouping<int, ResultDTO> resultsGroup in resultGroupedByOrder)
            {
                // Retrieve the results of the same order
                // Exclude the ones with correction status because it will not be reviewed & saved
                // Changes are only saved for reviewed results
                List<ResultMicrobiologyDTO> orderResults = _dao.GetResultsByOrder(resultsGroup.Key)
                                                                .Where(x => x.Status != TestStatus.Corrected)
                                                                .ToList();
                foreach (var result in resultsGroup)
                {
                    // The caller's instance replaces the loaded copy with the same Id, so the list
                    // saved below holds the edited object; a Corrected result filtered out above
                    // is added back this way.
                    orderResults.RemoveAll(x => x.Id == result.Id);
                    orderResults.Add(result as ResultMicrobiologyDTO);
                    // PostEditResult runs only when the run id exists on the result and that run's
                    // value passes validation; otherwise the result stays in the list with its
                    // runs unchanged.
                    if (UpdateValidRun(result as ResultMicrobiologyDTO, resultValidRuns[result]))
                    {
                        PostEditResult(result as ResultMicrobiologyDTO, orderResults);

                    }
                }

                // Results whose HasChanges is false are not passed to the DAO.
                Save(orderResults.Where(x => x.HasChanges));

                using (var orderService = new OrderService(_connectionString, _configuration))
                {
                    // Because the change of valid run may cause the order to have more or less organism and have rule applied,
                    // thus the changes could lead to the order meets certain criteria that need to change the order status
                    orderService.UpdateStatus(resultsGroup.Key);
                }
            }
        }

        /// <summary>
        /// Updates the reference range.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="orderResults">The order results.</param>
        public void PostEditResult(ResultMicrobiologyDTO result, IEnumerable<ResultMicrobiologyDTO> orderResults)
        {
            RefreshClinicalRange(result);
        }

        /// <summary>
        /// SingleOrDefault throws if two runs share the id. Example: runs 10 and 11 with 11 chosen;
        /// validRunId 10 with a valid value clears the flag on 11 and sets it on 10, leaving one
        /// chosen run.
        /// </summary>
        private bool UpdateValidRun(ResultMicrobiologyDTO result, int validRunId)
        {
            var validResult = result.Runs.SingleOrDefault(x => x.Id == validRunId);
            if (validResult == null || !Validate(result, validResult.Result))
            {
                return false;
            }

            result.Runs.ForEach(x => x.IsTheOne = false);
            validResult.IsTheOne = true;

            return true;
        }

        /// <summary>
        /// If a chosen run exists, its value is overwritten; otherwise a new chosen run is
        /// appended, numbered one past the current count, so two existing runs give run 3.
        /// </summary>
        private void EditValidRun(ResultMicrobiologyDTO result, string resultValue)
        {
            if (result.ValidRun != null)
            {
                result.ValidRun.Result = resultValue;
            }
            else
            {
                result.Runs.Add(new TestRunDTO()
                {
                    IsTheOne = true,
                    RunNumber = result.Runs.Count + 1,
                    Result = resultValue,
                });
            }

        }

        private void AddRun(ResultMicrobiologyDTO result, string resultValue)
        {
            result.Runs.Add(new TestRunDTO()
            {
                IsTheOne = true,
                RunNumber = result.Runs.Count + 1,
                Result = resultValue,
            });
        }

        public override IEnumerable<ResultDTO> GetResultById(IEnumerable<int> resultIds)
        {
            return _dao.GetResultById(resultIds);
        }

        #region Mismatches

        public ResultMismatchMicrobiologyDTO GetResultMismatch(int resultId)
        {
            return _dao.GetResultMismatch(resultId);
        }

        #endregion

        /// <summary>
        /// Refreshes the clinical range.
        /// </summary>
        /// <param name="result">The result.</param>
        public void RefreshClinicalRange(ResultMicrobiologyDTO result)
        {
            // MIC results keep their reference range and unit untouched.
            if (result.ResultType == ResultType.MicrobiologyMIC)
            {
                return;
            }

            if (result.ResultType == ResultType.MicrobiologyAlpha)
            {
                RefreshClinicalRangeAlpha(result);
            }
            else
            {
                // Any type other than MIC and alpha gets "N/A" for both the reference range and
                // the unit.
                result.ReferenceRange = result.MeasuringUnit = "N/A";
            }
        }

        public bool HasResultMismatch(ResultMismatchMicrobiologyDTO result)
        {
            // The earlier results are looked up by the DAO from this result's order and test ids.
            var previousResults = _dao.GetPreviousOrderResultByPatient(result.OrderId, result.TestId).ToList();

            // With no earlier result there is nothing to compare against, so no mismatch is
            // reported.
            if (!previousResults.Any())
            {
                return false;
            }

            return !MatchStandard(result, previousResults);
        }

        public void Save(IEnumerable<ResultMicrobiologyDTO> results)
        {
            _dao.Save(results);
        }

        public bool Validate(ResultMicrobiologyDTO result, string resultValue)
        {
            // A null or empty value is always accepted, so clearing a result is never blocked
            // here.
            if (string.IsNullOrEmpty(resultValue))
            {
                return true;
            }

            return ValidateUnreportableResult(result, resultValue);

        }

        public bool ValidateUnreportableResult(ResultMicrobiologyDTO result, string resultValue)
        {
            // A non-empty value that does not parse as a decimal is not checked against the
            // numeric unreportable rules, so text values pass here.
            if (!decimal.TryParse(resultValue, out var decimalValue))
            {
                return true;
            }

            // The service is created on each call, so every numeric check reads the test's active
            // rules afresh.
            using (UnreportableResultService service = new UnreportableResultService(_connectionString, _configuration))
            {
                var unreportableResults = service.GetActiveUnreportableResultByTest(result.TestId).ToList();
                // One matching rule is enough to reject the value. Example: a LessThan 0.5 rule
                // rejects "0.2" and accepts "0.7". Parsing uses the current culture, so the
                // decimal separator depends on it.
                if (unreportableResults.Any(x => MatchUnreportableResults(x, decimalValue)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns an empty string when the result is not microbiology, is not a ratio test, has no
        /// formula set, or the formula has no configuration; otherwise it returns the string
        /// produced by RatioFormulaService.Evaluate.
        /// </summary>
        public string GetRatioResult(ResultDTO result, IEnumerable<ResultMicrobiologyDTO> orderResults)
        {
            if (!(result is ResultMicrobiologyDTO ratioResult))
            {
                return string.Empty;
            }

            if (ratioResult.Type != TestType.Ratio)
            {
                return string.Empty;
            }

            if (ratioResult.RatioFormula == RatioFormula.NotSet)
            {
                return string.Empty;
            }


            using (var ratioService = new RatioFormulaService(_connectionString, _configuration))
            using (var patientService = new PatientService(_connectionString, _configuration))
            {
                // The formula definition is looked up statically from the enum value; the service
                // instance is used only to read the formula items for the test.
                var formula = RatioFormulaService.GetRatioConfiguration(ratioResult.RatioFormula);
                if (formula == null)
                {
                    return string.Empty;
                }

                // Only active items of this result's own formula that point to a test take part.
                var formulaItems = ratioService.GetRatioFormulaByTest(ratioResult.TestId).Where(x => (x.RatioFormula == ratioResult.RatioFormula) && x.FormulaItemTestId.HasValue && x.Active).ToList();
                var testIds = formulaItems.Where(x => x.FormulaItemTestId.HasValue).Select(x => x.FormulaItemTestId.Value).ToList();
                // Keys are the formula item names and values the order's numeric results.
                // Corrected results and results with no DecimalResult are dropped, so a variable
                // can be missing from the dictionary. When two order results match the same item
                // name, e.g. the same test added twice to an order, the first one is used.
                var orderInnerTests = orderResults.ToList().Where(x => testIds.Contains(x.TestId) && x.Status != TestStatus.Corrected).Where(x => x.DecimalResult != null).GroupBy(t => formulaItems.First(c => c.FormulaItemTestId == t.TestId).FormulaItemName).ToDictionary(g => g.Key, g => (decimal)g.First().DecimalResult);

                var patient = patientService.GetPatientByOrder(ratioResult.OrderId);

                // Age is passed as whole years in text form, together with gender, as extra
                // variables that the formula can reference.
                var additionalVariables = new Dictionary<string, string>()
                {
                    { RatioFormulaService.PatientAge, patient.Age.Years.ToString()},
                    { RatioFormulaService.PatientGender, patient.Gender}
                };

                return RatioFormulaService.Evaluate(formula, orderInnerTests, additionalVariables);
            }

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Alpha results always get "N/A" as their unit. An empty result clears the chosen run's
        /// fields but leaves the reference range as it was.
        /// </summary>
        private void RefreshClinicalRangeAlpha(ResultMicrobiologyDTO result)
        {
            result.MeasuringUnit = "N/A";
            if (string.IsNullOrEmpty(result.Result))
            {
                ClearResult(result);
                return;
            }

            using (var service = new ClinicalRangeAlphaMicroService(_connectionString, _configuration))
            {
                // The service picks the best range for the test and the text result; that range's
                // result text fills both SpecialResult and ReportAs.
                var clinicalRange = service.GetBestAlphaClinicalRange(result.TestId, result.Result);
                if (clinicalRange != null)
                {
                    result.ValidRun.SpecialResult = clinicalRange.Result;
                    result.ValidRun.ReportAs = clinicalRange.Result;
                    result.ValidRun.Flag = EnumHelper.ValueToString(clinicalRange.Flag, true);
                    result.ReferenceRange = clinicalRange.ReferenceRange;
                    result.ClinicalRangeComment = clinicalRange.ReportComment;
                }
                else
                {
                    // With no match, the run fields and the reference range are cleared;
                    // ClinicalRangeComment is not touched.
                    ClearResult(result);
                    result.ReferenceRange = string.Empty;
                }
            }
        }


        /// <summary>
        /// Every organism of every earlier result must appear in the current result with the same
        /// culture quantity; organisms found only in the current result are not checked. Example:
        /// earlier organism 4 with antibiotic 9 Resistant, current organism 4 with antibiotic 9
        /// Susceptible gives false, so HasResultMismatch reports a mismatch.
        /// </summary>
        private bool MatchStandard(ResultMismatchMicrobiologyDTO result, IEnumerable<ResultMismatchMicrobiologyDTO> previousResults)
        {
            foreach (ResultMismatchMicrobiologyDTO previousResult in previousResults)
            {
                foreach (OrganismMismatchMicrobiologyDTO previousResultOrganism in previousResult.Organisms)
                {
                    OrganismMismatchMicrobiologyDTO organism = result.Organisms.SingleOrDefault(x => x.Id == previousResultOrganism.Id);
                    if (organism == null ||
                        (organism.CultureQuantityId != previousResultOrganism.CultureQuantityId))
                    {
                        return false;
                    }
                    // This catches a current organism that has antibiotics where the earlier one
                    // had none, a case the loop below would miss because it walks only the earlier
                    // antibiotics.
                    if (!organism.Antibiotics.Any() && previousResultOrganism.Antibiotics.Any() || organism.Antibiotics.Any() && !previousResultOrganism.Antibiotics.Any())
                    {
                        return false;
                    }
                    foreach (AntibioticMismatchMicrobiologyDTO previousResultAntibiotic in previousResultOrganism.Antibiotics)
                    {
                        AntibioticMismatchMicrobiologyDTO antibiotic = organism?.Antibiotics.SingleOrDefault(x => x.Id == previousResultAntibiotic.Id);
                        if (antibiotic == null ||
                            antibiotic.InterpretationType != previousResultAntibiotic.InterpretationType)
                        {
                            return false;
                        }
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// Unknown operators never match, so they never reject a value. EqualTo uses decimal
        /// equality, which ignores scale, so a rule value of 0 matches "0.00".
        /// </summary>
        private bool MatchUnreportableResults(UnreportableResultDTO unreportableResult, decimal actualValue)
        {
            switch (unreportableResult.ComparisonOperator)
            {
                case ComparisonOperator.LessThan:
                    return actualValue < unreportableResult.Value;
                case ComparisonOperator.GreaterThan:
                    return actualValue > unreportableResult.Value;
                case ComparisonOperator.EqualTo:
                    return actualValue == unreportableResult.Value;
                case ComparisonOperator.LessThanOrEqualTo:
                    return actualValue <= unreportableResult.Value;
                case ComparisonOperator.GreaterThanOrEqualTo:
                    return actualValue >= unreportableResult.Value;
                default:
                    return false;
            }
        }

        #region Revise

        /// <summary>
        /// Resets the chosen run's flag, report text, cutoff and special result to empty strings;
        /// the reference range is left to the caller.
        /// </summary>
        private void ClearResult(ResultMicrobiologyDTO result)
        {
            result.ValidRun.Flag = string.Empty;
            result.ValidRun.ReportAs = string.Empty;
            result.ValidRun.Cutoff = string.Empty;
            result.ValidRun.SpecialResult = string.Empty;
        }
        #endregion
        #endregion
    }
}
