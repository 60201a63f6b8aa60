namespace App.Billing
{
    using DevExpress.XtraEditors;

    internal partial class ClinicalRangeOpenForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                unitOfMeasureService.Dispose();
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClinicalRangeOpenForm));
            panelControl1 = new PanelControl();
            buttonComments = new CommentButton();
            dateTimePickerDateAt = new System.Windows.Forms.DateTimePicker();
            labelControl1 = new LabelControl();
            labelReportType = new LabeledStatusBox();
            comboBoxEditUnitOfMeasure = new SearchLookUpControl();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            topPanel.Controls.Add(panelControl1);
            topPanel.Controls.Add(rightPanel);
            topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            topPanel.Location = new System.Drawing.Point(0, 4);
            topPanel.Name = "panelTop";
            topPanel.Size = new System.Drawing.Size(816, 240);
            topPanel.TabIndex = 0;
            topPanel.TabStop = true;
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gridPanel.Controls.Add(grid);
            gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            gridPanel.Location = new System.Drawing.Point(0, 244);
            gridPanel.Name = "panelTop1";
            gridPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 1);
            gridPanel.Size = new System.Drawing.Size(816, 294);
            gridPanel.TabIndex = 2;
            gridPanel.Tag = "";
            // 
            // rightPanel
            // 
            rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            rightPanel.Controls.Add(statusPanel);
            rightPanel.Controls.Add(toolbarPanel);
            rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            rightPanel.Location = new System.Drawing.Point(726, 0);
            rightPanel.Name = "panelTopRight";
            rightPanel.Size = new System.Drawing.Size(90, 240);
            rightPanel.TabIndex = 24;
            // 
            // toolbarPanel
            // 
            toolbarPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            toolbarPanel.Controls.Add(toolbar);
            toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            toolbarPanel.Location = new System.Drawing.Point(0, 0);
            toolbarPanel.Name = "panelTopRight1";
            toolbarPanel.Size = new System.Drawing.Size(90, 150);
            toolbarPanel.TabIndex = 1;
            toolbarPanel.Tag = "";
            // 
            // statusPanel
            // 
            statusPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            statusPanel.Controls.Add(statusSwitcher);
            statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            statusPanel.Location = new System.Drawing.Point(0, 150);
            statusPanel.Name = "panelFillTopRight1";
            statusPanel.Size = new System.Drawing.Size(90, 90);
            statusPanel.TabIndex = 0;
            // 
            // statusSwitcher
            // 
            statusSwitcher.Location = new System.Drawing.Point(15, 0);
            statusSwitcher.Size = new System.Drawing.Size(73, 82);
            // 
            // toolbar
            // 
            toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            toolbar.Appearance.Options.UseBackColor = true;
            toolbar.Location = new System.Drawing.Point(14, 10);
            // 
            // grid
            // 
            grid.AutoSizeColumns = true;
            grid.Size = new System.Drawing.Size(816, 290);
            grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            HeaderPanel.Location = new System.Drawing.Point(0, 0);
            HeaderPanel.Margin = new System.Windows.Forms.Padding(4);
            HeaderPanel.Name = "gridControlForms";
            HeaderPanel.Size = new System.Drawing.Size(816, 4);
            HeaderPanel.TabIndex = 0;
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(buttonComments);
            panelControl1.Controls.Add(dateTimePickerDateAt);
            panelControl1.Controls.Add(labelControl1);
            panelControl1.Controls.Add(labelReportType);
            panelControl1.Controls.Add(comboBoxEditUnitOfMeasure);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl1.Location = new System.Drawing.Point(0, 0);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(726, 240);
            panelControl1.TabIndex = 10;
            // 
            // buttonComments
            // 
            buttonComments.ButtonText = "Comments";
            buttonComments.Location = new System.Drawing.Point(600, 11);
            buttonComments.Name = "buttonComments";
            buttonComments.Size = new System.Drawing.Size(104, 23);
            buttonComments.TabIndex = 138;
            // 
            // dateTimePickerDateAt
            // 
            dateTimePickerDateAt.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimePickerDateAt.Location = new System.Drawing.Point(428, 13);
            dateTimePickerDateAt.Name = "dateTimePickerDateAt";
            dateTimePickerDateAt.Size = new System.Drawing.Size(116, 21);
            dateTimePickerDateAt.TabIndex = 5;
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(338, 16);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(69, 13);
            labelControl1.TabIndex = 137;
            labelControl1.Text = "Effective date:";
            // 
            // labelReportType
            // 
            labelReportType.AutoSize = true;
            labelReportType.LabelText = "Unit of measure:";
            labelReportType.Location = new System.Drawing.Point(2, 15);
            labelReportType.Name = "labelReportType";
            labelReportType.BadgeVisible = true;
            labelReportType.Size = new System.Drawing.Size(112, 19);
            labelReportType.TabIndex = 135;
            labelReportType.TabStop = false;
            labelReportType.Tag = "";
            labelReportType.LabelUseMnemonic = false;
            // 
            // comboBoxEditUnitOfMeasure
            // 
            comboBoxEditUnitOfMeasure.DesignTimeElementType = null;
            comboBoxEditUnitOfMeasure.SelectedId = null;
            comboBoxEditUnitOfMeasure.IgnoredOnSearch = false;
            comboBoxEditUnitOfMeasure.Location = new System.Drawing.Point(120, 12);
            comboBoxEditUnitOfMeasure.MaximumSize = new System.Drawing.Size(1000, 22);
            comboBoxEditUnitOfMeasure.MinimumSize = new System.Drawing.Size(100, 22);
            comboBoxEditUnitOfMeasure.Name = "comboBoxEditUnitOfMeasure";
            comboBoxEditUnitOfMeasure.Size = new System.Drawing.Size(204, 22);
            comboBoxEditUnitOfMeasure.TabIndex = 0;
            comboBoxEditUnitOfMeasure.ToolTipText = "";
            // 
            // ClinicalRangeOpenForm
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(816, 538);
            FormHelpSection = ErrorCode.Code147;
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("ClinicalRangeOpenDetailsForm.IconOptions.Icon");
            IconOptions.ShowIcon = false;
            MaximumSize = new System.Drawing.Size(850, 3000);
            MinimumSize = new System.Drawing.Size(850, 600);
            Name = "ClinicalRangeOpenDetailsForm";
            Text = "Back to normal";
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelControl1;
        private PanelControl panelControl1;
        private LabeledStatusBox labelReportType;
        private SearchLookUpControl comboBoxEditUnitOfMeasure;
        private System.Windows.Forms.DateTimePicker dateTimePickerDateAt;
        private CommentButton buttonComments;
    }
}
