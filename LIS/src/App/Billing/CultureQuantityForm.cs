/*
 * Maintains culture-quantity records through the inherited grid form: the constructor creates a
 * CultureQuantityService, configures the grid and four upper-cased text boxes (code, name, short
 * name, abbreviation), and wires the comment button. The grid callbacks move data both ways:
 * DataBind(CultureQuantityDTO) fills the boxes from a loaded row and starts a background comment
 * load, and DataBind(CultureQuantity, bool) copies trimmed text back into the entity.
 * ValidateDataInput flags empty required fields. Comments are read on the comment button's
 * BeforeSave and written on its AfterSave, and commentLoadVersion lets a background comment load
 * know whether a newer load has superseded it.
 */
#region Using Directives
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
#endregion

namespace App.Billing
{
    [Area(typeof(ResourceEntry57))]
    internal partial class CultureQuantityForm : GridForm
    {
        /// <summary>
        /// Created once in the constructor and disposed in Dispose; it supplies the grid query, the
        /// grid projection and comment reads and writes.
        /// </summary>
        private readonly CultureQuantityService service;
        /// <summary>
        /// Raised by each call to DisplayGridEntityFormInformation; a finished load updates the
        /// button only if this still equals the value that load captured.
        /// </summary>
        private int commentLoadVersion;

        public CultureQuantityForm()
        {
            InitializeComponent();
            // Must run before BindingGrid, which calls service.GetAllEntities and reads
            // service.GridProjection.
            service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CultureQuantityService>();
            BindingGrid();
            buttonComments1.WithTypeComment(TypeComment.Comment);
            buttonComments1.BeforeSave += CommentDisplayAsync;
            buttonComments1.AfterSave += CommentSave;
            FormHelpSection = ErrorCode.Code30;
        }
        #region Events
        /// <summary>
        /// Does nothing when no row is selected. The selection key is read from the button on the
        /// UI thread before Task.Run, so the worker only calls the service; the finally block
        /// closes the splash even if UpdateComments throws.
        /// </summary>
        private async void CommentSave(object sender, EventArgs e)
        {
            if (SelectedId.HasValue)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, true, ParentFormState.Unlocked);
                var comment = buttonComments1.GetSelectionKey();

