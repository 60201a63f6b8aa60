using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using System.Windows.Forms;

namespace App.Billing
{

    partial class PatientMergeAuditForm2
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        protected DateRangeSelector DateFrom;
        protected DateRangeSelector DateTo;

        private LabelControl patLastName_Label;
        private LabelControl patFirstName_Label;

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Critical Code Smell", "S1199:Nested code blocks should not be used", Justification = "<Pending>")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0017:Simplify object initialization", Justification = "<Pending>")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatientMergeAuditForm2));
            this.DateFrom = new DateRangeSelector();
            this.DateTo = new DateRangeSelector();
            this.patFirstName_AdvancedText = new AdvancedTextEdit();
            this.patLastName_AdvancedText = new AdvancedTextEdit();
            this.patLastName_Label = new LabelControl();
            this.patFirstName_Label = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.MainPanel)).BeginInit();
            this.MainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.patFirstName_AdvancedText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.patLastName_AdvancedText.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // MainPanel
            //
            this.MainPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.MainPanel.Appearance.Options.UseBackColor = true;
            this.MainPanel.Controls.Add(this.patFirstName_Label);
            this.MainPanel.Controls.Add(this.patLastName_Label);
            this.MainPanel.Controls.Add(this.patFirstName_AdvancedText);
            this.MainPanel.Controls.Add(this.patLastName_AdvancedText);
            this.MainPanel.Controls.Add(this.DateTo);
            this.MainPanel.Controls.Add(this.DateFrom);
            //
            // gridPanel
            //
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            //
            // statusSwitcher
            //
            this.statusSwitcher.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(134603), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusSwitcher.Appearance.Options.UseFont = true;
            //
            // toolbar
            //
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            //
            // grid
            //
            this.grid.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(134603), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grid.Appearance.Options.UseFont = true;
            this.grid.SecondaryPanelVisible = true;
            //
            // HeaderPanel
            //
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            //
            // DateFrom
            //
            this.DateFrom.LabelWidth = 68;
            this.DateFrom.EndDate = null;
            this.DateFrom.Location = new System.Drawing.Point(26, 4);
            this.DateFrom.Margin = new System.Windows.Forms.Padding(0);
            this.DateFrom.Name = ResourceStrings.GetString2(322340);
            this.DateFrom.Size = new System.Drawing.Size(262, 74);
            this.DateFrom.StartDate = null;
            this.DateFrom.TabIndex = 1;
            //
            // DateTo
            //
            this.DateTo.LabelWidth = 68;
            this.DateTo.EndDate = null;
            this.DateTo.Location = new System.Drawing.Point(311, 4);
            this.DateTo.Margin = new System.Windows.Forms.Padding(0);
            this.DateTo.Name = ResourceStrings.GetString2(322387);
            this.DateTo.Size = new System.Drawing.Size(262, 74);
            this.DateTo.StartDate = null;
            this.DateTo.TabIndex = 2;
            //
            // Patient audit details  first name
            //
            this.patFirstName_AdvancedText.Format = TextFormat.Text;
            this.patFirstName_AdvancedText.Location = new System.Drawing.Point(94, 115);
            this.patFirstName_AdvancedText.Name = ResourceStrings.GetString2(286561);
            this.patFirstName_AdvancedText.Properties.CharacterCasing = CharacterCasing.Upper;
            this.patFirstName_AdvancedText.SaveLiteral = true;
            this.patFirstName_AdvancedText.Size = new System.Drawing.Size(194, 20);
            this.patFirstName_AdvancedText.TabIndex = 56;
            //
            // Patient audit details  last name
            //
            this.patLastName_AdvancedText.Format = TextFormat.Text;
            this.patLastName_AdvancedText.Location = new System.Drawing.Point(94, 89);
            this.patLastName_AdvancedText.Name = ResourceStrings.GetString2(286435);
            this.patLastName_AdvancedText.Properties.CharacterCasing = CharacterCasing.Upper;
            this.patLastName_AdvancedText.SaveLiteral = true;
            this.patLastName_AdvancedText.Size = new System.Drawing.Size(194, 20);
            this.patLastName_AdvancedText.TabIndex = 55;
            //
            // patLastName_Label
            //
            this.patLastName_Label.Location = new System.Drawing.Point(26, 92);
            this.patLastName_Label.Name = ResourceStrings.GetString2(322432);
            this.patLastName_Label.Size = new System.Drawing.Size(50, 13);
            this.patLastName_Label.TabIndex = 57;
            this.patLastName_Label.Text = ResourceStrings.GetString2(151808);
            //
            // patFirstName_Label
            //
            this.patFirstName_Label.Location = new System.Drawing.Point(26, 119);
            this.patFirstName_Label.Name = ResourceStrings.GetString2(322475);
            this.patFirstName_Label.Size = new System.Drawing.Size(51, 13);
            this.patFirstName_Label.TabIndex = 58;
            this.patFirstName_Label.Text = ResourceStrings.GetString2(151852);
            // 
            // PatientMergeAuditForm2
            //
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode =System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(816, 488);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(322516))));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(322593);
            this.Text = ResourceStrings.GetString2(322636);
            ((System.ComponentModel.ISupportInitialize)(this.MainPanel)).EndInit();
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.patFirstName_AdvancedText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.patLastName_AdvancedText.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private AdvancedTextEdit patFirstName_AdvancedText;
        private AdvancedTextEdit patLastName_AdvancedText;
    }
}
