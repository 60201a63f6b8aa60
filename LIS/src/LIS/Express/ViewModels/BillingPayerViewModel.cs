/*
 * Payer view model that opens in search mode and uses BillingPayerFormController as its form.
 * Before a search it checks the search criteria and reports only the first failure as an error.
 * Every search it runs is limited to payers whose PayerType is 2.
 */
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using System.Linq;

namespace LIS.Express.ViewModels
{
    /// <seealso cref="ExpressBasicViewModel{PayerDTO}" />
    public class BillingPayerViewModel : ExpressBasicViewModel<PayerDTO>
    {
        #region members

        #endregion

        #region constructors

        public BillingPayerViewModel()
        {
            this.FormController = typeof(BillingPayerFormController);
            this.InitialFormMode = FormMode.Search;
        }

        /// <summary>
        /// Searches the validations.
        /// </summary>
        protected override void SearchValidations()
        {
            if (!this.DataSource.ValidateSearch(false))
            {
                // Only the first validation result is reported, keyed by its first member name, so
                // any later failures are not shown.
                this.AddError(this.DataSource.ValidationResults[0].MemberNames.First(), this.DataSource.ValidationResults[0].ErrorMessage);
            }
        }

        protected override void SearchDho()
        {
            // The filter must be set before base.SearchDho runs so that the base search picks it
            // up; the {0} placeholder is kept in the string as written.
            this.PredefinedFilters = @" {0}.PayerType = 2 ";
            base.SearchDho();
        }

        #endregion
    }
}
