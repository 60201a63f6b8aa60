/*
 * Edits the delta-check rules of one test. Form controls are copied into a DeltaCheckDetails
 * object and back again, and a grid of DeltaCheckDTO rows is filtered to the same test id. The
 * constructor fills the readonly fields, sets percent mode and only then calls
 * InitializeDeltaCheckForm, which hands ConfigureEditor to LoadEntities and fills the evaluate
 * list. Comments for the current RowLimit row are loaded before a comment save and written back
 * afterwards, each through a DeltaCheckService created from _ProviderService.
 */
using DevExpress.Utils;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using LIS.Express.ViewModels.Tests;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using TypeComment = LIS.Express.Controls.ButtonComments.TypeComment;
using Expression = System.Linq.Expressions.Expression;

namespace App.Billing
{
    internal partial class DeltaCheckForm : EntityEditForm
    {
        /// <summary>
        /// Combo items in this order, so SelectedIndex 0 means more and 1 means less, as used by
        /// SetTypedDTO and SetTypedDTOToForm.
        /// </summary>
        const string _More = "MORE";
        const string _Less = "LESS";
        readonly int _Test;
        readonly int _Decimal;
        public DeltaCheckForm(int testId, int decimalValue)
        {
            InitializeComponent();
            _Test = testId;
            // A negative value falls back to 9 places for delta mode; for example, -1 gives 9 and
            // 3 stays 3.
            _Decimal = decimalValue < 0 ? 9 : decimalValue;
            btnComments.WithTypeComment(TypeComment.Comment).WithText("Comments");
            _ProviderService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            // The designer leaves rbDeltaValue checked, so this is a real change and
            // rbPercent_CheckedChanged runs, setting the 0 to 100 range with 2 decimals.
            rbPercent.Checked = true;
            InitializeDeltaCheckForm();
        }
        #region Events
        void OnCheckCommentClick(object sender, EventArgs e)
        {
            // Wired to BeforeSave; without a current row id there is no stored comment to load.
            if (RowLimit.HasValue == false)
                return;
            // The splash locks the parent form while the lookup runs, so the user cannot edit the
            // rule in the meantime.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Loading comments", false, true, ParentFormState.Locked);
            using (var deltaCheckService = _ProviderService.Create<DeltaCheckService>())
            {
                // The lookup completes before the comment dialog opens.
                var comment = deltaCheckService.GetCommentById(RowLimit.Value);
                // The comments are cleared first so that the single comment read from the service
                // replaces, rather than adds to, what the button already held.
                btnComments.ClearComments();
                btnComments.AddComment(comment);
                btnComments.RefreshBadge();
                SplashHelper.CloseSplash(true);
            }
        }

        async void OnShowCommentsClick(object sender, EventArgs e)
        {
            // Comments belong to a stored rule; with no current row id there is nothing to save.
            if (RowLimit.HasValue == false)
                return;
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Saving comments", false, true, ParentFormState.Locked);
            using (var deltaCheckService = _ProviderService.Create<DeltaCheckService>())
            {
                // Text and author are read on the UI thread before Task.Run, because only the
                // update call itself runs on the thread pool.
                var commentText = btnComments.GetSelectionKey();
                var commentAuthor = btnComments.GetDisplayName();

                await Task.Run(() => deltaCheckService.UpdateCommentById(RowLimit.Value, commentText, commentAuthor));
                // Runs after the await, back on the form's context, and before the using block
                // disposes the service.
                SplashHelper.CloseSplash(true);
            }
        }

        Task<EntityEditForm> AddLookupToProvider(List<int> lookup)
        {
            // Builds a new form for the same test and decimal setting and returns it as an already
            // completed task.
            return Task.FromResult<EntityEditForm>(new DeltaCheckForm(_Test, _Decimal));
        }

        private void ConfigureEditor(EntityEditor2<DeltaCheckDTO, DeltaCheckDetails, DeltaCheckGrid> editor)
        {
            // Connects this form's methods to the editor: the reset on validating, the checks on
            // load, the control-to-DTO copy on value change, the DTO-to-control copy on save, the
            // test filter and the loader.
            editor
                .AddNewControls(new Control[] { btnComments })
                .AddValidating(OnRefreshToForm, true)
                .AddLoaded(OnValidationToForm)
                .AddSearchControls(new Control[] { cbEvaluate })
                .AddValueChanged(SetTypedDTO)
                .AddSaved(SetTypedDTOToForm)
                .AddPredicate(GetExpressionByTest)
                .AddAsyncLoader(AddLookupToProvider)
                .WithTitle(Resources.DeltaCheckUniqueValidationAlert)
                .AddGridLoaded(InitializeDataToGrid);
        }

