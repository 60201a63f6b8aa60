using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ClinicalRangeNumericForm
    {
        /// <summary>
        /// The form's own controls (its designer file is missing): the range editors, age, gender,
        /// unit of measure and effective date in rangePanel beside the base form's toolbar and
        /// status panels, laid out as ClinicalRangeTiterForm lays out the same fields. Hides the
        /// base form's private InitializeComponent, which EntityEditForm's constructor already runs.
        /// </summary>
        private new void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rangePanel = new DevExpress.XtraEditors.PanelControl();
            this.captionLabel = new DevExpress.XtraEditors.LabelControl();
            this.normalFromNumeric = new System.Windows.Forms.NumericUpDown();
            this.maxAgeUpDown = new System.Windows.Forms.NumericUpDown();
            this.messageLabel = new DevExpress.XtraEditors.LabelControl();
            this.limitLabel = new LabeledStatusBox();
            this.criticalFromNumeric = new System.Windows.Forms.NumericUpDown();
            this.criticalToNumeric = new System.Windows.Forms.NumericUpDown();
            this.statusLabel = new LabeledStatusBox();
            this.genderLabel = new DevExpress.XtraEditors.LabelControl();
            this.genderComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.genderIcon = new System.Windows.Forms.PictureBox();
            this.ageLabel = new DevExpress.XtraEditors.LabelControl();
            this.inactiveCheckBox = new System.Windows.Forms.CheckBox();
            this.minAgeInput = new AgeInputControl();
            this.applyToAllCheckBox = new System.Windows.Forms.CheckBox();
            this.lowerValueEditor = new AgeInputControl();
            this.unitLabel = new DevExpress.XtraEditors.LabelControl();
            this.measuringUnitSelector = new SearchLookUpControl();
            this.lowerLimitLabel = new DevExpress.XtraEditors.LabelControl();
            this.effectiveDatePicker = new System.Windows.Forms.DateTimePicker();
            this.upperLimitLabel = new DevExpress.XtraEditors.LabelControl();
            this.notesLabel = new DevExpress.XtraEditors.LabelControl();
            this.commentButton = new CommentButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.normalFromNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxAgeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.criticalFromNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.criticalToNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.genderComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.genderIcon)).BeginInit();
            this.topPanel.SuspendLayout();
            this.rangePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.rangePanel);
            this.rangePanel.BringToFront();
            // 
            // rangePanel
            // 
            this.rangePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rangePanel.Controls.Add(this.captionLabel);
            this.rangePanel.Controls.Add(this.normalFromNumeric);
            this.rangePanel.Controls.Add(this.maxAgeUpDown);
            this.rangePanel.Controls.Add(this.messageLabel);
            this.rangePanel.Controls.Add(this.limitLabel);
            this.rangePanel.Controls.Add(this.criticalFromNumeric);
            this.rangePanel.Controls.Add(this.criticalToNumeric);
            this.rangePanel.Controls.Add(this.statusLabel);
            this.rangePanel.Controls.Add(this.genderLabel);
            this.rangePanel.Controls.Add(this.genderComboBox);
            this.rangePanel.Controls.Add(this.genderIcon);
            this.rangePanel.Controls.Add(this.ageLabel);
            this.rangePanel.Controls.Add(this.inactiveCheckBox);
            this.rangePanel.Controls.Add(this.minAgeInput);
            this.rangePanel.Controls.Add(this.applyToAllCheckBox);
            this.rangePanel.Controls.Add(this.lowerValueEditor);
            this.rangePanel.Controls.Add(this.unitLabel);
            this.rangePanel.Controls.Add(this.measuringUnitSelector);
            this.rangePanel.Controls.Add(this.lowerLimitLabel);
            this.rangePanel.Controls.Add(this.effectiveDatePicker);
            this.rangePanel.Controls.Add(this.upperLimitLabel);
            this.rangePanel.Controls.Add(this.notesLabel);
            this.rangePanel.Controls.Add(this.commentButton);
            this.rangePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rangePanel.Location = new System.Drawing.Point(0, 0);
            this.rangePanel.Name = "rangePanel";
            this.rangePanel.Size = new System.Drawing.Size(973, 256);
            this.rangePanel.TabIndex = 0;
            // 
            // captionLabel
            // 
            this.captionLabel.Location = new System.Drawing.Point(0, 10);
            this.captionLabel.Name = "captionLabel";
            this.captionLabel.Size = new System.Drawing.Size(90, 13);
            this.captionLabel.TabIndex = 1;
            // 
            // normalFromNumeric
            // 
            this.normalFromNumeric.Location = new System.Drawing.Point(104, 7);
            this.normalFromNumeric.Name = "normalFromNumeric";
            this.normalFromNumeric.Size = new System.Drawing.Size(120, 21);
            this.normalFromNumeric.TabIndex = 2;
            // 
            // maxAgeUpDown
            // 
            this.maxAgeUpDown.Location = new System.Drawing.Point(252, 7);
            this.maxAgeUpDown.Name = "maxAgeUpDown";
            this.maxAgeUpDown.Size = new System.Drawing.Size(120, 21);
            this.maxAgeUpDown.TabIndex = 3;
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(230, 10);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(16, 13);
            this.messageLabel.TabIndex = 4;
            // 
            // limitLabel
            // 
            this.limitLabel.Location = new System.Drawing.Point(0, 33);
            this.limitLabel.Name = "limitLabel";
            this.limitLabel.Size = new System.Drawing.Size(100, 21);
            this.limitLabel.TabIndex = 5;
            // 
            // criticalFromNumeric
            // 
            this.criticalFromNumeric.Location = new System.Drawing.Point(104, 33);
            this.criticalFromNumeric.Name = "criticalFromNumeric";
            this.criticalFromNumeric.Size = new System.Drawing.Size(120, 21);
            this.criticalFromNumeric.TabIndex = 6;
            // 
            // criticalToNumeric
            // 
            this.criticalToNumeric.Location = new System.Drawing.Point(252, 33);
            this.criticalToNumeric.Name = "criticalToNumeric";
            this.criticalToNumeric.Size = new System.Drawing.Size(120, 21);
            this.criticalToNumeric.TabIndex = 7;
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(0, 100);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(108, 21);
            this.statusLabel.TabIndex = 8;
            // 
            // genderLabel
            // 
            this.genderLabel.Location = new System.Drawing.Point(0, 72);
            this.genderLabel.Name = "genderLabel";
            this.genderLabel.Size = new System.Drawing.Size(35, 13);
            this.genderLabel.TabIndex = 9;
            this.genderLabel.Text = "Gender";
            // 
            // genderComboBox
            // 
            this.genderComboBox.Location = new System.Drawing.Point(104, 70);
            this.genderComboBox.Name = "genderComboBox";
            this.genderComboBox.Size = new System.Drawing.Size(268, 20);
            this.genderComboBox.TabIndex = 10;
            this.genderComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            // 
            // genderIcon
            // 
            this.genderIcon.Location = new System.Drawing.Point(377, 71);
            this.genderIcon.Name = "genderIcon";
            this.genderIcon.Size = new System.Drawing.Size(16, 16);
            this.genderIcon.TabIndex = 11;
            this.genderIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.genderIcon.TabStop = false;
            // 
            // ageLabel
            // 
            this.ageLabel.Location = new System.Drawing.Point(414, 50);
            this.ageLabel.Name = "ageLabel";
            this.ageLabel.Size = new System.Drawing.Size(20, 13);
            this.ageLabel.TabIndex = 12;
            // 
            // inactiveCheckBox
            // 
            this.inactiveCheckBox.Location = new System.Drawing.Point(414, 72);
            this.inactiveCheckBox.Name = "inactiveCheckBox";
            this.inactiveCheckBox.Size = new System.Drawing.Size(50, 17);
            this.inactiveCheckBox.TabIndex = 13;
            this.inactiveCheckBox.Text = "From:";
            this.inactiveCheckBox.AutoSize = true;
            this.inactiveCheckBox.UseVisualStyleBackColor = true;
            this.inactiveCheckBox.CheckedChanged += new System.EventHandler(this.OnMinAgeCheckedChanged);
            // 
            // minAgeInput
            // 
            this.minAgeInput.Location = new System.Drawing.Point(471, 68);
            this.minAgeInput.Name = "minAgeInput";
            this.minAgeInput.Size = new System.Drawing.Size(278, 25);
            this.minAgeInput.TabIndex = 14;
            // 
            // applyToAllCheckBox
            // 
            this.applyToAllCheckBox.Location = new System.Drawing.Point(414, 125);
            this.applyToAllCheckBox.Name = "applyToAllCheckBox";
            this.applyToAllCheckBox.Size = new System.Drawing.Size(38, 17);
            this.applyToAllCheckBox.TabIndex = 15;
            this.applyToAllCheckBox.Text = "To:";
            this.applyToAllCheckBox.AutoSize = true;
            this.applyToAllCheckBox.UseVisualStyleBackColor = true;
            this.applyToAllCheckBox.CheckedChanged += new System.EventHandler(this.OnMaxAgeCheckedChanged);
            // 
            // lowerValueEditor
            // 
            this.lowerValueEditor.Location = new System.Drawing.Point(471, 121);
            this.lowerValueEditor.Name = "lowerValueEditor";
            this.lowerValueEditor.Size = new System.Drawing.Size(278, 25);
            this.lowerValueEditor.TabIndex = 16;
            // 
            // unitLabel
            // 
            this.unitLabel.Location = new System.Drawing.Point(0, 152);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Size = new System.Drawing.Size(85, 13);
            this.unitLabel.TabIndex = 17;
            this.unitLabel.Text = "Unit Of Measure";
            // 
            // measuringUnitSelector
            // 
            this.measuringUnitSelector.Location = new System.Drawing.Point(104, 148);
            this.measuringUnitSelector.Name = "measuringUnitSelector";
            this.measuringUnitSelector.Size = new System.Drawing.Size(268, 24);
            this.measuringUnitSelector.TabIndex = 18;
            // 
            // lowerLimitLabel
            // 
            this.lowerLimitLabel.Location = new System.Drawing.Point(0, 190);
            this.lowerLimitLabel.Name = "lowerLimitLabel";
            this.lowerLimitLabel.Size = new System.Drawing.Size(75, 13);
            this.lowerLimitLabel.TabIndex = 19;
            // 
            // effectiveDatePicker
            // 
            this.effectiveDatePicker.Location = new System.Drawing.Point(104, 186);
            this.effectiveDatePicker.Name = "effectiveDatePicker";
            this.effectiveDatePicker.Size = new System.Drawing.Size(120, 21);
            this.effectiveDatePicker.TabIndex = 20;
            // 
            // upperLimitLabel
            // 
            this.upperLimitLabel.Location = new System.Drawing.Point(240, 190);
            this.upperLimitLabel.Name = "upperLimitLabel";
            this.upperLimitLabel.Size = new System.Drawing.Size(65, 13);
            this.upperLimitLabel.TabIndex = 21;
            // 
            // notesLabel
            // 
            this.notesLabel.Location = new System.Drawing.Point(580, 14);
            this.notesLabel.Name = "notesLabel";
            this.notesLabel.Size = new System.Drawing.Size(60, 13);
            this.notesLabel.TabIndex = 22;
            // 
            // commentButton
            // 
            this.commentButton.Location = new System.Drawing.Point(700, 10);
            this.commentButton.Name = "commentButton";
            this.commentButton.Size = new System.Drawing.Size(104, 23);
            this.commentButton.TabIndex = 23;
            this.commentButton.ButtonText = "Comments";
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // ClinicalRangeNumericForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1052, 600);
            this.Name = "ClinicalRangeNumericForm";
            this.Text = "Clinical Range";
            ((System.ComponentModel.ISupportInitialize)(this.normalFromNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxAgeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.criticalFromNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.criticalToNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.genderComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.genderIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangePanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.rangePanel.ResumeLayout(false);
            this.rangePanel.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
