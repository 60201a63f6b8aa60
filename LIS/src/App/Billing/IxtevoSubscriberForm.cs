/*
 * Shows and edits one subscriber's test or production processing mode in a dialog. The constructor
 * builds the controls, disables OK and the radio group, and starts LoadSettings. LoadSettings
 * fetches the subscriber's setting on a worker thread, then hands the radio selection and
 * re-enabling of both controls to InvokeOnUiThread3. OK triggers SaveSettings, which sends
 * BuildSetting's result on a worker thread and then closes the dialog. Each load or save creates
 * and disposes its own service instance.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MIVITIX.Core.DataTransferObjects.Settings.Ixtevo;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Dialog for one subscriber's processing mode; the radio index maps 0 to test and 1 to
    /// production, both when loading and when saving.
    /// </summary>
    internal class IxtevoSubscriberForm : ScannerForm
    {
        /// <summary>
        /// Kept so BuildSetting sends the same Id that was loaded.
        /// </summary>
        private readonly int subscriberId;

        private System.ComponentModel.IContainer components;
        private PanelControl mainPanel;
        private PanelControl buttonPanel;
        private SimpleButton cancelButton;
        private SimpleButton okButton;
        private GroupControl modeGroup;
        private RadioGroup modeRadioGroup;

        public IxtevoSubscriberForm(int subscriberId)
        {
            InitializeComponent();
            this.subscriberId = subscriberId;

            // Until the load finishes, the radio still shows index 0, so an early save would store
            // test mode regardless of the stored value.
            okButton.Enabled = false;
            modeRadioGroup.Enabled = false;
            LoadSettings(subscriberId);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Async void, so an exception from the service call is not observed by the constructor
        /// that starts it. The radio group shows index 0 until the load completes.
        /// </summary>
        private async void LoadSettings(int subscriberId)
        {
            IxtevoSubscriberSettingDTO setting;

            using (var service = GlobalConfiguration.Current.Services
                .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Vendors.IntegrationPeer.M2MClientIntegrationPeerService>())
            {
                // The blocking call runs on a thread-pool thread, and the using block spans the
                // await, so the service is disposed only after the call returns.
                setting = await Task.Run(() => service.GetIxtevoSubscriberSetting(subscriberId));
            }

            // The mapping here must stay the inverse of BuildSetting, or saving would flip the
            // stored mode.
            InvokeOnUiThread3(() =>
            {
                modeRadioGroup.SelectedIndex = setting.IsProductionProcessingMode ? 1 : 0;
                modeRadioGroup.Enabled = true;
                okButton.Enabled = true;
            });
        }

        /// <summary>
        /// DialogResult is set only after the update completes; if the update throws, the dialog
        /// stays open.
        /// </summary>
        private async void SaveSettings()
        {
            var setting = BuildSetting();

            using (var service = GlobalConfiguration.Current.Services
                .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Vendors.IntegrationPeer.M2MClientIntegrationPeerService>())
            {
                await Task.Run(() => service.UpdateIxtevoSubscriberSetting(setting));
            }

            // OK has no DialogResult of its own, so the form closes here rather than on the click.
            DialogResult = DialogResult.OK;
        }

        private IxtevoSubscriberSettingDTO BuildSetting()
        {
            // Only index 1 counts as production: index 1 gives true, while index 0 or any other
            // value, such as -1, gives false.
            return new IxtevoSubscriberSettingDTO
            {
                Id = subscriberId,
                IsProductionProcessingMode = modeRadioGroup.SelectedIndex == 1
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns components, so the null-conditional call keeps
                // this from throwing.
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialization and layout are suspended for every control before its properties are set
        /// and resumed at the end. The final SetChildIndex calls put mainPanel at index 0, so its
        /// Fill docking takes the space left by the header and the bottom-docked buttonPanel.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(IxtevoSubscriberForm));

            mainPanel = new PanelControl();
            modeGroup = new GroupControl();
            modeRadioGroup = new RadioGroup();
            buttonPanel = new PanelControl();
            cancelButton = new SimpleButton();
            okButton = new SimpleButton();

            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modeGroup)).BeginInit();
            this.modeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();

            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(421, 4);
            this.mainPanel.BorderStyle = BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.modeGroup);
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Location = new Point(0, 4);
            this.mainPanel.Name = "Panel1";
            this.mainPanel.Size = new Size(421, 93);
            this.mainPanel.TabIndex = 1;

            this.modeGroup.Controls.Add(this.modeRadioGroup);
            this.modeGroup.Location = new Point(0, 8);
            this.modeGroup.Name = "GroupControl1";
            this.modeGroup.Size = new Size(421, 75);
            this.modeGroup.TabIndex = 10;
            this.modeGroup.Text = "Mod op Ixtevo";
            this.modeRadioGroup.EditValue = (short)0;
            this.modeRadioGroup.Location = new Point(5, 19);
            this.modeRadioGroup.Name = "RGSetting";
            this.modeRadioGroup.Properties.BorderStyle = BorderStyles.NoBorder;
            this.modeRadioGroup.Properties.Items.AddRange(new[]
            {
                new RadioGroupItem((short)0, "Test"),
                new RadioGroupItem((short)1, "Productie")
            });
            this.modeRadioGroup.Size = new Size(180, 54);
            this.modeRadioGroup.TabIndex = 4;
            this.buttonPanel.BorderStyle = BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.Location = new Point(0, 97);
            this.buttonPanel.Name = "Panel2";
            this.buttonPanel.Size = new Size(421, 42);
            this.buttonPanel.TabIndex = 2;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.ImageOptions.Image = (Image)resources.GetObject("he59529e53472ead709c697b08996.png");
            this.cancelButton.Location = new Point(346, 7);
            this.cancelButton.Name = "BtnCancel";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Annuleren";
            this.okButton.ImageOptions.Image = (Image)resources.GetObject("3eff1a951df500f5cf7eb5461cd92da6.png");
            this.okButton.Location = new Point(265, 7);
            this.okButton.Name = "BtnOK";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.Click += OkButton_Click;
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(421, 139);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.buttonPanel);
            this.Name = "FormModOpIxtevo";
            this.Text = "Mod op Ixtevo";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.buttonPanel, 0);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.modeGroup)).EndInit();
            this.modeGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.modeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
