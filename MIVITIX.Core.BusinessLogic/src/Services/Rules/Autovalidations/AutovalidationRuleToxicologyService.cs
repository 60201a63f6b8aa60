/*
 * Loads, checks and saves toxicology autovalidation rules, and decides whether a toxicology result
 * on an order satisfies one of them. Rule edits pass through Validate, then UpdateToxicology
 * clears the fields that do not belong to the rule's result type and hands the DTO to the
 * data-access object. Matching starts in Match, which applies the base checks and the rule's test
 * list, then branches by result type to MatchAlphaResult or MatchSpecificCutOff. UpdateResults
 * stores the run chosen for each accepted result and then reapplies reflex rules to that order.
 * The data-access object is created in the constructor and released in Dispose.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Services ;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules.Autovalidations ;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations ;
using MIVITIX.Core.Domain.Services.Autovalidations ;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations ;
using MIVITIX.Core.Shared.Enums ;
using System ;
using System.Collections.Generic ;
using System.Linq ;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations.Toxicology ;
using LinqKit ;
using MIVITIX.Core.DataTransferObjects.Settings ;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges ;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology ;
using MIVITIX.Core.BusinessLogic.Services.Rules.ReflexRules ;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology ;
using MIVITIX.Core.BusinessLogic.Utils ;
using MIVITIX.Core.DataTransferObjects.Results ;
using MIVITIX.Core.Domain.Services.Orders ;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders ;
using MIVITIX.Core.Domain.Data.EntityFramework  ;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck ;

namespace MIVITIX.Core.BusinessLogic.Services.Rules.Autovalidations
{
    public class AutovalidationRuleToxicologyService : AutovalidationRuleService, IAutovalidationRuleToxicologyService
    {
        /// <summary>
        /// Created by the constructor and disposed in Dispose; the rule queries, rule updates and
        /// pending-order queries of this class go through it.
        /// </summary>
        private readonly IDAOAutovalidationRuleToxicology _dao ;

        // The flags that hold a critical result, as the standard autovalidation reads them.
        private const ResultFlagAlpha CriticalFlags = ResultFlagAlpha.HigherPanicRange | ResultFlagAlpha.HighPanicRange | ResultFlagAlpha.IncreaseCritical;

        #region constructors

        public AutovalidationRuleToxicologyService( string connectionString, SqlConfiguration configuration )
            : base( connectionString, configuration )
        {
            _dao = new DAOAutovalidationRuleToxicology( connectionString, configuration ) ;
        }
        #endregion

        #region querys 

        /// <summary>
        /// Static so callers can map rule entities to DTOs without creating the service or opening
        /// a connection.
        /// </summary>
        public static Func<IQueryable<AutovalidationRuleToxicology>, IQueryable<AutovalidationRuleToxicologyDTO>> ProjectionToxicology()
        {
            return DAOAutovalidationRuleToxicology.Projection ;
        }
        public IQueryable<AutovalidationRuleToxicologyDTO> GetAll()
        {
            return _dao.GetAllAutovalidationRuleToxicology() ;
        }
        /// <summary>
        /// Unlike GetAll, this returns entities rather than DTOs, filtered here to toxicology
        /// rules.
        /// </summary>
        public IQueryable<AutovalidationRuleToxicology> GetAllDomain()
        {
            return _dao.GetAll().Where( x => x.Type == TestType.Toxicology ) ;
        }

        public IQueryable<AutovalidationRuleToxicologyDTO> GetActives()
        {
            return _dao.GetActivesAutovalidationRuleToxicology() ;
        }

        /// <summary>
        /// Supplies the base class with the active toxicology rules as its active rule set.
        /// </summary>
        protected override IEnumerable<AutovalidationRuleDTO> GetActiveRules()
        {
            return GetActives() ;
        }
        /// <summary>
        /// Operators a cutoff rule may use. None is listed, but Validate rejects it whenever a
        /// result or an expression is set, and Equal is absent, so a cutoff rule using Equal fails
        /// validation.
        /// </summary>
        public static readonly ComparisonOperator[] ToxicologyComparisonOperators = new[]{ComparisonOperator.LessThanOrEqual, ComparisonOperator.LessThan, ComparisonOperator.GreaterThan, ComparisonOperator.GreaterThanOrEqual,ComparisonOperator.None};
        #endregion

        #region update

        /// <summary>
        /// Returns false without saving anything when Validate rejects the DTO.
        /// </summary>
        public bool UpdateToxicology( AutovalidationRuleToxicologyDTO dto )
        {
            if( !Validate( dto ) )
            {
                return false ;
            }

            switch( dto.ResultType )
            {
                // Alpha rules are matched on clinical ranges only, so the cutoff threshold,
                // operator, rx verification and delta-check override are reset before saving.
                case ResultType.Alpha:
                    dto.Result = 0 ;
                    dto.IgnoreDeltaCheck = false ;
                    dto.Expression = ComparisonOperator.None ;
                    dto.RxVerification = ToxicologyRxVerification.None ;
                break ;
                // Cutoff matching never reads clinical ranges, so they are dropped.
                case ResultType.Cutoff:
                    dto.ClinicalRanges.Clear();
                break ;
            }
            _dao.UpdateToxicology( dto ) ;

            return true ;
        }

        /// <summary>
        /// Alpha needs at least one clinical range. Cutoff needs either a complete threshold
        /// (Result plus an allowed operator) or, with neither set, an rx verification. For example,
        /// Result 300 with GreaterThan passes; Result 300 with None fails; no Result, no operator
        /// and no rx verification fails.
        /// </summary>
        private bool Validate( AutovalidationRuleToxicologyDTO dto )
        {
            switch( dto.ResultType )
            {
                case ResultType.Alpha:
                    return dto.ClinicalRanges.Any() ;
                case ResultType.Cutoff:
                    return ( dto.Result.HasValue || dto.Expression != ComparisonOperator.None ) 
                           ? ( dto.Result.HasValue && dto.Expression != ComparisonOperator.None && ToxicologyComparisonOperators.Contains( dto.Expression ) )
                           : ( dto.RxVerification != ToxicologyRxVerification.None ) ;
            }

            // Any other result type is rejected.
            return false ;
        }
        #endregion 

        public override void Dispose()
        {
            _dao?.Dispose() ;
            base.Dispose() ;
        }

        public override IEnumerable<int> GetAllOrderWithPendingAutovalidation( DateTime checkAfterDate )
        {
            // ToList runs the query before returning, while the data-access object is still alive.
            return _dao.GetAllOrderWithPendingAutovalidation( checkAfterDate ).Select( x => x.Id ).ToList() ;
        }

        public override IEnumerable<int> GetOrderWithPendingAutovalidationUpdate( DateTime checkAfterDate )
        {
            return _dao.GetOrderWithPendingAutovalidationUpdate( checkAfterDate ).Select( x => x.Id ).ToList() ;
        }

        public override IEnumerable<int> GetOrderWithPendingAutovalidationReviewRelease( DateTime checkAfterDate )
        {
            return _dao.GetOrderWithPendingAutovalidationReviewRelease( checkAfterDate ).Select( x => x.Id ).ToList() ;
        }

        protected override OrderAutovalidationDTO GetOrderWithPendingAutovalidationUpdate( int orderId )
        {
            var order = _dao.GetOrderWithPendingAutovalidation( orderId ) ;
            // A test is removed when it is not Pending or has no runs; a single run is kept;
            // several runs are kept only if every run's Result equals the first. For example, runs
            // "12" and "12" stay, runs "12" and "15" are removed.
            order?.ToxicologyTests.RemoveAll( x => x.Status != TestStatus.Pending || !x.ToxicologyRuns.Any() ? true 
                                                                                                             : x.ToxicologyRuns.Count ==1 ? false
                                                                                                                                          : !x.ToxicologyRuns.All(r=>r.Result == x.ToxicologyRuns.First().Result)) ;
            return order ;
        }

        public override OrderAutovalidationDTO GetOrderWithPendingAutovalidationReviewRelease( int orderId )
        {
            var order = _dao.GetOrderWithPendingAutovalidation( orderId ) ;
            // Keeps only tests that are InReview or ReadyForApproval.
            order?.ToxicologyTests.RemoveAll( x => x.Status != TestStatus.InReview && x.Status != TestStatus.ReadyForApproval ) ;

            return order ;
        }
        protected override void UpdateResults( IEnumerable<ResultAutovalidationDTO> results )
        {
            // Returns before any service or connection is created when there is nothing to store.
            if( !results.Any() )
            {
                return ;
            }

            // Cast throws InvalidCastException if any item is not a toxicology result DTO.
            var ToxicologyResults = results.Cast<ResultAutovalidationToxicologyDTO>().ToList() ;

            using var resultServide = new ResultToxicologyService( cdq, _configuration ) ;
            var resultsToUpdate = resultServide.GetResultById(results.Select( x => x.Id ) ).ToList() ;

            // Maps each stored result to the id of the run chosen for it; Single throws when no
            // input result, or more than one, has that id.
            var resultDictionary = resultsToUpdate.ToDictionary( x => x, x => ToxicologyResults.Single( r => r.Id == x.Id ).RunToCheck.Id ) ;

            resultServide.UpdateResultValidRuns( resultDictionary ) ;

            // Reflex rules are reapplied only for the order of the first stored result; if none
            // was found, that step is skipped.
            var orderId = resultsToUpdate.FirstOrDefault()?.OrderId ;
            if( orderId == null )
            {
                return ;
            }

            using IDAOOrder orderDao = new DAOOrder( cdq, new SqlConfiguration() ) ;

            OrderReflexRuleDTO order = orderDao.GetOrder<OrderReflexRuleDTO>( orderId.Value ) ;

            // Copies the new alpha code, special result and flag onto the order's reflex result
            // for the same test, so reflex rules see the values just stored. A stored result that
            // is not a ResultToxicologyDTO copies nulls.
            foreach( var resultUpdated in resultDictionary )
            {
                var reflexResult = order.Results.FirstOrDefault( x => x.TestId == resultUpdated.Key.TestId ) ;

                if( reflexResult != null )
                {
                    reflexResult.AlphaResultCode = (resultUpdated.Key as ResultToxicologyDTO)?.AlphaResultCode ;
                    reflexResult.SpecialResult = (resultUpdated.Key as ResultToxicologyDTO)?.SpecialResult ;
                    reflexResult.Flag = (resultUpdated.Key as ResultToxicologyDTO)?.Flag ;
                }
            }

            using ReflexRuleService service = new ReflexRuleService( cdq, _configuration ) ;
            service.ApplyReflexiveRules( order ) ;
        }

        #region match 

        protected override bool Match( AutovalidationRuleDTO rule, ResultAutovalidationDTO result, AutovalidationRuleSetting setting )
        {
            if( rule == null || result == null )
            {
                return false ;
            }

            // A result marked for rerun never autovalidates, whatever the rule says.
            if( result.MarkedForRerun )
            {
                return false ;
            }

            var isMatch = base.Match( rule, result, setting ) ;

            // A rule with an empty test list applies to every test that passed the base match.
            if( isMatch && rule.Tests.Any() )
            {
                isMatch = rule.Tests.Contains( result.Test ) ;
            }

            if( !isMatch )
            {
                return false ;
            }

            // Non-toxicology rule or result DTOs never match.
            if( rule is not AutovalidationRuleToxicologyDTO toxicologyRule || result is not ResultAutovalidationToxicologyDTO toxicologyResult )
            {
                return false ;
            }

            switch( rule.ResultType )
            {
                case ResultType.Alpha:
                    return MatchAlphaResult( toxicologyRule, toxicologyResult, setting ) ;
               
                case ResultType.Cutoff:
                    return MatchSpecificCutOff( toxicologyRule, toxicologyResult ) ;
            }

            // A rule of any other result type matches once the checks above pass.
            return true ;
        }

        private bool MatchSpecificCutOff( AutovalidationRuleToxicologyDTO rule, ResultAutovalidationToxicologyDTO result )
        {
            // The result itself must also be a cutoff result.
            bool isMatch = ResultType.Cutoff == result.ResultType ;

            if( isMatch )
            {
                // Without a threshold, the numeric and unreportable checks are skipped and the
                // rule relies on rx verification, which Validate then requires.
                if( rule.Result != null )
                {
                    isMatch = MatchNumericValue( rule.Expression, rule.Result.Value, result.RunToCheck.Result ) ;
                    if( !isMatch )
                    {
                        return false ;
                    }

                   using var resultService = new ResultToxicologyService( cdq, _configuration ) ;
                    // The run's value must also pass the unreportable-result check, given a
                    // minimal result DTO built from the autovalidation result.
                    isMatch = resultService.ValidateUnreportableResult(new ResultToxicologyDTO()
                    {
                        Id = result.Id,
                        OrderId = result.Order,
                        TestId = result.Test,
                        ResultType = result.ResultType,
                        Type = result.Type,
                    } , result.RunToCheck.Result) ; 
                    
                }
            }
            if( isMatch && rule.RxVerification != ToxicologyRxVerification.None )
            {
                var run = result.RunToCheck as TestRunAutovalidationToxicologyDTO ;
                // The run's verification value must equal the string form of the rule's rx
                // verification; a non-toxicology run or an empty value fails.
                isMatch = run != null && !string.IsNullOrEmpty( run.ToxicologyVerificationValue ) && run.ToxicologyVerificationValue.Equals( rule.RxVerification.ValueToString( true ) ) ;
            }

            // Unless the rule ignores delta checks, a run already flagged with a delta check, or a
            // non-toxicology run, fails; otherwise the result service compares the value against
            // earlier results.
            if( isMatch && !rule.IgnoreDeltaCheck )
            {
                var run = result.RunToCheck as TestRunAutovalidationToxicologyDTO ;
                if( run != null && !run.HasDeltaCheck )
                {
                    using var resultService = new ResultToxicologyService( cdq, _configuration ) ;
                    isMatch = !resultService.HasDeltaCheck( new ResultDeltaCheckDTO()
                    {
                        Id = result.Id,
                        OrderId = result.Order,
                        TestId = result.Test,
                        OrderCollectionDate = result.OrderCollectionDate,
                        ResultType = result.ResultType,
                        Type = result.Type,
                        Result = result.RunToCheck.Result
                    } ) ;
                }
                else
                {
                    isMatch = false ;
                }
            }

                return isMatch ;
        }

            private bool MatchAlphaResult( AutovalidationRuleToxicologyDTO rule, ResultAutovalidationToxicologyDTO result, AutovalidationRuleSetting setting )
        {
            var isMatch = ResultType.Alpha == result.ResultType ;

            // With HoldCriticalToxicology on, the run's flag text is parsed; HasFlag is true when
            // every bit of the parsed flag lies inside CriticalFlags, and then the result is held.
            if( isMatch && setting.HoldCriticalToxicology && !string.IsNullOrEmpty( result.RunToCheck.Flag ) )
            {
                var flag =  EnumHelper.StringToValue<ResultFlagAlpha>(result.RunToCheck.Flag) ;

                isMatch = !CriticalFlags.HasFlag( flag ) ;
            }
             

            if( isMatch && rule.ClinicalRanges.Any() )
            {
                // A non-toxicology run compares as an empty string, so it matches only a clinical
                // range whose Result is empty.
                string? specialResult = result.RunToCheck is TestRunAutovalidationToxicologyDTO runOfTox ? runOfTox.SpecialResult : string.Empty ; 
                isMatch = rule.ClinicalRangesData.Any( x => specialResult == x.Result ) ;
            }
             
            
            return isMatch ;
        }

        
    
        /// <summary>
        /// Compares the run's text value with the rule threshold in decimal. For example, rule
        /// GreaterThan 300 with result "450" gives true, while a result of "POS" fails parsing and
        /// gives false.
        /// </summary>
        private bool MatchNumericValue( ComparisonOperator ruleExpression, double ruleResult, string result )
        {
            if( !decimal.TryParse( result, out var plainValue ) )
            {
                return false ;
            }

            // The double-to-decimal cast throws OverflowException for NaN, infinity or values
            // outside the decimal range.
            var decimalResult = (decimal) ruleResult ;

            switch( ruleExpression )
            {
                case ComparisonOperator.LessThan:
                    return plainValue < decimalResult ;
                case ComparisonOperator.GreaterThan:
                    return plainValue > decimalResult ;
                case ComparisonOperator.Equal:
                    return plainValue == decimalResult ;
                case ComparisonOperator.LessThanOrEqual:
                    return plainValue <= decimalResult ;
                case ComparisonOperator.GreaterThanOrEqual:
                    return plainValue >= decimalResult ;
            }

            // None and any operator not handled above never match.
            return false ;
        }

        #endregion
    }
}
