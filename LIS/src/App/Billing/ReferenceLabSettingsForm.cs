/*
 * Lets the user edit one reference lab configuration object in place. The constructor fills the
 * four combo boxes from enum values and then copies the object's fields into the controls. The two
 * configuration paths are not read from the object: they are fetched from a configuration service
 * by id. Save writes the controls back into the same object, stores both paths through the
 * service, replaces the ids with the ones the service returns, and closes with OK. The scheduler
 * buttons write their scheduler ids into the object as soon as the recurrence editor returns OK,
 * so those ids stay changed even if the form is then cancelled.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.LIS.Environment;
using LIS.Enums;

namespace App.Billing
{
    internal partial class ReferenceLabSettingsForm : ScannerForm
    {
        #region Data Members

        /// <summary>
        /// Holds the caller's own instance, not a copy. Every edit made on Save lands in the object
        /// the caller passed in.
        /// </summary>
        private readonly ReferenceLabConfigurationDTO _referenceLagConfiguration;

        #endregion

        #region Constructors

        /// <summary>
        /// The combo boxes must be filled before SetSelectedItems runs, because setting
        /// SelectedIndex on an empty item list cannot select the stored value.
        /// </summary>
        public ReferenceLabSettingsForm(ReferenceLabConfigurationDTO referenceLagConfiguration)
        {
            InitializeComponent();
            _referenceLagConfiguration = referenceLagConfiguration;

            SetMessageFormats();
            SetMessageDeliveryMethods();
            SetSelectedItems();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the same instance that was passed to the constructor, so after DialogResult.OK
        /// the caller can read the edits from either reference.
        /// </summary>
        public ReferenceLabConfigurationDTO Configuration => _referenceLagConfiguration;

        #endregion

        #region Private Methods

        /// <summary>
        /// Both format combos get the same item list: one EnumItem per MessageFormat value, in the
        /// order Enum.GetValues returns them. The item's position is later treated as the enum's
        /// integer value.
        /// </summary>
        private void SetMessageFormats()
        {
            var messageFormats = Enum.GetValues(typeof(MessageFormat))
                                     .Cast<MessageFormat>()
                                     .ToList();

            cbeReceiveFormat.Properties.Items.AddRange(
                messageFormats.Select(messageFormat => new EnumItem(
                    EnumHelper.ValueToString<MessageFormat>(messageFormat, true),
                    messageFormat))
                              .ToList());

            cbeSendFormat.Properties.Items.AddRange(
                messageFormats.Select(messageFormat => new EnumItem(
                    EnumHelper.ValueToString<MessageFormat>(messageFormat, true),
                    messageFormat))
                              .ToList());
        }

        /// <summary>
        /// Fills the target and provider combos with identical lists of MessageDeliveryMethod
        /// items, built the same way as the format lists.
        /// </summary>
        private void SetMessageDeliveryMethods()
        {
            var messageDeliveryMethods = Enum.GetValues(typeof(MessageDeliveryMethod))
                                             .Cast<MessageDeliveryMethod>()
                                             .ToList();

            cbeMessageTarget.Properties.Items.AddRange(
                messageDeliveryMethods.Select(messageFormat => new EnumItem(
                    EnumHelper.ValueToString<MessageDeliveryMethod>(messageFormat, true),
                    messageFormat))
                                      .ToList());

            cbeMessageProvider.Properties.Items.AddRange(
                messageDeliveryMethods.Select(messageFormat => new EnumItem(
                    EnumHelper.ValueToString<MessageDeliveryMethod>(messageFormat, true),
                    messageFormat))
                                      .ToList());
        }

        /// <summary>
        /// Copies the configuration into the controls. Text fields are assigned as stored, with no
        /// trimming.
        /// </summary>
        private void SetSelectedItems()
        {
            teAccountId.Text = Configuration.AccountId;
            chkEnableExport.Checked = Configuration.EnableExport;
            chkEnableImport.Checked = Configuration.EnableImport;
            teSendingApplication.Text = Configuration.SendingApplication;
            teReceivingApplication.Text = Configuration.ReceivingApplication;
            teExportSuccessPath.Text = Configuration.ExportSuccessPath;
            teExportFailPath.Text = Configuration.ExportFailPath;
            teImportSuccessPath.Text = Configuration.ImportSuccessPath;
            teImportFailPath.Text = Configuration.ImportFailPath;
            // The enum value is used directly as the list index. For example, a stored value of 2
            // selects the third item. This matches only while the enum's values run 0, 1, 2 and so
            // on with no gaps.
            cbeMessageTarget.SelectedIndex = (int)Configuration.MessageTarget;
            cbeMessageProvider.SelectedIndex = (int)Configuration.MessageProvider;
            cbeReceiveFormat.SelectedIndex = (int)Configuration.ReceiveFormat;
            cbeSendFormat.SelectedIndex = (int)Configuration.SendFormat;

            // A separate service is created and disposed for each lookup. The export path is
            // looked up by TargetConfigurationId and the import path by ProviderConfigurationId.
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ReferenceLabConfigurationService>())
                teExportConfigurationPath.Text = service.GetPathConfigurationExport(Configuration.TargetConfigurationId);

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ReferenceLabConfigurationService>())
                teImportConfigurationPath.Text = service.GetPathConfigurationImport(Configuration.ProviderConfigurationId);


        }

        /// <summary>
        /// Text fields are trimmed before they are stored. A combo with no selection (index -1)
        /// leaves the configuration's existing value unchanged instead of writing -1.
        /// </summary>
        private async Task UpdateConfiguration()
        {
            Configuration.AccountId = teAccountId.Text.Trim();
            Configuration.EnableExport = chkEnableExport.Checked;
            Configuration.EnableImport = chkEnableImport.Checked;
            Configuration.SendingApplication = teSendingApplication.Text.Trim();
            Configuration.ReceivingApplication = teReceivingApplication.Text.Trim();
            Configuration.ExportSuccessPath = teExportSuccessPath.Text.Trim();
            Configuration.ExportFailPath = teExportFailPath.Text.Trim();
            Configuration.ImportSuccessPath = teImportSuccessPath.Text.Trim();
            Configuration.ImportFailPath = teImportFailPath.Text.Trim();
            if (cbeMessageTarget.SelectedIndex > -1)
                  Configuration.MessageTarget = (MessageDeliveryMethod)cbeMessageTarget.SelectedIndex;
            if (cbeMessageProvider.SelectedIndex > -1)
                  Configuration.MessageProvider = (MessageDeliveryMethod)cbeMessageProvider.SelectedIndex;
            if (cbeSendFormat.SelectedIndex > -1)
                  Configuration.SendFormat = (MessageFormat)cbeSendFormat.SelectedIndex;
            if (cbeReceiveFormat.SelectedIndex > -1)
                 Configuration.ReceiveFormat = (MessageFormat)cbeReceiveFormat.SelectedIndex;

            // Export is saved first and import second, one after the other. Each call's returned
            // id overwrites the id used to make it, so later lookups use the saved record.
            this.Configuration.TargetConfigurationId = await SaveResultExportSchedulerAsync();
            this.Configuration.ProviderConfigurationId = await SaveResultImportSchedulerAsync();
        }


        /// <summary>
        /// Runs the service update on a thread-pool thread. The await sits inside the using block,
        /// so the service is disposed only after the update finishes. The configuration path text
        /// is passed untrimmed.
        /// </summary>
        private async Task<int> SaveResultImportSchedulerAsync()
        {
            using (var model = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ReferenceLabConfigurationService>())
            {
                var result = await Task.Run(() =>
               model.UpdatePathConfigurationImport(Configuration.ProviderConfigurationId,
               Configuration.ReferenceLabId,
               teImportConfigurationPath.Text
               ));
                return result;
            }
     }

        /// <summary>
        /// Export counterpart of the import save. It passes TargetConfigurationId, ReferenceLabId
        /// and the export path text, and returns the id from UpdatePathConfigurationExport.
        /// </summary>
        private async Task<int> SaveResultExportSchedulerAsync()
        {
            
            using (var model = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ReferenceLabConfigurationService>())
            {
                var result =  await Task.Run(()=>
                model.UpdatePathConfigurationExport(Configuration.TargetConfigurationId,
                Configuration.ReferenceLabId,
                teExportConfigurationPath.Text
                ));
                return result;
            }
           
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// The handler is async void so the UI thread stays free while the saves run.
        /// </summary>
        private async void ReferenceLabConfigurationDlgOkButton_ClickAsync(object sender, EventArgs e)
        {

            await UpdateConfiguration();

            // DialogResult is set to OK only after both path saves have completed.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes without setting DialogResult, so the form's default result is left in place.
        /// </summary>
        private void ReferenceLabConfigurationDlgCancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Opens the recurrence editor on the current import scheduler id. The new id is stored
        /// only when the editor returns OK, and the editor is disposed on every path out of this
        /// method.
        /// </summary>
        private void btnImportScheduler_Click(object sender, EventArgs e)
        {
            using (var model = new RecurrenceEditor(Configuration.ImportSchedulerId, null, null, false, TaskSchedulerType.Default))
            {
                if (WinFormsHelpers.ShowDialogTracked(model, this) != DialogResult.OK)
                    return;
                Configuration.ImportSchedulerId = model.Scheduler.Id;
            }
        }



        /// <summary>
        /// Same flow as the import button, applied to ExportSchedulerId.
        /// </summary>
        private void btnExportScheduler_Click(object sender, EventArgs e)
        {
            using (var model = new RecurrenceEditor(Configuration.ExportSchedulerId, null, null, false, TaskSchedulerType.Default))
            {
                if (WinFormsHelpers.ShowDialogTracked(model, this) != DialogResult.OK)
                    return;
                Configuration.ExportSchedulerId = model.Scheduler.Id;
            }
        }
    }
}
