/*
 * Carries one result row as plain data: the result and flag as strings, the run number, cutoff,
 * special result, report-as text, a toxicology verification value and the IsTheOne marker. It has
 * no behaviour, since every member is a getter and setter over its own field. Any parsing or
 * validation therefore happens in the code that fills or reads it.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class ResultRecord : LISDTO
    {
        private string result;
        /// <summary>
        /// This is a plain int with no range check, so a record never given a run number holds 0.
        /// </summary>
        private int runNumber;
        /// <summary>
        /// The flag is free text here, unlike the enum-typed flags of ResultInterpretation and
        /// SpecificCutRule, so no set of values is enforced.
        /// </summary>
        private string flag;
        private string cutoff;
        private string specialResult;
        private string reportAs;
        private string toxicologyVerificationValue;
        /// <summary>
        /// Defaults to false, and nothing in this class sets it or keeps it unique across records.
        /// </summary>
        private bool isTheOne;

        public ResultRecord()
        {
        }

        public string Result
        {
            get
            {
                return this.result;
            }
            set
            {
                this.result = value;
            }
        }

        public int RunNumber
        {
            get
            {
                return this.runNumber;
            }
            set
            {
                this.runNumber = value;
            }
        }

        public string Flag
        {
            get
            {
                return this.flag;
            }
            set
            {
                this.flag = value;
            }
        }

        public string Cutoff
        {
            get
            {
                return this.cutoff;
            }
            set
            {
                this.cutoff = value;
            }
        }

        public string SpecialResult
        {
            get
            {
                return this.specialResult;
            }
            set
            {
                this.specialResult = value;
            }
        }

        public string ReportAs
        {
            get
            {
                return this.reportAs;
            }
            set
            {
                this.reportAs = value;
            }
        }

        public string ToxicologyVerificationValue
        {
            get
            {
                return this.toxicologyVerificationValue;
            }
            set
            {
                this.toxicologyVerificationValue = value;
            }
        }

        public bool IsTheOne
        {
            get
            {
                return this.isTheOne;
            }
            set
            {
                this.isTheOne = value;
            }
        }
    }
}
