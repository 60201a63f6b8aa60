/*
 * Shows a DevExpress wait form whose caption, description and step progress are driven through
 * ProcessCommand with WaitFormCommand values. Text commands write to the progress panel and fall
 * back to resource strings when empty. StepSize and SetMaximum configure the bar, and PerformStep
 * advances it, recomputes the percent label and reveals the bottom strip. Callers should send
 * SetMaximum before any PerformStep, and every command is also passed to the base WaitForm.
 */
#pragma warning disable 1591

namespace App.Billing {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraWaitForm;
    
    /// <summary>
    /// Wait form driven by WaitFormCommand values; the progress row stays hidden until the first
    /// PerformStep.
    /// </summary>
    internal class ProgressWaitForm : DevExpress.XtraWaitForm.WaitForm {
        private System.Windows.Forms.Label percentLabel;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl contentPanel;
        private  DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        public ProgressWaitForm() {
            this.InitializeComponent();
            this.ShowOnTopMode = DevExpress.XtraWaitForm.ShowFormOnTopMode.ObsoleteAboveAll;

        }

        /// <summary>
        /// cmd must be a WaitFormCommand and arg must match it: string for Caption and Description,
        /// int for Percent, StepSize and SetMaximum, or the casts throw.
        /// </summary>
        public override void ProcessCommand(Enum cmd, object arg) {
            // AutoWidth is set again on every command, before any caption or description change.
            progressPanel.AutoWidth = true;
            switch ((WaitFormCommand)cmd) {
            case WaitFormCommand.Caption:
                // A null or empty caption falls back to the resource default instead of blanking
                // the panel.
                if (string.IsNullOrEmpty((string)arg)) {
                    this.progressPanel.Caption = ResourceStrings.GetString2(14725);
                }
                else {
                    this.progressPanel.Caption = (string)arg;
                }
                break;
            case WaitFormCommand.Description:
                if (string.IsNullOrEmpty((string)arg)) {
                    this.progressPanel.Description = ResourceStrings.GetString2(180835);
                }
                else {
                    this.progressPanel.Description = (string)arg;
                }
                break;
            // Percent only writes the label text; the label stays hidden until the first
            // PerformStep makes it visible.
            case WaitFormCommand.Percent:
                 // Zero percent shows an empty label rather than a formatted zero.
                 this.percentLabel.Text = (int)arg == 0 ? string.Empty : string.Format(ResourceStrings.GetString2(388359), arg);
                break;
            case WaitFormCommand.StepSize:
                // Step is the amount PerformStep adds to Position, so a step of 10 with a maximum
                // of 100 reaches 100 after ten steps.
                this.progressBar.Properties.Step = (int)arg;
                break;
            case WaitFormCommand.PerformStep:
                this.progressBar.Visible = true;
                this.progressBar.PerformStep();
                // Update repaints at once so the bar moves even while the caller blocks the UI
                // thread.
                this.progressBar.Update();
                this.percentLabel.Visible = true;
       
                // Integer division truncates: position 1 of maximum 3 gives 33. A maximum of zero
                // throws DivideByZeroException, so send SetMaximum first.
                var progress = this.progressBar.Position * 100 / this.progressBar.Properties.Maximum;
                // This uses the same format and zero rule as Percent, so a later Percent command
                // overwrites the computed value.
                this.percentLabel.Text = progress == 0 ? string.Empty : string.Format(ResourceStrings.GetString2(388359), progress);
                // Revealing the bottom panel shows the bar and label, which start hidden.
                this.topPanel.Visible = true;
                break;
            case WaitFormCommand.SetMaximum:
                // Changing the maximum does not refresh the label; the new percentage appears only
                // on the next PerformStep.
                this.progressBar.Properties.Maximum = (int)arg;
                break;
            }
            // The base form receives every command, including those already handled above.
            base.ProcessCommand(cmd, arg);
        }
        /// <summary>
        /// Each value expects the argument type listed in the ProcessCommand summary.
        /// </summary>
        public enum WaitFormCommand {
            Caption,
            Description,
            Percent,
            StepSize,
            PerformStep,
            SetMaximum,
        }

        #region Designer

        /// <summary>
        /// The 203x78 client area splits into a 58-pixel fill area holding progressPanel and a
        /// 20-pixel bottom strip with the bar and percent label.
        /// </summary>
        private void InitializeComponent() {
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.percentLabel = new System.Windows.Forms.Label();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.contentPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceDescription.Options.UseTextOptions = true;
            this.progressPanel.AppearanceDescription.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.progressPanel.AppearanceDescription.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.progressPanel.BarAnimationElementThickness = 2;
            this.progressPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressPanel.Location = new System.Drawing.Point(0, 0);
            this.progressPanel.Name = "progressPanel1";
            this.progressPanel.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.progressPanel.Size = new System.Drawing.Size(203, 58);
            this.progressPanel.TabIndex = 1;
            this.progressPanel.Text = ResourceStrings.GetString2(208374);
            this.percentLabel.AutoSize = true;
            this.percentLabel.BackColor = System.Drawing.Color.Transparent;
            this.percentLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.percentLabel.Location = new System.Drawing.Point(154, -1);
            this.percentLabel.Margin = new System.Windows.Forms.Padding(0);
            this.percentLabel.Name = "label1";
            this.percentLabel.Size = new System.Drawing.Size(50, 20);
            this.percentLabel.TabIndex = 2;
            this.percentLabel.Text = "0%";
            this.percentLabel.Visible = false;
            this.progressBar.Location = new System.Drawing.Point(5, 4);
            this.progressBar.Name = "progressBarControl1";
            this.progressBar.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressBar.Size = new System.Drawing.Size(150, 12);
            this.progressBar.TabIndex = 3;
            this.topPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.topPanel.Appearance.Options.UseBackColor = true;
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.percentLabel);
            this.topPanel.Controls.Add(this.progressBar);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.topPanel.Location = new System.Drawing.Point(0, 58);
            this.topPanel.Name = "panelControl1";
            this.topPanel.Size = new System.Drawing.Size(203, 20);
            this.topPanel.TabIndex = 4;
            this.topPanel.Visible = false;
            this.contentPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.contentPanel.Appearance.Options.UseBackColor = true;
            this.contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.contentPanel.Controls.Add(this.progressPanel);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "panelControl2";
            this.contentPanel.Size = new System.Drawing.Size(203, 58);
            this.contentPanel.TabIndex = 5;
            this.ClientSize = new System.Drawing.Size(203, 78);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.topPanel);
            this.Name = "WaitForm1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion  
    }
}
#pragma warning restore 1591
