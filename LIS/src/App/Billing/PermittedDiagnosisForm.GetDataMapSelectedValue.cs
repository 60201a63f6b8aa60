/*
 * Lets the user re-pick the diagnoses linked to the selected permitted-diagnosis record and saves
 * the new ordered list. The record is fetched by id on a worker thread. Its current links, in
 * Position order, seed a browser dialog. The chosen ids then rebuild the link list, which is saved
 * only if the conflict check passes. A splash screen covers loading and saving, and the finally
 * block closes it on every exit path.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using LIS.Services.Setting;
using MIVITIX.LIS.Environment;
using Task = System.Threading.Tasks.Task;

namespace App.Billing
{
	internal partial class PermittedDiagnosisForm : GridForm
	{
		public async void GetDataMapSelectedValue()
		{
			// With nothing selected it returns before any splash is shown.
			if (!SelectedId.HasValue) return;

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, false, ParentFormState.Locked);
			try
			{
				using (var dialog = new RelationDialog())
				{
					// queryState is loaded once and then reused, with only its Id and ListIds
					// replaced on each call.
					if (!queryState.IsLoaded) await queryState.LoadAsync();
					queryState.Id = SelectedId.Value;

					using (var providerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PermittedDiagnosisService>())
					{
						var diagnosis = await Task.Run(() => providerService.GetById(queryState.Id.Value));
						queryState.ListIds = diagnosis.Diagnosis.OrderBy(x => x.Position).Select(x => x.BillingDiagnosisId).ToList();
						var diagnose = dialog.ShowBrowserForSource<DiagnosisDTO, BillingDiagnosisForm>(queryState, ResourceStrings.GetString2(151221), DelegateCache.Instance.ApplyDiagnosisCodeSort, true);
						// The splash is closed before the modal dialog opens so it does not cover
						// it; a cancel returns here without saving.
						SplashHelper.CloseSplash(true);
						if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK) return;

						SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
						var selectedIds = diagnose.GetIds();
						// The link list is replaced outright and Position is the pick index, so
						// picks [7, 3] become 7 at 0 and 3 at 1.
						diagnosis.Diagnosis = new List<M2MBillingPermittedDiagnosisBillingDiagnosisDTO>();
						for (int k = 0; k < selectedIds.Length; k++)
						{
							diagnosis.Diagnosis.Add(new M2MBillingPermittedDiagnosisBillingDiagnosisDTO
							{
								BillingDiagnosisId = selectedIds[k],
								BillingPermittedDiagnosisId = diagnosis.Id,
	                            Position = k,
	                        });
	                    }

						if (ValidateConflicts(diagnosis, false))
						{
							await Task.Run(() => providerService.UpdatePermittedDiagnosisDiagnosis(diagnosis));

							// Form state is refreshed only after a successful save.
							quantityButton.SelectedAmount = selectedIds.Length;
							diagnosisIds = selectedIds.ToList();
							var licenseSetting = SettingsStore.LoadSetting<LicenseSetting>();
							if (licenseSetting != null)
							{
								if (licenseSetting.IsFeatureEnabled(LIS.Enums.LicenseModule.Billing))
								{
									using (var chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
									{
										if (SelectedId.HasValue)
										{
											// Charge recalculation is requested only when the
											// license setting exists and has the billing feature
											// enabled.
											chargeService.MarkOrderRecalculateByPermittedDiagnosisRule(SelectedId.Value);
										}
									}
								}

							}
						}
					}
				}
			}
			finally
			{
				SplashHelper.CloseSplash(true);
			}
		}
	}
}