                try
                {
                    await Task.Run(() => service.UpdateComments(SelectedId.Value, comment));
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Runs the comment query synchronously on the calling thread. Clearing before adding makes
        /// the loaded comments replace the current ones instead of appending to them.
        /// </summary>
        private void CommentDisplayAsync(object sender, EventArgs e)
        {
            if (SelectedId.HasValue)
            {
                var comments = service.GetCommentById(SelectedId.Value);
                buttonComments1.ClearComments();
                buttonComments1.AddComment(comments);
                buttonComments1.RefreshBadge();
            }
        }

        #endregion
        #region Override Methods
        /// <summary>
        /// The service and the designer components are released only on the disposing path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                service.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Events Bindings
        /// <summary>
        /// The entity query is fetched once here and handed to BindRows with the service's
        /// projection in FeedBack mode. The code box is both a header control and bound through
        /// BindControl, and the comment button goes on the toolbar. The activation handlers are
        /// attached only after the grid is configured.
        /// </summary>
        private void BindingGrid()
        {            
            var initialQuery = service.GetAllEntities();
            LoadGrid<CultureQuantity, CultureQuantityDTO>(
                query => query,
                editor => editor
                    .AddHeaderControls(new Control[] { cAdvancedTextEditCode })
                    .AddToolbarControls(new Control[] { buttonComments1 })
                    .OnDtoLoaded(DataBind)
                    .AddRowAction(DataBind)
                    .AddEventHandler(MaintenanceClear, true)
                    .OnResultLoaded(ValidateDataInput)
                    .BindControl(entity => entity.Code, cAdvancedTextEditCode, string.Empty, false, string.Empty, false, false)
                    .BindValue(entity => entity.Code, cAdvancedTextEditCode, edit => edit.Text)
                    .BindValue(entity => entity.Name, cAdvancedTextEditName, edit => edit.Text)
                    .BindValue(entity => entity.ShortName, cAdvancedTextEditShortName, edit => edit.Text)
                    .BindValue(entity => entity.Abbreviation, cAdvancedTextEditAbbreviation, edit => edit.Text)
                    .OnQueryBuilt(grid => grid
                        .BindRows(initialQuery, service.GridProjection, GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn(dto => dto.Code,
                            column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(dto => dto.Name,
                            column => column.WithCaption(LIS.Properties.Resources.Name),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(dto => dto.ShortName,
                            column => column.WithCaption(LIS.Properties.Resources.ShortName),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(dto => dto.StatusFormatted,
                            column => column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                            null, null, null, false, Priority2.None, null, false)),
                null,
                false,
                true);
            Activated += ActivateHandler;
            Deactivate += DeativateHandler;
        }

        /// <summary>
        /// Fills the four boxes from the row, then starts the comment load for that row's Id.
        /// </summary>
        private void DataBind(CultureQuantityDTO instance)
        {                        
            cAdvancedTextEditCode.Text = instance.Code;
            cAdvancedTextEditShortName.Text = instance.ShortName;
            cAdvancedTextEditAbbreviation.Text = instance.Abbreviation;
            cAdvancedTextEditName.Text = instance.Name;
            DisplayGridEntityFormInformation(instance.Id);
        }

        /// <summary>
        /// Trims each box before storing it, so a code typed as " AB " is saved as "AB".
        /// </summary>
        private void DataBind(CultureQuantity instance, bool isNew)
        {
            instance.Code = cAdvancedTextEditCode.Text.Trim();
            instance.Name = cAdvancedTextEditName.Text.Trim();
            instance.ShortName = cAdvancedTextEditShortName.Text.Trim();
            instance.Abbreviation = cAdvancedTextEditAbbreviation.Text.Trim();
        }
        /// <summary>
        /// Resets the four boxes and the comment list together.
        /// </summary>
        private void MaintenanceClear(object sender, EventArgs e)
        {
            cAdvancedTextEditCode.Clear();
            cAdvancedTextEditShortName.Clear();
            buttonComments1.ClearComments();
            cAdvancedTextEditAbbreviation.Clear();
            cAdvancedTextEditName.Clear();
        }       

        /// <summary>
        /// Code, name and short name are checked separately, so every empty field shows its error
        /// in one pass; abbreviation is optional. HasErrors is only ever set to true here, never
        /// cleared.
        /// </summary>
        private void ValidateDataInput(ValidationState result)
        {
            if (string.IsNullOrWhiteSpace(cAdvancedTextEditCode.Text))
            {
                SetFieldError(cAdvancedTextEditCode, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                result.HasErrors = true;
            }

            if (string.IsNullOrWhiteSpace(cAdvancedTextEditName.Text))
            {
                SetFieldError(cAdvancedTextEditName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                result.HasErrors = true;
            }

            if (string.IsNullOrWhiteSpace(cAdvancedTextEditShortName.Text))
            {
                SetFieldError(cAdvancedTextEditShortName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                result.HasErrors = true;
            }            
        }

        /// <summary>
        /// The button's adorner is visible only while this form is the active one.
        /// </summary>
        private void ActivateHandler(object sender, EventArgs e)
        {
            buttonComments1.SetAdornerVisible(true);
        }

        private void DeativateHandler(object sender, EventArgs e)
        {
            buttonComments1.SetAdornerVisible(false);
        }

        /// <summary>
        /// The fetch uses its own service instance, created and disposed inside the worker task,
        /// instead of the form's field. Example: selecting row A sets the version to 1 and row B
        /// sets it to 2; if A's comments arrive after B was selected, 1 differs from 2 and they are
        /// dropped.
        /// </summary>
        private void DisplayGridEntityFormInformation(int commentId)
        {
            var loadVersion = ++commentLoadVersion;
            Task<string> displayInformationTask = Task.Run(() =>
            {
                using (var cultureQuantyService = MIVITIX.LIS.Environment.GlobalConfiguration
                    .Current.Services.Get<IProviderService>()
                    .Create<CultureQuantityService>())
                {
                    return cultureQuantyService.GetCommentById(commentId);
                }
            });

            Task disaplyTask = displayInformationTask.ContinueWith(task =>
            {
                // Reading Result here does not block, because the continuation runs only after the
                // fetch task has finished.
                var commentText = task.Result;
                InvokeOnUiThread3(() =>
                {
                    // Compared on the UI thread, just before the button is changed.
                    if (loadVersion != commentLoadVersion)
                    {
                        return;
                    }
                    // Clear, add and refresh mirror CommentDisplayAsync, so the comments replace
                    // the current ones and the badge matches them.
                    buttonComments1.ClearComments();
                    buttonComments1.AddComment(commentText);
                    buttonComments1.RefreshBadge();
                });
            });
        }

        #endregion


    }
}
