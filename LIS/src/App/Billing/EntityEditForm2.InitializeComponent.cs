/*
 * Builds the form's layout: a fill-docked main panel containing a bottom-docked strip whose save
 * and cancel buttons are wired to the form's click handlers.
 */
using System.Windows.Forms;

using LIS.Properties;

#nullable enable

namespace App.Billing
{
    partial class EntityEditForm2
    {
        private System.ComponentModel.IContainer? components;
        private DevExpress.XtraEditors.PanelControl? closePanel;
        private DevExpress.XtraEditors.SimpleButton? commitButton;
        protected DevExpress.XtraEditors.PanelControl? mainPanel;
        private DevExpress.XtraEditors.SimpleButton? cancelButton;


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityEditForm2));
            closePanel = new DevExpress.XtraEditors.PanelControl();
            cancelButton = new DevExpress.XtraEditors.SimpleButton();
            commitButton = new DevExpress.XtraEditors.SimpleButton();
            mainPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)closePanel).BeginInit();
            closePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)mainPanel).BeginInit();
            mainPanel.SuspendLayout();
            SuspendLayout();
            //
            //HeaderPanel
            //
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Margin = new System.Windows.Forms.Padding(4);
            HeaderPanel.Size = new System.Drawing.Size(557, 4);
            //
            //closePanel
            //
            closePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            closePanel.Controls.Add(cancelButton);
            closePanel.Controls.Add(commitButton);
            closePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            closePanel.Location = new System.Drawing.Point(0, 213);
            closePanel.Name = ResourceStrings.GetString2(109585);
            closePanel.Size = new System.Drawing.Size(557, 34);
            closePanel.TabIndex = 2;
            //
            //cancelButton
            //
            cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cancelButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString2(193570))));
            cancelButton.Location = new System.Drawing.Point(477, 10);
            cancelButton.Margin = new System.Windows.Forms.Padding(2);
            cancelButton.Name = ResourceStrings.GetString2(106276);
            cancelButton.Size = new System.Drawing.Size(80, 23);
            cancelButton.TabIndex = 102;
            cancelButton.Text = ResourceStrings.GetString2(106295);
            cancelButton.Click += OnCancelClick;
            //
            //commitButton
            //
            commitButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            commitButton.ImageOptions.Image = Resources.save_oclimg16;
            commitButton.Location = new System.Drawing.Point(392, 10);
            commitButton.Name = ResourceStrings.GetString2(106261);
            commitButton.Size = new System.Drawing.Size(80, 23);
            commitButton.TabIndex = 101;
            commitButton.Text = ResourceStrings.GetString2(69289);
            commitButton.Click += OnSaveClick;
            //
            //mainPanel
            //
            mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            mainPanel.Controls.Add(closePanel);
            mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mainPanel.Location = new System.Drawing.Point(0, 4);
            mainPanel.Name = ResourceStrings.GetString2(14564);
            mainPanel.Size = new System.Drawing.Size(557, 247);
            mainPanel.TabIndex = 3;
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(557, 251);
            Controls.Add(mainPanel);
            Margin = new System.Windows.Forms.Padding(4);
            Name = ResourceStrings.GetString2(201428);
            Text = ResourceStrings.GetString2(15931);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(mainPanel, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)closePanel).EndInit();
            closePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)mainPanel).EndInit();
            mainPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
