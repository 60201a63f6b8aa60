/*
 * Shows cancellation reasons in an editable grid with a code box, a reason memo and a comment
 * button. Each constructor creates a service, then CnfGrid binds the rows and editors to the grid
 * framework and CnfEvents wires the form and comment-button events. NewHandler copies a loaded
 * reason's Code and Name into the editors, and UpdateHandler, registered as the row action, copies
 * them back into the entity. FormValidationRules flags empty editors through a ValidationState.
 * Comments travel on their own path: before the button saves, AddCommentProperty reloads the
 * stored comments by SelectedId, and after it saves, SaveButtonHandlerWithProgress writes the
 * button's selection key through a new service behind a progress splash.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Services.CancellationReasons;
using MIVITIX.LIS.Environment;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Controls;
using LIS.Properties;

namespace App.Billing
{
    [AreaAttribute(typeof(LocaleEntry02))]
    internal class CancellationReasonForm2 : GridForm
    {
        #region "Variables Globales"

        /// <summary>
        /// Optional row filter. It stays null with the parameterless constructor, and CnfGrid then
        /// lists every reason.
        /// </summary>
        private readonly System.Linq.Expressions.Expression<Func<CancellationReason, Boolean>> _predicate;
        /// <summary>
        /// Used by CnfGrid to read the reasons. The comment handlers do not use it; each creates
        /// its own service.
        /// </summary>
        readonly CancellationReasonService _cancellationReasonService;
        private System.ComponentModel.IContainer components;
        private LabeledStatusBox labelControl2;
        private LabeledStatusBox labelControl3;
        /// <summary>
        /// Bound to the Code property twice, once through BindValue for its text and once through
        /// BindControl.
        /// </summary>
        private MaskedTextEditor _textBoxCode;
        private DevExpress.XtraEditors.MemoEdit _txtMotivoCancelacion;
        private CommentButton _buttonComments;

        #endregion

        #region "Constructores"

        public CancellationReasonForm2()
        {
            InitializeComponent();

            // In the designer, InitializeComponent still runs, but no service is created and the
            // grid is not loaded. Dispose tolerates the missing service through the null check.
            if (DesignMode)
            {
                return;
            }

            _cancellationReasonService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CancellationReasonService>();

            CnfGrid();
            CnfEvents();
        }
        /// <summary>
        /// Runs the same setup as the parameterless constructor but stores the predicate first.
        /// CnfGrid reads _predicate, so the assignment has to come before that call.
        /// </summary>
        public CancellationReasonForm2(System.Linq.Expressions.Expression<Func<CancellationReason, bool>> predicate)
        {
            InitializeComponent();

            if (DesignMode)
                return;

            _predicate = predicate;
            _cancellationReasonService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CancellationReasonService>();

            CnfGrid();
            CnfEvents();
        }

        #endregion

        #region "Metodos"

        private void CnfGrid()
        {
            // With no predicate, every reason is listed. With a predicate, only the matching
            // reasons appear in the grid.
            var reason = _predicate != null ? _cancellationReasonService.GetAllEntities().Where(_predicate) : _cancellationReasonService.GetAllEntities();
            // Maps each CancellationReason entity to the CancellationReasonDTO rows that BindRows
            // shows.
            var projection = DAOCancellationReason.Projection();

            // The query lambda returns its input unchanged, and the rows come from the reason
            // query passed to BindRows. The editor hooks connect the handlers below: NewHandler on
            // DtoLoaded, UpdateHandler as the row action, NewHandlerControlsState as an event
            // handler and FormValidationRules on ResultLoaded. The grid allows multi-select and
            // shows three columns: Code at 200 pixels, the single-line name, and status at 100
            // pixels.
            this.LoadGrid<CancellationReason, CancellationReasonDTO>(
                query => query,
                editor => editor
                    .OnDtoLoaded(NewHandler)
                    .AddRowAction(UpdateHandler)
                    .AddEventHandler(NewHandlerControlsState, true)
                    .OnResultLoaded(FormValidationRules)
                    .BindValue<string, MemoEdit>(item => item.Name, _txtMotivoCancelacion, memo => memo.Text)
                    .BindValue<string, MaskedTextEditor>(item => item.Code, _textBoxCode, textBox => textBox.Text)
                    .BindControl(item => item.Code, _textBoxCode, "", false, "", false, false)
                    .AddToolbarControls(new Control[] { _buttonComments })
                    .OnQueryBuilt(grid => grid
                        .BindRows(reason, projection, LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn<string>(dto => dto.Code,
                            col => col.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(200),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn<string>(dto => dto.NameSingleLine,
                            col => col.WithCaption(ResourceStrings.GetString2(403286)),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn<string>(dto => dto.StatusFormatted,
                            col => col.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100),
                            null, null, null, false, Priority2.None, null, false)),
                null,
                false,
                true);
        }
        /// <summary>
        /// Wires activation to the comment adorner and both comment-button save events. BeforeSave
        /// refreshes the button from storage, and AfterSave persists its selection.
        /// </summary>
        private void CnfEvents()
        {
            //Events Form
            this.Activated += new EventHandler(FormActivatedHandler);
            this.Deactivate += new EventHandler(DeactivateHandler);

            //Events ButtonComments
            _buttonComments.WithTypeComment(ButtonComments.TypeComment.Comment);
            // The handler is async void, so the button's AfterSave call returns at the first await
            // and does not wait for the database update.
            _buttonComments.AfterSave += new CommentButton.AfterSaveEventHandler(SaveButtonHandlerWithProgress);
            _buttonComments.BeforeSave += new CommentButton.BeforeSaveEventHandler(AddCommentProperty);
        }
        /// <summary>
        /// Copies the editors back into the entity. Trimming keeps leading and trailing spaces out
        /// of the stored code and text.
        /// </summary>
        private void UpdateHandler(CancellationReason entity, bool isConflict)
        {
            entity.Code = this._textBoxCode.Text.Trim();
            entity.Name = this._txtMotivoCancelacion.Text.Trim();
        }
        /// <summary>
        /// Fills the editors and the comment badge from the entity that was loaded.
        /// </summary>
        private void NewHandler(CancellationReason entity)
        {
            _textBoxCode.Text = entity.Code;
            _txtMotivoCancelacion.Text = entity.Name;

            // Clearing first drops the previous row's comments, so the badge reflects only this
            // entity.
            _buttonComments.ClearComments();
            _buttonComments.AddComment(entity.Comments);
            _buttonComments.RefreshBadge();
        }
        /// <summary>
        /// Resets the editors and comments so a new reason starts empty.
        /// </summary>
        private void NewHandlerControlsState(object sender, EventArgs e)
        {
            _textBoxCode.ClearText();
            _txtMotivoCancelacion.Text = string.Empty;

            _buttonComments.ClearComments();
        }
        /// <summary>
        /// Both fields are required. Note that a field holding only spaces passes this check but is
        /// saved as empty after the trim in UpdateHandler.
        /// </summary>
        private void FormValidationRules(ValidationState e)
        {
            if (String.IsNullOrEmpty(_textBoxCode.Text))
            {
                this.SetFieldError(_textBoxCode, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
            // The two checks are independent. With both fields empty, both editors get an error
            // mark, not just the first.
            if (string.IsNullOrEmpty(_txtMotivoCancelacion.Text))
            {
                this.SetFieldError(_txtMotivoCancelacion, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
        }
        /// <summary>
        /// The comment button's adorner is shown only while this form is active, and it is hidden
        /// again on Deactivate.
        /// </summary>
        private void FormActivatedHandler(object sender, EventArgs e)
        {
            _buttonComments.SetAdornerVisible(true);
        }
        private void DeactivateHandler(object sender, EventArgs e)
        {
            _buttonComments.SetAdornerVisible(false);
        }
        /// <summary>
        /// Metodo que guarda los comentarios
        /// </summary>
        private async void SaveButtonHandlerWithProgress(object sender, EventArgs e)
        {
            // Without a selected row there is no id to update, so the handler returns before any
            // splash is shown.
            if (!SelectedId.HasValue)
                return;

            // The splash opens before the try, so the finally closes a splash that was actually
            // shown.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, true, ParentFormState.Unlocked);
            try
            {
                using (var headerService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CancellationReasonService>())
                {
                    // The update runs off the UI thread so the window stays responsive. The service
                    // instance is created only for this save, so the form-level service is not shared
                    // with the background task.
                    await Task.Run(() => headerService.UpdateComments(SelectedId.Value, _buttonComments.GetSelectionKey()));
                }
            }
            finally
            {
                // The progress window closes after the await completes, also when it throws.
                SplashHelper.CloseSplash(true);
            }
        }
        /// <summary>
        /// Runs before the comment button saves. It reloads the reason by id so the button holds
        /// the stored comments, not the ones captured when the row was loaded.
        /// </summary>
        private void AddCommentProperty(object sender, EventArgs e)
        {
            // Same guard as the save handler, since GetById needs a selected id.
            if (!SelectedId.HasValue)
                return;

            using (var headerService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CancellationReasonService>())
            {
                // The read runs on the UI thread and completes before the button saves, which is
                // needed because the lines below touch the button.
                var entity = headerService.GetById(SelectedId.Value);

                // Clearing first keeps comments from being added twice, because AddComment appends
                // to what the button already holds.
                _buttonComments.ClearComments();
                _buttonComments.AddComment(entity.Comments);
                _buttonComments.RefreshBadge();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // This disposes the service created in the constructor. The per-call services in
                // the comment handlers are disposed by their using blocks.
                _cancellationReasonService?.Dispose();
            }

            // Runs on both the disposing and finalizer paths, so GridForm always gets to release
            // its own resources.
            base.Dispose(disposing);
        }
        /// <summary>
        /// Places both labels, both editors and the comment button in topPanel, which is 274 pixels
        /// high, and puts the grid panel below it at y 278. Each SetChildIndex call moves a control
        /// to the front in turn, so _buttonComments ends up frontmost. The form width is fixed at
        /// 901, since the minimum and maximum match, while the height can range from 650 to 3000.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl2 = new LabeledStatusBox();
            this.labelControl3 = new LabeledStatusBox();
            this._txtMotivoCancelacion = new DevExpress.XtraEditors.MemoEdit();
            this._textBoxCode = new MaskedTextEditor();
            this._buttonComments = new CommentButton();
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
            ((System.ComponentModel.ISupportInitialize)(this._txtMotivoCancelacion.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this._buttonComments);
            this.topPanel.Controls.Add(this._textBoxCode);
            this.topPanel.Controls.Add(this._txtMotivoCancelacion);
            this.topPanel.Controls.Add(this.labelControl3);
            this.topPanel.Controls.Add(this.labelControl2);
            this.topPanel.Size = new System.Drawing.Size(867, 274);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.labelControl2, 0);
            this.topPanel.Controls.SetChildIndex(this.labelControl3, 0);
            this.topPanel.Controls.SetChildIndex(this._txtMotivoCancelacion, 0);
            this.topPanel.Controls.SetChildIndex(this._textBoxCode, 0);
            this.topPanel.Controls.SetChildIndex(this._buttonComments, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 278);
            this.gridPanel.Size = new System.Drawing.Size(867, 310);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(788, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 274);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 103);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(867, 306);
            this.reportGrid.HeaderVisible = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(867, 4);
            // 
            // labelControl2
            // 
            this.labelControl2.LabelText = "Codigo:";
            this.labelControl2.Location = new System.Drawing.Point(13, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.BadgeVisible = true;
            this.labelControl2.Size = new System.Drawing.Size(48, 26);
            this.labelControl2.TabIndex = 25;
            this.labelControl2.TabStop = false;
            // 
            // labelControl3
            // 
            this.labelControl3.LabelText = "Motivo de cancelacion:";
            this.labelControl3.Location = new System.Drawing.Point(13, 44);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.BadgeVisible = true;
            this.labelControl3.Size = new System.Drawing.Size(131, 26);
            this.labelControl3.TabIndex = 26;
            this.labelControl3.TabStop = false;
            // 
            // _txtMotivoCancelacion
            // 
            this._txtMotivoCancelacion.Location = new System.Drawing.Point(164, 44);
            this._txtMotivoCancelacion.Name = "_txtMotivoCancelacion";
            this._txtMotivoCancelacion.Size = new System.Drawing.Size(469, 159);
            this._txtMotivoCancelacion.TabIndex = 1;
            // 
            // _textBoxCode
            // 
            this._textBoxCode.DisabledForeColor = System.Drawing.Color.Empty;
            this._textBoxCode.EditMask = "";
            this._textBoxCode.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this._textBoxCode.Location = new System.Drawing.Point(164, 12);
            this._textBoxCode.Name = "_textBoxCode";
            this._textBoxCode.ShowPlaceHolderChars = true;
            this._textBoxCode.Size = new System.Drawing.Size(469, 20);
            this._textBoxCode.TabIndex = 0;
            // 
            // _buttonComments
            // 
            this._buttonComments.ButtonText = ResourceStrings.GetString2(17804);
            this._buttonComments.Location = new System.Drawing.Point(674, 12);
            this._buttonComments.Name = "_buttonComments";
            this._buttonComments.Size = new System.Drawing.Size(104, 23);
            this._buttonComments.TabIndex = 2;
            // 
            // PreAccessionCancelationForm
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
            this.ClientSize = new System.Drawing.Size(867, 588);
            this.MaximumSize = new System.Drawing.Size(901, 3000);
            this.MinimumSize = new System.Drawing.Size(901, 650);
            this.Name = "PreAccessionCancelationForm";
            this.Text = "Razones de cancelación de órdenes";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this._txtMotivoCancelacion.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
