/*
 * Edits the titer clinical ranges of one test. A grid lists that test's ranges, and a details
 * panel edits one range: normal and critical sign and value, gender, unit of measure, age bounds
 * and effective date. The constructor resolves services, disables the age inputs and passes the
 * form to the base editor through SetupEditor. SetupEditor registers callbacks that copy a details
 * object into the controls, copy the controls back into it, validate, and clear. Validation
 * requires a normal titer that matches a pattern held in resources, and one shared unit of measure
 * across the other active ranges of the test. The comment button reads and writes the current
 * row's comment through service instances created per call and keyed by RowLimit.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using LIS.Express.ViewModels.ClinicalRange;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS;
using LIS.Express.Controls;

namespace App.Billing {
    /// <summary>Clinical range titer edit form</summary>
    internal class ClinicalRangeTiterForm: EntityEditForm {

        /// <summary>
        /// Test whose ranges this form shows. It filters the grid and details, scopes the unit
        /// check in ValidateDetails and is stamped on each details object by FillDetails.
        /// </summary>
        private readonly int testId;
        /// <summary>
        /// Held for the form's lifetime because LoadUnitsOfMeasure binds its query as the lookup
        /// source; it is disposed in Dispose.
        /// </summary>
        private readonly UnitOfMeasureService unitOfMeasureService;
        /// <summary>
        /// Factory for services; the comment and validation code creates a
        /// ClinicalRangeTiterService per call and disposes it in a using block.
        /// </summary>
        private readonly MIVITIX.Core.BusinessLogic.Interfaces.IProviderService providerService;

        public ClinicalRangeTiterForm(int testId)
        {
            this.InitializeComponent();

            // In the designer the constructor stops here, so no service lookup runs and testId and
            // both services stay at their defaults.
            if (this.DesignMode)
            {
                return;
            }

            this.testId = testId;
            this.buttonComments.WithTypeComment(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
            this.providerService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>();
            // Must exist before SetupEditor runs, because LoadLookups queries it.
            this.unitOfMeasureService = this.providerService.Create<UnitOfMeasureService>();
            // Both checkboxes start unchecked, so this leaves both age inputs disabled until a
            // bound is ticked.
            this.UpdateAgeControls();
            WinFormsHelpers.ResetNumericUpDownTree(this.panelDetails);
            this.toolTip.SetToolTip(this.pictureBoxHelpAge, LIS.Properties.Resources.ClinicalRangeNumericGenderHelp);
            // Runs last because it loads entities and lookups that need the services resolved
            // above.
            this.SetupEditor();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // The form-lifetime unit service is released together with the designer
                    // container.
                    unitOfMeasureService?.Dispose();
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        
        private DevExpress.XtraEditors.PanelControl panelDetails;
        private DevExpress.XtraEditors.LabelControl labelCriticalRange;
        private DevExpress.XtraEditors.LabelControl labelGender;
        private DevExpress.XtraEditors.LabelControl labelEffectiveDate;
        private DevExpress.XtraEditors.LabelControl labelUnitOfMeasure;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditGender;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditNormalSign;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCriticalSign;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private AgeInputControl ageNumericUpDownMax;
        private AgeInputControl ageNumericUpDownMin;
        private SearchLookUpControl unitOfMeasureSelector;
        private PictureBox pictureBoxHelpAge;
        private HelpProvider helpProvider;
        private DateTimePicker dateTimePickerEffectiveDate;
        private CommentButton buttonComments;
        private DevExpress.XtraEditors.LabelControl labelNormalRange;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TextBox textEditNormal;
        private System.Windows.Forms.TextBox textEditCritical;
        private CheckBox checkBoxMaximumAgeExceeding;
        private CheckBox checkBoxMinimumAgeExceeding;
        
        /// <summary>
        /// Builds the layout: a details panel holds the sign combos and text boxes for the normal
        /// and critical values, plus gender, unit, effective date and the two age inputs. Each age
        /// input has a checkbox whose CheckedChanged handler toggles it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ClinicalRangeTiterForm));
            this.panelDetails = new DevExpress.XtraEditors.PanelControl();
            this.buttonComments = new CommentButton();
            this.textEditCritical = new System.Windows.Forms.TextBox();
            this.textEditNormal = new System.Windows.Forms.TextBox();
            this.comboBoxEditCriticalSign = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditNormalSign = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.checkBoxMinimumAgeExceeding = new System.Windows.Forms.CheckBox();
            this.ageNumericUpDownMax = new AgeInputControl();
            this.checkBoxMaximumAgeExceeding = new System.Windows.Forms.CheckBox();
            this.pictureBoxHelpAge = new PictureBox();
            this.ageNumericUpDownMin = new AgeInputControl();
            this.comboBoxEditGender = new DevExpress.XtraEditors.ComboBoxEdit();
            this.unitOfMeasureSelector = new SearchLookUpControl();
            this.labelUnitOfMeasure = new DevExpress.XtraEditors.LabelControl();
            this.dateTimePickerEffectiveDate = new DateTimePicker();
            this.labelEffectiveDate = new DevExpress.XtraEditors.LabelControl();
            this.labelCriticalRange = new DevExpress.XtraEditors.LabelControl();
            this.labelGender = new DevExpress.XtraEditors.LabelControl();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.labelNormalRange = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCriticalSign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNormalSign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelpAge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGender.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.panelDetails);
            this.topPanel.Controls.Add(this.rightPanel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(912, 250);
            this.topPanel.TabIndex = 0;
            this.topPanel.TabStop = true;
            // 
            // xtraScrollableControl2
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.grid);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 254);
            this.gridPanel.Name = "xtraScrollableControl2";
            this.gridPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 1);
            this.gridPanel.Size = new System.Drawing.Size(912, 346);
            this.gridPanel.TabIndex = 2;
            this.gridPanel.Tag = "";
            // 
            // xtraPanel11
            // 
            this.rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rightPanel.Controls.Add(this.statusPanel);
            this.rightPanel.Controls.Add(this.toolbarPanel);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Location = new System.Drawing.Point(822, 0);
            this.rightPanel.Name = "xtraPanel11";
            this.rightPanel.Size = new System.Drawing.Size(90, 250);
            this.rightPanel.TabIndex = 24;
            // 
            // xtraPanel13
            // 
            this.toolbarPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.toolbarPanel.Controls.Add(this.toolbar);
            this.toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolbarPanel.Location = new System.Drawing.Point(0, 0);
            this.toolbarPanel.Name = "xtraPanel13";
            this.toolbarPanel.Size = new System.Drawing.Size(90, 150);
            this.toolbarPanel.TabIndex = 1;
            this.toolbarPanel.Tag = "";
            // 
            // xtraPanel14
            // 
            this.statusPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.statusPanel.Controls.Add(this.statusSwitcher);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusPanel.Location = new System.Drawing.Point(0, 150);
            this.statusPanel.Name = "xtraPanel14";
            this.statusPanel.Size = new System.Drawing.Size(90, 100);
            this.statusPanel.TabIndex = 0;
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Location = new System.Drawing.Point(16, 0);
            this.statusSwitcher.Size = new System.Drawing.Size(74, 87);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            this.toolbar.Location = new System.Drawing.Point(14, 10);
            // 
            // grid
            // 
            this.grid.AutoSizeColumns = true;
            this.grid.Size = new System.Drawing.Size(912, 342);
            this.grid.ShowFooter = true;
            // 
            // xtraScrollableControl3
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Margin = new System.Windows.Forms.Padding(4);
            this.HeaderPanel.Name = "xtraScrollableControl3";
            this.HeaderPanel.Size = new System.Drawing.Size(912, 4);
            this.HeaderPanel.TabIndex = 0;
            // 
            // xtraPanel10
            // 
            this.panelDetails.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDetails.Controls.Add(this.buttonComments);
            this.panelDetails.Controls.Add(this.textEditCritical);
            this.panelDetails.Controls.Add(this.textEditNormal);
            this.panelDetails.Controls.Add(this.comboBoxEditCriticalSign);
            this.panelDetails.Controls.Add(this.comboBoxEditNormalSign);
            this.panelDetails.Controls.Add(this.labelControl5);
            this.panelDetails.Controls.Add(this.checkBoxMinimumAgeExceeding);
            this.panelDetails.Controls.Add(this.ageNumericUpDownMax);
            this.panelDetails.Controls.Add(this.checkBoxMaximumAgeExceeding);
            this.panelDetails.Controls.Add(this.pictureBoxHelpAge);
            this.panelDetails.Controls.Add(this.ageNumericUpDownMin);
            this.panelDetails.Controls.Add(this.comboBoxEditGender);
            this.panelDetails.Controls.Add(this.unitOfMeasureSelector);
            this.panelDetails.Controls.Add(this.labelUnitOfMeasure);
            this.panelDetails.Controls.Add(this.dateTimePickerEffectiveDate);
            this.panelDetails.Controls.Add(this.labelEffectiveDate);
            this.panelDetails.Controls.Add(this.labelCriticalRange);
            this.panelDetails.Controls.Add(this.labelGender);
            this.panelDetails.Controls.Add(this.labelNormalRange);
            this.panelDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetails.Location = new System.Drawing.Point(0, 0);
            this.panelDetails.Name = "xtraPanel10";
            this.panelDetails.Size = new System.Drawing.Size(822, 250);
            this.panelDetails.TabIndex = 0;
            // 
            // buttonComments
            // 
            this.buttonComments.ButtonText = "Comments";
            this.buttonComments.Location = new System.Drawing.Point(700, 10);
            this.buttonComments.Name = "buttonComments";
            this.buttonComments.Size = new System.Drawing.Size(104, 23);
            this.buttonComments.TabIndex = 150;
            // 
            // textEditCritical
            // 
            this.textEditCritical.Location = new System.Drawing.Point(171, 33);
            this.textEditCritical.Name = "textEditCritical";
            this.textEditCritical.Size = new System.Drawing.Size(201, 21);
            this.textEditCritical.TabIndex = 149;
            // 
            // textEditNormal
            // 
            this.textEditNormal.Location = new System.Drawing.Point(171, 7);
            this.textEditNormal.Name = "textEditNormal";
            this.textEditNormal.Size = new System.Drawing.Size(201, 21);
            this.textEditNormal.TabIndex = 148;
            // 
            // comboBoxEditCriticalSign
            // 
            this.comboBoxEditCriticalSign.Location = new System.Drawing.Point(104, 33);
            this.comboBoxEditCriticalSign.Name = "comboBoxEditCriticalSign";
            this.comboBoxEditCriticalSign.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditCriticalSign.Size = new System.Drawing.Size(61, 20);
            this.comboBoxEditCriticalSign.TabIndex = 147;
            // 
            // comboBoxEditNormalSign
            // 
            this.comboBoxEditNormalSign.Location = new System.Drawing.Point(104, 6);
            this.comboBoxEditNormalSign.Name = "comboBoxEditNormalSign";
            this.comboBoxEditNormalSign.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditNormalSign.Size = new System.Drawing.Size(61, 20);
            this.comboBoxEditNormalSign.TabIndex = 146;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(580, 42);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(53, 13);
            this.labelControl5.TabIndex = 142;
            this.labelControl5.Text = "Unit Of Meas";
            // 
            // checkBoxMinimumAgeExceeding
            // 
            this.checkBoxMinimumAgeExceeding.AutoSize = true;
            this.checkBoxMinimumAgeExceeding.Location = new System.Drawing.Point(414, 72);
            this.checkBoxMinimumAgeExceeding.Name = "checkBoxMinimumAgeExceeding";
            this.checkBoxMinimumAgeExceeding.Size = new System.Drawing.Size(50, 17);
            this.checkBoxMinimumAgeExceeding.TabIndex = 0;
            this.checkBoxMinimumAgeExceeding.Text = "From:";
            this.checkBoxMinimumAgeExceeding.UseVisualStyleBackColor = true;
            this.checkBoxMinimumAgeExceeding.CheckedChanged += new System.EventHandler(this.checkBoxMinimumAgeExceeding_CheckedChanged);
            // 
            // ageNumericUpDownMax
            // 
            this.ageNumericUpDownMax.Age = new Age
            {
                Days=0,
                Months=0,
                Years=0
            };
            this.ageNumericUpDownMax.AutoSize = true;
            this.ageNumericUpDownMax.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ageNumericUpDownMax.Days = 0;
            this.ageNumericUpDownMax.Location = new System.Drawing.Point(471, 121);
            this.ageNumericUpDownMax.Months = 0;
            this.ageNumericUpDownMax.Name = "ageNumericUpDownMax";
            this.ageNumericUpDownMax.Size = new System.Drawing.Size(278, 25);
            this.ageNumericUpDownMax.TabIndex = 40;
            this.ageNumericUpDownMax.Tag = "";
            this.ageNumericUpDownMax.Years = 0;
            // 
            // checkBoxMaximumAgeExceeding
            // 
            this.checkBoxMaximumAgeExceeding.AutoSize = true;
            this.checkBoxMaximumAgeExceeding.Location = new System.Drawing.Point(414, 125);
            this.checkBoxMaximumAgeExceeding.Name = "checkBoxMaximumAgeExceeding";
            this.checkBoxMaximumAgeExceeding.Size = new System.Drawing.Size(38, 17);
            this.checkBoxMaximumAgeExceeding.TabIndex = 2;
            this.checkBoxMaximumAgeExceeding.Text = "To:";
            this.checkBoxMaximumAgeExceeding.UseVisualStyleBackColor = true;
            this.checkBoxMaximumAgeExceeding.CheckedChanged += new System.EventHandler(this.checkBoxMaximumAgeExceeding_CheckedChanged);
            // 
            // pictureBoxHelpAge
            // 
            this.pictureBoxHelpAge.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxHelpAge.Image")));
            this.pictureBoxHelpAge.Location = new System.Drawing.Point(377, 71);
            this.pictureBoxHelpAge.Name = "pictureBoxHelpAge";
            this.pictureBoxHelpAge.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxHelpAge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxHelpAge.TabIndex = 141;
            this.pictureBoxHelpAge.TabStop = false;
            // 
            // ageNumericUpDownMin
            // 
            this.ageNumericUpDownMin.Age = new Age
            {
                Days = 0,
                Months = 0,
                Years = 0
            };
            this.ageNumericUpDownMin.AutoSize = true;
            this.ageNumericUpDownMin.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ageNumericUpDownMin.Days = 0;
            this.ageNumericUpDownMin.Location = new System.Drawing.Point(471, 68);
            this.ageNumericUpDownMin.Months = 0;
            this.ageNumericUpDownMin.Name = "ageNumericUpDownMin";
            this.ageNumericUpDownMin.Size = new System.Drawing.Size(278, 25);
            this.ageNumericUpDownMin.TabIndex = 35;
            this.ageNumericUpDownMin.Tag = "";
            this.ageNumericUpDownMin.Years = 0;
            // 
            // comboBoxEditGender
            // 
            this.comboBoxEditGender.Location = new System.Drawing.Point(104, 70);
            this.comboBoxEditGender.Name = "comboBoxEditGender";
            this.comboBoxEditGender.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditGender.Size = new System.Drawing.Size(268, 20);
            this.comboBoxEditGender.TabIndex = 20;
            // 
            // ClinicalRangeNumericUnitOfMeasurementSelector
            // 
            this.unitOfMeasureSelector.DesignTimeElementType = null;
            this.unitOfMeasureSelector.SelectedId = default(int?);
            this.unitOfMeasureSelector.IgnoredOnSearch = false;
            this.unitOfMeasureSelector.Location = new System.Drawing.Point(104, 96);
            this.unitOfMeasureSelector.MaximumSize = new System.Drawing.Size(1000, 22);
            this.unitOfMeasureSelector.MinimumSize = new System.Drawing.Size(100, 22);
            this.unitOfMeasureSelector.Name = "ClinicalRangeNumericUnitOfMeasurementSelector";
            this.unitOfMeasureSelector.Size = new System.Drawing.Size(268, 22);
            this.unitOfMeasureSelector.TabIndex = 25;
            this.unitOfMeasureSelector.ToolTipText = "";
            // 
            // labelControl2
            // 
            this.labelUnitOfMeasure.Location = new System.Drawing.Point(0, 96);
            this.labelUnitOfMeasure.Name = "labelControl2";
            this.labelUnitOfMeasure.Size = new System.Drawing.Size(76, 13);
            this.labelUnitOfMeasure.TabIndex = 133;
            this.labelUnitOfMeasure.Text = "Unit Of Measure";
            // 
            // dateTimePickerEffectiveDate
            // 
            this.dateTimePickerEffectiveDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerEffectiveDate.Location = new System.Drawing.Point(104, 122);
            this.dateTimePickerEffectiveDate.Name = "dateTimePickerEffectiveDate";
            this.dateTimePickerEffectiveDate.Size = new System.Drawing.Size(268, 21);
            this.dateTimePickerEffectiveDate.TabIndex = 30;
            // 
            // labelControl15
            // 
            this.labelEffectiveDate.Location = new System.Drawing.Point(0, 122);
            this.labelEffectiveDate.Name = "labelControl15";
            this.labelEffectiveDate.Size = new System.Drawing.Size(69, 13);
            this.labelEffectiveDate.TabIndex = 128;
            this.labelEffectiveDate.Text = "Effective Date";
            // 
            // labelControl3
            // 
            this.labelCriticalRange.Location = new System.Drawing.Point(0, 33);
            this.labelCriticalRange.Name = "labelControl3";
            this.labelCriticalRange.Size = new System.Drawing.Size(65, 13);
            this.labelCriticalRange.TabIndex = 116;
            this.labelCriticalRange.Text = "Critical Range";
            // 
            // labelControl2
            // 
            this.labelGender.Location = new System.Drawing.Point(0, 70);
            this.labelGender.Name = "labelControl2";
            this.labelGender.Size = new System.Drawing.Size(35, 13);
            this.labelGender.TabIndex = 110;
            this.labelGender.Text = "Gender";
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 0;
            this.toolTip.InitialDelay = 0;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ShowAlways = true;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Information";
            // 
            // labelControl1
            // 
            this.labelNormalRange.Location = new System.Drawing.Point(0, 10);
            this.labelNormalRange.Name = "labelControl1";
            this.labelNormalRange.Size = new System.Drawing.Size(66, 13);
            this.labelNormalRange.TabIndex = 103;
            this.labelNormalRange.Text = "Normal Range";
            // 
            // ClinicalRangeNumericEdit
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(912, 600);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(946, 3000);
            this.MinimumSize = new System.Drawing.Size(946, 662);
            this.Name = "ClinicalRangeNumericEdit";
            this.Text = "Clinical Range";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCriticalSign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNormalSign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelpAge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGender.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private void SetupEditor()
        {
            // Binds the form to the titer DTO, details and grid types, with ConfigureEditor
            // supplying the callbacks; lookups and event handlers are attached afterwards.
            this.LoadEntities<ClinicalRangeTiterDTO, ClinicalRangeTiterDetails, ClinicalRangeTiterGrid>(this.ConfigureEditor, null, false, true);
            this.LoadLookups();
            // Activation shows the comment button's adorner and deactivation hides it.
            this.Activated += new System.EventHandler(this.OnFormActivated);
            this.Deactivate += new System.EventHandler(this.OnFormDeactivate);
            // BeforeSave loads the stored comment for the current row, and AfterSave writes the
            // chosen one back.
            this.buttonComments.BeforeSave += new CommentButton.BeforeSaveEventHandler(this.OnCommentsBeforeSave);
            this.buttonComments.AfterSave += new CommentButton.AfterSaveEventHandler(this.OnCommentsAfterSave);
        }

        private void ConfigureEditor(EntityEditor2<ClinicalRangeTiterDTO, ClinicalRangeTiterDetails, ClinicalRangeTiterGrid> editor)
        {
            // Passes each handler to the hook named here. LoadDetails fills the controls from a
            // details object, FillDetails copies the controls into one, ValidateDetails flags
            // errors, ClearDetails blanks the panel and GetDetailsPredicate limits details to this
            // test. When each hook fires is decided by the editor.
            editor.AddNewControls(new Control[] { this.buttonComments })
                .AddSaved(this.LoadDetails)
                .AddValueChanged(this.FillDetails)
                .AddLoaded(this.ValidateDetails)
                .AddValidating(this.ClearDetails, true)
                .AddPredicate(this.GetDetailsPredicate)
                .AddGridLoaded(this.ConfigureGrid);
        }

        private void ConfigureGrid(EntityGridController<ClinicalRangeTiterDTO, ClinicalRangeTiterGrid> controller)
        {
            // Columns are added in display order; the source filter keeps only this test's rows,
            // and the effective date is shown as a short date string.
            controller.WithSourceFilter(this.GetSourceFilter())
                .AddColumn(x => x.AgeRange, column => column.WithCaption(ResourceStrings.GetString2(302160)).WithAllowSort(false), null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.NormalSign, column => column.WithCaption(ResourceStrings.GetString2(404872)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.Normal, null, null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.CriticalSign, column => column.WithCaption(ResourceStrings.GetString2(404895)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.Critical, null, null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.UnitOfMeasure, column => column.WithCaption(ResourceStrings.GetString2(404922)).WithAllowSort(false), null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.EffectiveDate, null, null, date => date.ToShortDateString(), null, false, Priority2.None, null, false)
                .AddColumn(x => x.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false);
        }

        private Expression<Func<ClinicalRangeTiterDTO, bool>> GetSourceFilter()
        {
            // Returned as an expression tree rather than a delegate so the consumer can translate
            // it; testId is read through this when the expression is evaluated.
            return x => x.TestId == this.testId;
        }

        private Expression<Func<ClinicalRangeTiterDetails, bool>> GetDetailsPredicate()
        {
            // Same test restriction as GetSourceFilter, applied to the details type.
            return x => x.TestId == this.testId;
        }

        private void OnFormActivated(object sender, System.EventArgs e)
        {
            this.buttonComments.SetAdornerVisible(true);
        }

        private void OnFormDeactivate(object sender, System.EventArgs e)
        {
            this.buttonComments.SetAdornerVisible(false);
        }

        private void OnCommentsBeforeSave(object sender, System.EventArgs e)
        {
            // RowLimit holds the current row's id; with no row there is no stored comment to
            // fetch.
            if (!this.RowLimit.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, true, DevExpress.XtraSplashScreen.ParentFormState.Locked);

            using (ClinicalRangeTiterService titerService = this.providerService.Create<ClinicalRangeTiterService>())
            {
                // The fetched comment replaces whatever the button holds, and the badge is then
                // refreshed to match.
                string comment = titerService.GetCommentById(this.RowLimit.Value);

                this.buttonComments.ClearComments();
                this.buttonComments.AddComment(comment);
                this.buttonComments.RefreshBadge();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void OnCommentsAfterSave(object sender, System.EventArgs e)
        {
            if (!this.RowLimit.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(404738), false, true, DevExpress.XtraSplashScreen.ParentFormState.Locked);

            using (ClinicalRangeTiterService titerService = this.providerService.Create<ClinicalRangeTiterService>())
            {
                // The comment key is read on the UI thread before the update moves to a worker
                // thread. The using block spans the await, so the service is disposed only after
                // the update finishes.
                string comment = this.buttonComments.GetSelectionKey();
                await Task.Run(() => titerService.UpdateCommentById(this.RowLimit.Value, comment));
                // Closed only after the awaited update completes, so the parent stays locked
                // during the write.
                SplashHelper.CloseSplash(true);
            }
        }

        private void LoadLookups()
        {
            this.LoadGenders();
            this.LoadUnitsOfMeasure();
            this.LoadSigns();
        }

        private void LoadSigns()
        {
            // The four sign strings come from resources and one list is shared by both sign
            // combos. Each EnumItem is built from the text alone, and FillDetails reads its Value
            // back as a string.
            List<EnumItem> signs = new List<string>
            {
                ResourceStrings.GetString2(6432),
                ResourceStrings.GetString2(6443),
                ResourceStrings.GetString2(6435),
                ResourceStrings.GetString2(6438)
            }.Select(sign => new EnumItem(sign)).ToList();

            // Disabling the text editor limits input to the listed items, so any selection is one
            // of these EnumItems.
            this.comboBoxEditNormalSign.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditNormalSign.Properties.CharacterCasing = CharacterCasing.Upper;
            this.comboBoxEditNormalSign.Properties.Items.AddRange(signs);
            this.comboBoxEditCriticalSign.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditCriticalSign.Properties.CharacterCasing = CharacterCasing.Upper;
            this.comboBoxEditCriticalSign.Properties.Items.AddRange(signs);
        }

        private void LoadGenders()
        {
            // One item for each Gender value, holding the display text and the enum value that
            // FillDetails casts back.
            List<EnumItem> genders = Enum.GetValues(typeof(Gender)).OfType<Gender>()
                .Select(gender => new EnumItem(EnumHelper.ValueToString<Gender>(gender, true), gender))
                .ToList();

            this.comboBoxEditGender.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditGender.Properties.CharacterCasing = CharacterCasing.Upper;
            this.comboBoxEditGender.Properties.Items.AddRange(genders);
        }

        private async void LoadUnitsOfMeasure()
        {
            // Only active units are offered; the query stays bound to unitOfMeasureService, which
            // is why that service lives as long as the form.
            IQueryable<UnitOfMeasureDTO> activeUnits = this.unitOfMeasureService.GetAll().Where(x => x.Active);

            // The lookup displays ShortName and yields Id, so SelectedId is a unit id. That is the
            // value FillDetails stores and ValidateDetails compares.
            this.unitOfMeasureSelector.SetFormType(typeof(UnitOfMeasureForm)).BindList<UnitOfMeasureDTO>(lookup => lookup
                .SetSource(activeUnits, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ExpressionHelper.GetExpressionPath<UnitOfMeasureDTO, string>(x => x.ShortName))
                .SetValueMember(ExpressionHelper.GetExpressionPath<UnitOfMeasureDTO, int>(x => x.Id))
                .AddColumn(x => x.LongName, column => column.WithCaption(ResourceStrings.GetString2(265187)), null, null, null)
                .AddColumn(x => x.ShortName, column => column.WithCaption(ResourceStrings.GetString2(251186)), null, null, null)
                .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            this.unitOfMeasureSelector.Delete();
            // Awaited inside an async void method, so the constructor continues before the list
            // finishes loading.
            await this.unitOfMeasureSelector.LoadAsync();
        }

        private void UpdateAgeControls()
        {
            // Each age input is editable only while its checkbox is ticked; FillDetails saves an
            // unticked bound as an empty age.
            this.ageNumericUpDownMin.Enabled = this.checkBoxMinimumAgeExceeding.Checked;
            this.ageNumericUpDownMax.Enabled = this.checkBoxMaximumAgeExceeding.Checked;
        }

        private void LoadDetails(ClinicalRangeTiterDetails details)
        {
            // A null sign leaves the combo's current value in place rather than clearing it.
            if (details.NormalSign != null)
            {
                this.comboBoxEditNormalSign.EditValue = new EnumItem(details.NormalSign);
            }

            this.textEditNormal.Text = details.Normal;

            if (details.CriticalSign != null)
            {
                this.comboBoxEditCriticalSign.EditValue = new EnumItem(details.CriticalSign);
            }

            this.textEditCritical.Text = details.Critical;
            // Gender is wrapped the same way LoadGenders builds its items, pairing the display
            // text with the enum value.
            this.comboBoxEditGender.EditValue = new EnumItem(EnumHelper.ValueToString<Gender>(details.Gender, true), details.Gender);

            // With a unit id the selector is pointed at that unit; without one it is reloaded
            // instead.
            if (details.MeasuringUnitId.HasValue)
            {
                this.unitOfMeasureSelector.SelectedId = details.MeasuringUnitId;
                this.unitOfMeasureSelector.Refresh();
            }
            else
            {
                this.unitOfMeasureSelector.Reload();
            }

            this.ageNumericUpDownMin.Age = new Age
            {
                Days = details.MinAge.Days,
                Months = details.MinAge.Months,
                Years = details.MinAge.Years
            };
            // A bound is ticked only when it is non-zero. For example, MinAge 0y0m0d leaves From
            // unticked and, through CheckedChanged, its input disabled, while 2y0m0d ticks it.
            this.checkBoxMinimumAgeExceeding.Checked = !details.MinAge.IsZero;
            this.ageNumericUpDownMax.Age = new Age
            {
                Days = details.MaxAge.Days,
                Months = details.MaxAge.Months,
                Years = details.MaxAge.Years
            };
            this.checkBoxMaximumAgeExceeding.Checked = !details.MaxAge.IsZero;
            this.dateTimePickerEffectiveDate.Value = details.EffectiveDate;
            // The badge shows whether the range already has a report comment.
            this.buttonComments.SetBadgeVisible(!string.IsNullOrEmpty(details.ReportComment));
        }

        private void FillDetails(ClinicalRangeTiterDetails details, bool isNew)
        {
            // Stamps the form's test so the saved range belongs to the test the grid is filtered
            // on.
            details.TestId = this.testId;

            // If no EnumItem is selected, the sign already on details is left unchanged.
            if (this.comboBoxEditNormalSign.SelectedItem is EnumItem normalSign)
            {
                details.NormalSign = (string) normalSign.Value;
            }

            // Values are trimmed, which matches ValidateDetails testing the trimmed text.
            details.Normal = this.textEditNormal.Text.Trim();

            if (this.comboBoxEditCriticalSign.SelectedItem is EnumItem criticalSign)
            {
                details.CriticalSign = (string) criticalSign.Value;
            }

            details.Critical = this.textEditCritical.Text.Trim();

            if (this.comboBoxEditGender.SelectedItem is EnumItem gender)
            {
                details.Gender = (Gender) gender.Value;
            }
            else
            {
                // Used when the selection is not an EnumItem: a string selection is parsed to
                // Gender, and no selection yields Gender.Both.
                details.Gender = this.comboBoxEditGender.SelectedItem != null ? EnumHelper.StringToValue<Gender>((string) this.comboBoxEditGender.SelectedItem) : Gender.Both;
            }

            details.MeasuringUnitId = this.unitOfMeasureSelector.SelectedId;
            // An unticked bound stores a default AgeDTO. Missing parts of a ticked bound become 0,
            // so Years 5 with Months and Days unset saves 5y0m0d.
            details.MinAge = (this.checkBoxMinimumAgeExceeding.Checked ? new MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.AgeDTO 
            {
                Years = this.ageNumericUpDownMin.Age.Years ?? 0,
                Months = this.ageNumericUpDownMin.Age.Months ?? 0,
                Days = this.ageNumericUpDownMin.Age.Days ?? 0
            } : new MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.AgeDTO());
            details.MaxAge = (this.checkBoxMaximumAgeExceeding.Checked ? new MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.AgeDTO 
            {
                Years = this.ageNumericUpDownMax.Age.Years ?? 0,
                Months = this.ageNumericUpDownMax.Age.Months ?? 0,
                Days = this.ageNumericUpDownMax.Age.Days ?? 0
            } : new MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.AgeDTO());
            // .Date drops the time of day, so only the calendar day is saved.
            details.EffectiveDate = this.dateTimePickerEffectiveDate.Value.Date;
        }

        private void ValidateDetails(ValidationState state)
        {
            // The titer pattern comes from resources, and the same regex checks both value fields.
            System.Text.RegularExpressions.Regex titerRegex = new Regex(ResourceStrings.GetString2(303505));

            // The normal titer is required: empty text, or trimmed text that does not match the
            // pattern, marks the field and sets the error flag.
            if (string.IsNullOrEmpty(this.textEditNormal.Text) || !titerRegex.IsMatch(this.textEditNormal.Text.Trim()))
            {
                this.SetFieldError(this.textEditNormal, ReviewStage.Submitted, LIS.Properties.Resources.TiterFormatMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            // The critical titer is optional and is checked against the pattern only when text is
            // present.
            if (!string.IsNullOrEmpty(this.textEditCritical.Text) && !titerRegex.IsMatch(this.textEditCritical.Text.Trim()))
            {
                this.SetFieldError(this.textEditCritical, ReviewStage.Submitted, LIS.Properties.Resources.TiterFormatMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            using (ClinicalRangeTiterService titerService = this.providerService.Create<ClinicalRangeTiterService>())
            {
                // Collects the units of every other active range of the test. When a row is being
                // edited, its own id is excluded so its stored unit does not count.
                int?[] unitIds = titerService.GetAll()
                    .Where(x => x.TestId == this.testId && x.Active && (!this.HasRowLimit || x.Id != this.RowLimit))
                    .Select(x => x.MeasuringUnitId)
                    .ToArray();
                int? measuringUnitId = this.unitOfMeasureSelector.SelectedId;

                // All returns true on an empty array, so a test's first range passes. With stored
                // units {3, 3}, choosing 3 passes and choosing 5 shows the message; a null
                // selection passes only if no other range has a unit.
                if (unitIds.All(x => x == measuringUnitId))
                {
                    return;
                }

                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.ClinicalRangeInvalidUM, ReviewStage.Submitted, System.Windows.Forms.MessageBoxButtons.OK, "", this);
                state.HasErrors = true;
            }
        }

        private void checkBoxMinimumAgeExceeding_CheckedChanged(object sender, System.EventArgs e)
        {
            this.UpdateAgeControls();
        }

        private void checkBoxMaximumAgeExceeding_CheckedChanged(object sender, System.EventArgs e)
        {
            this.UpdateAgeControls();
        }

        /// <summary>
        /// Returns the panel to a blank state. Unticking the age checkboxes fires CheckedChanged,
        /// which disables both age inputs, and the effective date resets to today.
        /// </summary>
        private void ClearDetails(object sender, System.EventArgs e)
        {
            this.textEditNormal.Clear();
            // Index -1 clears the selection, so a later FillDetails keeps the previous sign and
            // stores Gender.Both for the cleared gender combo.
            this.comboBoxEditNormalSign.SelectedIndex = -1;
            this.textEditCritical.Clear();
            this.comboBoxEditCriticalSign.SelectedIndex = -1;
            this.comboBoxEditGender.SelectedIndex = -1;
            this.unitOfMeasureSelector.CancelEdit();
            this.ageNumericUpDownMax.ResetValues();
            this.ageNumericUpDownMin.ResetValues();
            this.checkBoxMinimumAgeExceeding.Checked = false;
            this.checkBoxMaximumAgeExceeding.Checked = false;
            this.dateTimePickerEffectiveDate.Value = System.DateTime.Today;
            this.buttonComments.ClearComments();
        }
    }
}
