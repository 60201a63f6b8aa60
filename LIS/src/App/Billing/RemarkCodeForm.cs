/*
 * Maintains billing remark codes on a grid form. The constructor binds the grid to the service's
 * entity query through a DTO projection and registers callbacks that fill the header editors from
 * the selected row, copy the editors back into the entity, validate before save and clear the
 * editors for a new entry. The comment button runs beside that save path. Just before its save, a
 * handler reloads the selected code's stored notes into the button, and just after it, a handler
 * writes the button's value into Notes and updates the record. Both handlers depend on SelectedId
 * and do nothing without a selected row, and the badge adorner follows form activation.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.LIS.Environment;
using IProviderService = MIVITIX.Core.BusinessLogic.Interfaces.IProviderService;

namespace App.Billing
{
    /// <summary>
    /// Remark code maintenance screen. A grid lists every code, and the header editors edit the
    /// selected row. The comment button loads and saves the notes of the selected code.
    /// </summary>
    [Area(typeof(LocaleEntry21))]
    internal class RemarkCodeForm : GridForm
    {
        #region Fields
        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These three date editors map to Stop, LastModified and Start in both directions, and
        /// CreateReadOnlyControl switches them together.
        /// </summary>
        private DateEdit DevXdeStop;
        private DateEdit DevXdeLastModified;
        private DateEdit DevXdeStart;
        /// <summary>
        /// Label field names do not follow the editors they sit beside. InitializeComponent gives
        /// the Stop-named label the text "Start :" next to the Start editor, the LastModified-named
        /// label "Stop :", and the Start-named label "Modified Date :".
        /// </summary>
        private LabelControl DevXlcStop;
        private LabelControl DevXlcLastModified;
        private LabelControl DevXlcStart;
        private LabeledStatusBox ucScaleImageModified;
        private LabeledStatusBox ucScaleImageCreate;
        private MemoEdit DevXmeDescription;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit DevXteCode;
        /// <summary>
        /// Added to the toolbar through the grid editor. Its BeforeSave and AfterSave events load
        /// and store the Notes field of the selected code.
        /// </summary>
        private CommentButton DevXbuttonSaveCommentQc;
        #endregion

        #region Constructor
        public RemarkCodeForm()
        {           
            InitializeComponent();
           
            #region Create Grid Column
            // The projection runs inside the query. An Active value that is false or null shows as
            // "Inactive".
            Func<IQueryable<BillingRemarkCode>, IQueryable<RemarkCodeDTO>> codeProjection = x => x.Select(c => new RemarkCodeDTO
            {
                Id = c.Id,
                Code = c.Code,
                Description = c.Description,
                Active = c.Active,
                StatusFormatted = c.Active == true ? "Active" : "Inactive",
            });

            // This service instance only supplies the grid query; each comment handler creates its
            // own service.
            RemarkCodeService remarkCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RemarkCodeService>();
            // The query is built once, here in the constructor. The grid binds to this same
            // IQueryable for the life of the form.
            IQueryable<BillingRemarkCode> codes = remarkCodeService.GetAllEntities();

            // Header editors are mapped to the entity in both directions. Validation runs on every
            // save, and ResetDataInput runs on new entry.
            this.LoadGrid<BillingRemarkCode, RemarkCodeDTO>(x => x, editor =>
            {
                // The callbacks chain on one editor: OnDtoLoaded fills the UI, AddRowAction writes
                // it back, and OnResultLoaded validates. OnCompleted sets the date editors'
                // Enabled state, and OnQueryBuilt configures the grid.
                editor.AddHeaderControls(new Control[] { DevXteCode })
                    .AddToolbarControls(new Control[] { DevXbuttonSaveCommentQc })
                    .OnDtoLoaded(SetEntityToUserInterface)
                    .AddRowAction(SetUserInterfaceToEntity)
                    .AddEventHandler(ResetDataInput, true)
                    .OnResultLoaded(CreateControlBeforHandleSave)
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>(x => x.Code, DevXteCode, c => c.Text)
                    .BindValue<string, MemoEdit>(x => x.Description, DevXmeDescription, c => c.Text)
                    .BindControl(x => x.Code, DevXteCode, "", false, "", false, false)
                    .OnCompleted(CreateReadOnlyControl)
                    .OnQueryBuilt(grid =>
                    {
                        // Rows come from codes shaped by codeProjection, so columns are
                        // RemarkCodeDTO properties. The three ConfigureColumn calls set Code to
                        // size by displayed cells, give Description the lowest priority and
                        // caption StatusFormatted as "Status".
                        grid.BindRows(codes, codeProjection, GridDataSourceType.FeedBack)
                            .WithMultiSelect(true)
                            .ConfigureColumn<string>(x => x.Code, c => c.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                            .ConfigureColumn<string>(x => x.Description, null, null, null, null, false, Priority2.Lowest, null, false)
                            .ConfigureColumn<string>(x => x.StatusFormatted, c => c.WithCaption("Status"), null, null, null, false, Priority2.None, null, false);
                    });
            }, null, false, true);
            #endregion

            // Runs after LoadGrid, so the editors open with Start at the current time and the
            // other two dates empty.
            ResetDates();

            // The button handles Description-type comments.
            DevXbuttonSaveCommentQc.WithTypeComment(TypeComment.Description);
            // BeforeSave is handled by the method named ProceedClickEvent. AfterSave, wired below,
            // is handled by the one named CancelClickEvent.
            DevXbuttonSaveCommentQc.BeforeSave += DevXbuttonSaveCommentQc_ProceedClickEvent;
            // Form activation shows and hides the comment badge adorner.
            this.Activated += new EventHandler(this_Activated);
            this.Deactivate += new EventHandler(this_Deactivate);
            DevXbuttonSaveCommentQc.AfterSave += DevXbuttonSaveCommentQc_CancelClickEvent;
        }
        #endregion

        #region Event display tooltip at lable buttonSaveComment
        /// <summary>
        /// Runs on the comment button's BeforeSave and replaces its contents with the notes stored
        /// for the selected code.
        /// </summary>
        private void DevXbuttonSaveCommentQc_ProceedClickEvent(object sender, EventArgs e)
        {
            // With no selected row there is no code to read notes from, so the button keeps
            // whatever comments it already has.
            if (!SelectedId.HasValue)
                return;

            // The record is read fresh from the service, so the notes match what is stored and not
            // what the grid loaded earlier.
            RemarkCodeDTO remarkCodeDTO = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RemarkCodeService>().GetById(SelectedId.Value);
            // Old comments are cleared first. Without this, notes from the previously selected
            // code would pile up in the button.
            DevXbuttonSaveCommentQc.ClearComments();
            // Only the single Notes value of the record is added as a comment.
            DevXbuttonSaveCommentQc.AddComment(remarkCodeDTO.Notes);
            // The badge is redrawn after the comment set changes, so it matches the notes just
            // loaded.
            DevXbuttonSaveCommentQc.RefreshBadge();
        }

        /// <summary>
        /// Runs on the comment button's AfterSave and stores the button's value as the selected
        /// code's Notes.
        /// </summary>
        private void DevXbuttonSaveCommentQc_CancelClickEvent(object sender, EventArgs e)
        {
            // Without a selected row, no splash is shown and nothing is written.
            if (!SelectedId.HasValue)
                return;

            // The parent form stays locked while the save runs, which blocks other edits until
            // CloseSplash.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Saving comment...", false, true, ParentFormState.Locked);
            // The finally block closes the splash even when GetById or Update throws, and the
            // exception still propagates.
            try
            {
                RemarkCodeService remarkCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RemarkCodeService>();
                // The record is re-read before Notes is overwritten. Only the notes change, and every
                // other field keeps its stored value.
                RemarkCodeDTO remarkCodeDTO = remarkCodeService.GetById(SelectedId.Value);
                // The button's value replaces Notes whole and is not appended to the old notes.
                remarkCodeDTO.Notes = DevXbuttonSaveCommentQc.GetSelectionKey();

                var resl = remarkCodeService.Update(remarkCodeDTO);
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }
        #endregion

        #region Reset value into date
        /// <summary>
        /// Called from the constructor and from ResetDataInput.
        /// </summary>
        private void ResetDates()
        {
            // A new code starts today at the current local time. Stop and last modified start
            // empty.
            DateTime datetime = DateTime.Now;
            DevXdeStart.EditValue = datetime;
            DevXdeLastModified.EditValue = null;
            DevXdeStop.EditValue = null;
        }
        #endregion

        #region Read only for control
        /// <summary>
        /// Registered through OnCompleted. The flag goes straight to Enabled on the three date
        /// editors, so true enables them and false disables them.
        /// </summary>
        private void CreateReadOnlyControl(bool isReadOnly)
		{
            DevXdeLastModified.Enabled = isReadOnly;
            DevXdeStart.Enabled = isReadOnly;
            DevXdeStop.Enabled = isReadOnly;
		}
        #endregion

        #region Validate input new code and description
        /// <summary>
        /// Validate user interface and not save when erroring
        /// </summary>
        private void CreateControlBeforHandleSave(ValidationState state)
        {
            // A code made only of spaces counts as missing.
            if (string.IsNullOrWhiteSpace(DevXteCode.Text))
            {
                // The error uses the Submitted stage and the shared required-field message, with
                // the icon to the right of the editor.
                SetFieldError(DevXteCode, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                // The method does not return early, so one save can flag both fields.
                state.HasErrors = true;
            } 
            // Description fails only when it is exactly empty, so text made only of spaces passes
            // this check.
            if (DevXmeDescription.Text == "")
            {
                SetFieldError(DevXmeDescription, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }

        #endregion

        #region Reset value into textbox 
        /// <summary>
        /// The fields are cleared before ResetDates runs, so a blank entry ends up with Start set
        /// to now and not to the previous record's date.
        /// </summary>
        private void ResetDataInput(object sender, EventArgs e)
        {
            this.DevXteCode.Clear();
            DevXmeDescription.Text = string.Empty;
            // Clearing the button keeps notes of the last selected code off the new entry.
            DevXbuttonSaveCommentQc.ClearComments();

            ResetDates();
        }
        #endregion

        #region Map between entity and user interface
        /// <summary>
        /// Copies the editor text as it stands. InitializeComponent sets upper character casing on
        /// both text editors.
        /// </summary>
        private void SetUserInterfaceToEntity(BillingRemarkCode entity, bool isNew)
        {
            entity.Code = DevXteCode.Text;
            entity.Description = DevXmeDescription.Text;
            // An empty date editor gives null, and the nullable cast turns it into a null date on
            // the entity.
            entity.Start = (DateTime?)DevXdeStart.EditValue;
            entity.LastModified = (DateTime?)DevXdeLastModified.EditValue;
            entity.Stop = (DateTime?)DevXdeStop.EditValue;
        }

        /// <summary>
        /// Runs when a row's data is loaded. It fills the editors and adds that code's notes to the
        /// comment button.
        /// </summary>
        private void SetEntityToUserInterface(BillingRemarkCode entity)
        {
            DevXteCode.Text = entity.Code;
            DevXmeDescription.Text = entity.Description;
            DevXdeStart.EditValue = entity.Start;
            DevXdeStop.EditValue = entity.Stop;
            DevXdeLastModified.EditValue = entity.LastModified;
            // The notes are appended to the button. Clearing happens in ResetDataInput and before
            // a comment save, not here.
            DevXbuttonSaveCommentQc.AddComment(entity.Notes);
        }
        #endregion

        #region Handel lable comments

        /// <summary>
        /// The comment badge adorner shows only while this form is the active window.
        /// </summary>
        private void this_Activated(object sender, EventArgs e)
        {
            DevXbuttonSaveCommentQc.SetAdornerVisible(true);
        }

        /// <summary>
        /// Hides the adorner whenever another window takes focus.
        /// </summary>
        private void this_Deactivate(object sender, EventArgs e)
        {
            DevXbuttonSaveCommentQc.SetAdornerVisible(false);
        }

        #endregion

        #region Mehtod with for dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from a finalizer call with
            // disposing false.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Init component 
        /// <summary>
        /// Lays out the header editors in topPanel and sizes the inherited panels and grid. Each
        /// BeginInit and SuspendLayout is paired with an EndInit and ResumeLayout at the end, so
        /// property changes apply in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.DevXdeStop = new DevExpress.XtraEditors.DateEdit();
            this.DevXdeLastModified = new DevExpress.XtraEditors.DateEdit();
            this.DevXdeStart = new DevExpress.XtraEditors.DateEdit();
            this.DevXlcStop = new DevExpress.XtraEditors.LabelControl();
            this.DevXlcLastModified = new DevExpress.XtraEditors.LabelControl();
            this.DevXlcStart = new DevExpress.XtraEditors.LabelControl();
            this.ucScaleImageCreate = new LabeledStatusBox();
            this.ucScaleImageModified = new LabeledStatusBox();
            this.DevXmeDescription = new DevExpress.XtraEditors.MemoEdit();
            this.DevXteCode = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.DevXbuttonSaveCommentQc = new CommentButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.DevXdeStop.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevXdeStop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevXdeLastModified.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevXdeLastModified.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevXdeStart.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevXdeStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevXmeDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevXteCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.DevXbuttonSaveCommentQc);
            this.topPanel.Controls.Add(this.DevXteCode);
            this.topPanel.Controls.Add(this.DevXmeDescription);
            this.topPanel.Controls.Add(this.ucScaleImageCreate);
            this.topPanel.Controls.Add(this.ucScaleImageModified);
            this.topPanel.Controls.Add(this.DevXlcStart);
            this.topPanel.Controls.Add(this.DevXlcLastModified);
            this.topPanel.Controls.Add(this.DevXlcStop);
            this.topPanel.Controls.Add(this.DevXdeStop);
            this.topPanel.Controls.Add(this.DevXdeLastModified);
            this.topPanel.Controls.Add(this.DevXdeStart);
            this.topPanel.Size = new System.Drawing.Size(766, 275);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.DevXdeStart, 0);
            this.topPanel.Controls.SetChildIndex(this.DevXdeLastModified, 0);
            this.topPanel.Controls.SetChildIndex(this.DevXdeStop, 0);
            this.topPanel.Controls.SetChildIndex(this.DevXlcStop, 0);
            this.topPanel.Controls.SetChildIndex(this.DevXlcLastModified, 0);
            this.topPanel.Controls.SetChildIndex(this.DevXlcStart, 0);
            this.topPanel.Controls.SetChildIndex(this.ucScaleImageModified, 0);
            this.topPanel.Controls.SetChildIndex(this.ucScaleImageCreate, 0);
            this.topPanel.Controls.SetChildIndex(this.DevXmeDescription, 0);
            this.topPanel.Controls.SetChildIndex(this.DevXteCode, 0);
            this.topPanel.Controls.SetChildIndex(this.DevXbuttonSaveCommentQc, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 279);
            this.gridPanel.Size = new System.Drawing.Size(766, 409);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(677, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 275);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(89, 104);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.EnableSmartHorizontalScroll = true;
            this.reportGrid.Size = new System.Drawing.Size(766, 405);
            this.reportGrid.UseDeviceIndependentPixel = true;
            this.reportGrid.UseDirectXPaint = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(766, 4);
            // 
            // DevXdeStop
            // 
            this.DevXdeStop.EditValue = null;
            this.DevXdeStop.Location = new System.Drawing.Point(96, 174);
            this.DevXdeStop.Name = "DevXdeStop";
            this.DevXdeStop.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.DevXdeStop.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.DevXdeStop.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.DevXdeStop.Properties.CalendarTimeProperties.Mask.EditMask = "dd-MMM-yyyy (HH:mm)";
            this.DevXdeStop.Properties.Mask.EditMask = "DateTime";
            this.DevXdeStop.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.DevXdeStop.Size = new System.Drawing.Size(406, 20);
            this.DevXdeStop.TabIndex = 3;
            // 
            // DevXdeLastModified
            // 
            this.DevXdeLastModified.EditValue = null;
            this.DevXdeLastModified.Location = new System.Drawing.Point(96, 200);
            this.DevXdeLastModified.Name = "DevXdeLastModified";
            this.DevXdeLastModified.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.DevXdeLastModified.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.DevXdeLastModified.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.DevXdeLastModified.Properties.CalendarTimeProperties.Mask.EditMask = "dd-MMM-yyyy (HH:mm)";
            this.DevXdeLastModified.Properties.Mask.EditMask = "DateTime";
            this.DevXdeLastModified.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.DevXdeLastModified.Size = new System.Drawing.Size(406, 20);
            this.DevXdeLastModified.TabIndex = 4;
            // 
            // DevXdeStart
            // 
            this.DevXdeStart.EditValue = null;
            this.DevXdeStart.Location = new System.Drawing.Point(96, 148);
            this.DevXdeStart.Name = "DevXdeStart";
            this.DevXdeStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.DevXdeStart.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.DevXdeStart.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.DevXdeStart.Properties.CalendarTimeProperties.Mask.EditMask = "dd-MMM-yyyy (HH:mm)";
            this.DevXdeStart.Properties.Mask.EditMask = "DateTime";
            this.DevXdeStart.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.DevXdeStart.Size = new System.Drawing.Size(406, 20);
            this.DevXdeStart.TabIndex = 2;
            // 
            // DevXlcStop
            // 
            this.DevXlcStop.Appearance.FontSizeDelta = 1;
            this.DevXlcStop.Appearance.Options.UseFont = true;
            this.DevXlcStop.Location = new System.Drawing.Point(12, 151);
            this.DevXlcStop.Name = "DevXlcStop";
            this.DevXlcStop.Size = new System.Drawing.Size(27, 14);
            this.DevXlcStop.TabIndex = 51;
            this.DevXlcStop.Text = "Start :";
            // 
            // DevXlcLastModified
            // 
            this.DevXlcLastModified.Appearance.FontSizeDelta = 1;
            this.DevXlcLastModified.Appearance.Options.UseFont = true;
            this.DevXlcLastModified.Location = new System.Drawing.Point(12, 177);
            this.DevXlcLastModified.Name = "DevXlcLastModified";
            this.DevXlcLastModified.Size = new System.Drawing.Size(26, 14);
            this.DevXlcLastModified.TabIndex = 52;
            this.DevXlcLastModified.Text = "Stop :";
            // 
            // DevXlcStart
            // 
            this.DevXlcStart.Appearance.FontSizeDelta = 1;
            this.DevXlcStart.Appearance.Options.UseFont = true;
            this.DevXlcStart.Location = new System.Drawing.Point(12, 202);
            this.DevXlcStart.Name = "DevXlcStart";
            this.DevXlcStart.Size = new System.Drawing.Size(71, 14);
            this.DevXlcStart.TabIndex = 53;
            this.DevXlcStart.Text = "Modified Date :";
            // 
            // ucScaleImageCreate
            // 
            this.ucScaleImageCreate.LabelText = "Created";
            this.ucScaleImageCreate.Location = new System.Drawing.Point(12, 37);
            this.ucScaleImageCreate.Name = "ucScaleImageCreate";
            this.ucScaleImageCreate.BadgeVisible = true;
            this.ucScaleImageCreate.Size = new System.Drawing.Size(79, 21);
            this.ucScaleImageCreate.TabIndex = 56;
            this.ucScaleImageCreate.TabStop = false;
            // 
            // ucScaleImageModified
            // 
            this.ucScaleImageModified.LabelText = "Modified";
            this.ucScaleImageModified.Location = new System.Drawing.Point(12, 14);
            this.ucScaleImageModified.Name = "ucScaleImageModified";
            this.ucScaleImageModified.BadgeVisible = true;
            this.ucScaleImageModified.Size = new System.Drawing.Size(49, 21);
            this.ucScaleImageModified.TabIndex = 55;
            this.ucScaleImageModified.TabStop = false;
            // 
            // DevXmeDescription
            // 
            this.DevXmeDescription.Location = new System.Drawing.Point(96, 36);
            this.DevXmeDescription.Name = "DevXmeDescription";
            this.DevXmeDescription.Properties.CharacterCasing = CharacterCasing.Upper;
            this.DevXmeDescription.Size = new System.Drawing.Size(406, 106);
            this.DevXmeDescription.TabIndex = 1;
            // 
            // DevXteCode
            // 
            this.DevXteCode.Format = TextFormat.Text;
            this.DevXteCode.Location = new System.Drawing.Point(96, 11);
            this.DevXteCode.Name = "DevXteCode";
            this.DevXteCode.Properties.CharacterCasing = CharacterCasing.Upper;
            this.DevXteCode.Size = new System.Drawing.Size(406, 20);
            this.DevXteCode.TabIndex = 0;
            // 
            // DevXbuttonSaveCommentQc
            // 
            this.DevXbuttonSaveCommentQc.ButtonText = "Comments";
            this.DevXbuttonSaveCommentQc.Enabled = false;
            this.DevXbuttonSaveCommentQc.Location = new System.Drawing.Point(535, 11);
            this.DevXbuttonSaveCommentQc.Name = "DevXbuttonSaveCommentQc";
            this.DevXbuttonSaveCommentQc.Size = new System.Drawing.Size(129, 23);
            this.DevXbuttonSaveCommentQc.TabIndex = 57;
            // 
            // Form
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(766, 688);
            this.MaximumSize = new System.Drawing.Size(800, 3000);
            this.MinimumSize = new System.Drawing.Size(800, 750);
            this.Name = "Form";
            this.Text = "RemarkCodeForm";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.DevXdeStop.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevXdeStop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevXdeLastModified.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevXdeLastModified.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevXdeStart.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevXdeStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevXmeDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevXteCode.Properties)).EndInit();
            this.ResumeLayout(false);

        } 
        #endregion
    }
}
