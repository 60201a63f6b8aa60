/*
 * Binds a queryable of permitted diagnoses to the grid as multi-select rows projected to DTOs, and
 * loads and saves the comments of the selected row. Both comment methods act only when SelectedId
 * has a value, and each creates a PermittedDiagnosisService for its call. Saving shows a locked
 * splash, runs the update on a worker thread and then closes the splash.
 */
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal partial class PermittedDiagnosisForm : GridForm
	{
		#region Helpers

		private void BindGrid(IQueryable<BillingPermittedDiagnosis> permittedDiagnoses, EntityGrid<BillingPermittedDiagnosis, PermittedDiagnosisDTO> grid)
		{
			// Rows are projected through ProjectToDtos in FeedBack mode; the CptCodeName and
			// StatusFormatted columns get the bulk add and bulk edit delegates, and the other two
			// columns get none.
			grid.BindRows(permittedDiagnoses, ProjectToDtos, GridDataSourceType.FeedBack)
				.WithMultiSelect(true)
				.ConfigureColumn(d => d.Name, null, null, null, null, false, Priority2.None, null, false)
				.ConfigureColumn(d => d.CptCodeName, DelegateCache.Instance.ApplyPermittedDiagnosisBulkAdd, null, null, null, false, Priority2.None, null, false)
				.ConfigureColumn(d => d.Gender, null, null, null, null, false, Priority2.None, null, false)
				.ConfigureColumn(d => d.StatusFormatted, DelegateCache.Instance.ApplyPermittedDiagnosisBulkEdit, null, null, null, false, Priority2.None, null, false);
		}

		#endregion

		#region Comments

		private void LoadComments()
		{
			if(SelectedId.HasValue) {
				using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PermittedDiagnosisService>();
				// The comments are read before the comment dialog opens.
				var comments = service.GetCommentsById(SelectedId.Value);

				// Clearing first keeps a previously selected row's comments from mixing with
				// these.
				commentsEdit.ClearComments();
				commentsEdit.AddComment(comments);
				commentsEdit.RefreshBadge();
			}
		}

		private async void SaveComments()
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Locked);

			if(SelectedId.HasValue) {
				using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PermittedDiagnosisService>();
				var permittedDiagnosis = new PermittedDiagnosisDTO() {
					Id = SelectedId.Value,
					Comments = commentsEdit.GetSelectionKey()
				};

				await Task.Run(() => service.UpdatePermittedDiagnosisComments(permittedDiagnosis));
			}

			// The splash closes whether or not a row was selected.
			SplashHelper.CloseSplash(true);
		}

		#endregion
	}
}
