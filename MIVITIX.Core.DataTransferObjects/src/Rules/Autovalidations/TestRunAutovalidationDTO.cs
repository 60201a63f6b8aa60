/*
 * One run of a result for autovalidation: parent id, run number, result, symbol, flag and entry
 * time; IsTheOne and ResultEnteredDate decide RunToCheck's choice.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations
{
    public class TestRunAutovalidationDTO : LISDTO
    {
        public int ParentId { get; set; }
        public bool IsTheOne { get; set; }
        public int RunNumber { get; set; }
        public string Result { get; set; }
        public string Symbol { get; set; }
        public DateTime? ResultEnteredDate { get; set; }
        public string Flag { get; set; }

    }
}
