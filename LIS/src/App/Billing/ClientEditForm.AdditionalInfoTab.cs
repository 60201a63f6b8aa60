/*
 * Builds the client's additional info tab on first use and runs a patient address sync in the
 * background. LoadAdditionalInfoTab shows a locked splash and creates the tab once, only while tab
 * index 1 is selected. It docks the tab into detailsTabPage and switches it to search mode when
 * Source equals CommentPermissions.Delete. It then fills the tab from currentClient.
 * SyncPatientAddressAsync hands a PatientAddressSyncer a newly created patient service and runs
 * the sync on the thread pool.
 */
#pragma warning disable CS0108 // member hides inherited member; missing new keyword
#pragma warning disable CS0114 // member hides inherited member; missing override keyword
#pragma warning disable CS8669 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context
#pragma warning disable CS8618 // non-null
#pragma warning disable CS8602 // non-null
#pragma warning disable CS8603 // possible null
#pragma warning disable CS8625 // possibl
#pragma warning disable CS8614 // mixing
namespace App.Billing
{
	/// <summary>
	/// Client edit form
	/// </summary>
	internal partial class ClientEditForm : GridForm
	{
		/// <summary>
		/// Builds the additional info tab when it is first selected and fills it from the current client
		/// </summary>
		private async void LoadAdditionalInfoTab()
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);
			// The null test makes the build happen once, so later visits keep the existing tab and
			// its edits.
			if (this.tabControl.SelectedTabPageIndex == 1 && this.additionalInfoTab == null)
			{
				this.tabControl.BeginInit();
				this.additionalInfoTab = new LIS.Express.Forms.MasterFiles.Clients.ClientAdditionalInfo.ClientAdditionalInfoTab();
				this.additionalInfoTab.Dock = System.Windows.Forms.DockStyle.Fill;
				this.additionalInfoTab.Location = new System.Drawing.Point(0, 0);
				this.additionalInfoTab.Name = ResourceStrings.GetString2(149363);
				this.additionalInfoTab.TabIndex = 0;
				this.detailsTabPage.Controls.Add(this.additionalInfoTab);
				this.tabControl.EndInit();
				// Search mode is set before any data is loaded into the tab.
				if (this.Source == CommentPermissions.Delete)
				{
					this.additionalInfoTab?.SearchMode(true);
				}
				// Without a selected id or a loaded client, the tab stays empty.
				if (this.SelectedId.HasValue && this.currentClient != null)
				{
					await this.additionalInfoTab.SetInfo(new LIS.Express.Forms.MasterFiles.Clients.ClientAdditionalInfo.ClientAdditionalInfoVM
					{
						FacilityType = this.currentClient.Type,
						BillToId = this.currentClient.BillToId,
						OtherAddress = this.currentClient.OtherAddress,
						OtherCountryId = this.currentClient.OtherCountryId,
						MicroResultFlag = this.currentClient.ResultFlag,
						OtherName = this.currentClient.OtherName,
						OtherZipCodeId = this.currentClient.OtherZipCodeId,
						PerDiemRate = this.currentClient.PerDiemRate,
						OtherStateId = this.currentClient.OtherStateId,
						OtherZipCodeExtra = this.currentClient.OtherZipCodeExtra,
						OtherCityId = this.currentClient.OtherCityId
						,
						NPI = this.currentClient.NPI
					});
				}
			}
			SplashHelper.CloseSplash(true);
		}

		/// <summary>
		/// Synchronizes the patient address data of a client in the background
		/// </summary>
		private async System.Threading.Tasks.Task SyncPatientAddressAsync(int clientId)
		{
			var addressSyncer = new PatientAddressSyncer();
			addressSyncer.ClientId = clientId;
			addressSyncer.PatientGateway = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
				.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients.PatientService>();
			// The gateway is disposed only after the awaited sync finishes, so it lives for the
			// whole sync.
			using (addressSyncer.PatientGateway)
			{
				// Task.Run keeps the synchronous sync off the caller's thread.
				await System.Threading.Tasks.Task.Run(new System.Action(addressSyncer.SyncPatientAddress));
			}
		}
	}
}
