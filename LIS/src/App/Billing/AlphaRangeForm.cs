/*
 * Edits the alpha (text-result) clinical ranges of one test: a result text, a flag, an effective
 * date and a reference range, with a grid listing the saved entries and a comments button. Both
 * constructors build the controls, resolve the provider service and call InitControls.
 * InitControls hands ConfigureEditor to LoadEntities, and ConfigureEditor registers the callbacks
 * that fill the controls from an entity, copy them back into a DTO, check the result, clear the
 * fields and set up the grid. _testId is shared by the grid filter, the details filter and every
 * DTO written back, so it scopes the whole form to one test.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Express.ViewModels.ClinicalRange;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class AlphaRangeForm : EntityEditForm
    {
        /// <summary>
        /// Stays zero when the parameterless constructor is used; both filter builders then return
        /// null, so no TestId filter is applied.
        /// </summary>
        private readonly int _testId;
        private readonly IProviderService _services;

        public AlphaRangeForm()
        {
            InitializeComponent();
            _services = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>();
            buttonComments.WithTypeComment(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
            InitControls();
        }

        public AlphaRangeForm(int testId)
        {
            InitializeComponent();
            _testId = testId;
            _services = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>();
            buttonComments.WithTypeComment(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
            InitControls();
        }

        private void InitControls()
        {
            // ConfigureEditor is the callback through which all the detail bindings and grid
            // columns for these three entity types are registered.
            LoadEntities<ClinicalRangeAlphaDTO, ClinicalRangeAlphaDetails, ClinicalRangeAlphaGrid>(ConfigureEditor, null, false, true);
            InitializeCbFlag();
            // The comment button's adorner is shown only while this form is the active window.
            Activated += new EventHandler(ClinicalRangeAlphaDetailsControl_Activated);
            Deactivate += new EventHandler(ClinicalRangeAlphaDetailsControl_Deactivate);
            buttonComments.BeforeSave += new CommentButton.BeforeSaveEventHandler(OnShowComment);
            buttonComments.AfterSave += new CommentButton.AfterSaveEventHandler(OnShowUpdatePanel);
        }

        #region Method - From API

        private System.Linq.Expressions.Expression<Func<ClinicalRangeAlphaDTO, bool>> CreteExpressionFindTestDTO(int testId)
        {
            // Zero means no test was given, so null is returned in place of a filter.
            if (_testId == 0) return null;
            return x => x.TestId == _testId;
        }

        private System.Linq.Expressions.Expression<Func<ClinicalRangeAlphaDetails, bool>> CreteExpressionFindTestDetails()
        {
            if (_testId == 0) return null;
            return x => x.TestId == _testId;
        }

        private ResultFlagAlpha Flag
        {
            // Falls back to Neutral when nothing is selected or the selection is not an EnumItem.
            get => ((ResultFlagAlpha)(cbDetailFlag.SelectedItem is EnumItem item ? item.Value : ResultFlagAlpha.Neutral));
            set { cbDetailFlag.SelectedItem = new EnumItem(EnumHelper.ValueToString(value, true), value); }
        }

        private ResultFlagAlpha GetFlag(ComboBoxEdit comboBox)
        {
            // Reads through the Flag property, so an empty selection yields Neutral.
            return Flag;
        }

        #endregion

        #region Method - Form Control Events

        private async void OnShowComment(object sender, EventArgs e)
        {
            // RowLimit supplies the key passed to the service; without it the handler does
            // nothing.
            if (!RowLimit.HasValue) return;
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Loading..", false, true, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            using (var service = _services.Create<MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges.ClinicalRangeAlphaService>())
            {
                // The fetch runs off the UI thread; after the await, execution resumes on the UI
                // thread, so the button can be updated directly.
                var reportComment = await Task.Run(() => service.GetReportCommentById(RowLimit.Value));
                // Clearing first leaves the button holding only the fetched comment before the
                // badge is refreshed.
                buttonComments.ClearComments();
                buttonComments.AddComment(reportComment);
                buttonComments.RefreshBadge();
                SplashHelper.CloseSplash(true);
            }
        }
        private async void OnShowUpdatePanel(object sender, EventArgs e)
        {
            if (!RowLimit.HasValue) return;
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Saving..", false, true, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            // The selection is read on the UI thread before the save is handed to Task.Run.
            var reportComments = buttonComments.GetSelectionKey();
            using (var service = _services.Create<MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges.ClinicalRangeAlphaService>())
            {
                await Task.Run(() => service.UpdateReportComment(RowLimit.Value, reportComments));
                SplashHelper.CloseSplash(true);
            }
        }

        private void ClinicalRangeAlphaDetailsControl_Activated(object sender, EventArgs e)
        {
            buttonComments.SetAdornerVisible(true);
        }

        private void ClinicalRangeAlphaDetailsControl_Deactivate(object sender, EventArgs e)
        {
            buttonComments.SetAdornerVisible(false);
        }

        private void InitializeCbFlag()
        {
            // Enum.GetValues yields every declared value of ResultFlagAlpha, so the list offers
            // each one.
            IEnumerable<ResultFlagAlpha> items = Enum.GetValues(typeof(ResultFlagAlpha)).OfType<ResultFlagAlpha>();
            List<EnumItem> list = items.Select(x => new EnumItem(EnumHelper.ValueToString(x, true), x)).ToList();
            // Hiding the text editor makes the combo pick-only, so no free text can be typed as a
            // flag.
            cbDetailFlag.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            cbDetailFlag.Properties.CharacterCasing = CharacterCasing.Upper;
            cbDetailFlag.Properties.Items.AddRange(list);
        }

        #endregion

        #region Method - Detail View

        private void ConfigureEditor(EntityEditor2<ClinicalRangeAlphaDTO, ClinicalRangeAlphaDetails, ClinicalRangeAlphaGrid> editor)
        {
            // Wires the detail callbacks, binds Flag to the combo through GetFlag and Result to
            // the text box's Text, and adds the test filter and the grid setup.
            editor.AddNewControls(new Control[] { buttonComments })
                .AddSaved(detailView1_SetNewEnaty)
                .AddValueChanged(detailView1_GetEntity)
                .AddLoaded(txtDetailResult_Validating)
                .AddValidating(detailView1_ClearDataFields, true)
                .BindControl<ResultFlagAlpha, ComboBoxEdit>(m => m.Flag, cbDetailFlag, GetFlag, null)
                .BindControl<string, TextBox>(m => m.Result, txtDetailResult, t => t.Text, null)
                .AddPredicate(CreteExpressionFindTestDetails)
                .AddGridLoaded(CfgGridList);
        }

        private void detailView1_SetNewEnaty(ClinicalRangeAlphaDetails rangeDetails)
        {
            txtDetailResult.Text = rangeDetails.Result;
            // An Invalid flag is shown as no selection (index -1) and is not listed as an item.
            if (rangeDetails.Flag != ResultFlagAlpha.Invalid)
            {
               cbDetailFlag.EditValue = new EnumItem(EnumHelper.ValueToString(rangeDetails.Flag, true), rangeDetails.Flag);
            }
            else
            {
                cbDetailFlag.SelectedIndex = -1;
            }
            dtpDetailEffective.Value = rangeDetails.EffectiveDate;
            // A null reference range is shown as an empty box.
            txtDetailReferenceRange.Text = string.IsNullOrEmpty(rangeDetails.ReferenceRange) ? "" : rangeDetails.ReferenceRange;
            // The badge marks rows that already carry a report comment.
            buttonComments.SetBadgeVisible(!string.IsNullOrEmpty(rangeDetails.ReportComment));
        }

        private void detailView1_GetEntity(ClinicalRangeAlphaDetails dto, bool isUpdate)
        {
            // Every DTO written back is tied to this form's test; with the parameterless
            // constructor that is zero.
            dto.TestId = _testId;
            dto.Result = txtDetailResult.Text.Trim();
            // With nothing selected, dto.Flag keeps whatever value it already had.
            if (cbDetailFlag.SelectedItem is EnumItem flagItem && flagItem!= null)
            {
                dto.Flag = (ResultFlagAlpha)flagItem.Value;
            }
            // Only the date part is stored, so a picked time such as 14:30 is dropped.
            dto.EffectiveDate = dtpDetailEffective.Value.Date;
            dto.ReferenceRange = txtDetailReferenceRange.Text;

        }

        private void detailView1_ClearDataFields(object sender, EventArgs e)
        {
            txtDetailResult.Clear();
            cbDetailFlag.SelectedIndex = -1;
            // The date resets to the current moment, time included; the time part is stripped
            // again when the DTO is filled.
            dtpDetailEffective.Value = DateTime.Now;
            txtDetailReferenceRange.Text = string.Empty;
            buttonComments.ClearComments();
        }
        #endregion

        private void txtDetailResult_Validating(ValidationState e)
        {
            // Whitespace-only input such as "   " trims to empty and is treated as missing.
            if (txtDetailResult.Text.Trim() != string.Empty) return;

            // Marks the result box with a Submitted-stage error icon on its right and flags the
            // validation state as failed.
            SetFieldError(txtDetailResult, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
            e.HasErrors = true;
        }


        #region Method - Grids
        private void CfgGridList(EntityGridController<ClinicalRangeAlphaDTO, ClinicalRangeAlphaGrid> controller)
        {
            // Grid rows are filtered to this test; the flag column shows EnumHelper's display text
            // at width 120, the date is shown in short form, and StatusFormatted is captioned
            // "Status" at width 60.
            controller.WithSourceFilter(CreteExpressionFindTestDTO(_testId))
                .AddColumn<string>(m => m.Result, null, null, null, null, false, Priority2.None, null, false)
                .AddColumn<ResultFlagAlpha>(m => m.Flag, c => c.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(120), null, x => EnumHelper.ValueToString(x, true), null, false, Priority2.None, null, false)
                .AddColumn<DateTime>(m => m.EffectiveDate, null, null, x => x.ToShortDateString(), null, false, Priority2.None, null, false)
                .AddColumn<string>(m => m.StatusFormatted, c => c.WithCaption("Status").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(60), null, null, null, false, Priority2.None, null, false);
        }

        #endregion
    }
}
