/*
 * Shows quality-control control records in a grid and edits one record at a time through text
 * boxes, a level combo box, a result-type radio group, a unit selector and a comment bar. The
 * constructor creates the two services, fills the level list, loads the active controls into the
 * grid, and wires the activation events. ShowQcControl copies an entity into the editors and
 * starts three background counts. Their continuations push any positive result onto a quantity
 * button through InvokeOnUiThread3. ReadQcControlFromForm copies edited values back into an
 * entity, and ValidateForm marks required fields that are empty.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Helpers;

namespace App.Billing
{
    [AreaAttribute(typeof(ResourceEntry36))]
    internal partial class QCControlEditor : GridForm
    {
        private const string MoreOptionsItemName = "barSubItemMoreOptions";
        private const string DocumentsItemName = "barItemDocuments";
        private const string CasesItemName = "barItemCases";

        /// <summary>
        /// Both services are created in the constructor from the global provider and are released
        /// in Dispose together with components.
        /// </summary>
        private readonly QCControlService qcControlService;
        private readonly UnitOfMeasureService unitOfMeasureService;

        private bool hasSelection;

        private IContainer components;
        private AdvancedTextEdit nameTextBox;
        private AdvancedTextEdit shortNameTextBox;
        private AdvancedTextEdit codeTextBox;
        private LabeledStatusBox levelLookup;
        private LabeledStatusBox typeLookup;
        private LabelControl nameLabel;
        private MemoEdit descriptionMemo;
        private LabelControl descriptionLabel;
        private RadioGroup resultTypeRadioGroup;
        private SearchLookUpControl measuringUnitSelector;
        private CommentButton commentsBar;
        private LabeledStatusBox sampleLookup;
        private LabeledStatusBox lotLookup;
        private ExpressQuantityButton lotQuantityButton;
        private ExpressQuantityButton instrumentQuantityButton;
        private ExpressQuantityButton quantityButtonThird;
        private ComboBoxEdit levelComboBox;
        private LabelControl levelLabel;

        public QCControlEditor()
        {
            InitializeComponent();

            // The services must exist before LoadQcControls runs, because it queries
            // qcControlService straight away.
            qcControlService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<QCControlService>();
            unitOfMeasureService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<UnitOfMeasureService>();

            // LoadLevels runs inside this call, so the level combo box has items before any record
            // can be shown.
            LoadQcControls();

            // While the form is active, the comment adorner and the UI managers of the three
            // quantity buttons are visible; deactivation hides them again.
            this.Activated += OnFormActivated;

            this.Deactivate += OnFormDeactivated;

            CommentButton expressComment = this.commentsBar.WithTypeComment(TypeComment.Comment);
            // Saving a comment is routed through OnActivated and OnDeactivated to
            // QCControlEditor_Activated before the save and QCControlEditor_Deactivated after it.
            this.commentsBar.BeforeSave += OnActivated;
            this.commentsBar.AfterSave += OnDeactivated;

            this.quantityButtonThird.ButtonImage = Resources.Test_img16;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed members are released only when disposing is true; the null-conditional calls
            // tolerate members that were never assigned.
            if (disposing)
            {
                qcControlService?.Dispose();
                unitOfMeasureService?.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Interface implementation

        #region Initialization

        private void LoadQcControls()
        {
            LoadLevels();

            // The query runs on a pool thread while this thread blocks on Result; a failure
            // surfaces as an AggregateException.
            IQueryable<QCControl> controls = Task.Run(() => qcControlService.GetAllEntities()).Result;

            // The grid filters to active controls only, while the binder receives the full
            // unfiltered query plus this form as Owner.
            LoadGrid<QCControl, QCControlDTO>(x => x.Where(qc => qc.Active), new QCControlBinder { Owner = this, Controls = controls }.ConfigureBindings, null, false, true);

            reportGrid.PrintRequested += OnQcControlsChanged;
        }

        private void LoadLevels()
        {
            // Each QCLevel value becomes an EnumItem that pairs its display text with the value,
            // in enum declaration order; an enum with three members gives three combo entries.
            var level = Enum.GetValues(typeof(QCLevel))
                .Cast<QCLevel>()
                .Select(x => new EnumItem(EnumHelper.ValueToString(x), x))
                .ToList();

            this.levelComboBox.Properties.Items.AddRange(level);
        }
        #endregion

        private void OnLotsClick(object sender, ItemClickEventArgs e)
        {
            // Selected row handles are passed on as ids; an empty selection returns without
            // calling the helper.
            var selectedIds = this.reportGrid.SelectedRowHandles.ToArray();

            if (!selectedIds.Any())
            {
                return;
            }

            // The linking task is started but not awaited, so its result is not observed here.
            Task<int> selectQCLotMessages = CaseLinkHelpers.LinkEntityCasesAsync<QCLot>(this, selectedIds);
        }

        private void OnDocumentsClick(object sender, ItemClickEventArgs e)
        {
            var selectedIds = this.reportGrid.SelectedRowHandles.ToArray();

            if (!selectedIds.Any())
            {
                return;
            }

            ExpressDocumentHelper.SelectQcControlDocuments(selectedIds, this);
        }

        private void OnActivated(object sender, EventArgs e)
        {
            QCControlEditor_Activated(sender, e);
        }

        private void OnDeactivated(object sender, EventArgs e)
        {
            QCControlEditor_Deactivated(sender, e);
        }

        /// <summary>
        /// The event arguments are ignored; availability is recomputed from the current grid
        /// selection.
        /// </summary>
        private void OnQcControlsChanged(object sender, SelectedRowsEventArgs e)
        {
            ShowNoRecordsMessage();
        }

        #endregion

        #region Help methods

        private void ShowQcControl(QCControl entity)
        {
            codeTextBox.Text = entity.Code;
            nameTextBox.Text = entity.Name;
            shortNameTextBox.Text = entity.ShortName;
            descriptionMemo.Text = entity.Description;
            this.measuringUnitSelector.SelectedId = entity.MeasuringUnitId;
            this.levelComboBox.EditValue = entity.Level;
            // The radio index equals the numeric value of entity.Type, and ReadQcControlFromForm
            // casts it back the same way, so the group's item order must match the enum values.
            this.resultTypeRadioGroup.SelectedIndex = (int)entity.Type;

            // Comments are cleared first so that only this entity's comment remains, and the badge
            // is refreshed afterwards.
            commentsBar.ClearComments();
            commentsBar.AddComment(entity.Comment);
            commentsBar.RefreshBadge();

            // The three counts run at the same time; each continuation runs off the UI thread,
            // which is why its control updates go through InvokeOnUiThread3.
            var t1 = CountLotsAsync(entity.Id)
                .ContinueWith(OnLotCountLoaded);

            var t2 = CountSamplesAsync(entity.Id)
                .ContinueWith(OnSampleCountLoaded);

            var t3 = CountTestsAsync(entity.Id)
                .ContinueWith(OnTestCountLoaded);
        }

        private void ReadQcControlFromForm(QCControl entity, bool isNotSave)
        {
            // Trimming drops surrounding whitespace, matching ValidateForm, which treats
            // whitespace-only text as empty.
            entity.Code = codeTextBox.Text.Trim();
            entity.Name = nameTextBox.Text.Trim();
            entity.ShortName = shortNameTextBox.Text.Trim();
            // EditValue is turned into text and parsed back to QCLevel; a null EditValue throws
            // here, a case the level check in ValidateForm reports when it runs first.
            entity.Level = EnumHelper.StringToValue<QCLevel>(this.levelComboBox.EditValue.ToString());
            entity.Type = (QCResultType)this.resultTypeRadioGroup.SelectedIndex;
            entity.MeasuringUnitId = this.measuringUnitSelector.SelectedId;
            entity.Description = descriptionMemo.Text.Trim();
        }

        private void ClearForm(object sender, EventArgs e)
        {
            this.codeTextBox.Clear();
            this.nameTextBox.Clear();
            this.shortNameTextBox.Clear();
            // An index of -1 leaves no item selected, so ValidateForm will report the level as
            // missing until one is chosen.
            this.levelComboBox.SelectedIndex = -1;
            this.measuringUnitSelector.CancelEdit();
            this.descriptionMemo.Text = string.Empty;
            // Index 0 selects the first result type; the three quantity buttons below drop back to
            // zero.
            this.resultTypeRadioGroup.SelectedIndex = 0;

            this.quantityButtonThird.SelectedAmount = 0;
            this.instrumentQuantityButton.SelectedAmount = 0;
            this.lotQuantityButton.SelectedAmount = 0;

            commentsBar.ClearComments();
        }

        /// <summary>
        /// Every check runs, so all empty required fields are marked in one pass; HasErrors is only
        /// ever set to true here and never reset.
        /// </summary>
        private void ValidateForm(ValidationState e)
        {
            if (string.IsNullOrWhiteSpace(this.codeTextBox.Text))
            {
                SetFieldError(this.codeTextBox, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.TopLeft);
                e.HasErrors = true;
            }
            if (string.IsNullOrWhiteSpace(this.shortNameTextBox.Text))
            {
                SetFieldError(this.shortNameTextBox, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
            if (string.IsNullOrWhiteSpace(this.nameTextBox.Text))
            {
                SetFieldError(this.nameTextBox, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
            if (this.levelComboBox.SelectedItem == null)
            {
                SetFieldError(this.levelComboBox, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
        }

        private void OnFormActivated(object sender, EventArgs e)
        {
            this.commentsBar.SetAdornerVisible(true);
            this.quantityButtonThird.ShowUIManager(true);
            this.instrumentQuantityButton.ShowUIManager(true);
            this.lotQuantityButton.ShowUIManager(true);
        }

        private void OnFormDeactivated(object sender, EventArgs e)
        {
            this.commentsBar.SetAdornerVisible(false);
            this.quantityButtonThird.ShowUIManager(false);
            this.instrumentQuantityButton.ShowUIManager(false);
            this.lotQuantityButton.ShowUIManager(false);
        }

        private string LevelToText(QCLevel type)
        {
            // Passing true to ValueToString differs from the call in LoadLevels, which omits that
            // argument.
            return EnumHelper.ValueToString(type, true);
        }
        private string ResultTypeToText(QCResultType type)
        {
            return EnumHelper.ValueToString(type, true);
        }

        #endregion

        private Task<int> CountLotsAsync(int qpControlId)
        {
            // A new closure object carries the id to the pool thread, so concurrent calls for
            // different controls do not share state.
            return Task.Run(new LoadTestCountClosure { ControlId = qpControlId }.CountLots);
        }

        private void OnLotCountLoaded(Task<int> t)
        {
            // Reading Result on a faulted count rethrows its exception inside this continuation.
            int actionAmount = t.Result;
            if (actionAmount <= 0)
            {
                return;
            }

            // Showing the button and setting its amount are two separate UI invocations. For
            // example, a count of 4 shows the button with 4, while a count of 0 leaves the button
            // as it was.
            InvokeOnUiThread3(ShowQuantityButtonThird);
            InvokeOnUiThread3(() => this.quantityButtonThird.SelectedAmount = actionAmount);
        }

        private Task<int> CountSamplesAsync(int qpControlId)
        {
            // The result is shown on instrumentQuantityButton.
            return Task.Run(new InstrumentCountQuery { ControlId = qpControlId }.CountInstruments);
        }

        private void OnSampleCountLoaded(Task<int> t)
        {
            int documentAmount = t.Result;
            if (documentAmount <= 0)
            {
                return;
            }

            // Same pattern as the lot count: a positive count shows the button through
            // ShowQuantityButtonSecond and then sets instrumentQuantityButton.
            InvokeOnUiThread3(ShowQuantityButtonSecond);
            InvokeOnUiThread3(() => this.instrumentQuantityButton.SelectedAmount = documentAmount);
        }

        private Task<int> CountTestsAsync(int qpControlId)
        {
            // The result is shown on lotQuantityButton.
            return Task.Run(new LoadLotCountClosure { ControlId = qpControlId }.CountTests);
        }

        private void OnTestCountLoaded(Task<int> t)
        {
            int actionAmount = t.Result;
            if (actionAmount <= 0)
            {
                return;
            }

            // A positive count shows the button through ShowQuantityButtonFirst and then writes
            // the amount to lotQuantityButton.
            InvokeOnUiThread3(ShowQuantityButtonFirst);
            InvokeOnUiThread3(() => this.lotQuantityButton.SelectedAmount = actionAmount);
        }

        private void ShowNoRecordsMessage()
        {
            // Availability depends on the number of selected rows, not the total rows; the two
            // resource strings identify the items that are enabled or disabled.
            bool hasRows = this.reportGrid.SelectedRowCount > 0;
            Grid.ApplyItemAvailability(hasRows, new string[] { ResourceStrings.GetString2(160034), ResourceStrings.GetString2(160009) });
        }
    }
}
