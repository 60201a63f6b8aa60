/*
 * Runs a dialog where the user picks a document service provider, sets a document path and a
 * report path, and can load a key file for Google Drive. On save, it registers the matching
 * IDriveService in GlobalConfiguration and stores the settings. The constructor builds the
 * controls, fills the provider list, hooks the change handler and then loads the stored settings,
 * which triggers that handler. The googleKey field is shared across these steps: LoadSettings
 * fills it, the upload button replaces it, and SaveSettings both stores it and passes it to the
 * Google Drive loader. The save button shows a splash, runs SaveSettings and closes the form only
 * when that call returns true.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Drive;
using MIVITIX.LIS.Drive.Google;
using MIVITIX.LIS.Drive.SharedFolder;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    [AreaAttribute(typeof(InstrumentMenuItem))]
    internal class LicenseKeyForm : ScannerForm
    {
        private const string UpdateLicenseKeyText = "Update license key";
        private const string UploadLicenseKeyText = "Upload license key";
        /// <summary>
        /// Raw bytes of the key file, or null when no key has been stored or loaded yet.
        /// </summary>
        private byte[] googleKey;
        private IContainer components;
        private PanelControl mainPanel;
        private PanelControl buttonsPanel;
        private PanelControl pathsPanel;
        private PanelControl providerPanel;
        private GroupControl providerGroup;
        private GroupControl pathsGroup;
        private SimpleButton saveButton;
        private SimpleButton cancelButton;
        private SimpleButton browseDocumentPathButton;
        private SimpleButton browseReportPathButton;
        private SimpleButton uploadKeyButton;
        private LabelControl documentPathLabel;
        private LabelControl reportPathLabel;
        private LabelControl providerLabel;
        private AdvancedTextEdit documentPathEdit;
        private AdvancedTextEdit reportPathEdit;
        private ComboBoxEdit providerComboBox;
        private GroupControl optionsGroup;
        private CheckEdit optionCheckEdit;

        /// <summary>
        /// InitializeComponent runs first because InitializeForm fills and wires controls that must
        /// already exist.
        /// </summary>
        public LicenseKeyForm()
        {
            InitializeComponent();
            InitializeForm();
        }

        /// <summary>
        /// Returns false when the key cannot be loaded. A null key makes the MemoryStream
        /// constructor throw, which lands in the catch. If FromStream returns null, the current
        /// service is kept and the method still returns true.
        /// </summary>
        public bool LoadGoogleDrive(byte[] key)
        {
            try
            {
                var driveService = GoogleDriveService.FromStream(new MemoryStream(key));

                if (driveService != null)
                {
                    // The existing service is cleared before the new one is added, so only one
                    // IDriveService is registered at a time.
                    GlobalConfiguration.Current.Services.Clear<IDriveService>();
                    GlobalConfiguration.Current.Services.Add<IDriveService>(driveService);
                }

                return true;
            }
            catch (Exception exc)
            {
                LISLogger.WriteErrorLog(exc);

                // The error is logged and shown with this form as owner. The false result then
                // keeps the form open through SaveSettings.
                MessageDialogs.ShowMessage(LIS.Properties.Resources.GoogleDriverServiceFail, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);

                return false;
            }
        }

        private void InitializeForm()
        {
            FormHelpSection = ErrorCode.Code118;
            LoadProviders();
            // The handler is attached before LoadSettings runs, so setting the stored provider
            // there fires it. That call sets the enabled state of the buttons and path fields.
            providerComboBox.SelectedValueChanged += new EventHandler(ProviderComboBox_SelectedValueChanged);
            LoadSettings();
        }
        private void LoadProviders()
        {
            // Value 0 is left out of the list, and LoadSettings treats a stored 0 as no provider
            // chosen.
            var providers = Enum
            .GetValues(typeof(DocumentServiceProvider))
            .Cast<DocumentServiceProvider>()
            .Where(v => v != 0)
            .Select(v => new EnumItem
            (
                EnumHelper.ValueToString(v, true),
                v)
            )
            .ToList();

            // With the text area hidden, input is limited to the listed EnumItem entries, which
            // the casts in SaveSettings and the change handler rely on.
            providerComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            providerComboBox.Properties.CharacterCasing = CharacterCasing.Upper;
            providerComboBox.Properties.Items.AddRange(providers);
        }

        private void LoadSettings()
        {
            // The provider must be applied before the paths. The change handler blanks both path
            // fields, so restoring the paths first would erase them.
            var settings = SettingsStore.GetDocumentSetting();

            if (settings.DocumentServiceProvider != 0)
            {
                // A new EnumItem is assigned here instead of one taken from the list. The handler
                // and SaveSettings read only its Value, so the cast works either way.
                providerComboBox.EditValue = new EnumItem
                (
                    EnumHelper.ValueToString(settings.DocumentServiceProvider, true),
                    settings.DocumentServiceProvider
                );
            }
            else
            {
                // An index of -1 leaves EditValue null, so the handler disables both path fields
                // and browse buttons.
                providerComboBox.SelectedIndex = -1;
            }

            documentPathEdit.Text = settings.DocumentPath;
            reportPathEdit.Text = settings.ReportPath;
            // The caption shows whether a key is already stored. The stored key is kept until a
            // new file is chosen, so saving without uploading reuses it.
            uploadKeyButton.Text = settings.GoogleKey != null ? ResourceStrings.GetString2(190946) : ResourceStrings.GetString2(190909);
            googleKey = settings.GoogleKey;
        }

        /// <summary>
        /// Returns true only when a provider is chosen, its service is registered and the store
        /// accepts the settings. On every false path a message has already been shown, either here
        /// or in the service loader.
        /// </summary>
        private bool SaveSettings()
        {
            // Requires a provider to be selected before the cast reads EditValue.
            if (providerComboBox.EditValue == null)
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.AddEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return false;
            }

            var provider = (DocumentServiceProvider)((EnumItem)providerComboBox.EditValue).Value;

            // A fresh DocumentSettings is built from the current fields, so every stored value is
            // overwritten. This includes paths that a provider change blanked and the user did not
            // refill.
            var settings = new DocumentSettings();
            settings.DocumentPath = documentPathEdit.Text;
            settings.ReportPath = reportPathEdit.Text;
            settings.DocumentServiceProvider = provider;
            settings.GoogleKey = googleKey;

            // Any provider other than SharedFolder goes through the Google Drive loader. The
            // active service is switched before the settings are stored, so a failed save still
            // leaves the new service in place. Likewise, a failed load does not stop the save.
            var serviceLoaded = provider != DocumentServiceProvider.SharedFolder ?
                LoadGoogleDrive(googleKey) :
                SetSharedFolderService();

            var saved = SettingsStore.SaveDocumentSetting(settings);

            if (!saved)
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.AddEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
            }

            // The form closes only when both the service switch and the save succeed. Otherwise it
            // stays open so the user can retry.
            return serviceLoaded && saved;
        }

        /// <summary>
        /// Follows the same clear-then-add registration as LoadGoogleDrive but needs no key. A
        /// throw from the constructor or the registry is logged, shown to the user and reported as
        /// false.
        /// </summary>
        private bool SetSharedFolderService()
        {
            try
            {
                var driveService = new SharedFolderService();

                // The existing service is cleared before the new one is added, so only one
                // IDriveService is registered at a time.
                GlobalConfiguration.Current.Services.Clear<IDriveService>();
                GlobalConfiguration.Current.Services.Add<IDriveService>(driveService);

                return true;
            }
            catch (Exception exc)
            {
                LISLogger.WriteErrorLog(exc);

                MessageDialogs.ShowMessage(LIS.Properties.Resources.SharedFolderServiceFail, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);

                return false;
            }
        }
        /// <summary>
        /// Runs on every provider change, including the one made by LoadSettings. For any chosen
        /// provider, both path fields are enabled and cleared. Google Drive then enables only the
        /// key upload, and other providers enable only the browse buttons. With no selection, both
        /// path fields and both browse buttons are disabled.
        /// </summary>
        private void ProviderComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (providerComboBox.EditValue != null)
            {
                var provider = (DocumentServiceProvider)((EnumItem)providerComboBox.EditValue).Value;

                documentPathEdit.Enabled = true;
                reportPathEdit.Enabled = true;
                uploadKeyButton.Enabled = false;

                // Switching provider always clears both paths, since a path kept from the previous
                // provider would not apply to the new one.
                documentPathEdit.Text = string.Empty;
                reportPathEdit.Text = string.Empty;

                // Any provider other than GoogleDrive, for example SharedFolder, gets its paths
                // from the folder browse dialogs.
                if (provider != DocumentServiceProvider.GoogleDrive)
                {
                    browseDocumentPathButton.Enabled = true;
                    browseReportPathButton.Enabled = true;
                }
                else
                {
                    browseDocumentPathButton.Enabled = false;
                    browseReportPathButton.Enabled = false;
                    uploadKeyButton.Enabled = true;
                }
            }
            else
            {
                browseDocumentPathButton.Enabled = false;
                documentPathEdit.Enabled = false;
                browseReportPathButton.Enabled = false;
                reportPathEdit.Enabled = false;
                uploadKeyButton.Enabled = true;
            }
        }

        private void UploadKeyButton_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                DefaultExt = ResourceStrings.GetString2(190983),
                Filter = ResourceStrings.GetString2(190992)
            };

            // The dialog is created outside the using block, but the using statement on the alias
            // still disposes it when the block ends.
            using (var dialog = openFileDialog)
            {
                if (WinFormsHelpers.ShowCommonDialog(dialog, this) == DialogResult.OK)
                {
                    // The whole file is read as the key. Cancelling the dialog keeps the previous
                    // key.
                    googleKey = System.IO.File.ReadAllBytes(dialog.FileName);
                }
            }
        }

        private void BrowseReportPathButton_Click(object sender, EventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                // The dialog starts in the typed folder only if that folder exists. A missing or
                // empty path leaves the dialog at its default location.
                if (System.IO.Directory.Exists(reportPathEdit.Text))
                {
                    dialog.SelectedPath = reportPathEdit.Text;
                }

                if (WinFormsHelpers.ShowCommonDialog(dialog, this) == DialogResult.OK)
                {
                    var selectedPath = dialog.SelectedPath;

                    // The chosen folder is rechecked before being written back, so the field only
                    // receives an existing folder from this dialog.
                    if (System.IO.Directory.Exists(selectedPath))
                    {
                        reportPathEdit.Text = selectedPath;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as BrowseReportPathButton_Click, applied to documentPathEdit.
        /// </summary>
        private void BrowseDocumentPathButton_Click(object sender, EventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                // The dialog starts in the typed folder only if that folder exists. A missing or
                // empty path leaves the dialog at its default location.
                if (System.IO.Directory.Exists(documentPathEdit.Text))
                {
                    dialog.SelectedPath = documentPathEdit.Text;
                }

                if (WinFormsHelpers.ShowCommonDialog(dialog, this) == DialogResult.OK)
                {
                    var selectedPath = dialog.SelectedPath;

                    if (System.IO.Directory.Exists(selectedPath))
                    {
                        documentPathEdit.Text = selectedPath;
                    }
                }
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // The splash locks the parent form while the service switch and save run on the UI
            // thread.
            SplashHelper.ShowSplashForm
            (
                this,
                true,
                true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(187390),
                false,
                false,
                ParentFormState.Locked
            );

            // This call runs synchronously, so the splash stays up for the whole service switch
            // and store write, including any message dialog that SaveSettings raises.
            var saved = SaveSettings();

            // The splash is closed before any close decision, so it is gone whether or not the
            // form stays open.
            SplashHelper.CloseSplash(true);

            if (saved)
            {
                Close();
            }
        }

        /// <summary>
        /// Closes without saving. A key loaded from a file and any edited paths are discarded with
        /// the form.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The designer container is disposed only when disposing is true; after that, the base
        /// form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. Each ISupportInitialize control gets BeginInit and
        /// layout is suspended first, then the matching EndInit and ResumeLayout calls at the end
        /// apply the settings in one pass, so a new control needs entries in both lists. Docking
        /// inside mainPanel works from the last added control back to the first. The 71-pixel
        /// providerPanel takes the top, the 38-pixel buttonsPanel the bottom, and the 49-pixel
        /// optionsGroup sits above it. pathsPanel fills what is left: 261 minus 71, 38 and 49 gives
        /// its 103 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LicenseKeyForm));
            mainPanel = new PanelControl();
            buttonsPanel = new PanelControl();
            cancelButton = new SimpleButton();
            saveButton = new SimpleButton();
            pathsPanel = new PanelControl();
            pathsGroup = new GroupControl();
            documentPathEdit = new AdvancedTextEdit();
            reportPathEdit = new AdvancedTextEdit();
            documentPathLabel = new LabelControl();
            reportPathLabel = new LabelControl();
            browseDocumentPathButton = new SimpleButton();
            browseReportPathButton = new SimpleButton();
            providerPanel = new PanelControl();
            providerGroup = new GroupControl();
            providerComboBox = new ComboBoxEdit();
            providerLabel = new LabelControl();
            uploadKeyButton = new SimpleButton();
            optionsGroup = new GroupControl();
            optionCheckEdit = new CheckEdit();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)mainPanel).BeginInit();
            mainPanel.SuspendLayout();
            ((ISupportInitialize)buttonsPanel).BeginInit();
            buttonsPanel.SuspendLayout();
            ((ISupportInitialize)pathsPanel).BeginInit();
            pathsPanel.SuspendLayout();
            ((ISupportInitialize)pathsGroup).BeginInit();
            pathsGroup.SuspendLayout();
            ((ISupportInitialize)documentPathEdit.Properties).BeginInit();
            ((ISupportInitialize)reportPathEdit.Properties).BeginInit();
            ((ISupportInitialize)providerPanel).BeginInit();
            providerPanel.SuspendLayout();
            ((ISupportInitialize)providerGroup).BeginInit();
            providerGroup.SuspendLayout();
            ((ISupportInitialize)providerComboBox.Properties).BeginInit();
            ((ISupportInitialize)optionsGroup).BeginInit();
            optionsGroup.SuspendLayout();
            ((ISupportInitialize)optionCheckEdit.Properties).BeginInit();
            SuspendLayout();

            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(576, 4);

            mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            mainPanel.Controls.Add(pathsPanel);
            mainPanel.Controls.Add(optionsGroup);
            mainPanel.Controls.Add(buttonsPanel);
            mainPanel.Controls.Add(providerPanel);
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.Location = new Point(0, 4);
            mainPanel.Name = ResourceStrings.GetString2(191045);
            mainPanel.Size = new Size(576, 261);
            mainPanel.TabIndex = 1;

            buttonsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            buttonsPanel.Controls.Add(cancelButton);
            buttonsPanel.Controls.Add(saveButton);
            buttonsPanel.Dock = DockStyle.Bottom;
            buttonsPanel.Location = new Point(0, 223);
            buttonsPanel.Name = ResourceStrings.GetString2(148385);
            buttonsPanel.Size = new Size(576, 38);
            buttonsPanel.TabIndex = 0;

            cancelButton.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            cancelButton.Location = new Point(471, 6);
            cancelButton.Name = ResourceStrings.GetString2(106276);
            cancelButton.Size = new Size(103, 23);
            cancelButton.TabIndex = 1;
            cancelButton.Text = ResourceStrings.GetString2(106295);
            cancelButton.Click += new EventHandler(CancelButton_Click);

            saveButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            saveButton.Location = new Point(362, 6);
            saveButton.Name = ResourceStrings.GetString2(106261);
            saveButton.Size = new Size(103, 23);
            saveButton.TabIndex = 0;
            saveButton.Text = ResourceStrings.GetString2(69289);
            saveButton.Click += new EventHandler(SaveButton_Click);

            pathsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pathsPanel.Controls.Add(pathsGroup);
            pathsPanel.Dock = DockStyle.Fill;
            pathsPanel.Location = new Point(0, 71);
            pathsPanel.Name = ResourceStrings.GetString2(191074);
            pathsPanel.Size = new Size(576, 103);
            pathsPanel.TabIndex = 1;

            pathsGroup.Controls.Add(documentPathEdit);
            pathsGroup.Controls.Add(reportPathEdit);
            pathsGroup.Controls.Add(documentPathLabel);
            pathsGroup.Controls.Add(reportPathLabel);
            pathsGroup.Controls.Add(browseDocumentPathButton);
            pathsGroup.Controls.Add(browseReportPathButton);
            pathsGroup.Dock = DockStyle.Fill;
            pathsGroup.Location = new Point(0, 0);
            pathsGroup.Name = ResourceStrings.GetString2(191097);
            pathsGroup.Size = new Size(576, 103);
            pathsGroup.TabIndex = 0;
            pathsGroup.Text = ResourceStrings.GetString2(191122);

            documentPathEdit.CharacterCasing = CharacterCasing.Normal;
            documentPathEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            documentPathEdit.Location = new Point(78, 60);
            documentPathEdit.Name = ResourceStrings.GetString2(191137);
            documentPathEdit.SaveLiteral = true;
            documentPathEdit.Size = new Size(375, 20);
            documentPathEdit.TabIndex = 2;

            reportPathEdit.CharacterCasing = CharacterCasing.Normal;
            reportPathEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            reportPathEdit.Location = new Point(78, 25);
            reportPathEdit.Name = ResourceStrings.GetString2(191162);
            reportPathEdit.SaveLiteral = true;
            reportPathEdit.Size = new Size(375, 20);
            reportPathEdit.TabIndex = 0;

            documentPathLabel.Location = new Point(9, 64);
            documentPathLabel.Name = ResourceStrings.GetString2(159249);
            documentPathLabel.Size = new Size(54, 13);
            documentPathLabel.TabIndex = 7;
            documentPathLabel.Text = ResourceStrings.GetString2(16329);

            reportPathLabel.Location = new Point(9, 30);
            reportPathLabel.Name = ResourceStrings.GetString2(160634);
            reportPathLabel.Size = new Size(37, 13);
            reportPathLabel.TabIndex = 6;
            reportPathLabel.Text = ResourceStrings.GetString2(16471);

            browseDocumentPathButton.Location = new Point(459, 58);
            browseDocumentPathButton.Name = ResourceStrings.GetString2(191183);
            browseDocumentPathButton.Size = new Size(103, 23);
            browseDocumentPathButton.TabIndex = 3;
            browseDocumentPathButton.Text = ResourceStrings.GetString2(191220);
            browseDocumentPathButton.Click += new EventHandler(BrowseDocumentPathButton_Click);

            browseReportPathButton.Location = new Point(459, 23);
            browseReportPathButton.Name = ResourceStrings.GetString2(191233);
            browseReportPathButton.Size = new Size(103, 23);
            browseReportPathButton.TabIndex = 1;
            browseReportPathButton.Text = ResourceStrings.GetString2(191220);
            browseReportPathButton.Click += new EventHandler(BrowseReportPathButton_Click);

            providerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            providerPanel.Controls.Add(providerGroup);
            providerPanel.Dock = DockStyle.Top;
            providerPanel.Location = new Point(0, 0);
            providerPanel.Name = ResourceStrings.GetString2(158335);
            providerPanel.Size = new Size(576, 71);
            providerPanel.TabIndex = 0;

            providerGroup.Controls.Add(providerComboBox);
            providerGroup.Controls.Add(providerLabel);
            providerGroup.Controls.Add(uploadKeyButton);
            providerGroup.Dock = DockStyle.Fill;
            providerGroup.Location = new Point(0, 0);
            providerGroup.Name = ResourceStrings.GetString2(191266);
            providerGroup.Size = new Size(576, 71);
            providerGroup.TabIndex = 0;
            providerGroup.Text = ResourceStrings.GetString2(191293);

            providerComboBox.Location = new Point(78, 27);
            providerComboBox.Name = ResourceStrings.GetString2(191326);
            providerComboBox.Properties.AutoComplete = false;
            providerComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            providerComboBox.Properties.CharacterCasing = CharacterCasing.Upper;
            providerComboBox.Size = new Size(375, 20);
            providerComboBox.TabIndex = 0;

            providerLabel.Location = new Point(9, 30);
            providerLabel.Name = ResourceStrings.GetString2(160096);
            providerLabel.Size = new Size(28, 13);
            providerLabel.TabIndex = 5;
            providerLabel.Text = ResourceStrings.GetString2(160931);

            uploadKeyButton.Location = new Point(459, 24);
            uploadKeyButton.Name = ResourceStrings.GetString2(191349);
            uploadKeyButton.Size = new Size(103, 23);
            uploadKeyButton.TabIndex = 1;
            uploadKeyButton.Text = ResourceStrings.GetString2(190946);
            uploadKeyButton.Click += new EventHandler(UploadKeyButton_Click);

            optionsGroup.Controls.Add(optionCheckEdit);
            optionsGroup.Dock = DockStyle.Bottom;
            optionsGroup.Location = new Point(0, 174);
            optionsGroup.Name = ResourceStrings.GetString2(186628);
            optionsGroup.Size = new Size(576, 49);
            optionsGroup.TabIndex = 3;
            optionsGroup.Text = ResourceStrings.GetString2(126485);

            optionCheckEdit.Location = new Point(13, 24);
            optionCheckEdit.Name = ResourceStrings.GetString2(191374);
            optionCheckEdit.Properties.Caption = ResourceStrings.GetString2(191427);
            optionCheckEdit.Size = new Size(194, 19);
            optionCheckEdit.TabIndex = 0;
            optionCheckEdit.ToolTip = ResourceStrings.GetString2(191480);

            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(576, 265);
            Controls.Add(mainPanel);
            IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(191760));
            IconOptions.ShowIcon = false;
            Name = ResourceStrings.GetString2(191835);
            Text = ResourceStrings.GetString2(191876);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(mainPanel, 0);

            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)mainPanel).EndInit();
            mainPanel.ResumeLayout(false);
            ((ISupportInitialize)buttonsPanel).EndInit();
            buttonsPanel.ResumeLayout(false);
            ((ISupportInitialize)pathsPanel).EndInit();
            pathsPanel.ResumeLayout(false);
            ((ISupportInitialize)pathsGroup).EndInit();
            pathsGroup.ResumeLayout(false);
            pathsGroup.PerformLayout();
            ((ISupportInitialize)documentPathEdit.Properties).EndInit();
            ((ISupportInitialize)reportPathEdit.Properties).EndInit();
            ((ISupportInitialize)providerPanel).EndInit();
            providerPanel.ResumeLayout(false);
            ((ISupportInitialize)providerGroup).EndInit();
            providerGroup.ResumeLayout(false);
            providerGroup.PerformLayout();
            ((ISupportInitialize)providerComboBox.Properties).EndInit();
            ((ISupportInitialize)optionsGroup).EndInit();
            optionsGroup.ResumeLayout(false);
            ((ISupportInitialize)optionCheckEdit.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
