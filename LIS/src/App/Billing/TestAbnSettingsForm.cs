using System;
using System.Windows.Forms;
using System.Linq.Expressions;
using System.Linq;

using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Interfaces;
using LIS.Properties;
using System.Threading.Tasks;


#pragma warning disable CA1708
namespace App.Billing
{
	/// <summary>
	/// Edit Abnormals
	/// </summary>
	[Area(typeof(LocaleEntry33))]
	internal partial class TestAbnSettingsForm : ScannerForm
	{
		private readonly int _testId;
		private TestAbnSettingDTO testAbnSetting;
		private IProviderService _providerService;

		#region Constructors

		/// <summary>
		/// Opens a new Edit Test Autobnormals window
		/// </summary>
		/// <param name="testId">test Id to load</param>
		public TestAbnSettingsForm(int testId)
		{
			InitializeComponent();
			_testId = testId;
			_providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
			PopulateControls();
		}

		private void PopulateControls()
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.LoadingABNSettings, false, true, ParentFormState.Locked);

			var service = _providerService.Create<TestService>();
			// Only an active test with this id matches. SingleOrDefault gives null when none match
			// and throws if more than one does.
			testAbnSetting = service.GetFullyMappedEntities().Where(e => e.Id == this._testId && e.Active).Select(e => new TestAbnSettingDTO
			{
				TestId = this._testId,
				FrequencyLimitations = e.FrequencyLimitations,
				ResearchOnly = e.ResearchOnly,
				AbnReason = e.AbnReason
			}).SingleOrDefault();

			// With no matching test, the controls keep their designer defaults: both boxes
			// unticked and the editor disabled.
			if (testAbnSetting == null)
			{
				SplashHelper.CloseSplash(true);
				return;
			}

			// Setting Checked raises CheckedChanged, which enables the comment editor when either
			// flag is ticked.
			chkFrequencyOfValue.Checked = testAbnSetting.FrequencyLimitations;
			chkResearchOnly.Checked = testAbnSetting.ResearchOnly;
			// A null reason is shown as an empty string.
			commentsEditor.CommentsText = string.IsNullOrEmpty(testAbnSetting.AbnReason) ? "" : testAbnSetting.AbnReason;

			SplashHelper.CloseSplash(true);
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Save Data when Save button clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private async void btnSave_Click(object sender, EventArgs e)
		{
			btnSave.Enabled = false;
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingComments, false, true, ParentFormState.Locked);

			using (var service = _providerService.Create<TestService>())
			{
				try
				{
					// The loaded DTO is reused, so its TestId stays the one fixed in the
					// constructor.
					testAbnSetting.FrequencyLimitations = chkFrequencyOfValue.Checked;
					testAbnSetting.ResearchOnly = chkResearchOnly.Checked;
					testAbnSetting.AbnReason = commentsEditor.CommentsText;

					// The update runs on a worker thread so the form stays responsive. The DTO was
					// already filled on the UI thread, so the worker never reads the controls.
					await Task.Run(() => service.UpdateAbnSettings(testAbnSetting));
				}
				catch (Exception ex)
				{
					// A failed update is logged and shown to the user, and the window stays open.
					LISLogger.WriteErrorLog(ex);
					SplashHelper.CloseSplash(true);
					btnSave.Enabled = true;
					MessageBox.Show(this, ex.Message);
					return;
				}

				SplashHelper.CloseSplash(true);
				btnSave.Enabled = true;
				this.Close();//Close the window after updating the DB
			}
		}

		/// <summary>
		/// Close the form when Cancel button clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
				
        /// <summary>
		/// Event handler to handle if the checkbox checked, enable comment field
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ChkBox_CheckedChanged(object sender, EventArgs e)
		{
			// The editor is enabled while at least one flag is ticked and disabled once both are
			// cleared.
			commentsEditor.Enabled= chkFrequencyOfValue.Checked || chkResearchOnly.Checked;
        }

		#endregion
	}
}
