/*
 * Row model for a delta-check grid. It carries the test id, DeltaValue, the two flags and Days,
 * but not the alert text or effective date, plus two display strings. DeltaCheckGridProfile fills
 * IsPercentShow and IsMoreShow from the matching flags when mapping from DeltaCheckDTO.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels.Tests
{
    public class DeltaCheckGrid : LISDTO
    {
        #region Member Variables

        private int _testId;

        private bool _isPercent;
        private decimal _deltaValue;

        private bool _isMore;
        private int _days;
        /// <summary>
        /// These strings are not tied to the bool fields inside this class; changing IsPercent or
        /// IsMore afterwards leaves them as they were until the object is mapped again.
        /// </summary>
        private string _isPercentShow;
        private string _isMoreShow;
        #endregion

        #region Default Constructor

        public DeltaCheckGrid()
        {
        }

        #endregion

        #region Properties

        public int TestId
        {
            get { return _testId; }
            set { _testId = value; }
        }

        public bool IsPercent
        {
            get { return _isPercent; }
            set { _isPercent = value; }
        }

        public decimal DeltaValue
        {
            get { return _deltaValue; }
            set { _deltaValue = value; }
        }

        public bool IsMore
        {
            get { return _isMore; }
            set { _isMore = value; }
        }

        public int Days
        {
            get { return _days; }
            set { _days = value; }
        }

        public string IsPercentShow
        {
            get { return _isPercentShow; }
            set { _isPercentShow = value; }
        }

        public string IsMoreShow
        {
            get { return _isMoreShow; }
            set { _isMoreShow = value; }
        }

        #endregion
    }
}
