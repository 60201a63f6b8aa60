/*
 * Edits the clinical ranges of one test: each range pairs an effective date with a unit of
 * measure, and the grid is filtered to that test's records. The constructor stores the test id,
 * creates the services and hands the generic edit machinery a set of callbacks: one copies editor
 * values into a detail, one copies a saved detail back into the editors, one resets the editors,
 * and one checks the unit of measure before saving. The unit lookup is filled asynchronously.
 * Comment fetch and save run through the comment button's BeforeSave and AfterSave events against
 * the record keyed by RowLimit.
 */
namespace App.Billing
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Common;
    using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
    using MIVITIX.Core.DataTransferObjects.Common;
    using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
    using MIVITIX.LIS.Environment;
    using LIS.Express.Controls;
    using LIS.Express.ViewModels.ClinicalRange;
    using LIS.Properties;

    internal partial class ClinicalRangeOpenForm : EntityEditForm
    {
        /// <summary>
        /// The initial test identifier
        /// </summary>
        private readonly int initialTestId;

        /// <summary>
        /// The unit of measure service
        /// </summary>
        private readonly UnitOfMeasureService unitOfMeasureService;

        /// <summary>
        /// The provider service
        /// </summary>
        private readonly IProviderService providerService;

        /// <summary>
        /// The test id fixes which records the grid shows and which TestId new details get, so one
        /// form instance serves a single test.
        /// </summary>
        public ClinicalRangeOpenForm(int testId)
        {
            this.InitializeComponent();

            this.initialTestId = testId;

            // The button is set to plain comments before the edit behaviour registers it as a
            // new-record control.
            this.buttonComments.WithTypeComment(ButtonComments.TypeComment.Comment);

            this.providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            // This service is held for the form's whole life and disposed in Dispose, unlike the
            // clinical range services that are created and disposed per call.
            this.unitOfMeasureService = providerService.Create<UnitOfMeasureService>();

            // Runs last because its callbacks read the controls and services set above.
            this.InitializeFormBehavior();
        }

        /// <summary>
        /// Initializes the form behavior.
        /// </summary>
        private void InitializeFormBehavior()
        {
            this.LoadEntities<ClinicalRangeOpenDTO, ClinicalRangeOpenDetails, ClinicalRangeOpenGrid>(
                            builder => builder
                                .AddNewControls(new Control[] { this.buttonComments })
                            .AddValueChanged((detail, saveMode) =>
                            {
                                // TestId always comes from the constructor, never from the UI, so
                                // a detail cannot move to another test.
                                detail.TestId = this.initialTestId;

                                detail.EffectiveDate = this.dateTimePickerDateAt.Value;

                                // SelectedId may be null here; the check before saving flags that
                                // case.
                                detail.MeasuringUnitId = this.comboBoxEditUnitOfMeasure.SelectedId;
                            })
                            .AddSaved(detail =>
                            {
                                // When the saved detail has no unit, the lookup is reloaded
                                // instead of being given an id.
                                if (detail.MeasuringUnitId.HasValue)
                                {
                                    this.comboBoxEditUnitOfMeasure.SelectedId = detail.MeasuringUnitId.Value;
                                    this.comboBoxEditUnitOfMeasure.Refresh();
                                }
                                else
                                {
                                    this.comboBoxEditUnitOfMeasure.Reload();
                                }

                                this.dateTimePickerDateAt.Value = detail.EffectiveDate;

                                // The badge shows only when the detail has a non-empty report
                                // comment.
                                this.buttonComments.SetBadgeVisible(string.IsNullOrEmpty(detail.ReportComment) == false);
                            })
                            .AddValidating((sender, e) =>
                            {
                                // Returns the editors to a blank state: the unit edit is
                                // cancelled, the date becomes today and any buffered comments are
                                // dropped.
                                this.comboBoxEditUnitOfMeasure.CancelEdit();
                                this.dateTimePickerDateAt.Value = DateTime.Today;

                                this.buttonComments.ClearComments();
                            }, true)
                            .AddLoaded(validator =>
                            {
                                // A missing unit marks the field and sets HasErrors, but the range
                                // check below still runs.
                                if (!this.comboBoxEditUnitOfMeasure.SelectedId.HasValue)
                                {
                                    this.SetFieldError(this.comboBoxEditUnitOfMeasure, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                                    validator.HasErrors = true;
                                }

                                using (var service = this.providerService.Create<ClinicalRangeOpenService>())
                                {
                                    // Collects the unit ids of this test's other active ranges;
                                    // when HasRowLimit is true, the record whose Id equals
                                    // RowLimit is left out so it is not compared with itself.
                                    var measuringUnitIds = service.GetAll().Where(x => x.TestId == this.initialTestId && x.Active && (!this.HasRowLimit || x.Id != this.RowLimit)).Select(x => x.MeasuringUnitId).ToArray();
                                    var selectedUnitId = this.comboBoxEditUnitOfMeasure.SelectedId;
                                    // Every other active range must share the selected unit. With
                                    // ranges on units 3 and 3, picking 5 fails and picking 3
                                    // passes. An empty array passes, because All is true for no
                                    // elements. A null selection fails whenever any other range
                                    // has a unit.
                                    if (!measuringUnitIds.All(x => x == selectedUnitId))
                                    {
                                        // Both this message and the field error above can appear
                                        // in one check; HasErrors is only ever set to true here,
                                        // never cleared.
                                        MessageDialogs.ShowMessage(() => Resources.ClinicalRangeInvalidUM, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                                        validator.HasErrors = true;
                                    }
                                }
                            })
                            .AddPredicate(() => detail => detail.TestId == this.initialTestId)
                            .AddGridLoaded(gridBuilder => gridBuilder
                                .WithSourceFilter(a => a.TestId == this.initialTestId)

                                .AddColumn(a => a.EffectiveDate,       cb => cb.WithCaption("Effective date:").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(60), null, value => value.ToShortDateString(), null, false, Priority2.None, null, false)
                                .AddColumn(a => a.UnitOfMeasure,       cb => cb.WithCaption("Unit of measure:").WithAllowSort(false).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(120), null, null, null, false, Priority2.None, null, false)
                                .AddColumn(a => a.StatusFormatted,     cb => cb.WithCaption(Resources.General_StatusActive).WithAllowSort(false).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(60), null, null, null, false, Priority2.None, null, false)),
                            null,
                            false,
                            true);

            // Not awaited, because the method is async void, so the events below are wired before
            // the lookup has finished loading.
            this.LoadUnitsOfMeasure();

            this.Activated += this.ClinicalRangeOpenForm_Activated;
            this.Deactivate += this.ClinicalRangeOpenForm_Deactivate;
            this.buttonComments.BeforeSave += this.buttonComments_BeforeSave;
            this.buttonComments.AfterSave += this.buttonComments_AfterSave;
        }

        /// <summary>
        /// Loads the active units of measure into the unit of measure lookup.
        /// </summary>
        private async void LoadUnitsOfMeasure()
        {
            // Only active units are offered. The Where is deferred, so filtering happens when the
            // source is enumerated.
            var activeUnits = this.unitOfMeasureService.GetAll().Where(x => x.Active);

            // The lookup shows ShortName but stores Id, which is the value read back through
            // SelectedId in the callbacks above.
            this.comboBoxEditUnitOfMeasure.SetFormType(typeof(UnitOfMeasureForm)).BindList<UnitOfMeasureDTO>(editor => editor
                .SetSource(activeUnits, null, "Units of measure")
                .SetDisplayMember(ExpressionHelper.GetExpressionPath<UnitOfMeasureDTO, string>(x => x.ShortName))
                .SetValueMember(ExpressionHelper.GetExpressionPath<UnitOfMeasureDTO, int>(x => x.Id))
                .AddColumn(x => x.LongName, column => column.WithCaption("Unit of measure:"), null, null, null)
                .AddColumn(x => x.ShortName, column => column.WithCaption("Short name"), null, null, null)
                .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(Resources.General_StatusActive), null, null, null));

            // The lookup is cleared before the asynchronous load refills it from the source bound
            // above.
            this.comboBoxEditUnitOfMeasure.Delete();
            await this.comboBoxEditUnitOfMeasure.LoadAsync();
        }

        /// <summary>
        /// Handles the Activated event of the ClinicalRangeOpenForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ClinicalRangeOpenForm_Activated(object sender, EventArgs e)
        {
            // The comment button's adorner is shown only while this form is active, and the
            // Deactivate handler below hides it again.
            this.buttonComments.SetAdornerVisible(true);
        }

        /// <summary>
        /// Handles the Deactivate event of the ClinicalRangeOpenForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ClinicalRangeOpenForm_Deactivate(object sender, EventArgs e)
        {
            this.buttonComments.SetAdornerVisible(false);
        }

        /// <summary>
        /// Handles the BeforeSave event of the buttonComments control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void buttonComments_BeforeSave(object sender, EventArgs e)
        {
            // With no current record there is no comment to load, so the method returns before any
            // splash appears.
            if (!this.RowLimit.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Loading comments...", false, true, ParentFormState.Locked);

            // The comment is fetched on the UI thread while the splash locks the parent form.
            using (var service = this.providerService.Create<ClinicalRangeOpenService>())
            {
                // The fetch completes before the comment dialog opens.
                var comment = service.GetCommentById(this.RowLimit.Value);

                // Clearing first keeps exactly one comment, the fetched one, in the button before
                // the badge is recomputed.
                this.buttonComments.ClearComments();
                this.buttonComments.AddComment(comment);
                this.buttonComments.RefreshBadge();
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Handles the AfterSave event of the buttonComments control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private async void buttonComments_AfterSave(object sender, EventArgs e)
        {
            // Without a current row there is nothing to write the comment against.
            if (!this.RowLimit.HasValue)
            {
                return;
            }

            // The splash stays up until the background update finishes, and it closes inside the
            // using block.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Saving comments...", false, true, ParentFormState.Locked);

            using (var service = this.providerService.Create<ClinicalRangeOpenService>())
            {
                // The button's selection key is what gets stored as the comment for the record.
                var comment = this.buttonComments.GetSelectionKey();

                // The update runs on a thread-pool thread. The service is disposed only after the
                // await resumes, so it stays alive for the whole call. RowLimit is read inside the
                // lambda, when the task runs.
                await Task.Run(() => service.UpdateCommentById(this.RowLimit.Value, comment));
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
