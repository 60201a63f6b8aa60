/*
 * Client glass view model that opens in search mode with ClientGlassFormController as its form.
 * Before a search it checks the search criteria and reports the first failure as an error.
 */
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using System.Linq;

namespace LIS.Express.ViewModels
{
    /// <seealso cref="ExpressBasicViewModel{ClientGlassDTO}" />
    public class ClientGlassViewModel : ExpressBasicViewModel<ClientGlassDTO>
    {
        #region constructors

        public ClientGlassViewModel()
        {
            this.FormController = typeof(ClientGlassFormController);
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

        #endregion
    }
}
