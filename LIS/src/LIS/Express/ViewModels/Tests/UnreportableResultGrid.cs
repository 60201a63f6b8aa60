/*
 * Row model for unreportable-result entries. It has the same test id, operator, value and alert
 * message as the details model, plus a plain-text alert copy and a computed Operator string.
 * UnreportableResultGridProfile maps it to and from UnreportableResultDTO.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Utils;

namespace LIS.Express.ViewModels.Tests
{
    public class UnreportableResultGrid : LISDTO
    {
        #region Member Variables

        private int _testId;

        private ComparisonOperator _comparisonOperator;
        private decimal _value;

        private string _alertMessage;
        private string _alertMessagePlainText;
        #endregion

        #region Default Constructor

        public UnreportableResultGrid()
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

        /// <summary>
        /// Read-only and recomputed on every get from the current ComparisonOperator through
        /// EnumHelper.ValueToString, so it has no backing field and follows the enum.
        /// </summary>
        public string Operator
        {
            get { return EnumHelper.ValueToString(ComparisonOperator, true); }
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

        /// <summary>
        /// Stored separately from AlertMessage; nothing in this class derives one from the other.
        /// </summary>
        public string AlertMessagePlainText
        {
            get { return _alertMessagePlainText; }
            set { _alertMessagePlainText = value; }
        }

        #endregion
    }
}
