using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;

namespace App.Billing
{
    internal class DestinationPickerDialog : ScannerForm
    {
        private bool _allowEmptySelection;
        private System.ComponentModel.IContainer components = null;
        private LIS.Express.Controls.Transmissions.ExpressMultipleDestinationPicker destinationsPicker;
        private DevExpress.XtraEditors.SimpleButton okButton;

        public DestinationPickerDialog()
        {
            this.InitializeComponent();
        }

        public bool AllowEmptySelection
        {
            get => this._allowEmptySelection;
            set => this._allowEmptySelection = value;
        }

        public IEnumerable<DestinationDTO> SelectedDestinations => this.destinationsPicker.SelectedDestinations;

        protected override void OnLoad(EventArgs e)
        {
            this.HookTextBoxes(this.destinationsPicker);
            base.OnLoad(e);
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            if (!this.AllowEmptySelection)
            {
                if (!this.destinationsPicker.SelectedDestinations.Any<DestinationDTO>())
                {
                    MessageDialogs.ShowMessage(() => Resources.EmptySelectionError, ReviewStage.Submitted, MessageBoxButtons.OK, "", (Form) this);
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IContainer components = this.components;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.destinationsPicker = new LIS.Express.Controls.Transmissions.ExpressMultipleDestinationPicker();
            ((System.ComponentModel.ISupportInitialize) this.RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.HeaderPanel).BeginInit();
            this.SuspendLayout();
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Dock = DockStyle.None;
            this.HeaderPanel.Margin = new Padding(4);
            this.HeaderPanel.Size = new Size(761, 4);
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new Point(682, 280);
            this.okButton.Name = "OkButton";
            this.okButton.Size = new Size(81, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "Ok";
            this.okButton.Click += new EventHandler(this.ButtonOk_Click);
            this.destinationsPicker.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.destinationsPicker.Location = new Point(0, 8);
            this.destinationsPicker.Margin = new Padding(0);
            this.destinationsPicker.Name = "destinationsPicker";
            this.destinationsPicker.Size = new Size(763, 269);
            this.destinationsPicker.TabIndex = 0;
            this.AcceptButton = (IButtonControl) this.okButton;
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(765, 318);
            this.Controls.Add((Control) this.okButton);
            this.Controls.Add((Control) this.destinationsPicker);
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(765, 380);
            this.Name = "DestinationPicker";
            this.Padding = new Padding(27, 74, 27, 25);
            this.Text = "Select Destinations...";
            this.Controls.SetChildIndex((Control) this.destinationsPicker, 0);
            this.Controls.SetChildIndex((Control) this.okButton, 0);
            this.Controls.SetChildIndex((Control) this.HeaderPanel, 0);
            ((System.ComponentModel.ISupportInitialize) this.RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.HeaderPanel).EndInit();
            this.ResumeLayout(false);
        }
    }
}
