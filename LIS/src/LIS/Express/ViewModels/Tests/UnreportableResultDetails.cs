/*
 * Holds one unreportable-result entry for a test as plain properties: test id, a
 * ComparisonOperator, a decimal Value and an alert message. UnreportableResultDetailsProfile maps
 * it to and from UnreportableResultDTO by property name.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.ViewModels.Tests
{
    public class UnreportableResultDetails : LISDTO
    {
        #region Member Variables

        private int _testId;

        /// <summary>
        /// Defaults to the enum's zero value, as Value defaults to 0, until set or mapped.
        /// </summary>
        private ComparisonOperator _comparisonOperator;
        private decimal _value;

        private string _alertMessage;

        #endregion

        #region Default Constructor

        public UnreportableResultDetails()
        {
        }

        #endregion

        #region Properties

        public int TestId
        {
            get { return _testId; }
            set { _testId = value; }
        }

        public ComparisonOperator ComparisonOperator
        {
            get { return _comparisonOperator; }
            set { _comparisonOperator = value; }
        }

        public decimal Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string AlertMessage
        {
            get { return _alertMessage; }
            set { _alertMessage = value; }
        }

        #endregion
    }
}