        private void InitializeDataToGrid(EntityGridController<DeltaCheckDTO, DeltaCheckGrid> pack)
        {
            // Limits the grid to rows of this test and adds five columns; the Percent and Evaluate
            // text columns cannot be sorted.
            var gridRows = pack
                .WithSourceFilter(GetExpressionBy())
                .AddColumn<decimal>(p => p.DeltaValue, column => column.WithCaption("Delta Value").WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(p => p.IsPercentShow, column => column.WithCaption("Percent").WithAllowSort(false), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(p => p.IsMoreShow, column => column.WithCaption("Evaluate").WithAllowSort(false), null, null, null, false, Priority2.None, null, false)
                .AddColumn<int>(p => p.Days, column => column.WithCaption("Days").WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(p => p.StatusFormatted, column => column.WithCaption("Status"), null, null, null, false, Priority2.None, null, false)
                ;
        }
        #endregion
        #region Setter/Getters
        #region Delta Check
        void SetTypedDTO(DeltaCheckDetails typedDto, bool refreshForm)
        {
            typedDto.TestId = _Test;
            typedDto.IsPercent = rbPercent.Checked;
            typedDto.DeltaValue = nuDeltaValue.Value;
            // A SelectedIndex of -1 (no choice) also yields false here; OnValidationToForm reports
            // that case as an error.
            typedDto.IsMore = cbEvaluate.SelectedIndex == 0;
            // The spin edit's maximum is 30; the cast drops any fraction.
            typedDto.Days = (int)spDays.Value;
            typedDto.EffectiveDate = dtEffectiveDate.Value.Date;
        }
        void SetTypedDTOToForm(DeltaCheckDetails typedDto)
        {
            // Mode is set before the value, because a NumericUpDown throws if Value is outside
            // Minimum and Maximum. For example, a delta rule of 250 first widens the range, then
            // 250 is accepted.
            rbPercent.Checked = typedDto.IsPercent;
            rbDeltaValue.Checked = !typedDto.IsPercent;
            nuDeltaValue.Value = typedDto.DeltaValue;
            cbEvaluate.SelectedIndex = typedDto.IsMore ? 0 : 1; // 0 more , 1 less
            spDays.Value = typedDto.Days;
            dtEffectiveDate.Value = typedDto.EffectiveDate;
            btnComments.SetBadgeVisible(String.IsNullOrEmpty(typedDto.AlertMessage) == false);
        }
        void OnValidationToForm(ValidationState e)
        {
            // Each check only sets HasErrors to true and never clears it, so either failure marks
            // the whole state as invalid.
            if (nuDeltaValue.GetNullableValue().HasValue == false)
            {
                SetFieldError(nuDeltaValue, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
            if (cbEvaluate.SelectedIndex < 0)
            {
                SetFieldError(cbEvaluate, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
        }
        void OnRefreshToForm(object sender, EventArgs e)
        {
            // Returns every input to its defaults. The delta value is left empty and no evaluate
            // choice is made, so saving untouched fields fails in OnValidationToForm.
            rbPercent.Checked = true;
            nuDeltaValue.ClearValue();
            cbEvaluate.SelectedIndex = -1;
            spDays.Value = 0;
            btnComments.ClearComments();
            dtEffectiveDate.Value = DateTime.Today;
        }
        Expression<Func<DeltaCheckDTO, bool>> GetExpressionBy()
        {
            // Builds dto => dto.TestId == this._Test as an expression tree. The field is read from
            // a constant holding this form, so the filter is bound to this instance's test.
            var par = Expression.Parameter(typeof(DeltaCheckDTO), "dto");
            var property1 = typeof(DeltaCheckDTO).GetProperty("TestId").GetGetMethod();
            var call1 = Expression.Property(par, property1);
            var field1 = typeof(DeltaCheckForm).GetField("_Test", BindingFlags.NonPublic | BindingFlags.Instance);
            var own1 = Expression.Field(Expression.Constant(this), field1);
            var bin1 = Expression.Equal(call1, own1);

            return Expression.Lambda<Func<DeltaCheckDTO, bool>>(bin1, par);
        }

        Expression<Func<DeltaCheckDetails, bool>> GetExpressionByTest()
        {
            // Builds the same test filter as GetExpressionBy, but for DeltaCheckDetails; it is
            // passed to the editor through AddPredicate.
            ParameterExpression param = Expression.Parameter(typeof(DeltaCheckDetails), "dts");
            MethodInfo method = typeof(DeltaCheckDetails).GetMethod("get_TestId");
            MemberExpression methodCall = Expression.Property(param, method);
            MemberExpression field = Expression.Field(Expression.Constant(this), "_Test");
            BinaryExpression be = Expression.Equal(methodCall, field);
            return Expression.Lambda<Func<DeltaCheckDetails, bool>>(body: be, parameters: param);
        }
        #endregion
        #region Populate
        void PopulateLookupData()
        {
            var dataItems = new List<EnumItem>()
            {
                new EnumItem(_More),
                new EnumItem(_Less),
            };
            // With the text editor disabled, only the two list items can be chosen.
            cbEvaluate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbEvaluate.Properties.CharacterCasing = CharacterCasing.Upper;
            cbEvaluate.Properties.Items.AddRange(dataItems);
        }
        #endregion
        #endregion
        #region Events
        private void rbPercent_CheckedChanged(object sender, EventArgs e)
        {
            // This runs on both check and uncheck. Changing Minimum or Maximum clamps the current
            // Value, so switching to percent turns a delta value of 250 into 100.
            if (rbPercent.Checked == true)
            {
                nuDeltaValue.Minimum = 0;
                nuDeltaValue.Maximum = 100;
                nuDeltaValue.DecimalPlaces = 2;
            }
            else
            {
                // Delta mode allows any decimal, shown with _Decimal places.
                nuDeltaValue.Minimum = decimal.MinValue;
                nuDeltaValue.Maximum = decimal.MaxValue;
                nuDeltaValue.DecimalPlaces = _Decimal;
            }
        }
        #endregion
    }
}
