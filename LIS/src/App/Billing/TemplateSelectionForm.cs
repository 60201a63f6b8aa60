/*
 * Lets the user pick a pathology print template from a category-filtered list, attach an argument
 * to it, and hand the choice back through GetSelectedTemplate. The constructor builds a
 * category-to-templates dictionary from the default template set, binds every dictionary template
 * to the list, and sets up a placeholder-variable list and a test lookup. Picking a template shows
 * one of four overlapping side panels according to its FieldName. The OK handler reads the
 * matching panel to set the template's Argument and closes the dialog. GetSelectedTemplate
 * therefore only gives a result after OK has been pressed with a template selected.
 */
namespace App.Billing
{
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Reports;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.Pathology;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    internal partial class TemplateSelectionForm : ScannerForm
    {
        /// <summary>
        /// Maps each category to a lazy Where query over one shared default template set, so each
        /// read re-filters that set; handlers call ToList before binding.
        /// </summary>
        private readonly Dictionary<PathologyTemplateCategory, IEnumerable<PathologyTemplate>> templates;
        /// <summary>
        /// Assigned only in OkButton_Click and read by GetSelectedTemplate; it stays null until OK
        /// is pressed with a list item selected.
        /// </summary>
        private PathologyTemplate selectedTemplate;

        public TemplateSelectionForm()
        {
            InitializeComponent();
            // The dictionary must exist before PopulateTemplateDictionary adds to it.
            this.templates = new Dictionary<PathologyTemplateCategory, IEnumerable<PathologyTemplate>>();
            this.PopulateTemplateDictionary();
            // Same query as the "All" branch of the category handler: every dictionary template,
            // sorted by Caption.
            var comboSource = this.templates.SelectMany(x => x.Value).OrderBy(x => x.Caption).ToList();
            PopulateTemplateCategoryComboBox(comboSource);
            // Index 0 is "All", and the category handler is attached only after this assignment,
            // so it does not fire here; the list already holds all templates from the line above.
            this.templateCategoryComboBox.SelectedIndex = 0;
            this.templateCategoryComboBox.SelectedIndexChanged += this.templateCategoryComboBox_SelectedIndexChanged;
            this.templateListControl.SelectedIndexChanged += this.templateListControl_SelectedIndexChanged;
            InitializeTestContextTypeEdit();
            FillDiagnosticReportTypeArguments();
        }

        /// <summary>
        /// Binds the placeholder-variable list: each key is an enum member name in angle brackets,
        /// for example "&lt;Year&gt;". Each value is the current time formatted with that key used
        /// as a custom DateTime pattern. Code in this form reads only the Key.
        /// </summary>
        private void FillDiagnosticReportTypeArguments()
        {
            Dictionary<string, string> Args = new Dictionary<string, string>();
            // Keys are assigned through the indexer, so a repeated key would overwrite rather than
            // throw.
            Args[$@"<{DiagnosticReportTypeArgument.Current}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.Current}>");
            Args[$@"<{DiagnosticReportTypeArgument.Year}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.Year}>");
            Args[$@"<{DiagnosticReportTypeArgument.Month}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.Month}>");
            Args[$@"<{DiagnosticReportTypeArgument.Day}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.Day}>");
            Args[$@"<{DiagnosticReportTypeArgument.Hour}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.Hour}>");
            Args[$@"<{DiagnosticReportTypeArgument.Minute}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.Minute}>");
            Args[$@"<{DiagnosticReportTypeArgument.Second}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.Second}>");
            Args[$@"<{DiagnosticReportTypeArgument.PatientFirstName}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.PatientFirstName}>");
            Args[$@"<{DiagnosticReportTypeArgument.PatientSurName}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.PatientSurName}>");
            Args[$@"<{DiagnosticReportTypeArgument.PatientPinfl}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.PatientPinfl}>");
            Args[$@"<{DiagnosticReportTypeArgument.PatientDateBirth}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.PatientDateBirth}>");
            Args[$@"<{DiagnosticReportTypeArgument.PatientAddress}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.PatientAddress}>");
            Args[$@"<{DiagnosticReportTypeArgument.OrderDate}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.OrderDate}>");
            Args[$@"<{DiagnosticReportTypeArgument.OrderNumber}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.OrderNumber}>");
            Args[$@"<{DiagnosticReportTypeArgument.OrderStatus}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.OrderStatus}>");
            Args[$@"<{DiagnosticReportTypeArgument.HospitalDepartment}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.HospitalDepartment}>");
            Args[$@"<{DiagnosticReportTypeArgument.OrderTime}>"] = DateTime.Now.ToString($@"<{DiagnosticReportTypeArgument.OrderTime}>");
            this.ListBoxContainerMain.DisplayMember = @"Key";
            this.ListBoxContainerMain.ValueMember = @"Value";
            // A BindingSource over the dictionary makes each list item a boxed
            // KeyValuePair<string, string>, which the casts below and in GetShortDescription rely
            // on.
            this.ListBoxContainerMain.DataSource = new BindingSource(Args, null);
            this.ListBoxContainerMain.SelectedIndexChanged += this.SelectedIndexChanged;
            // The handler is attached first, but selecting an index that is already current raises
            // no change event, so the text box is also filled explicitly on the next line.
            this.ListBoxContainerMain.SelectedIndex = 0;
            this.ShortTextEdit.Text = ((KeyValuePair<string, string>)this.ListBoxContainerMain.SelectedItem).Key;
        }

        /// <summary>
        /// Mirrors the selected variable's key into the read-only text box; it assumes an item is
        /// selected, which holds once the list is filled.
        /// </summary>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            KeyValuePair<string, string> Arg = (KeyValuePair<string, string>)this.ListBoxContainerMain.SelectedItem;
            this.ShortTextEdit.Text = Arg.Key;
        }

