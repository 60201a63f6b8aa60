/*
 * Edits the specific cut-off rules of one laboratory test. A list grid and an editor panel sit on
 * an EntityEditForm. The constructor fixes the test id, fills the sign, result and flag combos and
 * the measuring-unit lookup, and registers callbacks through LoadEntities. The base form then
 * drives each entry: ClearControls resets the editor, ValidateControls checks the required combos,
 * ApplyControlValues copies controls into a details object, and PopulateControls copies a saved
 * row back. The fields isPopulating and savedReportAs are shared with the interface-result check
 * box handler. Internal comments bypass the details and are read and written straight through the
 * cut-off service for the row in RowLimit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Express.ViewModels.ClinicalRange;
using EnumExtensions = MIVITIX.Core.Shared.Utils.EnumUtils;

namespace App.Billing
{
    /// <summary>
    /// Gets the grid, toolbar, panels, error providers, RowLimit and SetFieldError from
    /// EntityEditForm. This class adds only the cut-off editor controls and the callbacks that move
    /// values between them and a ClinicalRangeSpecificCutOffDetails.
    /// </summary>
    internal class SpecificCutOffEditForm : EntityEditForm
    {
        /// <summary>
        /// Holds report-as text typed into an unsaved entry while the interface-result box is
        /// checked, so unchecking can restore it. ClearControls empties it.
        /// </summary>
        private string savedReportAs;
        /// <summary>
        /// Set once in the constructor. It scopes the grid source filter and the details predicate,
        /// and ApplyControlValues writes it into every details object.
        /// </summary>
        private readonly int testId;
        /// <summary>
        /// True only while PopulateControls or ClearControls runs. OnUseInterfaceResultChanged
        /// reads it to skip the check box writes those methods make.
        /// </summary>
        private bool isPopulating;
        /// <summary>
        /// The cut-off services created from it live only inside a using block in each handler.
        /// unitOfMeasureService lasts as long as the form.
        /// </summary>
        private readonly IProviderService serviceFactory;
        private readonly UnitOfMeasureService unitOfMeasureService;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PanelControl editorPanel;
        private LabelControl measuringUnitLabel;
        private LabelControl reportAsLabel;
        private LabelControl cutOffLabel;
        private ComboBoxEdit signComboBox;
        private ComboBoxEdit flagComboBox;
        private ComboBoxEdit resultComboBox;
        private SearchLookUpControl measuringUnitLookUp;
        private LabeledStatusBox comparerLabel;
        private LabeledStatusBox flagLabel;
        private LabeledStatusBox resultLabel;
        private System.Windows.Forms.CheckBox useInterfaceResultCheckBox;
        private System.Windows.Forms.TextBox reportAsTextBox;
        private System.Windows.Forms.TextBox cutOffTextBox;
        private CommentButton commentButton;
        /// <summary>
        /// The designer sets two decimal places, but the constructor overrides that setting.
        /// </summary>
        private NumericUpDown resultComparerNumeric;

        /// <summary>
        /// InitializeComponent must come first, because every later step reads or changes the
        /// controls it creates. Example: decimalPlaces -1 gives 0 places, and decimalPlaces 3 gives
        /// 3.
        /// </summary>
        public SpecificCutOffEditForm(int testId, int decimalPlaces, IEnumerable<Expression<Func<ClinicalRangeSpecificCutOffDetails, bool>>> inputValidations)
        {
            InitializeComponent();
            this.testId = testId;
            // The provider comes from the global service registry, so the form needs no service
            // passed in.
            serviceFactory = GlobalConfiguration.Current.Services.Get<IProviderService>();
            unitOfMeasureService = serviceFactory.Create<UnitOfMeasureService>();
            commentButton.WithTypeComment(LIS.Express.Controls.ButtonComments.TypeComment.Comment);

            // Hides the up/down buttons, so the value is typed only.
            resultComparerNumeric.Controls[0].Visible = false;
            // A negative decimal count is treated as 0.
            resultComparerNumeric.DecimalPlaces = decimalPlaces >= 0 ? decimalPlaces : 0;

            // The callbacks are registered before the combos and the unit lookup are filled.
            InitializeEditor(testId, inputValidations);
            InitializeLookups();
            SetMaxLengths();
        }

        /// <summary>
        /// inputValidations is passed unchanged to LoadEntities. The two test filters read the
        /// field testId, not this parameter.
        /// </summary>
        private void InitializeEditor(int testId, IEnumerable<Expression<Func<ClinicalRangeSpecificCutOffDetails, bool>>> inputValidations)
        {
            // Wires the grid and editor. Validating clears the editor, Loaded validates the
            // required combos, ValueChanged copies controls into the details, and Saved
            // repopulates the controls from the saved row.
            this.LoadEntities<ClinicalRangeSpecificCutOffDTO, ClinicalRangeSpecificCutOffDetails, ClinicalRangeSpecificCutOffGrid>((test) =>
            {
                test.AddValidating(ClearControls, true).AddLoaded(ValidateControls).AddNewControls(new Control[] { commentButton }).AddValueChanged(ApplyControlValues).AddSaved(PopulateControls);

                // The comboBox lambda argument is ignored. Flag and result are read through
                // SelectedFlag and SelectedResult, so an empty combo binds Blank or Default rather
                // than failing a cast.
                test.BindControl(clinicalRangeSpecificCutOffDetails => clinicalRangeSpecificCutOffDetails.Flag, flagComboBox, comboBox => SelectedFlag)
                    .BindControl(clinicalRangeSpecificCutOffDetails => clinicalRangeSpecificCutOffDetails.Result, resultComboBox, comboBox => SelectedResult).AddPredicate(GetDetailsTestFilter).AddGridLoaded(rangeSpecificCutOffDTOs =>
                     {
                         // The grid source and the details predicate both filter on testId, so
                         // only rules of this test are listed and edited.
                         rangeSpecificCutOffDTOs.WithSourceFilter(GetDtoTestFilter())
                             .AddColumn(clinicalRangeSpecificCutOffGrid => clinicalRangeSpecificCutOffGrid.Expression, clinicalRangeSpecificCutOffGrid => clinicalRangeSpecificCutOffGrid.WithCaption(ResourceStrings.GetString2(208937)).WithAllowSort(false))
                             .AddColumn(clinicalRangeSpecificCutOffGrid => clinicalRangeSpecificCutOffGrid.Result, clinicalRangeSpecificCutOffGrid => clinicalRangeSpecificCutOffGrid.WithCaption(ResourceStrings.GetString2(6419)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(120), null, result => global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(result, true))
                             .AddColumn(clinicalRangeSpecificCutOffGrid => clinicalRangeSpecificCutOffGrid.Flag, clinicalRangeSpecificCutOffGrid => clinicalRangeSpecificCutOffGrid.WithCaption(ResourceStrings.GetString2(145293)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(120), null, flag => global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(flag, true))
                             .AddColumn(clinicalRangeSpecificCutOffGrid => clinicalRangeSpecificCutOffGrid.LocalReportAs, clinicalRangeSpecificCutOffGrid => clinicalRangeSpecificCutOffGrid.WithCaption(ResourceStrings.GetString2(404812)).WithAllowSort(false))
                             .AddColumn(clinicalRangeSpecificCutOffGrid => clinicalRangeSpecificCutOffGrid.CutOff, clinicalRangeSpecificCutOffGrid => clinicalRangeSpecificCutOffGrid.WithCaption(ResourceStrings.GetString2(303097)))
                             .AddColumn(clinicalRangeSpecificCutOffGrid => clinicalRangeSpecificCutOffGrid.MeasuringUnit, clinicalRangeSpecificCutOffGrid => clinicalRangeSpecificCutOffGrid.WithCaption(ResourceStrings.GetString2(265187)));
                    });
            }, inputValidations, false, true);

            // The comment adorner is shown only while this form is active.
            Activated += OnFormActivated;
            // Both handlers only toggle the adorner, so the order in which they are attached does
            // not matter.
            Deactivate += OnFormDeactivated;

            // Runs after the comment editor saves. The key is read on the UI thread before
            // Task.Run, and only the service call runs in the background. The splash locks the
            // parent form until the update finishes.
            commentButton.AfterSave += async (object sender, EventArgs e) =>
            {
                // A new entry has no row id yet. The method returns before the splash opens, so no
                // splash is left showing.
                if (!RowLimit.HasValue)
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(404738), false, true, ParentFormState.Locked);
                using (var rangeSpecificCutOffService = serviceFactory.Create<ClinicalRangeSpecificCutOffService>())
                {
                    var clinicalRangeCommentFromUser = commentButton.GetSelectionKey();
                    await Task.Run(() =>
                    {
                        // RowLimit.Value is read again here, on the background thread, when the
                        // call runs.
                        rangeSpecificCutOffService.UpdateCommentById(RowLimit.Value, clinicalRangeCommentFromUser);
                    });

                    // In WinForms the code after the await resumes on the UI thread, so it can
                    // close the splash.
                    SplashHelper.CloseSplash(true);
                }
            };

            // Runs before the comment editor opens for the selected row. It replaces the button's
            // comments with the one held for that row and refreshes the badge. A null comment
            // becomes an empty string, so AddComment never gets null. With no row selected nothing
            // is loaded.
            commentButton.BeforeSave += (object sender, EventArgs e) =>
            {
                // Without a row there is no stored comment to load, and the button keeps whatever
                // comments it had.
                if (!RowLimit.HasValue)
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(404831), false, true, ParentFormState.Locked);
                using (var rangeSpecificCutOffService = serviceFactory.Create<ClinicalRangeSpecificCutOffService>())
                {
                    // Runs on the UI thread while the splash holds the parent form locked.
                    string rangeCommentFromDatabase = rangeSpecificCutOffService.GetRangeCommentById(RowLimit.Value) ?? "";
                    // Clearing first means the button ends up holding exactly the one stored
                    // comment.
                    commentButton.ClearComments();
                    commentButton.AddComment(rangeCommentFromDatabase);
                    commentButton.RefreshBadge();
                    SplashHelper.CloseSplash(true);
                }
            };
        }

        /// <summary>
        /// Gives Default when nothing is selected, so the binding always has a value.
        /// </summary>
        private SpecificCutResultType SelectedResult
        {
            get
            {
                var comboBoxItem = resultComboBox.SelectedItem as EnumItem;
                // Example: an item whose Value is a SpecificCutResultType member gives that
                // member. A blank combo, as after ClearControls, gives Default.
                return comboBoxItem == null ? SpecificCutResultType.Default : (SpecificCutResultType)comboBoxItem.Value;
            }
        }
        /// <summary>
        /// Gives Blank when nothing is selected.
        /// </summary>
        private SpecificCutOffFlag SelectedFlag
        {
            get
            {
                var reportOption = flagComboBox.SelectedItem as EnumItem;
                return reportOption == null ? SpecificCutOffFlag.Blank : (SpecificCutOffFlag)reportOption.Value;
            }
        }

        /// <summary>
        /// Shows the comment button's adorner whenever this form gains focus, matching the hide in
        /// OnFormDeactivated.
        /// </summary>
        private void OnFormActivated(object sender, EventArgs e)
        {
            commentButton.SetAdornerVisible(true);
        }

        private void OnFormDeactivated(object sender, EventArgs e)
        {
            commentButton.SetAdornerVisible(false);
        }

        /// <summary>
        /// Builds a new expression on each call that captures the field testId. Example: with
        /// testId 12, only DTOs whose TestId is 12 pass.
        /// </summary>
        private Expression<Func<ClinicalRangeSpecificCutOffDTO, bool>> GetDtoTestFilter()
        {
            return rangeSpecificCutOff => rangeSpecificCutOff.TestId == testId;
        }

        private Expression<Func<ClinicalRangeSpecificCutOffDetails, bool>> GetDetailsTestFilter()
        {
            return rangeSpecificCutOffDetails => rangeSpecificCutOffDetails.TestId == testId;
        }

        /// <summary>
        /// The three combos are filled synchronously. LoadMeasuringUnits is async void, so the
        /// constructor goes on before the unit list has finished loading.
        /// </summary>
        private void InitializeLookups()
        {
            InitializeSignOptions();
            InitializeResultOptions();
            InitializeFlagOptions();
            LoadMeasuringUnits();
        }

        /// <summary>
        /// Only active units are offered. Delete runs before LoadAsync so the lookup starts from an
        /// empty list.
        /// </summary>
        private async void LoadMeasuringUnits()
        {
            // The active filter is applied to the service result before the list is bound to the
            // lookup.
            var uomList = unitOfMeasureService.GetAll().Where(_ => _.Active == true);
            var unitLookUp = measuringUnitLookUp.SetFormType(typeof(UnitOfMeasureForm));
            unitLookUp.BindList<UnitOfMeasureDTO>(unitOfMeasureList => unitOfMeasureList
                .SetSource(uomList, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ExpressionHelper.GetExpressionPath<UnitOfMeasureDTO, string>(uomListItems => uomListItems.ShortName))
                .SetValueMember(ExpressionHelper.GetExpressionPath<UnitOfMeasureDTO, int>(uomListItems => uomListItems.Id))
                .AddColumn(uomListItems => uomListItems.LongName, column => column.WithCaption(ResourceStrings.GetString2(265187)))
                .AddColumn(uomListItems => uomListItems.ShortName, column => column.WithCaption(ResourceStrings.GetString2(251186)))
                .AddColumn(uomListItems => uomListItems.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842))));
            // The existing lookup contents are removed before the new load.
            measuringUnitLookUp.Delete();
            await measuringUnitLookUp.LoadAsync();
        }

        /// <summary>
        /// Every member of SpecificCutOffFlag is listed, Blank included, in the order
        /// Enum.GetValues returns them.
        /// </summary>
        private void InitializeFlagOptions()
        {
            // The text editor is disabled so only listed enum values can be chosen, which keeps
            // SelectedItem an EnumItem for the casts elsewhere.
            var firstStageFlagValues = Enum.GetValues(typeof(SpecificCutOffFlag)).OfType<SpecificCutOffFlag>().Select(value => new EnumItem(EnumHelper.ValueToString(value, true), value)).ToList();

            flagComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // Item captions are shown in upper case.
            flagComboBox.Properties.CharacterCasing = CharacterCasing.Upper;
            flagComboBox.Properties.Items.AddRange(firstStageFlagValues);
        }

        private void InitializeResultOptions()
        {
            // Lists every SpecificCutResultType member, captioned by ValueToString. This is the
            // same text that PopulateControls and the grid's Result column use.
            var reportOptions = Enum.GetValues(typeof(SpecificCutResultType)).OfType<SpecificCutResultType>().Select(value => new EnumItem(EnumHelper.ValueToString(value, true), value)).ToList();


            resultComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            resultComboBox.Properties.CharacterCasing = CharacterCasing.Upper;
            // Items are appended, so calling this more than once would list each value twice.
            resultComboBox.Properties.Items.AddRange(reportOptions);
        }

        private void InitializeSignOptions()
        {
            // Signs use the display name, while result and flag use ValueToString, matching the
            // captions set in PopulateControls.
            var referenceRangeValues = Enum.GetValues(typeof(ClinicalRangeSpecificCutSign)).OfType<ClinicalRangeSpecificCutSign>().Select(value => new EnumItem(EnumHelper.GetDisplayName(value), value)).ToList();

            signComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            signComboBox.Properties.CharacterCasing = CharacterCasing.Upper;
            signComboBox.Properties.Items.AddRange(referenceRangeValues);
        }

        /// <summary>
        /// Text lengths come from the entity's ReportAs and Cutoff fields, so input cannot exceed
        /// what the entity holds.
        /// </summary>
        private void SetMaxLengths()
        {
            // The limits are read from the ClinicalRangeSpecificCut entity type, not from the
            // details type that the editor fills.
            ControlExtensions.SetMaxLength<ClinicalRangeSpecificCut>(reportAsTextBox, textBoxReportAs => textBoxReportAs.ReportAs);
            ControlExtensions.SetMaxLength<ClinicalRangeSpecificCut>(cutOffTextBox, cutOff => cutOff.Cutoff);
        }

        /// <summary>
        /// Fills the editor from the selected row. isPopulating stays true throughout so the
        /// CheckedChanged handler ignores the check box write below.
        /// </summary>
        private void PopulateControls(ClinicalRangeSpecificCutOffDetails details)
        {
            // A flag to distinguish enabling and disabling of Range specific cutoff section used while moving between row in data grid view.
            isPopulating = true;
            // Each EditValue is a new EnumItem built with the same caption rule as its combo's
            // list, so the displayed text matches a listed item.
            signComboBox.EditValue = new EnumItem(EnumHelper.GetDisplayName(details.Sign), details.Sign);
            resultComboBox.EditValue = new EnumItem(EnumHelper.ValueToString(details.Result, true), details.Result);
            flagComboBox.EditValue = new EnumItem(EnumHelper.ValueToString(details.Flag, true), details.Flag);


            // A null unit id reloads the lookup instead of keeping the previous row's selection.
            if (details.MeasuringUnitId != null)
            {
                // Refresh is called after the new id so the lookup displays that unit.
                measuringUnitLookUp.SelectedId = details.MeasuringUnitId;
                measuringUnitLookUp.Refresh();
            }
            else
            {
                measuringUnitLookUp.Reload();
            }

            useInterfaceResultCheckBox.Checked = details.UseInterfaceResult;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside Minimum and
            // Maximum. Minimum keeps its default of zero here.
            resultComparerNumeric.Value = details.ResultComparer;
            cutOffTextBox.Text = details.CutOff;

            // When the interface result is used, the stored ReportAs is not shown and the box is
            // locked. The box is re-enabled only by ClearControls or by unchecking.
            if (!details.UseInterfaceResult)
            {
                reportAsTextBox.Text = details.ReportAs;
            }
            else
            {
                reportAsTextBox.Enabled = false;
            }

            // The badge marks rows whose InternalComment has text, whether or not the button has
            // loaded that comment.
            commentButton.SetBadgeVisible(!string.IsNullOrEmpty(details.InternalComment));
            // A flag to distinguish enabling and disabling of Range specific cutoff section used while moving between row in data grid view.
            isPopulating = false;
        }

        /// <summary>
        /// Copies the editor into the details. A combo with no selection leaves that field of the
        /// details as it was rather than writing a default. ReportAs is written only while the
        /// interface result is not used, so it keeps its earlier value otherwise. Text fields are
        /// trimmed, and TestId is always forced to this form's test.
        /// </summary>
        private void ApplyControlValues(ClinicalRangeSpecificCutOffDetails details, bool isValid)
        {
            var referenceRangeCategoryValue = signComboBox.SelectedItem as EnumItem;
            if (referenceRangeCategoryValue != null)
                details.Sign = (ClinicalRangeSpecificCutSign)referenceRangeCategoryValue.Value;

            var reportOption = resultComboBox.SelectedItem as EnumItem;
            if (reportOption != null)
                details.Result = (SpecificCutResultType)reportOption.Value;

            var flagOption = flagComboBox.SelectedItem as EnumItem;
            if (flagOption != null)
                details.Flag = (SpecificCutOffFlag)flagOption.Value;

            // Copied as is, even when null, so a lookup with no selection stores no unit.
            details.MeasuringUnitId = measuringUnitLookUp.SelectedId;

            details.ResultComparer = resultComparerNumeric.Value;

            details.UseInterfaceResult = useInterfaceResultCheckBox.Checked;

            // Example: with the box checked and details.ReportAs set to "POS", the details keep
            // "POS" whatever the disabled text box holds.
            if (!useInterfaceResultCheckBox.Checked)
                details.ReportAs = reportAsTextBox.Text.Trim();

            details.CutOff = cutOffTextBox.Text.Trim();

            // Written last, so the details always belong to this form's test whatever they held
            // before.
            details.TestId = testId;
        }

        /// <summary>
        /// Sign and result are required. SelectedIndex is -1 after ClearControls, so a new row
        /// fails here until both are chosen. The flag is optional.
        /// </summary>
        private void ValidateControls(ValidationState state)
        {
            // Both combos are checked without stopping at the first, so every missing required
            // field gets its own error icon.
            if (signComboBox.SelectedIndex < 0)
            {
                SetFieldError(signComboBox, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (resultComboBox.SelectedIndex < 0)
            {
                SetFieldError(resultComboBox, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }

        /// <summary>
        /// Resets the editor before validation for a new entry. savedReportAs is emptied so text
        /// from an earlier entry cannot come back through the check box.
        /// </summary>
        private void ClearControls(object sender, EventArgs e)
        {
            // A flag to distinguish enabling and disabling of Range specific cutoff section used while moving between row in data grid view.
            isPopulating = true;

            // An index of -1 leaves SelectedItem null. The Selected properties then return their
            // defaults, and ApplyControlValues skips these fields.
            signComboBox.SelectedIndex = -1;
            resultComboBox.SelectedIndex = -1;
            flagComboBox.SelectedIndex = -1;

            var uomValueContol = measuringUnitLookUp.Reload();

            resultComparerNumeric.Value = 0.0M;
            reportAsTextBox.Clear();
            reportAsTextBox.Enabled = true;
            cutOffTextBox.Clear();
            commentButton.ClearComments();
            measuringUnitLookUp.CancelEdit();
            // isPopulating is still true, so this write does not run UpdateReportAsAsync.
            useInterfaceResultCheckBox.Checked = false;
            savedReportAs = "";

            // A flag to distinguish enabling and disabling of Range specific cutoff section used while moving between row in data grid view.
            isPopulating = false;
        }

        /// <summary>
        /// Keeps the report-as box in step with the interface-result check box. With no row
        /// selected (RowLimit empty) the typed text is held in savedReportAs while the box is
        /// disabled, and put back when unchecked. With a row selected, unchecking reloads the
        /// stored ReportAs of that row, so text typed before checking is not kept.
        /// </summary>
        private async Task UpdateReportAsAsync()
        {
            // Checking the box clears and locks the text. The typed text is kept only for an
            // unsaved entry.
            if (useInterfaceResultCheckBox.Checked)
            {
                if (!RowLimit.HasValue)
                    savedReportAs = reportAsTextBox.Text;

                reportAsTextBox.Clear();
                reportAsTextBox.Enabled = false;
            }
            else
            {
                reportAsTextBox.Enabled = true;
                if (!RowLimit.HasValue)
                {
                    // Example: type "NEG", check, then uncheck on a new entry, and "NEG" comes
                    // back from savedReportAs.
                    reportAsTextBox.Text = savedReportAs;
                }
                else
                {
                    // The service is created on the UI thread, used inside Task.Run, and disposed
                    // after the await finishes.
                    using (var rangeSpecificCutOffService = serviceFactory.Create<ClinicalRangeSpecificCutOffService>())
                    {
                        reportAsTextBox.Text = await Task.Run(() =>
                        {
                            // FirstOrDefault gives null when no row has this id. Assigning null to
                            // TextBox.Text leaves the box empty.
                            return rangeSpecificCutOffService.GetAll().Where(entity => entity.Id == RowLimit.Value)
                                .Select(rangeSpecificCutOffEntity => rangeSpecificCutOffEntity.ReportAs)
                                .FirstOrDefault();
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Runs only for user changes. PopulateControls and ClearControls set isPopulating around
        /// their own writes to the check box, so loading a row never triggers the reload or the
        /// clearing of the report-as text.
        /// </summary>
        private async void OnUseInterfaceResultChanged(object sender, EventArgs e)
        {
            // An async void event handler, so WinForms does not wait for the reload to finish.
            if (!isPopulating)
            {
                await UpdateReportAsAsync();
            }
        }

        /// <summary>
        /// Disposes the designer components container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the editor controls. It also sets sizes and captions on the grid,
        /// toolbar and panels inherited from the base form. BeginInit and EndInit bracket the
        /// property writes on the supporting controls, and SuspendLayout with ResumeLayout(false)
        /// defers layout until all positions are set. CheckedChanged on the interface-result box is
        /// the only event wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecificCutOffEditForm));
            this.editorPanel = new PanelControl();
            this.commentButton = new CommentButton();
            this.useInterfaceResultCheckBox = new System.Windows.Forms.CheckBox();
            this.measuringUnitLookUp = new SearchLookUpControl();
            this.measuringUnitLabel = new LabelControl();
            this.cutOffLabel = new LabelControl();
            this.cutOffTextBox = new System.Windows.Forms.TextBox();
            this.reportAsLabel = new LabelControl();
            this.reportAsTextBox = new System.Windows.Forms.TextBox();
            this.flagLabel = new LabeledStatusBox();
            this.resultLabel = new LabeledStatusBox();
            this.comparerLabel = new LabeledStatusBox();
            this.flagComboBox = new ComboBoxEdit();
            this.resultComboBox = new ComboBoxEdit();
            this.resultComparerNumeric = new NumericUpDown();
            this.signComboBox = new ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editorPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultComparerNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signComboBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.editorPanel);
            this.topPanel.Controls.Add(this.rightPanel);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Location = new Point(0, 4);
            this.topPanel.Name = ResourceStrings.GetString2(293271);
            this.topPanel.Size = new Size(816, 240);
            this.topPanel.TabIndex = 0;
            this.topPanel.TabStop = true;
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.BorderStyle = BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.grid);
            this.gridPanel.Dock = DockStyle.Fill;
            this.gridPanel.Location = new Point(0, 244);
            this.gridPanel.Name = ResourceStrings.GetString2(160553);
            this.gridPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 1);
            this.gridPanel.Size = new Size(816, 294);
            this.gridPanel.TabIndex = 2;
            this.gridPanel.Tag = ResourceStrings.GetString2(11963);
            // 
            // rightPanel
            // 
            this.rightPanel.BorderStyle = BorderStyles.NoBorder;
            this.rightPanel.Controls.Add(this.statusPanel);
            this.rightPanel.Controls.Add(this.toolbarPanel);
            this.rightPanel.Dock = DockStyle.Right;
            this.rightPanel.Location = new Point(729, 0);
            this.rightPanel.Name = ResourceStrings.GetString2(157541);
            this.rightPanel.Size = new Size(87, 240);
            this.rightPanel.TabIndex = 24;
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.BorderStyle = BorderStyles.NoBorder;
            this.toolbarPanel.Controls.Add(this.toolbar);
            this.toolbarPanel.Dock = DockStyle.Top;
            this.toolbarPanel.Location = new Point(0, 0);
            this.toolbarPanel.Name = ResourceStrings.GetString2(293284);
            this.toolbarPanel.Size = new Size(87, 148);
            this.toolbarPanel.TabIndex = 1;
            this.toolbarPanel.Tag = ResourceStrings.GetString2(105522);
            // 
            // statusPanel
            // 
            this.statusPanel.BorderStyle = BorderStyles.NoBorder;
            this.statusPanel.Controls.Add(this.statusSwitcher);
            this.statusPanel.Dock = DockStyle.Fill;
            this.statusPanel.Location = new Point(0, 148);
            this.statusPanel.Name = ResourceStrings.GetString2(293323);
            this.statusPanel.Size = new Size(87, 92);
            this.statusPanel.TabIndex = 0;
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Location = new Point(11, 0);
            this.statusSwitcher.Size = new Size(73, 80);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            this.toolbar.Location = new Point(11, 8);
            // 
            // grid
            // 
            this.grid.AutoSizeColumns = true;
            this.grid.Size = new Size(816, 290);
            this.grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.BorderStyle = BorderStyles.NoBorder;
            this.HeaderPanel.Dock = DockStyle.Top;
            this.HeaderPanel.Location = new Point(0, 0);
            this.HeaderPanel.Margin = new System.Windows.Forms.Padding(4);
            this.HeaderPanel.Name = ResourceStrings.GetString2(136181);
            this.HeaderPanel.Size = new Size(816, 4);
            this.HeaderPanel.TabIndex = 0;
            // 
            // editorPanel
            // 
            this.editorPanel.BorderStyle = BorderStyles.NoBorder;
            this.editorPanel.Controls.Add(this.commentButton);
            this.editorPanel.Controls.Add(this.useInterfaceResultCheckBox);
            this.editorPanel.Controls.Add(this.measuringUnitLookUp);
            this.editorPanel.Controls.Add(this.measuringUnitLabel);
            this.editorPanel.Controls.Add(this.cutOffLabel);
            this.editorPanel.Controls.Add(this.cutOffTextBox);
            this.editorPanel.Controls.Add(this.reportAsLabel);
            this.editorPanel.Controls.Add(this.reportAsTextBox);
            this.editorPanel.Controls.Add(this.flagLabel);
            this.editorPanel.Controls.Add(this.resultLabel);
            this.editorPanel.Controls.Add(this.comparerLabel);
            this.editorPanel.Controls.Add(this.flagComboBox);
            this.editorPanel.Controls.Add(this.resultComboBox);
            this.editorPanel.Controls.Add(this.resultComparerNumeric);
            this.editorPanel.Controls.Add(this.signComboBox);
            this.editorPanel.Dock = DockStyle.Fill;
            this.editorPanel.Location = new Point(0, 0);
            this.editorPanel.Name = ResourceStrings.GetString2(14564);
            this.editorPanel.Size = new Size(729, 240);
            this.editorPanel.TabIndex = 10;
            // 
            // commentButton
            // 
            this.commentButton.ButtonText = ResourceStrings.GetString2(17804);
            this.commentButton.Location = new Point(600, 10);
            this.commentButton.Name = ResourceStrings.GetString2(293465);
            this.commentButton.Size = new Size(104, 23);
            this.commentButton.TabIndex = 151;
            // 
            // useInterfaceResultCheckBox
            // 
            this.useInterfaceResultCheckBox.AutoSize = true;
            this.useInterfaceResultCheckBox.Location = new Point(111, 112);
            this.useInterfaceResultCheckBox.Name = ResourceStrings.GetString2(302980);
            this.useInterfaceResultCheckBox.Size = new Size(89, 17);
            this.useInterfaceResultCheckBox.TabIndex = 12;
            this.useInterfaceResultCheckBox.Text = ResourceStrings.GetString2(303033);
            this.useInterfaceResultCheckBox.UseVisualStyleBackColor = true;
            this.useInterfaceResultCheckBox.CheckedChanged += new EventHandler(this.OnUseInterfaceResultChanged);
            // 
            // measuringUnitLookUp
            // 
            this.measuringUnitLookUp.DesignTimeElementType = null;
            this.measuringUnitLookUp.SelectedId = null;
            this.measuringUnitLookUp.IgnoredOnSearch = false;
            this.measuringUnitLookUp.Location = new Point(111, 157);
            this.measuringUnitLookUp.MaximumSize = new Size(1000, 22);
            this.measuringUnitLookUp.MinimumSize = new Size(100, 22);
            this.measuringUnitLookUp.Name = ResourceStrings.GetString2(303060);
            this.measuringUnitLookUp.Size = new Size(276, 22);
            this.measuringUnitLookUp.TabIndex = 17;
            this.measuringUnitLookUp.ToolTipText = "";
            // 
            // measuringUnitLabel
            // 
            this.measuringUnitLabel.Location = new Point(0, 163);
            this.measuringUnitLabel.Name = ResourceStrings.GetString2(302314);
            this.measuringUnitLabel.Size = new Size(76, 13);
            this.measuringUnitLabel.TabIndex = 150;
            this.measuringUnitLabel.Text = ResourceStrings.GetString2(265187);
            // 
            // cutOffLabel
            // 
            this.cutOffLabel.Location = new Point(0, 138);
            this.cutOffLabel.Margin = new System.Windows.Forms.Padding(0);
            this.cutOffLabel.Name = ResourceStrings.GetString2(134777);
            this.cutOffLabel.Size = new Size(32, 13);
            this.cutOffLabel.TabIndex = 148;
            this.cutOffLabel.Text = ResourceStrings.GetString2(303097);
            // 
            // cutOffTextBox
            // 
            this.cutOffTextBox.Location = new Point(111, 132);
            this.cutOffTextBox.Name = ResourceStrings.GetString2(303110);
            this.cutOffTextBox.Size = new Size(276, 21);
            this.cutOffTextBox.TabIndex = 15;
            // 
            // reportAsLabel
            // 
            this.reportAsLabel.Location = new Point(0, 94);
            this.reportAsLabel.Margin = new System.Windows.Forms.Padding(0);
            this.reportAsLabel.Name = ResourceStrings.GetString2(106327);
            this.reportAsLabel.Size = new Size(47, 13);
            this.reportAsLabel.TabIndex = 145;
            this.reportAsLabel.Text = ResourceStrings.GetString2(303131);
            // 
            // reportAsTextBox
            // 
            this.reportAsTextBox.Location = new Point(111, 88);
            this.reportAsTextBox.Name = ResourceStrings.GetString2(303150);
            this.reportAsTextBox.Size = new Size(276, 21);
            this.reportAsTextBox.TabIndex = 10;
            // 
            // flagLabel
            // 
            this.flagLabel.AutoSize = true;
            this.flagLabel.LabelText = ResourceStrings.GetString2(145293);
            this.flagLabel.Location = new Point(0, 66);
            this.flagLabel.Margin = new System.Windows.Forms.Padding(0);
            this.flagLabel.Name = ResourceStrings.GetString2(208241);
            this.flagLabel.BadgeVisible = false;
            this.flagLabel.Size = new Size(47, 19);
            this.flagLabel.TabIndex = 141;
            this.flagLabel.TabStop = false;
            this.flagLabel.Tag = ResourceStrings.GetString2(105522);
            this.flagLabel.LabelUseMnemonic = false;
            // 
            // resultLabel
            // 
            this.resultLabel.AutoSize = true;
            this.resultLabel.LabelText = ResourceStrings.GetString2(6419);
            this.resultLabel.Location = new Point(0, 39);
            this.resultLabel.Margin = new System.Windows.Forms.Padding(0);
            this.resultLabel.Name = ResourceStrings.GetString2(105493);
            this.resultLabel.BadgeVisible = true;
            this.resultLabel.Size = new Size(53, 19);
            this.resultLabel.TabIndex = 140;
            this.resultLabel.TabStop = false;
            this.resultLabel.Tag = ResourceStrings.GetString2(105522);
            this.resultLabel.LabelUseMnemonic = false;
            // 
            // comparerLabel
            // 
            this.comparerLabel.AutoSize = true;
            this.comparerLabel.LabelText = ResourceStrings.GetString2(303175);
            this.comparerLabel.Location = new Point(0, 12);
            this.comparerLabel.Margin = new System.Windows.Forms.Padding(0);
            this.comparerLabel.Name = ResourceStrings.GetString2(302566);
            this.comparerLabel.BadgeVisible = true;
            this.comparerLabel.Size = new Size(130, 19);
            this.comparerLabel.TabIndex = 139;
            this.comparerLabel.TabStop = false;
            this.comparerLabel.Tag = ResourceStrings.GetString2(105522);
            this.comparerLabel.LabelUseMnemonic = false;
            // 
            // flagComboBox
            // 
            this.flagComboBox.Location = new Point(111, 62);
            this.flagComboBox.Name = ResourceStrings.GetString2(303220);
            this.flagComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.flagComboBox.Size = new Size(276, 20);
            this.flagComboBox.TabIndex = 6;
            // 
            // resultComboBox
            // 
            this.resultComboBox.Location = new Point(111, 36);
            this.resultComboBox.Name = ResourceStrings.GetString2(303239);
            this.resultComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.resultComboBox.Size = new Size(276, 20);
            this.resultComboBox.TabIndex = 5;
            // 
            // resultComparerNumeric
            // 
            this.resultComparerNumeric.DecimalPlaces = 2;
            this.resultComparerNumeric.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.resultComparerNumeric.InterceptArrowKeys = false;
            this.resultComparerNumeric.Location = new Point(205, 10);
            this.resultComparerNumeric.Maximum = new decimal(new int[] {
            1215752192,
            23,
            0,
            0});
            this.resultComparerNumeric.Name = ResourceStrings.GetString2(303262);
            this.resultComparerNumeric.Size = new Size(182, 21);
            this.resultComparerNumeric.TabIndex = 4;
            // 
            // signComboBox
            // 
            this.signComboBox.Location = new Point(136, 10);
            this.signComboBox.Name = ResourceStrings.GetString2(303305);
            this.signComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.signComboBox.Size = new Size(63, 20);
            this.signComboBox.TabIndex = 3;
            // 
            // SpecificCutOffEditForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(816, 538);
            this.FormHelpSection = ErrorCode.Code156;
            this.IconOptions.Icon = ((Icon)(resources.GetObject(ResourceStrings.GetString2(303324))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new Size(850, 3000);
            this.MinimumSize = new Size(850, 600);
            this.Name = ResourceStrings.GetString2(303415);
            this.Text = ResourceStrings.GetString2(303472);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editorPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultComparerNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.signComboBox.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
