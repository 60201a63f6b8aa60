/*
 * Edits the text-valued clinical ranges of one test, with a grid of rows above a detail panel
 * holding the result, flag, effective date, reference range and a comment button. The constructor
 * builds the controls, then InitControl gives the entity editor a setup callback, fills the flag
 * list and wires the activation and comment-button events. ConfigureEditor attaches the copy,
 * display, check and reset handlers and binds Flag and Result. ConfigureGrid limits the rows to
 * _testId and defines the columns. The comment handlers read or write the comment of the row in
 * RowLimit through a service instance created for each call.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Express.Controls;
using LIS.Express.ViewModels.ClinicalRange;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

#endregion

namespace App.Billing
{
    /// <summary>
    /// Gere des valeurs seuils
    /// </summary>
    internal class ClinicalRangeAlphaMicroForm : EntityEditForm
    {
        /// <summary>
        /// Test that the ranges belong to; the parameterless constructor passes 0, which makes both
        /// predicates return null instead of a filter.
        /// </summary>
        private readonly int _testId;
        /// <summary>
        /// Resolved once from the global service registry; the comment handlers use it to create
        /// and dispose a ClinicalRangeAlphaMicroServices for each call.
        /// </summary>
        private readonly IProviderService _providerService;
        private IContainer components;
        private PanelControl pnlDetails;
        private ComboBoxEdit cmbFlag;
        private LabelControl lblEffectiveDate;
        private LabelControl lblFlag;
        private LabelControl lblReferenceRange;
        private LabeledStatusBox lblResult;
        private TextBox txbResult;
        private DateTimePicker dtEffectiveDate;
        private MemoEdit memoReferenceRange;
        private CommentButton btnComment;

        #region Constructeur

        /// <summary>
        /// Initialisation du contrôle
        /// </summary>
        public ClinicalRangeAlphaMicroForm()
            : this(0)
        {
        }

        /// <summary>
        /// Initialisation du contrôle
        /// </summary>
        public ClinicalRangeAlphaMicroForm(int testId)
        {
            // Must run first, because WithTypeComment and InitControl use controls that
            // InitializeComponent creates.
            InitializeComponent();
            _testId = testId;
            _providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            btnComment.WithTypeComment(ButtonComments.TypeComment.Comment);
            InitControl();

        }

        #endregion
        private void InitControl()
        {
            LoadEntities<ClinicalRangeAlphaMicroDTO, ClinicalRangeAlphaMicroDetails, ClinicalRangeAlphaMicroGrid>(ConfigureEditor, null, false, true);
            InitFlag();
            // The comment button's adorner is shown only while this form is the active window.
            Activated += FormActive_Event;
            Deactivate += FormDeactivate_Event;

            // Before a save, the comment shown is reloaded from the service; after a save, the
            // button's selection key is written back for the same row.
            btnComment.BeforeSave += btnComments_CommentSaved;
            btnComment.AfterSave += btnComments_BeforeOpenComment;
        }

        /// <summary>
        /// Filtre des valeurs sur le test courant
        /// </summary>
        private Expression<Func<ClinicalRangeAlphaMicroDTO, bool>> Predicate(int testId)
        {
            if (_testId == 0)
                return null;

            // The lambda captures the _testId field, not the parameter, so the grid filter always
            // follows this form's test.
            return x => x.TestId == _testId;
        }

        /// <summary>
        /// Filtre des détails sur le test courant
        /// </summary>
        private Expression<Func<ClinicalRangeAlphaMicroDetails, bool>> PredicateDontKnow()
        {
            if (_testId == 0)
                return null;

            // Same rule for detail entities; this method is handed to AddPredicate in
            // ConfigureEditor.
            return x => x.TestId == _testId;
        }

        /// <summary>
        /// The getter maps an empty or non-EnumItem selection to ResultFlagAlpha.None; the setter
        /// wraps the value in a new EnumItem labelled by ValueToString(true); the editor binding
        /// reads the flag through this property.
        /// </summary>
        private ResultFlagAlpha CurrentFlag
        {
            get
            {
                var _selectFlag = cmbFlag.SelectedItem as EnumItem;
                if (_selectFlag == null)
                    return ResultFlagAlpha.None;

                return (ResultFlagAlpha)_selectFlag.Value;
            }
            set { cmbFlag.SelectedItem = new EnumItem(value.ValueToString(true), value); }
        }


        private void FormActive_Event(object sender, EventArgs e)
        {
            btnComment.SetAdornerVisible(true);
        }

        private void FormDeactivate_Event(object sender, EventArgs e)
        {
            btnComment.SetAdornerVisible(false);
        }

        private void btnComments_CommentSaved(object sender, EventArgs e)
        {
            // With no value in RowLimit there is no row whose comment can be loaded, so the splash
            // is not shown either.
            if (!RowLimit.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, "Veuillez patienter...", "Chargement des commentaires...", false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);

            using (var serv = _providerService.Create<ClinicalRangeAlphaMicroServices>())
            {
                string comment = serv.GetReportCommentById(RowLimit.Value);
                // Clearing first leaves exactly one comment on the button, the stored one, before
                // the badge is refreshed.
                btnComment.ClearComments();
                btnComment.AddComment(comment);
                btnComment.RefreshBadge();
                SplashHelper.CloseSplash(true); //Arrêt Splash
            }
        }

        /// <summary>
        /// The update runs on a thread-pool thread through Task.Run so the UI stays responsive, and
        /// the splash closes only after the await completes.
        /// </summary>
        private async void btnComments_BeforeOpenComment(object sender, EventArgs e)
        {
            if (!RowLimit.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, "Veuillez patienter...", "Enregistrement des commentaires...", false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            // The key is read here, on the UI thread, before the work moves off it.
            string comment = btnComment.GetSelectionKey();
            using (var serv = _providerService.Create<ClinicalRangeAlphaMicroServices>())
            {
                await Task.Run(() => serv.UpdateReportComment(RowLimit.Value, comment));
                SplashHelper.CloseSplash(true); //Arrêt Splash
            }
        }

        /// <summary>
        /// Chargement de la liste des flags
        /// </summary>
        private void InitFlag()
        {
            // One EnumItem per ResultFlagAlpha member, None included, each labelled by
            // ValueToString(true).
            var flags = Enum.GetValues(typeof(ResultFlagAlpha))
                .OfType<ResultFlagAlpha>()
                .Select(f => new EnumItem(f.ValueToString(true), f))
                .ToList();
            // Text entry is disabled, so only listed flags can be picked.
            cmbFlag.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cmbFlag.Properties.CharacterCasing = CharacterCasing.Upper;
            cmbFlag.Properties.Items.AddRange(flags);
        }

        /// <summary>
        /// Valeur des détails
        /// </summary>
        private void DisplayValues(ClinicalRangeAlphaMicroDetails details)
        {
            txbResult.Text = details.Result;
            // A None flag is shown as an empty selection; CurrentFlag and GetValues map an empty
            // selection back to None, so None survives a round trip.
            if (details.Flag != ResultFlagAlpha.None)
                cmbFlag.EditValue = new EnumItem(details.Flag.ValueToString(true), details.Flag);
            else
                cmbFlag.SelectedIndex = -1;

            dtEffectiveDate.Value = details.EffectiveDate;
            // A null reference range is shown as an empty text.
            memoReferenceRange.Text = string.IsNullOrEmpty(details.ReferenceRange) ? "" : details.ReferenceRange;
            // Only the presence of a report comment is shown here, as the badge; the comment text
            // is loaded by the before-save handler.
            btnComment.SetBadgeVisible(!string.IsNullOrEmpty(details.ReportComment));
        }

        /// <summary>
        /// Récupération des détails
        /// </summary>
        private void GetValues(ClinicalRangeAlphaMicroDetails editing, bool isNew)
        {
            // TestId is always overwritten with the form's test, whatever the entity held.
            editing.TestId = _testId;
            editing.Result = txbResult.Text.Trim();
            var _selectedFlag = cmbFlag.SelectedItem as EnumItem;
            // An EnumItem gives its value directly; a plain string selection is parsed by
            // EnumHelper.StringToValue; no selection gives None.
            if (_selectedFlag != null)
                editing.Flag = (ResultFlagAlpha)_selectedFlag.Value;
            else
                editing.Flag = cmbFlag.SelectedItem != null ? EnumHelper.StringToValue<ResultFlagAlpha>((string)cmbFlag.SelectedItem) : ResultFlagAlpha.None;
            // .Date drops the time, so a picker value of today at 14:30 is stored as today at
            // midnight.
            editing.EffectiveDate = dtEffectiveDate.Value.Date;
            // Unlike Result, the reference range is stored without trimming.
            editing.ReferenceRange = memoReferenceRange.Text;
        }

        /// <summary>
        /// Valeur par défaut
        /// </summary>
        private void DefaultValues(object sender, EventArgs e)
        {
            txbResult.Clear();
            cmbFlag.SelectedIndex = -1;
            // The default includes the current time, which GetValues strips when copying to the
            // entity.
            dtEffectiveDate.Value = DateTime.Now;
            memoReferenceRange.Text = string.Empty;
            btnComment.ClearComments();
        }

        /// <summary>
        /// Valide que le champ Résultat est bien rempli
        /// </summary>
        private void ValidateTextBoxRange(ValidationState ev)
        {
            // Trim makes a result of only spaces count as empty, which marks the field with a
            // Submitted-stage error and sets HasErrors.
            if (txbResult.Text.Trim() != String.Empty)
                return;

            SetFieldError(txbResult, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
            ev.HasErrors = true;
        }

        /// <summary>
        /// Initialisation de l'éditeur
        /// </summary>
        private void ConfigureEditor(EntityEditor2<ClinicalRangeAlphaMicroDTO, ClinicalRangeAlphaMicroDetails, ClinicalRangeAlphaMicroGrid> editor)
        {
            // Adds the comment button to the editor's controls and registers DisplayValues,
            // GetValues, ValidateTextBoxRange and DefaultValues on the editor's hooks.
            var ranges = editor.AddNewControls(new Control[] { btnComment })
                .AddSaved(DisplayValues)
                .AddValueChanged(GetValues)
                .AddLoaded(ValidateTextBoxRange)
                .AddValidating(DefaultValues, true);

            // Flag is bound through CurrentFlag, so the editor reads an enum value rather than the
            // EnumItem the combo holds.
            ranges.BindControl(e => e.Flag, cmbFlag, c => CurrentFlag, null)
                .BindControl(e => e.Result, txbResult, t => t.Text, null)
                .AddPredicate(PredicateDontKnow)
                .AddGridLoaded(ConfigureGrid);
        }

        /// <summary>
        /// Initialisation du composant Grille
        /// </summary>
        private void ConfigureGrid(EntityGridController<ClinicalRangeAlphaMicroDTO, ClinicalRangeAlphaMicroGrid> controller)
        {
            // The rows are filtered by Predicate, then four columns are added: the result, the
            // flag as its display text, the effective date as a short date, and the formatted
            // status.
            controller.WithSourceFilter(Predicate(_testId))
                .AddColumn(e => e.Result, null, null, null, null, false, Priority2.None, null, false)
                .AddColumn(e => e.Flag, c => c.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(120), null, f => MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(f, true), null, false, Priority2.None, null, false)
                .AddColumn(e => e.EffectiveDate, null, null, d => d.ToShortDateString(), null, false, Priority2.None, null, false)
                .AddColumn(e => e.StatusFormatted, c => c.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(60), null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose, before the base form
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the detail panel and the panels inherited from EntityEditForm; their BeginInit
        /// and EndInit calls and the suspended layout keep the property changes from applying one
        /// at a time.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(AlphaRangeForm));
            pnlDetails = new PanelControl();
            btnComment = new CommentButton();
            memoReferenceRange = new MemoEdit();
            lblReferenceRange = new LabelControl();
            lblFlag = new LabelControl();
            lblResult = new LabeledStatusBox();
            cmbFlag = new ComboBoxEdit();
            dtEffectiveDate = new DateTimePicker();
            lblEffectiveDate = new LabelControl();
            txbResult = new TextBox();
            ((ISupportInitialize)topPanel).BeginInit();
            ((ISupportInitialize)gridPanel).BeginInit();
            ((ISupportInitialize)rightPanel).BeginInit();
            ((ISupportInitialize)toolbarPanel).BeginInit();
            ((ISupportInitialize)statusPanel).BeginInit();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)pnlDetails).BeginInit();
            ((ISupportInitialize)memoReferenceRange.Properties).BeginInit();
            ((ISupportInitialize)cmbFlag.Properties).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.BorderStyle = BorderStyles.NoBorder;
            topPanel.Controls.Add(pnlDetails);
            topPanel.Controls.Add(rightPanel);
            topPanel.Dock = DockStyle.Top;
            topPanel.Location = new Point(0, 4);
            topPanel.Name = ResourceStrings.GetString2(293271);
            topPanel.Size = new Size(846, 225);
            topPanel.TabIndex = 0;
            topPanel.TabStop = true;
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.BorderStyle = BorderStyles.NoBorder;
            gridPanel.Controls.Add(grid);
            gridPanel.Dock = DockStyle.Fill;
            gridPanel.Location = new Point(0, 229);
            gridPanel.Name = ResourceStrings.GetString2(160553);
            gridPanel.Padding = new Padding(0, 3, 0, 1);
            gridPanel.Size = new Size(846, 349);
            gridPanel.TabIndex = 2;
            gridPanel.Tag = ResourceStrings.GetString2(11963);
            // 
            // rightPanel
            // 
            rightPanel.BorderStyle = BorderStyles.NoBorder;
            rightPanel.Controls.Add(statusPanel);
            rightPanel.Controls.Add(toolbarPanel);
            rightPanel.Dock = DockStyle.Right;
            rightPanel.Location = new Point(756, 0);
            rightPanel.Name = ResourceStrings.GetString2(157541);
            rightPanel.Size = new Size(90, 225);
            rightPanel.TabIndex = 24;
            // 
            // toolbarPanel
            // 
            toolbarPanel.BorderStyle = BorderStyles.NoBorder;
            toolbarPanel.Controls.Add(toolbar);
            toolbarPanel.Dock = DockStyle.Top;
            toolbarPanel.Location = new Point(0, 0);
            toolbarPanel.Name = ResourceStrings.GetString2(293284);
            toolbarPanel.Size = new Size(90, 150);
            toolbarPanel.TabIndex = 1;
            toolbarPanel.Tag = ResourceStrings.GetString2(105522);
            // 
            // statusPanel
            // 
            statusPanel.BorderStyle = BorderStyles.NoBorder;
            statusPanel.Controls.Add(statusSwitcher);
            statusPanel.Dock = DockStyle.Fill;
            statusPanel.Location = new Point(0, 150);
            statusPanel.Name = ResourceStrings.GetString2(293323);
            statusPanel.Size = new Size(90, 75);
            statusPanel.TabIndex = 0;
            // 
            // statusSwitcher
            // 
            statusSwitcher.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            statusSwitcher.Appearance.Options.UseFont = true;
            statusSwitcher.Location = new Point(16, 0);
            statusSwitcher.Size = new Size(74, 72);
            // 
            // toolbar
            // 
            toolbar.Appearance.BackColor = SystemColors.ControlLightLight;
            toolbar.Appearance.Options.UseBackColor = true;
            toolbar.Location = new Point(14, 10);
            // 
            // grid
            // 
            grid.Font = new Font(ResourceStrings.GetString2(134603), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            grid.AutoSizeColumns = true;
            grid.Size = new Size(846, 345);
            grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.BorderStyle = BorderStyles.NoBorder;
            HeaderPanel.Dock = DockStyle.Top;
            HeaderPanel.Location = new Point(0, 0);
            HeaderPanel.Margin = new Padding(4);
            HeaderPanel.Name = ResourceStrings.GetString2(136181);
            HeaderPanel.Size = new Size(846, 4);
            HeaderPanel.TabIndex = 0;
            // 
            // pnlDetails
            // 
            pnlDetails.Appearance.BackColor = Color.White;
            pnlDetails.Appearance.Options.UseBackColor = true;
            pnlDetails.BorderStyle = BorderStyles.NoBorder;
            pnlDetails.Controls.Add(btnComment);
            pnlDetails.Controls.Add(memoReferenceRange);
            pnlDetails.Controls.Add(lblReferenceRange);
            pnlDetails.Controls.Add(lblFlag);
            pnlDetails.Controls.Add(lblResult);
            pnlDetails.Controls.Add(cmbFlag);
            pnlDetails.Controls.Add(dtEffectiveDate);
            pnlDetails.Controls.Add(lblEffectiveDate);
            pnlDetails.Controls.Add(txbResult);
            pnlDetails.Dock = DockStyle.Fill;
            pnlDetails.Location = new Point(0, 0);
            pnlDetails.Name = ResourceStrings.GetString2(159749);
            pnlDetails.Size = new Size(756, 225);
            pnlDetails.TabIndex = 0;
            // 
            // btnComment
            // 
            btnComment.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnComment.Appearance.Options.UseFont = true;
            btnComment.ButtonText = ResourceStrings.GetString2(17804);
            btnComment.Location = new Point(600, 10);
            btnComment.Name = ResourceStrings.GetString2(293465);
            btnComment.Size = new Size(100, 25);
            btnComment.TabIndex = 10;
            // 
            // memoReferenceRange
            // 
            memoReferenceRange.Location = new Point(120, 57);
            memoReferenceRange.Name = ResourceStrings.GetString2(301372);
            memoReferenceRange.Properties.Appearance.BackColor = Color.White;
            memoReferenceRange.Properties.Appearance.Options.UseBackColor = true;
            memoReferenceRange.Size = new Size(449, 150);
            memoReferenceRange.TabIndex = 9;
            // 
            // lblReferenceRange
            // 
            lblReferenceRange.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblReferenceRange.Appearance.Options.UseFont = true;
            lblReferenceRange.Location = new Point(6, 60);
            lblReferenceRange.Name = ResourceStrings.GetString2(301409);
            lblReferenceRange.Size = new Size(97, 15);
            lblReferenceRange.TabIndex = 8;
            lblReferenceRange.Text = ResourceStrings.GetString2(264882);
            // 
            // lblFlag
            // 
            lblFlag.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFlag.Appearance.Options.UseFont = true;
            lblFlag.Location = new Point(6, 35);
            lblFlag.Name = ResourceStrings.GetString2(144164);
            lblFlag.Size = new Size(24, 15);
            lblFlag.TabIndex = 6;
            lblFlag.Text = ResourceStrings.GetString2(145293);
            // 
            // lblResult
            // 
            lblResult.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblResult.Appearance.Options.UseFont = true;
            lblResult.AutoSize = true;
            lblResult.LabelText = ResourceStrings.GetString2(6419);
            lblResult.Location = new Point(6, 12);
            lblResult.Name = ResourceStrings.GetString2(148122);
            lblResult.BadgeVisible = true;
            lblResult.Size = new Size(53, 19);
            lblResult.TabIndex = 3;
            lblResult.TabStop = false;
            lblResult.Tag = ResourceStrings.GetString2(105522);
            lblResult.LabelUseMnemonic = false;
            // 
            // cmbFlag
            // 
            cmbFlag.Location = new Point(120, 33);
            cmbFlag.Name = ResourceStrings.GetString2(301442);
            cmbFlag.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cmbFlag.Size = new Size(193, 20);
            cmbFlag.TabIndex = 1;
            // 
            // dtEffectiveDate
            // 
            dtEffectiveDate.Format = DateTimePickerFormat.Short;
            dtEffectiveDate.Location = new Point(441, 33);
            dtEffectiveDate.Name = ResourceStrings.GetString2(301457);
            dtEffectiveDate.Size = new Size(128, 21);
            dtEffectiveDate.TabIndex = 2;
            // 
            // lblEffectiveDate
            // 
            lblEffectiveDate.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblEffectiveDate.Appearance.Options.UseFont = true;
            lblEffectiveDate.Location = new Point(345, 35);
            lblEffectiveDate.Name = ResourceStrings.GetString2(105557);
            lblEffectiveDate.Size = new Size(74, 15);
            lblEffectiveDate.TabIndex = 5;
            lblEffectiveDate.Text = ResourceStrings.GetString2(264758);
            // 
            // txbResult
            // 
            txbResult.CharacterCasing = CharacterCasing.Upper;
            txbResult.Location = new Point(120, 10);
            txbResult.Name = ResourceStrings.GetString2(301482);
            txbResult.Size = new Size(449, 21);
            txbResult.TabIndex = 0;
            // 
            // ClinicalRangeAlphaMicroForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(846, 578);
            FormHelpSection = ErrorCode.Code153;
            IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(301501));
            IconOptions.ShowIcon = false;
            MaximumSize = new Size(880, 3000);
            MinimumSize = new Size(880, 640);
            Name = ResourceStrings.GetString2(301582);
            Text = ResourceStrings.GetString2(219183);
            ((ISupportInitialize)topPanel).EndInit();
            ((ISupportInitialize)gridPanel).EndInit();
            ((ISupportInitialize)rightPanel).EndInit();
            ((ISupportInitialize)toolbarPanel).EndInit();
            ((ISupportInitialize)statusPanel).EndInit();
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)pnlDetails).EndInit();
            ((ISupportInitialize)memoReferenceRange.Properties).EndInit();
            ((ISupportInitialize)cmbFlag.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
