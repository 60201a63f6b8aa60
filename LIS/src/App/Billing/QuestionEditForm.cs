/*
 * Edits question records on top of an entity-edit base form. ConfigureEditor registers callbacks
 * with the base editor. SetControls copies a QuestionDetailsDTO into the controls, GetControls
 * copies the controls back into the DTO, Validate flags missing required fields, and Clean resets
 * the controls. The level radio group decides whether the test type picker is shown. Answer type
 * index 2 enables the tag-based answer list, and the multiple checkbox forces that index. The
 * quantity button opens a test selection dialog, runs service calls on background threads and
 * shows how many tests were saved.
 */
using DevExpress.Data;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.ViewModels.AEO;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.AOEs;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Questions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(ResourceEntry68))]
    internal class QuestionEditForm : EntityEditForm
    {
        private System.ComponentModel.IContainer components;
        private TagEditorControl memAnswerList;
        private DevExpress.XtraEditors.CheckEdit chbRequired;
        private DevExpress.XtraEditors.GroupControl containerAnswer;
        private DevExpress.XtraEditors.ComboBoxEdit cbAnswerType;
        private DevExpress.XtraEditors.LabelControl labelAnswerType;
        private DevExpress.XtraEditors.CheckEdit chbMultiple;
        private DevExpress.XtraEditors.MemoEdit memText;
        private LabeledStatusBox labelText;
        private DevExpress.XtraEditors.MemoEdit memComments;
        private DevExpress.XtraEditors.LabelControl labelComments;
        private LIS.Express.Controls.Button.ExpressQuantityButton quantityButton;
        private AdvancedTextEdit edtName;
        private AdvancedTextEdit edtCode;
        private LabeledStatusBox labelName;
        private LabeledStatusBox labelCode;
        private LabeledStatusBox labelTestType;
        private DevExpress.XtraEditors.ComboBoxEdit ceTestType;
        private DevExpress.XtraEditors.RadioGroup riegLevel;
        private LabeledStatusBox labelLevel;

        /// <summary>
        /// InitializeComponent must run first because InitializeForm reads and subscribes to the
        /// controls it creates.
        /// </summary>
        public QuestionEditForm()
        {
            InitializeComponent();
            InitializeForm();
        }

        #region Properties

        /// <summary>
        /// Returns TestType.All when nothing is selected (EditValue is null or not an EnumItem).
        /// Validate relies on this to detect a missing test type, which is why All is never offered
        /// in the list.
        /// </summary>
        private TestType TestType
        {
            get
            {
                var item = ceTestType.EditValue as EnumItem;
                if (item != null)
                {
                    return (TestType)item.Value;
                }
                return TestType.All;
            }
            set
            {
                ceTestType.SelectedItem = new EnumItem(EnumHelper.ValueToString(value, true), value);
            }
        }

        /// <summary>
        /// The radio items hold the ints 0 and 1, so the getter unboxes an int straight to
        /// QuestionLevel. InitializeForm replaces the designer's initial true with 0 before any
        /// read.
        /// </summary>
        private QuestionLevel Level
        {
            get
            {
                return (QuestionLevel)riegLevel.EditValue;
            }
            set
            {
                riegLevel.EditValue = (int)value;
            }
        }

        #endregion

        #region QuestionForm

        /// <summary>
        /// LoadAnswerTypes fills the combo before index 0 is selected. The level handler is
        /// attached after the level is set to 0, so that first value does not run OnLevelChanged.
        /// The test type controls start hidden, the same state Clean restores.
        /// </summary>
        private void InitializeForm()
        {
            CreateControls();
            LoadTestTypes();
            LoadAnswerTypes();

            cbAnswerType.SelectedIndex = 0;
            riegLevel.EditValue = 0;

            this.Activated += OnFormActivated;
            this.Deactivate += OnFormDeactivate;
            riegLevel.EditValueChanged += OnLevelChanged;

            ceTestType.Visible = false;
            labelTestType.Visible = false;
        }

        private void CreateControls()
        {
            LoadEntities<QuestionDTO, QuestionDetailsDTO, QuestionGridDTO>(ConfigureEditor, null, false, true);
        }

        private void LoadTestTypes()
        {
            // All must stay excluded because the TestType getter uses it to mean "no selection".
            var excludedTypes = new[] { TestType.Panel, TestType.Profile, TestType.All, TestType.Undefined };

            var items = Enum.GetValues(typeof(TestType))
                .Cast<TestType>()
                .Where(x => !excludedTypes.Contains(x))
                .Select(x => new EnumItem(EnumHelper.ValueToString(x, true), x))
                .ToList();

            ceTestType.Properties.CharacterCasing = CharacterCasing.Upper;
            ceTestType.Properties.Items.AddRange(items);
        }

        private void LoadAnswerTypes()
        {
            // The combo's SelectedIndex is cast directly to and from AnswerType in GetControls and
            // SetControls. The order of this list must therefore match the enum's numeric values.
            var answerTypes = Enum.GetValues(typeof(AnswerType)).Cast<AnswerType>();

            cbAnswerType.Properties.Items.AddRange(answerTypes
                .Select(x => new EnumItem(EnumHelper.ValueToString(x, true), x))
                .ToList());
            cbAnswerType.SelectedIndex = 0;
            // Hiding the text editor makes the combo selection-only, so the index always comes
            // from the list.
            cbAnswerType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        }

        private void ConfigureEditor(EntityEditor2<QuestionDTO, QuestionDetailsDTO, QuestionGridDTO> editor)
        {
            // Code and Name are bound through BindControl as well as copied explicitly in
            // SetControls and GetControls. Code, level and test type are passed as search
            // controls, and the quantity button is passed through AddNewControls.
            editor
                .AddSaved(SetControls)
                .AddValueChanged(GetControls)
                .AddValidating(Clean, true)
                .AddLoaded(Validate)
                .AddSearchControls(new Control[] { edtCode, riegLevel, ceTestType })
                .AddNewControls(new Control[] { quantityButton })
                .BindControl<string, AdvancedTextEdit>(x => x.Code, edtCode, edit => edit.Text, null)
                .BindControl<string, AdvancedTextEdit>(x => x.Name, edtName, edit => edit.Text, null)
                .AddGridLoaded(CreateGridMappings);
        }

        /// <summary>
        /// Answer type is set before Multiple on purpose. Setting the index runs
        /// OnAnswerTypeChanged, which may clear the checkbox, and the later Multiple assignment
        /// then restores the stored value.
        /// </summary>
        private void SetControls(QuestionDetailsDTO item)
        {
            edtCode.Text = item.Code;
            edtName.Text = item.Name;
            memText.Text = item.Text;
            chbRequired.Checked = item.Required;
            memComments.Text = item.Comments;
            cbAnswerType.SelectedIndex = (int)item.AnswerType;
            chbMultiple.Checked = item.Multiple;

            // When AnswerList is null or empty, the editor is reset so no tags from the previous
            // record remain.
            if (!string.IsNullOrEmpty(item.AnswerList))
            {
                // Empty segments are dropped, so "A;B;;C" becomes the three tags A, B and C.
                memAnswerList.ItemTexts = item.AnswerList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                memAnswerList.ResetEditor();
            }

            // A null TestType leaves EditValue null, which the TestType getter reads back as All.
            ceTestType.EditValue = item.TestType.HasValue ? new EnumItem(
                EnumHelper.ValueToString(item.TestType.Value, true),
                item.TestType
            ) : null;
            
            riegLevel.EditValue = (int)item.Level;
        }

        /// <summary>
        /// Copies every control back into the DTO, reading the answer type and level as the raw
        /// combo index and radio value.
        /// </summary>
        private void GetControls(QuestionDetailsDTO item, bool isCopy)
        {
            item.Code = edtCode.Text;
            item.Name = edtName.Text;
            item.Text = memText.Text;
            item.Required = chbRequired.Checked;
            item.AnswerType = (AnswerType)cbAnswerType.SelectedIndex;
            item.Multiple = chbMultiple.Checked;

            // AnswerList is written only for the list answer type (index 2). For other types the
            // DTO keeps whatever AnswerList it already had.
            if (cbAnswerType.SelectedIndex == 2)
            {
                // SetControls splits the stored list on ';', so this separator has to match it for
                // a saved list to load back as the same tags.
                item.AnswerList = string.Join(ResourceStrings.GetString2(6235), memAnswerList.ItemTexts);
            }
            
            item.Comments = memComments.Text;
            // The `as TestType?` conversion yields null when no EnumItem is selected, so the
            // hidden or cleared picker saves no test type.
            item.TestType = (ceTestType.EditValue as EnumItem)?.Value as TestType?;
            item.Level = (QuestionLevel)riegLevel.EditValue;
        }

        /// <summary>
        /// The checks do not stop at the first failure, so every missing field is marked in one
        /// pass. The answer list is required only for index 2, and the test type only at the Test
        /// level.
        /// </summary>
        private void Validate(ValidationState state)
        {
            if (string.IsNullOrEmpty(edtCode.Text))
            {
                SetFieldError(edtCode, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (string.IsNullOrEmpty(edtName.Text))
            {
                SetFieldError(edtName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (string.IsNullOrEmpty(memText.Text))
            {
                SetFieldError(memText, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (cbAnswerType.SelectedIndex == 2)
            {
                if (!memAnswerList.ItemTexts.Any())
                {
                    SetFieldError(memAnswerList, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                }
            }

            if (Level == QuestionLevel.Test)
            {
                if (TestType == TestType.All)
                {
                    // A null message is passed here, unlike the other required fields.
                    SetFieldError(ceTestType, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                }
            }
        }

        /// <summary>
        /// Setting SelectedIndex to -1 clears the test type, so the TestType getter returns All.
        /// The picker is also hidden directly, so it does not depend on OnLevelChanged firing.
        /// </summary>
        private void Clean(object sender, EventArgs e)
        {
            edtCode.Clear();
            edtName.Clear();
            memText.Text = string.Empty;
            memComments.Text = string.Empty;
            chbRequired.Checked = false;
            cbAnswerType.SelectedIndex = 0;
            memAnswerList.ResetEditor();
            ceTestType.SelectedIndex = -1;
            quantityButton.SelectedAmount = 0;

            riegLevel.EditValue = 0;
            ceTestType.Visible = false;
            labelTestType.Visible = false;
        }

        /// <summary>
        /// Checking Multiple forces the list answer type. Unchecking it leaves the answer type
        /// unchanged.
        /// </summary>
        private void OnMultipleChanged(object sender, EventArgs e)
        {
            if (chbMultiple.Checked)
            {
                cbAnswerType.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// For example, moving from index 2 with Multiple checked to index 0 disables the answer
        /// list and unchecks Multiple. Multiple can therefore only stay checked alongside index 2.
        /// </summary>
        private void OnAnswerTypeChanged(object sender, EventArgs e)
        {
            memAnswerList.Enabled = cbAnswerType.SelectedIndex == 2;
            chbMultiple.Checked = chbMultiple.Checked && cbAnswerType.SelectedIndex == 2;
        }

        /// <summary>
        /// Does nothing unless RowLimit has a value and the level is Order. The splash is closed
        /// and the UI manager hidden before the dialog is shown. The UI manager is shown again
        /// afterwards whether or not the dialog returned OK.
        /// </summary>
        private async void OnSelectTestsClicked(object sender, EventArgs e)
        {
            if (!RowLimit.HasValue || Level != QuestionLevel.Order)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QuestionService>())
            using (var form = new RelationSearchForm())
            {
                // ToList runs inside Task.Run, so the whole query is enumerated off the UI thread
                // before the dialog gets the IDs.
                var testIds = await Task.Run(() => service.GetTests(RowLimit.Value).ToList());

                var diagram = form.ShowSearchDialog<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(testIds, ResourceStrings.GetString2(18281), BindTestGrid, false);

                SplashHelper.CloseSplash(true);
                ShowUIManager(false);

                if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);

                    // The selection is materialized once, so the update and the count on the
                    // button come from the same list. For example, three selected tests are saved
                    // and the button then shows 3.
                    var selectedIds = diagram.GetSelectedIds().ToList();

                    await Task.Run(() => service.UpdateTests(RowLimit.Value, selectedIds));

                    quantityButton.SelectedAmount = selectedIds.Count;

                    SplashHelper.CloseSplash(true);
                }

                ShowUIManager(true);
            }
        }

        /// <summary>
        /// Ties the quantity button's UI manager to form activation: shown while the form is
        /// active, hidden when it loses focus.
        /// </summary>
        private void OnFormActivated(object sender, EventArgs e)
        {
            ShowUIManager(true);
        }

        private void OnFormDeactivate(object sender, EventArgs e)
        {
            ShowUIManager(false);
        }

        private void ShowUIManager(bool visible)
        {
            quantityButton.ShowUIManager(visible);
        }

        /// <summary>
        /// EditValue is unboxed to int before the cast to QuestionLevel. Switching to Order clears
        /// the test type, so GetControls saves none.
        /// </summary>
        private void OnLevelChanged(object sender, EventArgs e)
        {
            var level = (QuestionLevel)(int)riegLevel.EditValue;

            ceTestType.Visible = labelTestType.Visible = level == QuestionLevel.Test;

            if (level == QuestionLevel.Order)
            {
                ceTestType.EditValue = null;
            }
        }

        #endregion

        #region Custom

        /// <summary>
        /// The grid allows multiple selection and shows code, name, required flag, test codes,
        /// answer-from-list and status columns.
        /// </summary>
        private static void CreateGridMappings(EntityGridController<QuestionDTO, QuestionGridDTO> grid)
        {
            grid
                .WithMultiSelect(true)
                .AddColumn<string>(x => x.Code, null, null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.Name, null, null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.RequiredText, column => column.WithCaption(ResourceStrings.GetString2(303958)), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.TestCodes, column => column.WithCaption(ResourceStrings.GetString2(18281)), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.AnswerSelectedFromList, column => column.WithCaption(ResourceStrings.GetString2(404951)), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(x => x.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Passed to ShowSearchDialog in OnSelectTestsClicked. It configures the dialog's test
        /// query with CreateTestColumns, then CreateSortedTestColumns, both in descending order.
        /// </summary>
        private static void BindTestGrid(IDtoQuery<TestWithoutRelationsDTO, TestSummary> query)
        {
            query
                .OrderBy(CreateTestColumns, ColumnSortOrder.Descending)
                .ThenOrderBy(CreateSortedTestColumns, ColumnSortOrder.Descending);
        }

        private static void CreateTestColumns(GridColumnConfigurator<TestSummary> columns)
        {
            columns
                .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Adds the same three columns as CreateTestColumns.
        /// </summary>
        private static void CreateSortedTestColumns(GridColumnConfigurator<TestSummary> columns)
        {
            columns
                .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        #endregion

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
        /// Besides layout, this wires OnAnswerTypeChanged, OnMultipleChanged and
        /// OnSelectTestsClicked, and gives riegLevel the int items 0 and 1 that Level and
        /// OnLevelChanged cast. The quantity button starts disabled with both amounts set to 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuestionEditForm));
            this.memAnswerList = new TagEditorControl();
            this.chbRequired = new DevExpress.XtraEditors.CheckEdit();
            this.containerAnswer = new DevExpress.XtraEditors.GroupControl();
            this.cbAnswerType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelAnswerType = new DevExpress.XtraEditors.LabelControl();
            this.chbMultiple = new DevExpress.XtraEditors.CheckEdit();
            this.memText = new DevExpress.XtraEditors.MemoEdit();
            this.labelText = new LabeledStatusBox();
            this.memComments = new DevExpress.XtraEditors.MemoEdit();
            this.labelComments = new DevExpress.XtraEditors.LabelControl();
            this.quantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.edtName = new AdvancedTextEdit();
            this.edtCode = new AdvancedTextEdit();
            this.labelName = new LabeledStatusBox();
            this.labelCode = new LabeledStatusBox();
            this.labelTestType = new LabeledStatusBox();
            this.ceTestType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.riegLevel = new DevExpress.XtraEditors.RadioGroup();
            this.labelLevel = new LabeledStatusBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.chbRequired.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.containerAnswer)).BeginInit();
            this.containerAnswer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAnswerType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbMultiple.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceTestType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riegLevel.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.labelLevel);
            this.topPanel.Controls.Add(this.riegLevel);
            this.topPanel.Controls.Add(this.labelTestType);
            this.topPanel.Controls.Add(this.ceTestType);
            this.topPanel.Controls.Add(this.memAnswerList);
            this.topPanel.Controls.Add(this.chbRequired);
            this.topPanel.Controls.Add(this.containerAnswer);
            this.topPanel.Controls.Add(this.memText);
            this.topPanel.Controls.Add(this.labelText);
            this.topPanel.Controls.Add(this.memComments);
            this.topPanel.Controls.Add(this.labelComments);
            this.topPanel.Controls.Add(this.quantityButton);
            this.topPanel.Controls.Add(this.edtName);
            this.topPanel.Controls.Add(this.edtCode);
            this.topPanel.Controls.Add(this.labelName);
            this.topPanel.Controls.Add(this.labelCode);
            this.topPanel.Size = new System.Drawing.Size(1052, 290);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.labelCode, 0);
            this.topPanel.Controls.SetChildIndex(this.labelName, 0);
            this.topPanel.Controls.SetChildIndex(this.edtCode, 0);
            this.topPanel.Controls.SetChildIndex(this.edtName, 0);
            this.topPanel.Controls.SetChildIndex(this.quantityButton, 0);
            this.topPanel.Controls.SetChildIndex(this.labelComments, 0);
            this.topPanel.Controls.SetChildIndex(this.memComments, 0);
            this.topPanel.Controls.SetChildIndex(this.labelText, 0);
            this.topPanel.Controls.SetChildIndex(this.memText, 0);
            this.topPanel.Controls.SetChildIndex(this.containerAnswer, 0);
            this.topPanel.Controls.SetChildIndex(this.chbRequired, 0);
            this.topPanel.Controls.SetChildIndex(this.memAnswerList, 0);
            this.topPanel.Controls.SetChildIndex(this.ceTestType, 0);
            this.topPanel.Controls.SetChildIndex(this.labelTestType, 0);
            this.topPanel.Controls.SetChildIndex(this.riegLevel, 0);
            this.topPanel.Controls.SetChildIndex(this.labelLevel, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 294);
            this.gridPanel.Size = new System.Drawing.Size(1052, 363);
            // 
            // rightPanel
            // 
            this.rightPanel.Size = new System.Drawing.Size(79, 290);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 137);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            // 
            // grid
            // 
            this.grid.AutoSizeColumns = true;
            this.grid.Size = new System.Drawing.Size(1052, 359);
            this.grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // memAnswerList
            // 
            this.memAnswerList.CaptionText = ResourceStrings.GetString2(303865);
            this.memAnswerList.Caption = ResourceStrings.GetString2(303865);
            this.memAnswerList.IgnoredOnSearch = false;
            this.memAnswerList.Location = new System.Drawing.Point(574, 89);
            this.memAnswerList.Name = ResourceStrings.GetString2(303888);
            this.memAnswerList.Size = new System.Drawing.Size(242, 170);
            this.memAnswerList.TabIndex = 42;
            // 
            // chbRequired
            // 
            this.chbRequired.Location = new System.Drawing.Point(367, 16);
            this.chbRequired.Name = ResourceStrings.GetString2(303923);
            this.chbRequired.Properties.Appearance.FontSizeDelta = 1;
            this.chbRequired.Properties.Appearance.Options.UseFont = true;
            this.chbRequired.Properties.Caption = ResourceStrings.GetString2(303958);
            this.chbRequired.Size = new System.Drawing.Size(77, 19);
            this.chbRequired.TabIndex = 37;
            // 
            // containerAnswer
            // 
            this.containerAnswer.AppearanceCaption.FontSizeDelta = 1;
            this.containerAnswer.AppearanceCaption.Options.UseFont = true;
            this.containerAnswer.Controls.Add(this.cbAnswerType);
            this.containerAnswer.Controls.Add(this.labelAnswerType);
            this.containerAnswer.Controls.Add(this.chbMultiple);
            this.containerAnswer.Location = new System.Drawing.Point(368, 62);
            this.containerAnswer.Name = ResourceStrings.GetString2(186628);
            this.containerAnswer.Size = new System.Drawing.Size(180, 88);
            this.containerAnswer.TabIndex = 40;
            this.containerAnswer.Text = ResourceStrings.GetString2(303975);
            // 
            // cbAnswerType
            // 
            this.cbAnswerType.Location = new System.Drawing.Point(61, 28);
            this.cbAnswerType.Name = ResourceStrings.GetString2(303998);
            this.cbAnswerType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbAnswerType.Size = new System.Drawing.Size(101, 20);
            this.cbAnswerType.TabIndex = 0;
            this.cbAnswerType.SelectedIndexChanged += new System.EventHandler(this.OnAnswerTypeChanged);
            // 
            // labelAnswerType
            // 
            this.labelAnswerType.Appearance.FontSizeDelta = 1;
            this.labelAnswerType.Appearance.Options.UseFont = true;
            this.labelAnswerType.Location = new System.Drawing.Point(15, 31);
            this.labelAnswerType.Name = ResourceStrings.GetString2(160096);
            this.labelAnswerType.Size = new System.Drawing.Size(26, 15);
            this.labelAnswerType.TabIndex = 35;
            this.labelAnswerType.Text = ResourceStrings.GetString2(173193);
            // 
            // chbMultiple
            // 
            this.chbMultiple.Location = new System.Drawing.Point(61, 57);
            this.chbMultiple.Name = ResourceStrings.GetString2(304043);
            this.chbMultiple.Properties.Appearance.FontSizeDelta = 1;
            this.chbMultiple.Properties.Appearance.Options.UseFont = true;
            this.chbMultiple.Properties.Caption = ResourceStrings.GetString2(304078);
            this.chbMultiple.Size = new System.Drawing.Size(101, 19);
            this.chbMultiple.TabIndex = 1;
            this.chbMultiple.CheckedChanged += new System.EventHandler(this.OnMultipleChanged);
            // 
            // memText
            // 
            this.memText.Location = new System.Drawing.Point(131, 71);
            this.memText.Name = ResourceStrings.GetString2(304095);
            this.memText.Size = new System.Drawing.Size(211, 79);
            this.memText.TabIndex = 39;
            // 
            // labelText
            // 
            this.labelText.Appearance.FontSizeDelta = 1;
            this.labelText.Appearance.Options.UseFont = true;
            this.labelText.LabelText = ResourceStrings.GetString2(304128);
            this.labelText.Location = new System.Drawing.Point(19, 76);
            this.labelText.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelText.Name = ResourceStrings.GetString2(180448);
            this.labelText.BadgeVisible = true;
            this.labelText.ShowLabelToolTips = true;
            this.labelText.Size = new System.Drawing.Size(100, 26);
            this.labelText.TabIndex = 47;
            this.labelText.TabStop = false;
            this.labelText.LabelToolTip = "";
            this.labelText.LabelUseMnemonic = false;
            // 
            // memComments
            // 
            this.memComments.Location = new System.Drawing.Point(131, 158);
            this.memComments.Name = ResourceStrings.GetString2(304155);
            this.memComments.Size = new System.Drawing.Size(417, 101);
            this.memComments.TabIndex = 41;
            // 
            // labelComments
            // 
            this.labelComments.Appearance.FontSizeDelta = 1;
            this.labelComments.Appearance.Options.UseFont = true;
            this.labelComments.Location = new System.Drawing.Point(19, 159);
            this.labelComments.Name = ResourceStrings.GetString2(161377);
            this.labelComments.Size = new System.Drawing.Size(60, 15);
            this.labelComments.TabIndex = 46;
            this.labelComments.Text = ResourceStrings.GetString2(17804);
            // 
            // quantityButton
            // 
            this.quantityButton.ButtonText = ResourceStrings.GetString2(18281);
            this.quantityButton.Enabled = false;
            this.quantityButton.Location = new System.Drawing.Point(837, 12);
            this.quantityButton.Name = ResourceStrings.GetString2(245080);
            this.quantityButton.SelectedAmount = 0;
            this.quantityButton.Size = new System.Drawing.Size(118, 28);
            this.quantityButton.TabIndex = 43;
            this.quantityButton.TotalAmount = 0;
            this.quantityButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.OnSelectTestsClicked);
            // 
            // edtName
            // 
            this.edtName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.edtName.Location = new System.Drawing.Point(131, 44);
            this.edtName.Name = ResourceStrings.GetString2(163924);
            this.edtName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtName.SaveLiteral = true;
            this.edtName.Size = new System.Drawing.Size(211, 20);
            this.edtName.TabIndex = 38;
            // 
            // edtCode
            // 
            this.edtCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.edtCode.Location = new System.Drawing.Point(131, 17);
            this.edtCode.Name = ResourceStrings.GetString2(183360);
            this.edtCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtCode.SaveLiteral = true;
            this.edtCode.Size = new System.Drawing.Size(211, 20);
            this.edtCode.TabIndex = 36;
            // 
            // labelName
            // 
            this.labelName.Appearance.FontSizeDelta = 1;
            this.labelName.Appearance.Options.UseFont = true;
            this.labelName.LabelText = ResourceStrings.GetString2(160931);
            this.labelName.Location = new System.Drawing.Point(19, 47);
            this.labelName.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelName.Name = ResourceStrings.GetString2(158894);
            this.labelName.BadgeVisible = true;
            this.labelName.ShowLabelToolTips = true;
            this.labelName.Size = new System.Drawing.Size(52, 26);
            this.labelName.TabIndex = 45;
            this.labelName.TabStop = false;
            this.labelName.LabelToolTip = "";
            this.labelName.LabelUseMnemonic = false;
            // 
            // labelCode
            // 
            this.labelCode.Appearance.FontSizeDelta = 1;
            this.labelCode.Appearance.Options.UseFont = true;
            this.labelCode.LabelText = ResourceStrings.GetString2(160893);
            this.labelCode.Location = new System.Drawing.Point(19, 20);
            this.labelCode.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelCode.Name = ResourceStrings.GetString2(158997);
            this.labelCode.BadgeVisible = true;
            this.labelCode.ShowLabelToolTips = true;
            this.labelCode.Size = new System.Drawing.Size(52, 26);
            this.labelCode.TabIndex = 44;
            this.labelCode.TabStop = false;
            this.labelCode.LabelToolTip = "";
            this.labelCode.LabelUseMnemonic = false;
            // 
            // labelTestType
            // 
            this.labelTestType.AutoSize = true;
            this.labelTestType.LabelText = ResourceStrings.GetString2(172760);
            this.labelTestType.Location = new System.Drawing.Point(574, 42);
            this.labelTestType.Margin = new System.Windows.Forms.Padding(4);
            this.labelTestType.Name = ResourceStrings.GetString2(304180);
            this.labelTestType.BadgeVisible = false;
            this.labelTestType.ShowLabelToolTips = true;
            this.labelTestType.Size = new System.Drawing.Size(67, 20);
            this.labelTestType.TabIndex = 108;
            this.labelTestType.TabStop = false;
            this.labelTestType.Tag = ResourceStrings.GetString2(105522);
            this.labelTestType.LabelToolTip = "";
            this.labelTestType.LabelUseMnemonic = false;
            // 
            // ceTestType
            // 
            this.ceTestType.Location = new System.Drawing.Point(661, 44);
            this.ceTestType.Name = ResourceStrings.GetString2(304207);
            this.ceTestType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceTestType.Size = new System.Drawing.Size(155, 20);
            this.ceTestType.TabIndex = 107;
            // 
            // riegLevel
            // 
            this.riegLevel.EditValue = true;
            this.riegLevel.Location = new System.Drawing.Point(657, 15);
            this.riegLevel.Name = ResourceStrings.GetString2(304240);
            this.riegLevel.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(134603), 8.25F, System.Drawing.FontStyle.Bold);
            this.riegLevel.Properties.Appearance.Options.UseFont = true;
            this.riegLevel.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.riegLevel.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, ResourceStrings.GetString2(128173)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, ResourceStrings.GetString2(172760))});
            this.riegLevel.Size = new System.Drawing.Size(162, 20);
            this.riegLevel.TabIndex = 109;
            // 
            // labelLevel
            // 
            this.labelLevel.AutoSize = true;
            this.labelLevel.LabelText = ResourceStrings.GetString2(265304);
            this.labelLevel.Location = new System.Drawing.Point(574, 18);
            this.labelLevel.Margin = new System.Windows.Forms.Padding(4);
            this.labelLevel.Name = ResourceStrings.GetString2(201848);
            this.labelLevel.BadgeVisible = true;
            this.labelLevel.ShowLabelToolTips = true;
            this.labelLevel.Size = new System.Drawing.Size(62, 20);
            this.labelLevel.TabIndex = 110;
            this.labelLevel.TabStop = false;
            this.labelLevel.Tag = ResourceStrings.GetString2(105522);
            this.labelLevel.LabelToolTip = "";
            this.labelLevel.LabelUseMnemonic = false;
            // 
            // QuestionEditForm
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
            this.ClientSize = new System.Drawing.Size(1052, 657);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(304271))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(1086, 3000);
            this.MinimumSize = new System.Drawing.Size(1086, 719);
            this.Name = ResourceStrings.GetString2(304330);
            this.Text = ResourceStrings.GetString2(304330);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.chbRequired.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.containerAnswer)).EndInit();
            this.containerAnswer.ResumeLayout(false);
            this.containerAnswer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAnswerType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbMultiple.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceTestType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riegLevel.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
