using System;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// A settings window that shows every property of one stored setting record in a property grid
    /// and writes the record back on Save. The record is read when the window is built.
    /// </summary>
    internal abstract class SettingsEditForm<T> : ScannerForm where T : class
    {
        private readonly Func<T, bool> save;
        private readonly T setting;
        private PropertyGrid propertyGrid;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;

        protected SettingsEditForm(string title, Func<T> load, Func<T, bool> save)
        {
            this.save = save;
            InitializeComponent();
            Text = title;
            setting = load();
            propertyGrid.SelectedObject = setting;
        }

        private void SaveForm(object sender, EventArgs e)
        {
            // A failed save keeps the window open so the user can retry or close.
            if (!save(setting))
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
                return;
            }
            Close();
        }

        private void CloseForm(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.propertyGrid.Location = new System.Drawing.Point(12, 12);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGrid.Size = new System.Drawing.Size(436, 346);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.ToolbarVisible = false;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.saveButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.saveButton.Location = new System.Drawing.Point(288, 370);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.SaveForm);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.closeButton.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            this.closeButton.Location = new System.Drawing.Point(373, 370);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.CloseForm);
            // 
            // SettingsEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 405);
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.closeButton);
            this.Name = "SettingsEditForm";
            this.ResumeLayout(false);
        }
    }

    /// <summary>Settings / Patient: which patient fields the patient screen asks for.</summary>
    internal class PatientSettingsForm : SettingsEditForm<LIS.Services.Setting.PatientSetting>
    {
        public PatientSettingsForm()
            : base("Patient Settings", () => SettingsStore.LoadSetting<LIS.Services.Setting.PatientSetting>() ?? new LIS.Services.Setting.PatientSetting(), SettingsStore.SaveSetting)
        {
        }
    }

    /// <summary>Settings / Transmission: mail, SMTP, fax and print services used to send results.</summary>
    internal class TransmissionSettingsForm : SettingsEditForm<LIS.Services.Setting.TransmissionSetting>
    {
        public TransmissionSettingsForm()
            : base("Transmission Settings", SettingsStore.GetTransmissionSetting, SettingsStore.SaveTransmissionSetting)
        {
        }
    }

    /// <summary>Settings / Comment export: the format comments are exported in.</summary>
    internal class CommentExportDialog : SettingsEditForm<LIS.Services.Setting.CommentExportSetting>
    {
        public CommentExportDialog()
            : base("Comment Export", () => SettingsStore.LoadSetting<LIS.Services.Setting.CommentExportSetting>() ?? new LIS.Services.Setting.CommentExportSetting(), SettingsStore.SaveSetting)
        {
        }
    }
}
