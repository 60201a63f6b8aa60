/*
 * A wait form holding one progress panel that fills it, shown above all windows and centred on its
 * parent. ProcessCommand takes a WaitFormCommand with a string argument. A non-empty string
 * becomes the panel caption or description. A null or empty one writes a resource-string default
 * into the caption.
 */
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
            ShowOnTopMode = DevExpress.XtraWaitForm.ShowFormOnTopMode.AboveAll;
        }
        public override void ProcessCommand(System.Enum cmd, object arg) {
            // AutoWidth is set again on every command, so the panel widens to fit new text.
            progressPanel.AutoWidth = true;
            // Command values outside the two cases skip the switch and only reach the base call.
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
            // The base implementation runs for every command, after the panel has been updated.
            base.ProcessCommand(cmd, arg);
        }
        private void InitializeComponent() {
            progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.SuspendLayout();

            ((DevExpress.XtraEditors.BaseStyleControl)progressPanel).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.BaseStyleControl)progressPanel).Appearance.Options.UseBackColor = true;
            progressPanel.BarAnimationElementThickness = 2;
            progressPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            progressPanel.Location = new System.Drawing.Point(0, 0);
            progressPanel.LookAndFeel.SkinName = (ResourceStrings.GetString2(388273));
            progressPanel.LookAndFeel.UseDefaultLookAndFeel = false;
            progressPanel.Name = (ResourceStrings.GetString2(208374));
            progressPanel.Padding = new System.Windows.Forms.Padding(5);
            progressPanel.Size = new System.Drawing.Size(203, 66);
            progressPanel.TabIndex = 1;
            progressPanel.Text = (ResourceStrings.GetString2(208374));

            this.ClientSize = new System.Drawing.Size(203, 66);
            this.Controls.Add(progressPanel);
            this.Name = (ResourceStrings.GetString2(388314));
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }
    }
}
