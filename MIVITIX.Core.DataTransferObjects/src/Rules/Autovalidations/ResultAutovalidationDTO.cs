/*
 * Result as autovalidation sees it: order, test, types, rerun mark, status, runs and the applied
 * rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations
{
    public class ResultAutovalidationDTO : LISDTO
    {
        public int Order { get; set; }
        public DateTime OrderCollectionDate { get; set; }
        public int Test { get; set; }
        public TestType Type { get; set; }
        public ResultType ResultType { get; set; }
        public bool MarkedForRerun { get; set; }
        public TestStatus Status { get; set; }
        public virtual List<TestRunAutovalidationDTO> Runs { get; set; }
        public AutovalidationRuleDTO Rule { get; set; }

        public TestRunAutovalidationDTO RunToCheck 
        {
            get
            {
                // Prefers the run marked IsTheOne; SingleOrDefault throws if several are marked.
                // Otherwise it takes the latest ResultEnteredDate, and because nulls sort first, a
                // dated run beats undated ones; no runs gives null.
                var runToCheck = Runs.SingleOrDefault(x => x.IsTheOne);
                if (runToCheck == null)
                    runToCheck = Runs.OrderBy(x => x.ResultEnteredDate).LastOrDefault();

                return runToCheck;
            }
        }
    }

}
