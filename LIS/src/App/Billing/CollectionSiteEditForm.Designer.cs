using DevExpress.Utils;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Billing
{
    partial class CollectionSiteEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _service.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TitleLabel = new LabeledStatusBox();
            CommentSiderBar = new CommentButton();
            IdLabel = new LabeledStatusBox();
            NameControl = new AdvancedTextEdit();
            CodeControl = new AdvancedTextEdit();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)NameControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CodeControl.Properties).BeginInit();
            SuspendLayout();
            topPanel.Controls.Add(NameControl);
            topPanel.Controls.Add(CodeControl);
            topPanel.Controls.Add(IdLabel);
            topPanel.Controls.Add(CommentSiderBar);
            topPanel.Controls.Add(TitleLabel);
            topPanel.Size = new System.Drawing.Size(770, 274);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(TitleLabel, 0);
            topPanel.Controls.SetChildIndex(CommentSiderBar, 0);
            topPanel.Controls.SetChildIndex(IdLabel, 0);
            topPanel.Controls.SetChildIndex(CodeControl, 0);
            topPanel.Controls.SetChildIndex(NameControl, 0);
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new System.Drawing.Point(0, 278);
            gridPanel.Size = new System.Drawing.Size(770, 313);
            rightPanel.Location = new System.Drawing.Point(691, 0);
            rightPanel.Size = new System.Drawing.Size(79, 274);
            toolbarPanel.TabIndex = 0;
            statusPanel.Size = new System.Drawing.Size(79, 103);
            commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new System.Drawing.Size(770, 309);
            reportGrid.AllowScrollBars = true;
            reportGrid.ShowFooter = true;
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(770, 4);
            TitleLabel.LabelText = "";
            TitleLabel.Location = new System.Drawing.Point(23, 12);
            TitleLabel.Name = "TitleLabel";
            TitleLabel.BadgeVisible = true;
            TitleLabel.Size = new System.Drawing.Size(49, 20);
            TitleLabel.TabIndex = 25;
            TitleLabel.TabStop = false;
            CommentSiderBar.ButtonText = "siderBar";
            CommentSiderBar.Location = new System.Drawing.Point(529, 11);
            CommentSiderBar.Name = "CommentSiderBar";
            CommentSiderBar.Size = new System.Drawing.Size(146, 23);
            CommentSiderBar.TabIndex = 2;
            IdLabel.LabelText = "";
            IdLabel.Location = new System.Drawing.Point(23, 38);
            IdLabel.Name = "IdLabel";
            IdLabel.BadgeVisible = true;
            IdLabel.Size = new System.Drawing.Size(49, 20);
            IdLabel.TabIndex = 27;
            IdLabel.TabStop = false;
            NameControl.Format = TextFormat.Text;
            NameControl.Location = new System.Drawing.Point(98, 38);
            NameControl.Name = "NameControl";
            NameControl.Properties.CharacterCasing = CharacterCasing.Upper;
            NameControl.Size = new System.Drawing.Size(395, 20);
            NameControl.TabIndex = 1;
            CodeControl.Format = TextFormat.Text;
            CodeControl.Location = new System.Drawing.Point(98, 12);
            CodeControl.Name = "CodeControl";
            CodeControl.Properties.CharacterCasing = CharacterCasing.Upper;
            CodeControl.Size = new System.Drawing.Size(395, 20);
            CodeControl.TabIndex = 0;
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(770, 591);
            MaximumSize = new System.Drawing.Size(804, 3000);
            MinimumSize = new System.Drawing.Size(804, 653);
            Name = "CollectionSite";
            Text = "CollectionSite";
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)NameControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)CodeControl.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private LabeledStatusBox TitleLabel;
        private CommentButton CommentSiderBar;
        private LabeledStatusBox IdLabel;
        private AdvancedTextEdit NameControl;
        private AdvancedTextEdit CodeControl;
    }
}
