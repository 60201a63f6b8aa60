using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Abnormal
{
    /// <summary>
    /// Used to display test result information.
    /// </summary>
    public class AbnormalTestViewModel : BaseResultViewModel
    {

        #region Privates Properties
        /// <summary>
        /// The property only passes this field through, so getting and setting behave like an
        /// auto-property.
        /// </summary>
        private string _resultComment;
        #endregion Privates Properties

        #region Public Propertiess
        /// <summary>
        /// Result Comment to display below of result.
        /// </summary>
        public string ResultComment { get => _resultComment; set => _resultComment = value; }

        #endregion Public Propertiess
    }
}
