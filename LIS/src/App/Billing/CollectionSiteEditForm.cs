/*
 * Edits collection sites through a grid form: each site's code, name and comments. The constructor
 * creates the collection-site service, then hands the grid editor a set of callbacks. These copy a
 * loaded site into the text boxes, copy the text boxes back into a site, clear the inputs for a
 * new row and flag empty required fields. The service is shared by the grid query and the comment
 * handlers, which read and write comments for the row in SelectedId.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.LIS.Environment;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(LocaleEntry04))]
    partial class CollectionSiteEditForm : GridForm
    {
        #region Properties

        /// <summary>
        /// Assigned only in the constructor outside design mode; the designer-side Dispose releases
        /// it.
        /// </summary>
        private readonly CollectionSiteService _service;

        #endregion

        #region Constructor

        public CollectionSiteEditForm()
        {
            InitializeComponent();
            // In design mode the constructor stops here, so no service is created and neither the
            // grid nor the event handlers are set up.
            if (DesignMode)
            {
                return;
            }

            // The service must exist before SetupGrid runs, because SetupGrid reads its query
            // straight away.
            _service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CollectionSiteService>();
            SetupGrid();
            SetupEvents();
        }

        #endregion

        #region Setup Methods

        private void SetupGrid()
        {
            // Obtained once and captured by the OnQueryBuilt lambda below, so the grid binds to
            // this same query object.
            var query = _service.GetAllEntities();

            // The editor chain ties the callbacks together: MapToControl is the DTO-loaded
            // callback and MapToEntity the row action. New_Click is added as an event handler, and
            // OnInvalidationDetected is the result callback. Code and Name take their values from
            // the Text of their controls. The grid shows Code at 200 pixels, Name at default
            // settings, and the formatted status at 100 pixels with an empty caption.
            LoadGrid<CollectionSite, CollectionSiteDTO>(x => x,
                                                        editor => editor.OnDtoLoaded(MapToControl)
                                                                        .AddRowAction(MapToEntity)
                                                                        .AddEventHandler(New_Click, true)
                                                                        .OnResultLoaded(OnInvalidationDetected)
                                                                        .BindControl(x => x.Code, CodeControl, "", false, "", false, false)
                                                                        .BindValue(x => x.Code, CodeControl, control => control.Text)
                                                                        .BindValue(x => x.Name, NameControl, control => control.Text)
                                                                        .AddToolbarControls(new Control[] { CommentSiderBar })
                                                                        .OnQueryBuilt(grid => grid.BindRows(query, CollectionSiteService.Projection(), GridDataSourceType.FeedBack)
                                                                                                  .WithMultiSelect(true)
                                                                                                  .ConfigureColumn(x => x.Code,
                                                                                                                   column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(200),
                                                                                                                   null, null, null, false, Priority2.None, null, false)
                                                                                                  .ConfigureColumn(x => x.Name,
                                                                                                                   null,
                                                                                                                   null, null, null, false, Priority2.None, null, false)
                                                                                                  .ConfigureColumn(x => x.StatusFormatted,
                                                                                                                   column => column.WithCaption("").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100),
                                                                                                                   null, null, null, false, Priority2.None, null, false)),
                                                        null,
                                                        false,
                                                        true);

            FormHelpSection = ErrorCode.Code96;
        }

        /// <summary>
        /// The adorner handlers make the comment button's adorner visible only while this form is
        /// the active window.
        /// </summary>
        private void SetupEvents()
        {
            Activated += OnActivated;
            Deactivate += OnDeactivate;

            CommentSiderBar.WithTypeComment(TypeComment.Comment);
            // BeforeSave reloads the selected site's comments and AfterSave writes the result back
            // through the service.
            CommentSiderBar.AfterSave += CommentsButton_UpdateComments;
            CommentSiderBar.BeforeSave += CommentsButton_LoadComments;
        }

        #endregion

        #region Map Function

        /// <summary>
        /// The isNew flag is not used, so new and existing rows are filled the same way.
        /// </summary>
        private void MapToEntity(CollectionSite entity, bool isNew)
        {
            // Both values are trimmed before they are stored, so " AB " is saved as "AB".
            // Upper-casing happens earlier, as the user types, through the controls'
            // CharacterCasing setting.
            entity.Code = CodeControl.Text.Trim();
            entity.Name = NameControl.Text.Trim();
        }

        private void MapToControl(CollectionSite entity)
        {
            CodeControl.Text = entity.Code;
            NameControl.Text = entity.Name;

            // The comments are cleared first so that the previous row's comments do not stay next
            // to the newly loaded ones, and the badge is then redrawn to match.
            CommentSiderBar.ClearComments();
            CommentSiderBar.AddComment(entity.Comments);
            CommentSiderBar.RefreshBadge();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Resets the inputs and the comment list for a new row, so nothing from the previously
        /// shown site carries over.
        /// </summary>
        private void New_Click(object sender,
                               EventArgs e)
        {
            CodeControl.Clear();
            NameControl.Text = string.Empty;
            CommentSiderBar.ClearComments();
        }

        /// <summary>
        /// Each field is checked on its own, so when both are empty both get an error icon. The
        /// method only ever sets HasErrors to true and never clears it.
        /// </summary>
        private void OnInvalidationDetected(ValidationState result)
        {
            // The untrimmed text is checked here, while MapToEntity trims it later.
            if (string.IsNullOrEmpty(CodeControl.Text))
            {
                SetFieldError(CodeControl, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                result.HasErrors = true;
            }

            if (string.IsNullOrEmpty(NameControl.Text))
            {
                SetFieldError(NameControl, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                result.HasErrors = true;
            }
        }

        private void OnActivated(object sender,
                                 EventArgs e)
        {
            CommentSiderBar.SetAdornerVisible(true);
        }

        private void OnDeactivate(object sender,
                                  EventArgs e)
        {
            CommentSiderBar.SetAdornerVisible(false);
        }

        /// <summary>
        /// Runs as the comment control's BeforeSave handler: the selected site's comments are
        /// fetched again and replace those shown before the dialog opens, but only when a row is
        /// selected.
        /// </summary>
        private void CommentsButton_LoadComments(object sender,
                                                        EventArgs e)
        {
            // Without a selected row there is nothing to fetch, and the comments already shown
            // stay as they are.
            if (SelectedId is not null)
            {
                var comment = _service.GetCommentById(SelectedId.Value);
                CommentSiderBar.ClearComments();
                CommentSiderBar.AddComment(comment);
                CommentSiderBar.RefreshBadge();
            }
        }

        /// <summary>
        /// The handler is async void so it can be attached to AfterSave. It does nothing when no
        /// row is selected.
        /// </summary>
        private async void CommentsButton_UpdateComments(object sender,
                                                          EventArgs e)
        {
            if (SelectedId is not null)
            {
                // The splash locks the parent form while the update runs off the UI thread. It
                // closes when the update finishes, whether it returns normally or throws.
                SplashHelper.ShowSplashForm(this, true, true, "", Resources.SavingChanges, false, true, ParentFormState.Locked);
                try
                {
                    // The update runs on a worker thread, and both the selected id and the comment
                    // key are read inside the lambda there.
                    await Task.Run(() => _service.UpdateComments(SelectedId.Value, CommentSiderBar.GetSelectionKey()));
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        #endregion
    }
}
