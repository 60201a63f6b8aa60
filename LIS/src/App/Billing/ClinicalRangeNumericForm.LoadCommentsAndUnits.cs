/*
 * Sets up the numeric clinical range editor's grid columns and page callbacks, and fills the
 * comment button and the measuring-unit selector. BindColumns registers form handlers on the
 * editor page and arranges for BuildColumnExpressions to run when the grid loads.
 * BuildColumnExpressions narrows the grid source with a numeric-only filter, then adds the display
 * columns. LoadComments fetches one comment through a service that lives only for that call.
 * LoadUnitsOfMeasure binds the selector to active units and loads it asynchronously.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.ViewModels.ClinicalRange;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;

namespace App.Billing
{
    internal partial class ClinicalRangeNumericForm : EntityEditForm
    {
        private sealed partial class ColumnHandlers
        {
            internal void BindColumns(EntityEditor2<ClinicalRangeNumericDTO, ClinicalRangeNumericDetails, ClinicalRangeNumericGrid> editor)
            {
                var page = editor.AddNewControls(new Control[] { Owner.commentButton })
                    .AddSaved(Owner.ShowDetails)
                    .AddValueChanged(Owner.CopyToDetails)
                    .AddLoaded(Owner.ValidateDetails)
                    .AddValidating(Owner.ClearInputs, true)
                    .AddPredicate(Owner.BuildDetailsTestFilter);

                // ApplyFinalAction is set to BuildColumnExpressions only when it is null, so a
                // handler already stored there is reused instead of replaced.
                page.AddGridLoaded(ApplyFinalAction ?? (ApplyFinalAction = BuildColumnExpressions));
            }

            internal void BuildColumnExpressions(EntityGridController<ClinicalRangeNumericDTO, ClinicalRangeNumericGrid> grid)
            {
                // The source filter is set before any column is added, and all four normal and
                // critical limit columns share the FormatDecimal formatter.
                grid.WithSourceFilter(Owner.BuildNumericOnlyFilter())
                    .AddColumn<string>(i => i.AgeRange, HideUnitColumn, null, null, null, false, Priority2.None, null, false)
                    .AddColumn<decimal?>(i => i.MaxNormal, null, null, FormatDecimal, null, false, Priority2.None, null, false)
                    .AddColumn<decimal?>(i => i.MaxCritical, null, null, FormatDecimal, null, false, Priority2.None, null, false)
                    .AddColumn<decimal?>(i => i.MinNormal, null, null, FormatDecimal, null, false, Priority2.None, null, false)
                    .AddColumn<decimal?>(i => i.MinCritical, null, null, FormatDecimal, null, false, Priority2.None, null, false)
                    .AddColumn<string>(i => i.MeasuringUnit, DisableSortingForUnit, null, null, null, false, Priority2.None, null, false)
                    .AddColumn<DateTime>(i => i.EffectiveDate, null, null, FormatShortDateLabel, null, false, Priority2.None, null, false)
                    .AddColumn<string>(i => i.StatusFormatted, SetNumericGridLayout, null, null, null, false, Priority2.None, null, false);
            }
        }

        private void LoadComments()
        {
            var context = new CommentsContext();
            context.Page = this;

            // Without a RowLimit value the method returns before the splash appears, so the
            // comment button keeps whatever it showed before.
            if (!this.RowLimit.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.LoadingComments, false, true, ParentFormState.Unlocked);

            // The range service is disposed when this block ends, after the button has been
            // updated and the splash closed.
            using (context.RangeService = this.providerService.Create<ClinicalRangeNumericService>())
            {
                // The comment is fetched before the comment dialog opens.
                string comment = context.GetSelectedReportComment();

                // Clearing first means the button shows only the newly fetched comment, not one
                // left from an earlier load.
                this.commentButton.ClearComments();
                this.commentButton.AddComment(comment);
                this.commentButton.RefreshBadge();

                SplashHelper.CloseSplash(true);
            }
        }

        private async void LoadUnitsOfMeasure()
        {
            var unitFilter = new UnitFilterContext();
            // Only units whose Active flag is set are offered in the selector.
            unitFilter.UnitQuery = this.unitOfMeasureService.GetAll().Where(w => w.Active);

            this.measuringUnitSelector.SetFormType(typeof(UnitOfMeasureForm)).BindList<UnitOfMeasureDTO>(unitFilter.BuildUnitQuery);
            this.measuringUnitSelector.Delete();

            // Because the method is async void, its caller continues before the selector finishes
            // loading and cannot await the result.
            await this.measuringUnitSelector.LoadAsync();
        }
    }
}
