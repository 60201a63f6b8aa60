namespace App.Billing
{
    partial class DeltaCheckForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private readonly MIVITIX.Core.BusinessLogic.Interfaces.IProviderService _ProviderService;
        private DevExpress.XtraEditors.SpinEdit spDays;
        private DevExpress.XtraEditors.LabelControl lbDays;
        private DevExpress.XtraEditors.LabelControl lbRequired;
        private DevExpress.XtraEditors.LabelControl lbEffectiveDate;
        private DevExpress.XtraEditors.PanelControl pnParent;
        private DevExpress.XtraEditors.ComboBoxEdit cbEvaluate;
        private LabeledStatusBox lbError;
        private LabeledStatusBox lbComment;
        private System.Windows.Forms.DateTimePicker dtEffectiveDate;
        private System.Windows.Forms.RadioButton rbDeltaValue;
        private System.Windows.Forms.RadioButton rbPercent;
        private System.Windows.Forms.NumericUpDown nuDeltaValue;
        private CommentButton btnComments;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeltaCheckForm));
            pnParent = new DevExpress.XtraEditors.PanelControl();
            lbComment = new LabeledStatusBox();
            dtEffectiveDate = new System.Windows.Forms.DateTimePicker();
            lbEffectiveDate = new DevExpress.XtraEditors.LabelControl();
            lbError = new LabeledStatusBox();
            lbRequired = new DevExpress.XtraEditors.LabelControl();
            btnComments = new CommentButton();
            spDays = new DevExpress.XtraEditors.SpinEdit();
            cbEvaluate = new DevExpress.XtraEditors.ComboBoxEdit();
            lbDays = new DevExpress.XtraEditors.LabelControl();
            nuDeltaValue = new System.Windows.Forms.NumericUpDown();
            rbDeltaValue = new System.Windows.Forms.RadioButton();
            rbPercent = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pnParent).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spDays.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbEvaluate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nuDeltaValue).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            topPanel.Controls.Add(pnParent);
            topPanel.Controls.Add(rightPanel);
            topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            topPanel.Location = new System.Drawing.Point(0, 4);
            topPanel.Name = "pnTitle";
            topPanel.Size = new System.Drawing.Size(823, 245);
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
            gridPanel.Location = new System.Drawing.Point(0, 249);
            gridPanel.Name = "pnGrid";
            gridPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 1);
            gridPanel.Size = new System.Drawing.Size(823, 311);
            gridPanel.TabIndex = 2;
            gridPanel.Tag = "";
            // 
            // rightPanel
            // 
            rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            rightPanel.Controls.Add(statusPanel);
            rightPanel.Controls.Add(toolbarPanel);
            rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            rightPanel.Location = new System.Drawing.Point(733, 0);
            rightPanel.Name = "pnActions";
            rightPanel.Size = new System.Drawing.Size(90, 245);
            rightPanel.TabIndex = 24;
            // 
            // toolbarPanel
            // 
            toolbarPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            toolbarPanel.Controls.Add(toolbar);
            toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            toolbarPanel.Location = new System.Drawing.Point(0, 0);
            toolbarPanel.Name = "pnLeft";
            toolbarPanel.Size = new System.Drawing.Size(90, 150);
            toolbarPanel.TabIndex = 1;
            toolbarPanel.Tag = "1";
            // 
            // statusPanel
            // 
            statusPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            statusPanel.Controls.Add(statusSwitcher);
            statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            statusPanel.Location = new System.Drawing.Point(0, 150);
            statusPanel.Name = "pnRight";
            statusPanel.Size = new System.Drawing.Size(90, 95);
            statusPanel.TabIndex = 0;
            // 
            // statusSwitcher
            // 
            statusSwitcher.Location = new System.Drawing.Point(16, 0);
            statusSwitcher.Size = new System.Drawing.Size(74, 87);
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
            grid.Size = new System.Drawing.Size(823, 307);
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
            HeaderPanel.Name = "dockPanel";
            HeaderPanel.Size = new System.Drawing.Size(823, 4);
            HeaderPanel.TabIndex = 0;
            // 
            // pnParent
            // 
            pnParent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnParent.Controls.Add(lbComment);
            pnParent.Controls.Add(dtEffectiveDate);
            pnParent.Controls.Add(lbEffectiveDate);
            pnParent.Controls.Add(lbError);
            pnParent.Controls.Add(lbRequired);
            pnParent.Controls.Add(btnComments);
            pnParent.Controls.Add(spDays);
            pnParent.Controls.Add(cbEvaluate);
            pnParent.Controls.Add(lbDays);
            pnParent.Controls.Add(nuDeltaValue);
            pnParent.Controls.Add(rbDeltaValue);
            pnParent.Controls.Add(rbPercent);
            pnParent.Dock = System.Windows.Forms.DockStyle.Fill;
            pnParent.Location = new System.Drawing.Point(0, 0);
            pnParent.Name = "pnParent";
            pnParent.Size = new System.Drawing.Size(733, 245);
            pnParent.TabIndex = 10;
            // 
            // lbComment
            // 
            lbComment.AutoSize = true;
            lbComment.LabelText = "Delta Value";
            lbComment.Location = new System.Drawing.Point(0, 26);
            lbComment.Name = "lbComment";
            lbComment.BadgeVisible = true;
            lbComment.Size = new System.Drawing.Size(76, 19);
            lbComment.TabIndex = 94;
            lbComment.TabStop = false;
            lbComment.Tag = "1";
            lbComment.LabelUseMnemonic = false;
            // 
            // dtEffectiveDate
            // 
            dtEffectiveDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtEffectiveDate.Location = new System.Drawing.Point(99, 47);
            dtEffectiveDate.Name = "dtEffectiveDate";
            dtEffectiveDate.Size = new System.Drawing.Size(106, 21);
            dtEffectiveDate.TabIndex = 15;
            // 
            // lbEffectiveDate
            // 
            lbEffectiveDate.Location = new System.Drawing.Point(0, 52);
            lbEffectiveDate.Name = "lbEffectiveDate";
            lbEffectiveDate.Size = new System.Drawing.Size(69, 13);
            lbEffectiveDate.TabIndex = 93;
            lbEffectiveDate.Text = "EffectiveDate";
            // 
            // lbError
            // 
            lbError.AutoSize = true;
            lbError.LabelText = "";
            lbError.Location = new System.Drawing.Point(334, 25);
            lbError.Name = "lbError";
            lbError.BadgeVisible = true;
            lbError.Size = new System.Drawing.Size(10, 13);
            lbError.TabIndex = 33;
            lbError.TabStop = false;
            lbError.Tag = "1";
            lbError.LabelUseMnemonic = false;
            // 
            // lbRequired
            // 
            lbRequired.Location = new System.Drawing.Point(440, 28);
            lbRequired.Name = "lbRequired";
            lbRequired.Size = new System.Drawing.Size(24, 13);
            lbRequired.TabIndex = 9;
            lbRequired.Text = "(*)";
            // 
            // btnComments
            // 
            btnComments.ButtonText = "Comments";
            btnComments.Location = new System.Drawing.Point(580, 22);
            btnComments.Name = "btnComments";
            btnComments.Size = new System.Drawing.Size(120, 26);
            btnComments.TabIndex = 0;
            // 
            // spDays
            // 
            spDays.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spDays.Location = new System.Drawing.Point(373, 24);
            spDays.Name = "spDays";
            spDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spDays.Properties.MaxValue = new decimal(new int[] { 30, 0, 0, 0 });
            spDays.Size = new System.Drawing.Size(58, 20);
            spDays.TabIndex = 10;
            // 
            // cbEvaluate
            // 
            cbEvaluate.Location = new System.Drawing.Point(222, 24);
            cbEvaluate.Name = "cbEvaluate";
            cbEvaluate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbEvaluate.Size = new System.Drawing.Size(105, 20);
            cbEvaluate.TabIndex = 5;
            // 
            // lbDays
            // 
            lbDays.Location = new System.Drawing.Point(347, 28);
            lbDays.Name = "lbDays";
            lbDays.Size = new System.Drawing.Size(8, 13);
            lbDays.TabIndex = 6;
            lbDays.Text = "day";
            // 
            // nuDeltaValue
            // 
            nuDeltaValue.InterceptArrowKeys = false;
            nuDeltaValue.Location = new System.Drawing.Point(99, 24);
            nuDeltaValue.Name = "nuDeltaValue";
            nuDeltaValue.Size = new System.Drawing.Size(106, 21);
            nuDeltaValue.TabIndex = 0;
            // 
            // rbDeltaValue
            // 
            rbDeltaValue.AutoSize = true;
            rbDeltaValue.Checked = true;
            rbDeltaValue.Location = new System.Drawing.Point(153, 5);
            rbDeltaValue.Name = "rbDeltaValue";
            rbDeltaValue.Size = new System.Drawing.Size(49, 17);
            rbDeltaValue.TabIndex = 2;
            rbDeltaValue.TabStop = true;
            rbDeltaValue.Text = "delta";
            rbDeltaValue.UseVisualStyleBackColor = true;
            // 
            // rbPercent
            // 
            rbPercent.AutoSize = true;
            rbPercent.Location = new System.Drawing.Point(97, 5);
            rbPercent.Name = "rbPercent";
            rbPercent.Size = new System.Drawing.Size(36, 17);
            rbPercent.TabIndex = 1;
            rbPercent.Text = "(%)";
            rbPercent.UseVisualStyleBackColor = true;
            rbPercent.CheckedChanged += rbPercent_CheckedChanged;
            // 
            // DeltaCheckForm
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
            ClientSize = new System.Drawing.Size(823, 560);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("$this.IconOptions.Icon");
            IconOptions.ShowIcon = false;
            MaximumSize = new System.Drawing.Size(857, 3000);
            MinimumSize = new System.Drawing.Size(857, 622);
            Name = "DeltaCheckForm";
            Text = "Delta Check";
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)pnParent).EndInit();
            ((System.ComponentModel.ISupportInitialize)spDays.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbEvaluate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)nuDeltaValue).EndInit();
            ResumeLayout(false);
        }

        private void InitializeDeltaCheckForm()
        {
            FormHelpSection = ErrorCode.Code143;
            LoadEntities<MIVITIX.Core.DataTransferObjects.Results.DeltaCheck.DeltaCheckDTO, LIS.Express.ViewModels.Tests.DeltaCheckDetails, LIS.Express.ViewModels.Tests.DeltaCheckGrid>(ConfigureEditor, null, false, true);
            PopulateLookupData();
            btnComments.BeforeSave += OnCheckCommentClick;
            btnComments.AfterSave += OnShowCommentsClick;
        }
        #endregion
    }
}