        /// <summary>
        /// Shows exactly one of the four side panels, all placed at the same location, based on the
        /// FieldName of the first selected template. With no selection the panels keep their state.
        /// These FieldName strings must stay in step with the cases in OkButton_Click, which reads
        /// the panel shown here.
        /// </summary>
        private void templateListControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            var items = this.templateListControl.SelectedItems.Cast<PathologyTemplate>().ToArray();
            if (!items.Any())
            {
                return;
            }

            string fieldName = items.First().FieldName;
            switch (fieldName)
            {
                // Report, order, physician and COVID templates all use the variable-list panel,
                // whose selection becomes the Argument on OK.
                case @"DIAGNOSTIC_REPORT":
                case @"DIAGNOSTIC_REPORT_WITH_ANTIBIOTIC_GROUP":
                    {
                        this.panelControl4.Visible = this.panelControl3.Visible = this.panelControl5.Visible = false;
                        this.panelControlCommon.Visible = true;
                        break;
                    }
                // Shows the radio group that decides between "Analyte", "Patient" or an empty
                // argument.
                case @"AddToOpenDiagnisticReport":
                    {
                        this.panelControl4.Visible = this.panelControl3.Visible = this.panelControlCommon.Visible = false;
                        this.panelControl5.Visible = true;
                        break;
                    }
                case @"PhysicianInformation_SPECIAL":
                case @"OrderInformation_SPECIAL":
                    {
                        this.panelControl4.Visible = this.panelControl3.Visible = this.panelControl5.Visible = false;
                        this.panelControlCommon.Visible = true;
                        break;
                    }
                case @"COVID_19_PRINT_FORM":
                    {
                        this.panelControl4.Visible = this.panelControl3.Visible = this.panelControl5.Visible = false;
                        this.panelControlCommon.Visible = true;
                        break;
                    }
                // Shows the description/filter choice and the test lookup, whose codes become the
                // argument when filtering.
                case @"ServiceName":
                case @"ShowLegend":
                    {
                        this.panelControl4.Visible = this.panelControlCommon.Visible = this.panelControl5.Visible = false;
                        this.panelControl3.Visible = true;
                        break;
                    }
                // Any other FieldName gets panelControl4, which holds no controls, and OK leaves
                // its Argument untouched.
                default:
                    {
                        this.panelControl3.Visible = this.panelControlCommon.Visible = this.panelControl5.Visible = false;
                        this.panelControl4.Visible = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Despite the name, this binds the given templates to the template list, not to the
        /// category combo box, showing each by Caption.
        /// </summary>
        private void PopulateTemplateCategoryComboBox(IEnumerable<PathologyTemplate> templates)
        {
            this.templateListControl.DisplayMember = @"Caption";
            this.templateListControl.ValueMember = @"Value";
            this.templateListControl.DataSource = templates;
        }

        /// <summary>
        /// "All" rebinds every template sorted by Caption. Any other text is parsed as a
        /// PathologyTemplateCategory name and its entry is bound in source order, unsorted. Text
        /// that does not parse leaves the list unchanged. Every parseable combo item must have been
        /// added in PopulateTemplateDictionary, or the indexer lookup throws.
        /// </summary>
        private void templateCategoryComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedCategory = this.templateCategoryComboBox.SelectedItem.ToString();
            if (string.IsNullOrEmpty(selectedCategory))
            {
                return;
            }

            PathologyTemplateCategory selectedCategoryType = default(PathologyTemplateCategory);
            if (selectedCategory == "All")
            {
                var allTemplates = this.templates.SelectMany(x => x.Value).OrderBy(x => x.Caption).ToList();
                this.PopulateTemplateCategoryComboBox(allTemplates);
            }
            else if (EnumHelper.TryStringToValue<PathologyTemplateCategory>(selectedCategory, out selectedCategoryType))
            {
                var comboSource = this.templates[selectedCategoryType].Select(x => x).ToList();
                this.PopulateTemplateCategoryComboBox(comboSource);
            }
        }

        /// <summary>
        /// Builds the default templates once and adds one filtered query per category. A template
        /// whose Category is none of these five appears in no entry, not even under "All". Calling
        /// this twice would throw on the duplicate keys.
        /// </summary>
        private void PopulateTemplateDictionary()
        {
            var templateDtoChunks = PathologyTemplate.BuildDefaultTemplates();

            this.templates.Add(
                PathologyTemplateCategory.Common,
                templateDtoChunks.Where(x => x.Category == PathologyTemplateCategory.Common));
            this.templates.Add(
                PathologyTemplateCategory.Referencies,
                templateDtoChunks.Where(x => x.Category == PathologyTemplateCategory.Referencies));
            this.templates.Add(
                PathologyTemplateCategory.Results,
                templateDtoChunks.Where(x => x.Category == PathologyTemplateCategory.Results));
            this.templates.Add(
                PathologyTemplateCategory.Workstation,
                templateDtoChunks.Where(x => x.Category == PathologyTemplateCategory.Workstation));
            this.templates.Add(
                PathologyTemplateCategory.Analytics,
                templateDtoChunks.Where(x => x.Category == PathologyTemplateCategory.Analytics));
        }

        /// <summary>
        /// The export flag is read from the check box at call time, not when OK was pressed.
        /// </summary>
        public PathologyTemplate GetSelectedTemplate(out bool exportToExcel)
        {
            exportToExcel = this.exportToExcelCheckEdit.Checked;
            return this.selectedTemplate;
        }

        /// <summary>
        /// Initializes the testContextTypeEdit.
        /// </summary>
        private void InitializeTestContextTypeEdit()
        {
            // Projection from Test to the TestItem2 rows the lookup displays; ShortName becomes
            // Name.
            Func<IQueryable<Test>, IQueryable<TestItem2>> testsQuery = tests => tests.Select(t => new TestItem2
            {
                Id = t.Id,
                Code = t.Code,
                Name = t.ShortName,
                TestType = t.Type,
                Active = t.Active
            });

            // Configures the lookup fully before Initialize at the end, so data loading and
            // columns use these settings. The control starts disabled and is enabled only when the
            // "Фильтр" option is chosen.
            _ = this.testsContextUnitPwwTestContexts
                .WithCaption(@"Tests")
                .WithElementType(typeof(TestDetailsForm))
                .ConfigureLookup<Test, TestItem2>(lookup =>
                {
                    // Rows show Name and are keyed by Id, with extra Code, Name and StatusLabel
                    // columns, the last captioned "Description".
                    _ = lookup.LoadData(testsQuery, null, null, @"Tests")
                        .WithDisplayMember(ExpressionHelper.GetExpressionPath<TestItem2, string>(s => s.Name))
                        .WithValueMember(ExpressionHelper.GetExpressionPath<TestItem2, int>(s => s.Id))
                        .AddCustomColumn(s => s.Code, null, null, null, null)
                        .AddCustomColumn(s => s.Name, null, null, null, null)
                        .AddCustomColumn(s => s.StatusLabel, column => column.WithCaption(@"Description").FitToBestWidth(), null, null, null);
                })
                .ConfigureGrid<TestItem2>(grid =>
                {
                    _ = grid.AddEditableColumn(s => s.Name, null, null, null, null)
                        .AddColumnWithRepositoryItems(s => s.TestStatus, column =>
                        {
                            // Two editors share the status column: ConfigureStatusEditor handles
                            // tests that are not groups, while group tests get a read-only editor
                            // that blanks zero status values.
                            _ = column.AddRepositoryItem(CommentFlags.All, this.ConfigureStatusEditor)
                                .AddRepositoryItem(CommentFlags.Urgent, editor => editor
                                    .WithFilter(s => s.TestType == TestType.Group)
                                    .WithCustomDisplayText(this.TestStatus_CustomDisplayText)
                                    .WithReadOnly(true));
                        }, null, null, null);
                });
            this.testsContextUnitPwwTestContexts.Initialize();
        }

        /// <summary>
        /// Status editor of the tests that are not groups: shows the status by its enum text
        /// (as BillingOrderExporter's test-status editor does).
        /// </summary>
        private void ConfigureStatusEditor(ColumnEditorBuilder<TestItem2, TestStatus> editor)
        {
            editor
                .WithFilter(s => s.TestType != TestType.Group)
                .WithCustomDisplayText((sender, e) =>
                {
                    // Only boxed TestStatus values are relabelled; any other value keeps its
                    // default display text.
                    if (e.Value is TestStatus status)
                        e.DisplayText = EnumHelper.ValueToString(status, false);
                });
        }

        private void TestStatus_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // && binds tighter than ||, so the text is blanked when the value is a TestStatus
            // equal to its default, or an int equal to 0; every other value keeps its text.
            if (e.Value is TestStatus && (TestStatus)e.Value == default(TestStatus) || e.Value is int && (int)e.Value == 0)
            {
                e.DisplayText = string.Empty;
            }
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Для обязательной поддержки конструктора - не удаляйте этот метод.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            this.templateCategoryComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.testsContextUnitPwwTestContexts = new EntityLookupControl();
            this.descriptionRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new System.Windows.Forms.Panel();
            this.DiagnosticReportRdio = new DevExpress.XtraEditors.RadioGroup();
            this.panelControlCommon = new DevExpress.XtraEditors.PanelControl();
            this.SeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            this.ListBoxContainerMain = new DevExpress.XtraEditors.ListBoxControl();
            this.ShortTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.exportToExcelCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.templateListControl = new DevExpress.XtraEditors.ListBoxControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.templateCategoryComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DiagnosticReportRdio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlCommon)).BeginInit();
            this.panelControlCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListBoxContainerMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShortTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportToExcelCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateListControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(479, 4);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.FirstCaption);
            this.panelControl1.Controls.Add(this.templateCategoryComboBox);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(479, 52);
            this.panelControl1.TabIndex = 0;
            // 
            // FirstCaption
            // 
            this.FirstCaption.Location = new System.Drawing.Point(12, 8);
            this.FirstCaption.Name = "label2";
            this.FirstCaption.Size = new System.Drawing.Size(52, 13);
            this.FirstCaption.TabIndex = 2;
            this.FirstCaption.Text = "Категория печати";
            // 
            // templateCategoryComboBox
            // 
            this.templateCategoryComboBox.Location = new System.Drawing.Point(12, 25);
            this.templateCategoryComboBox.Name = "templateCategoryComboBox";
            this.templateCategoryComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.templateCategoryComboBox.Properties.Items.AddRange(new object[] {
            "All",
            "Common",
            "Referencies",
            "Results",
            "Workstation",
            "Analytics"});
            this.templateCategoryComboBox.Size = new System.Drawing.Size(198, 20);
            this.templateCategoryComboBox.TabIndex = 0;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.label3);
            this.panelControl2.Controls.Add(this.templateListControl);
            this.panelControl2.Controls.Add(this.panelControl3);
            this.panelControl2.Controls.Add(this.panelControl4);
            this.panelControl2.Controls.Add(this.panelControl5);
            this.panelControl2.Controls.Add(this.panelControlCommon);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 56);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(479, 310);
            this.panelControl2.TabIndex = 1;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.testsContextUnitPwwTestContexts);
            this.panelControl3.Controls.Add(this.descriptionRadioGroup);
            this.panelControl3.Location = new System.Drawing.Point(226, 26);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(237, 246);
            this.panelControl3.TabIndex = 3;
            this.panelControl3.Visible = false;
            // 
            // testsContextUnitPwwTestContexts
            // 
            this.testsContextUnitPwwTestContexts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.testsContextUnitPwwTestContexts.Caption = "TestContexts";
            this.testsContextUnitPwwTestContexts.DesignTimeElementType = null;
            this.testsContextUnitPwwTestContexts.Enabled = false;
            this.testsContextUnitPwwTestContexts.Location = new System.Drawing.Point(2, 80);
            this.testsContextUnitPwwTestContexts.Margin = new System.Windows.Forms.Padding(0);
            this.testsContextUnitPwwTestContexts.Name = "testsContextUnitPwwTestContexts";
            this.testsContextUnitPwwTestContexts.Padding = new System.Windows.Forms.Padding(1);
            this.testsContextUnitPwwTestContexts.Size = new System.Drawing.Size(233, 164);
            this.testsContextUnitPwwTestContexts.TabIndex = 25;
            this.testsContextUnitPwwTestContexts.UseSelectable = true;
            // 
            // descriptionRadioGroup
            // 
            this.descriptionRadioGroup.EditValue = ((short)(1));
            this.descriptionRadioGroup.Location = new System.Drawing.Point(62, 11);
            this.descriptionRadioGroup.Name = "descriptionRadioGroup";
            this.descriptionRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.descriptionRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)1, "Описание"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)2, "Фильтр")});
            this.descriptionRadioGroup.Size = new System.Drawing.Size(130, 66);
            this.descriptionRadioGroup.TabIndex = 0;
            this.descriptionRadioGroup.SelectedIndexChanged += new System.EventHandler(this.DescriptionRadioGroup_SelectedIndexChanged);
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Location = new System.Drawing.Point(226, 26);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(237, 246);
            this.panelControl4.TabIndex = 5;
            this.panelControl4.Visible = false;
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.DiagnosticReportRdio);
            this.panelControl5.Location = new System.Drawing.Point(226, 26);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(237, 246);
            this.panelControl5.TabIndex = 2;
            this.panelControl5.Visible = false;
            // 
            // DiagnosticReportRdio
            // 
            this.DiagnosticReportRdio.EditValue = ((short)(3));
            this.DiagnosticReportRdio.Location = new System.Drawing.Point(51, 47);
            this.DiagnosticReportRdio.Name = "DiagnosticReportRdio";
            this.DiagnosticReportRdio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.DiagnosticReportRdio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)1, "Аналит"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)2, "Пациент"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)3, "Направление")});
            this.DiagnosticReportRdio.Size = new System.Drawing.Size(158, 95);
            this.DiagnosticReportRdio.TabIndex = 0;
            // 
            // panelControlCommon
            // 
            this.panelControlCommon.Controls.Add(this.SeparatorLabel);
            this.panelControlCommon.Controls.Add(this.ListBoxContainerMain);
            this.panelControlCommon.Controls.Add(this.ShortTextEdit);
            this.panelControlCommon.Location = new System.Drawing.Point(226, 26);
            this.panelControlCommon.Name = "panelControlCommon";
            this.panelControlCommon.Size = new System.Drawing.Size(237, 246);
            this.panelControlCommon.TabIndex = 4;
            this.panelControlCommon.Visible = false;
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.Location = new System.Drawing.Point(23, 6);
            this.SeparatorLabel.Name = "label1";
            this.SeparatorLabel.Size = new System.Drawing.Size(60, 13);
            this.SeparatorLabel.TabIndex = 2;
            this.SeparatorLabel.Text = "Переменные";
            // 
            // ListBoxContainerMain
            // 
            this.ListBoxContainerMain.Location = new System.Drawing.Point(23, 57);
            this.ListBoxContainerMain.Name = "ListBoxContainerMain";
            this.ListBoxContainerMain.Size = new System.Drawing.Size(186, 172);
            this.ListBoxContainerMain.TabIndex = 1;
            // 
            // ShortTextEdit
            // 
            this.ShortTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.ShortTextEdit.Location = new System.Drawing.Point(23, 21);
            this.ShortTextEdit.Name = "ShortTextEdit";
            this.ShortTextEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.ShortTextEdit.Properties.ReadOnly = true;
            this.ShortTextEdit.Size = new System.Drawing.Size(186, 20);
            this.ShortTextEdit.TabIndex = 0;
            // 
            // exportToExcelCheckEdit
            // 
            this.exportToExcelCheckEdit.Location = new System.Drawing.Point(12, 14);
            this.exportToExcelCheckEdit.Name = "exportToExcelCheckEdit";
            this.exportToExcelCheckEdit.Properties.Caption = "Экспортировать в Excel";
            this.exportToExcelCheckEdit.Size = new System.Drawing.Size(98, 19);
            this.exportToExcelCheckEdit.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 278);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Шаблоны";
            this.label3.Visible = false;
            // 
            // templateListControl
            // 
            this.templateListControl.Location = new System.Drawing.Point(12, 26);
            this.templateListControl.Name = "templateListControl";
            this.templateListControl.Size = new System.Drawing.Size(198, 246);
            this.templateListControl.TabIndex = 0;
            // 
            // panelControl6
            // 
            this.panelControl6.Controls.Add(this.cancelButton);
            this.panelControl6.Controls.Add(this.okButton);
            this.panelControl6.Controls.Add(this.exportToExcelCheckEdit);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl6.Location = new System.Drawing.Point(0, 366);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(479, 45);
            this.panelControl6.TabIndex = 2;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(388, 12);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Отмена";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(307, 12);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "ОК";
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // satSelectTemplate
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
            this.ClientSize = new System.Drawing.Size(479, 411);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl6);
            this.Controls.Add(this.panelControl1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(513, 473);
            this.MinimumSize = new System.Drawing.Size(513, 473);
            this.Name = "satSelectTemplate";
            this.Text = "Выбор шаблона печати";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            this.Controls.SetChildIndex(this.panelControl6, 0);
            this.Controls.SetChildIndex(this.panelControl2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.templateCategoryComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.descriptionRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DiagnosticReportRdio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlCommon)).EndInit();
            this.panelControlCommon.ResumeLayout(false);
            this.panelControlCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListBoxContainerMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShortTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportToExcelCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateListControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Fields
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.ListBoxControl templateListControl;
        private DevExpress.XtraEditors.ComboBoxEdit templateCategoryComboBox;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl FirstCaption;
        private System.Windows.Forms.Panel panelControl5;
        private DevExpress.XtraEditors.RadioGroup DiagnosticReportRdio;
        private DevExpress.XtraEditors.PanelControl panelControlCommon;
        private DevExpress.XtraEditors.RadioGroup descriptionRadioGroup;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.ListBoxControl ListBoxContainerMain;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit ShortTextEdit;
        private DevExpress.XtraEditors.LabelControl SeparatorLabel;
        private EntityLookupControl testsContextUnitPwwTestContexts;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.CheckEdit exportToExcelCheckEdit;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        #endregion

        #region IDisposable Support

        /// <summary>
        /// When disposing, releases the components container if one was set, then always defers to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Wraps the selected variable key in brace characters, for example key "&lt;Year&gt;"
        /// gives "{&lt;Year&gt;{". With no selection it returns an empty string.
        /// </summary>
        private string GetShortDescription()
        {
            if (this.ListBoxContainerMain.SelectedIndex < 0)
            {
                return string.Empty;
            }
            var Arg = (KeyValuePair<string, string>)this.ListBoxContainerMain.SelectedItem;
            return "{" + Arg.Key + "{";
        }

        #endregion


        #region Handlers  
        /// <summary>
        /// With no template selected the dialog closes as Cancel and selectedTemplate keeps its
        /// previous value. Otherwise the first selected template becomes the result and its
        /// Argument is set from whichever side panel its FieldName maps to. The dialog then closes
        /// as OK.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            var items = this.templateListControl.SelectedItems.Cast<PathologyTemplate>().ToArray();
            if (!items.Any())
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            this.selectedTemplate = items.First();

            string fieldName = this.selectedTemplate.FieldName;

            switch (fieldName)
            {
                case @"OrderInformation_SPECIAL":
                    {
                        this.selectedTemplate.Argument = this.GetShortDescription();
                    }
                    break;
                case @"ServiceName":
                case @"ShowLegend":
                    {
                        string id = string.Empty;
                        // Index 1 is the "Фильтр" option. Every item in the lookup is joined as
                        // brace-wrapped codes, for example codes A1 and B2 give "{A1{,{B2{". The
                        // "Описание" option leaves the argument empty.
                        if (this.descriptionRadioGroup.SelectedIndex == 1)
                        {
                            IEnumerable<TestItem2> test2 = this.testsContextUnitPwwTestContexts.AllItems.Cast<TestItem2>();
                            id = string.Join(@",", test2.Select(x => "{" + x.Code + "{").ToArray());
                        }
                        this.selectedTemplate.Argument = id;
                        break;
                    }
                case @"DIAGNOSTIC_REPORT":
                case @"DIAGNOSTIC_REPORT_WITH_ANTIBIOTIC_GROUP":
                    {
                        this.selectedTemplate.Argument = this.GetShortDescription();
                        break;
                    }
                case @"AddToOpenDiagnisticReport":
                    {
                        // Index 0 gives "Analyte" and index 1 gives "Patient". The third option,
                        // "Направление", which is the design-time default, and no selection both
                        // give an empty string.
                        this.selectedTemplate.Argument = this.DiagnosticReportRdio.SelectedIndex == 0
                            ? @"Analyte"
                            : this.DiagnosticReportRdio.SelectedIndex == 1 ? @"Patient" : string.Empty;
                        break;
                    }
                case @"PhysicianInformation_SPECIAL":
                    {
                        this.selectedTemplate.Argument = this.GetShortDescription();
                        break;
                    }
                case @"COVID_19_PRINT_FORM":
                    {
                        this.selectedTemplate.Argument = this.GetShortDescription();
                        break;
                    }
                // Templates with other FieldNames keep whatever Argument they already had.
                default:
                    {
                        break;
                    }
            }



            // Setting DialogResult on a modal form closes it, so this line ends the dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void DescriptionRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the second radio option enables the test lookup whose items OkButton_Click
            // turns into the filter argument.
            this.testsContextUnitPwwTestContexts.Enabled = this.descriptionRadioGroup.SelectedIndex == 1;
        }
        #endregion
    }
}
