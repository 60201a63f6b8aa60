using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace App.Billing {
    internal class ProgressWaitForm2 : DevExpress.XtraWaitForm.WaitForm
    {
        public enum WaitFormCommand
        {
            Caption,
            Description
        }
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        public ProgressWaitForm2() {
            InitializeComponent();
            // The form stays above all other windows while it is shown.
            ShowOnTopMode = DevExpress.XtraWaitForm.ShowFormOnTopMode.AboveAll;
        }
        /// <summary>
        /// cmd must be a WaitFormCommand, or the cast throws. arg must be a string or null. Null or
        /// empty text falls back to a resource string.
        /// </summary>
        public override void ProcessCommand(System.Enum cmd, object arg) {
            // Set before any text changes, so the panel resizes to fit the new text.
            progressPanel.AutoWidth = true;
            switch ((WaitFormCommand)cmd) {
                case WaitFormCommand.Description:
                    if (string.IsNullOrEmpty((string)arg)) {
                        progressPanel.Caption = (ResourceStrings.GetString2(180835));
                    } else {
                        progressPanel.Description = (string)arg;
                    }
                    break;
                case WaitFormCommand.Caption:
                    if (string.IsNullOrEmpty((string)arg)) {
                        progressPanel.Caption = (ResourceStrings.GetString2(14725));

                        break;
                    }
                    progressPanel.Caption = (string)arg;

                    break;
            }
            // The base handler still receives every command after the panel has been updated.
            base.ProcessCommand(cmd, arg);
        }
        private void InitializeComponent() {
            progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.Windows.Forms.Control)this).SuspendLayout();

            ((DevExpress.XtraEditors.BaseStyleControl)progressPanel).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.BaseStyleControl)progressPanel).Appearance.Options.UseBackColor = true;
            progressPanel.BarAnimationElementThickness = 2;
            ((System.Windows.Forms.Control)progressPanel).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)progressPanel).Location = new System.Drawing.Point(0, 0);
            ((DevExpress.XtraEditors.BaseControl)progressPanel).LookAndFeel.SkinName = (ResourceStrings.GetString2(388273));
            ((DevExpress.XtraEditors.BaseControl)progressPanel).LookAndFeel.UseDefaultLookAndFeel = false;
            ((System.Windows.Forms.Control)progressPanel).Name = (ResourceStrings.GetString2(208374));
            ((System.Windows.Forms.Control)progressPanel).Padding = new System.Windows.Forms.Padding(5);
            ((System.Windows.Forms.Control)progressPanel).Size = new System.Drawing.Size(203, 66);
            ((System.Windows.Forms.Control)progressPanel).TabIndex = 1;
            ((System.Windows.Forms.Control)progressPanel).Text = (ResourceStrings.GetString2(208374));

            ((System.Windows.Forms.Form)this).ClientSize = new System.Drawing.Size(203, 66);
            ((System.Windows.Forms.Control)this).Controls.Add(progressPanel);
            ((System.Windows.Forms.Control)this).Name = (ResourceStrings.GetString2(388314));
            ((System.Windows.Forms.Form)this).StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.Windows.Forms.Control)this).ResumeLayout(false);

        }
    }
}
