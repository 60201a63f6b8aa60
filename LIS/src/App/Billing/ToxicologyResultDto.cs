/*
 * Holds one toxicology result as a LISDTO: its value, run number, flag, cutoff, special result,
 * report-as text, verification value and a boolean marker. Every property reads and writes its own
 * field with no validation or conversion, so callers handle any parsing of the string values and
 * any consistency between them.
 */
namespace App.Billing
{
    using MIVITIX.Core.DataTransferObjects;

    internal class ToxicologyResultDto : LISDTO
    {
        private string result;
        private int runNumber;
        private string flag;
        /// <summary>
        /// Cutoff and Result are both strings here, and nothing in this type compares them or
        /// converts them to numbers.
        /// </summary>
        private string cutoff;
        private string specialResult;
        private string reportAs;
        private string toxicologyVerificationValue;
        private bool isTheOne;

        public string Result
        {
            get
            {
                return result;
            }

            set
            {
                result = value;
            }
        }

        /// <summary>
        /// Defaults to 0 until set, and no range is enforced, so negative run numbers are accepted.
        /// </summary>
        public int RunNumber
        {
            get
            {
                return runNumber;
            }

            set
            {
                runNumber = value;
            }
        }

        public string Flag
        {
            get
            {
                return flag;
            }

            set
            {
                flag = value;
            }
        }

        public string Cutoff
        {
            get
            {
                return cutoff;
            }

            set
            {
                cutoff = value;
            }
        }

        public string SpecialResult
        {
            get
            {
                return specialResult;
            }

            set
            {
                specialResult = value;
            }
        }

        public string ReportAs
        {
            get
            {
                return reportAs;
            }

            set
            {
                reportAs = value;
            }
        }

        public string ToxicologyVerificationValue
        {
            get
            {
                return toxicologyVerificationValue;
            }

            set
            {
                toxicologyVerificationValue = value;
            }
        }

        /// <summary>
        /// Defaults to false, and nothing in this type keeps this flag unique across several
        /// results.
        /// </summary>
        public bool IsTheOne
        {
            get
            {
                return isTheOne;
            }

            set
            {
                isTheOne = value;
            }
        }
    }
}
