/*
 * Loads and saves the permitted-diagnosis data behind this form: comments go into the code lookup,
 * CPT codes into their editor and bill types into a filter grid, and comments are written back
 * through a service. RowLimit decides whether record-specific data is read or written at all.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Billing
{
	internal partial class BillingPermittedDiagnosisForm : EntityEditForm
	{
		private void LoadComments()
		{
			// With no RowLimit value there is no record to read comments for, so the lookup is
			// left untouched.
			if (!this.RowLimit.HasValue)
			{
				return;
			}
			// The comments are read before the comment dialog opens.
			string comments = this.LoadPermittedDxComments();
			// Clearing first stops comments from an earlier load adding up with the new ones.
			this.codeLookup.ClearComments();
			this.codeLookup.AddComment(comments);
			this.codeLookup.RefreshBadge();
		}

		private async void SavePermittedDiagnosis()
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Locked);
			if (this.RowLimit.HasValue)
			{
				using (PermittedDiagnosisService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PermittedDiagnosisService>())
				{
					PermittedDiagnosisDTO permittedDiagnosis = new PermittedDiagnosisDTO
					{
						Id = this.RowLimit.Value,
						Comments = this.codeLookup.GetSelectionKey()
					};
					// The update runs off the UI thread, and because it is awaited inside the
					// using block, the service is disposed only after it finishes.
					await Task.Run(() => service.UpdatePermittedDiagnosisComments(permittedDiagnosis));
				}
			}
			// Closes the splash on both paths, including when nothing was saved.
			SplashHelper.CloseSplash(true);
		}

		private async void LoadCptCodes()
		{
			this.cptCodeEditor.SetEntityType(typeof(CptCodeEditForm)).BindList<CptCodeDTO>(new Action<LookupEditor<CptCodeDTO>>(this.FilterActiveCptCodes));
			this.cptCodeEditor.ReloadData();
			await this.cptCodeEditor.LoadDataAsync();
		}

		private async void LoadBillTypes()
		{
			IList<int> ids = new List<int>();
			BillTypeDbRelation relation = new BillTypeDbRelation();
			if (this.RowLimit.HasValue)
			{
				// Without RowLimit the relation keeps a null Id and an empty id list.
				ids = await Task.Run<IList<int>>(new Func<IList<int>>(this.LoadPermittedBillTypes));
				relation.Id = new int?(this.RowLimit.Value);
			}
			relation.ListIds = ids;
			this.allBillTypesFilter.SetSource<BillTypeDTO, BillTypeEditor>(relation, ResourceStrings.GetString2(17694), new Action<IDtoQuery2<BillTypeDTO>>(DelegateCache.Instance.SortBillTypes)).Configure<BillTypeDTO>(new Action<GridConfigurator<BillTypeDTO>>(DelegateCache.Instance.SortBillTypesByCodeName));
			this.allBillTypesFilter.RefreshLayout();
		}
	}
}
