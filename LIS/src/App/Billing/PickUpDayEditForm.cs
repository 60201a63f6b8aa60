/*
 * A grid form for editing pick-up day records: code, lock-box id, lock-box location and
 * description, optionally limited to one client. The constructor creates the pick-up day service,
 * fixes the owning client and grid filter, then wires the grid pipeline, the editor length limits
 * and the form events, in that order. Focusing a row copies its values into the editors and into
 * schedulerId. Saving a row copies the trimmed editor values back, together with ownerId. Comments
 * and the schedule are written through the service for the selected id, apart from the row save.
 * The service is disposed with the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Services.PickUpDays;
using MIVITIX.LIS.Environment;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Common;
using LIS.Enums;

namespace App.Billing
{
    /// <summary>
    /// Edits pick-up days on top of GridForm's panels, grid and error providers, which
    /// InitializeComponent lays out.
    /// </summary>
    internal class PickUpDayEditForm : GridForm
    {
        private readonly Expression<Func<PickUpDay, bool>> BindEntity;
        private readonly PickUpDayService pickUpDayService;
        /// <summary>
        /// Set only in the constructor, and stamped as ClientId on every saved row by the row
        /// action.
        /// </summary>
        private readonly int ownerId;
        /// <summary>
        /// Shared state: a row load sets it, clearing for a new entry resets it to 0, and the
        /// scheduler dialog both reads it and replaces it with the chosen schedule's id.
        /// </summary>
        private int schedulerId;
        private IContainer components = null;
        private LabeledStatusBox lblCode;
        private LabeledStatusBox lblDescription;
        private LabeledStatusBox lblLockBoxLocation;
        private LabeledStatusBox lblLockBoxId;
        private AdvancedTextEdit LockBoxId;
        private AdvancedTextEdit txtCode;
        private MemoEdit txtDescription;
        private MemoEdit txtLockBoxLocation;
        private SimpleButton ButtonSchedulerSearch;
        private CommentButton TextEditComments;

        #region Constructors.
        /// <summary>
        /// Without a client id, BindEntity stays null and ownerId stays 0, so the grid filter gets
        /// null and new rows are saved with ClientId 0.
        /// </summary>
        public PickUpDayEditForm(int? clientId, string text)
        {
            // Runs before the DesignMode check, so the designer still gets every control even
            // though the rest of the setup is skipped.
            InitializeComponent();

            // Returns before the service is created, so in the designer pickUpDayService stays
            // null; Dispose checks for that.
            if (DesignMode) 
                return;
            
            // The service is created through the global provider and kept for the form's lifetime.
            pickUpDayService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PickUpDayService>();

            if (clientId.HasValue)
            {
                ownerId = clientId.Value;
                // The filter captures clientId, so the grid only lists pick-up days of this
                // client.
                BindEntity = p => p.ClientId == clientId.Value;
            }

            
            // BindEntity and ownerId are already set at this point, and the grid, filter and
            // row-action lambdas read them from the form when they run.
            this.StartupDefaultsTabs();
            this.StartupDefaultsGrids();
            this.StartupDefaultsEvents();

            // Ties this form to its help section.
            FormHelpSection = ErrorCode.Code126;
        }
        #endregion

        
        
        #region StartupDefaultsTabs.
        private void StartupDefaultsTabs()
        {
            // Wires up loading, saving, clearing, validation and binding for the grid. The order
            // of the chained calls decides which handlers are registered on the grid list.
            this.LoadGrid<PickUpDay, PickUpDayDTO>(query => query, BindingList =>
            {
                // The schedule and comment buttons go on the grid toolbar. They start disabled and
                // are enabled on the first row load.
                BindingList
                .AddToolbarControls(new Control[] { ButtonSchedulerSearch, TextEditComments })
                .OnDtoLoaded(FocusedItem =>
                {
                    txtCode.Text = FocusedItem.Code;
                    LockBoxId.Text = FocusedItem.LockBoxId;
                    txtLockBoxLocation.Text = FocusedItem.LockBoxLocation;
                    txtDescription.Text = FocusedItem.Description;
                    // A row without a schedule gives 0 here, and the recurrence editor is then
                    // opened with 0.
                    schedulerId = FocusedItem.SchedulerId.GetValueOrDefault();
                    
                    // The comment list is cleared first, so comments from the previously focused
                    // row don't carry over to this one.
                    TextEditComments.ClearComments();
                    // The focused row's stored comments are loaded into the control, and the badge
                    // is refreshed after that so it reflects them.
                    TextEditComments.AddComment(FocusedItem.Comments);
                    TextEditComments.RefreshBadge();

                    // The comment and schedule buttons are enabled only once a row is loaded,
                    // because both act on the selected id.
                    TextEditComments.Enabled = true;
                    ButtonSchedulerSearch.Enabled = true;
                })
                .
                AddRowAction((Entity, isNew) =>
                {
                    // Values are trimmed before saving, so surrounding spaces never reach the
                    // entity.
                    Entity.Code = txtCode.Text.Trim();
                    Entity.LockBoxId = LockBoxId.Text.Trim();
                    Entity.LockBoxLocation = txtLockBoxLocation.Text.Trim();
                    Entity.Description = txtDescription.Text.Trim();
                    // The client is always taken from the form, not from the row, so a row can't
                    // be moved to another client here.
                    Entity.ClientId = ownerId;
                })
                .AddEventHandler((sender, e) =>
                {
                    // Clears the editors for a new entry. schedulerId goes back to 0 so a new row
                    // doesn't inherit the last row's schedule.
                    this.txtCode.Clear();
                    this.LockBoxId.Clear();
                    this.txtLockBoxLocation.Text = string.Empty;
                    this.txtDescription.Text = string.Empty;
                    TextEditComments.ClearComments();
                    TextEditComments.RefreshBadge();

                    this.schedulerId = 0;
                }, true)
                .OnResultLoaded(validationInfo =>
                {
                    #region Required Fields
                    // Code and lock-box id are hard errors that stop the save. The check runs on
                    // the untrimmed text.
                    if (String.IsNullOrEmpty(this.txtCode.Text))
                    {
                        // Marks the field at the Submitted stage with the required-field message,
                        // and sets HasErrors on the shared validation result.
                        this.SetFieldError(this.txtCode, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        validationInfo.HasErrors = true;
                    }
                    if (String.IsNullOrEmpty(this.LockBoxId.Text))
                    {
                        this.SetFieldError(this.LockBoxId, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        validationInfo.HasErrors = true;
                    }
                    #endregion Required Fields

                    #region Empty Fields
                    // An empty or whitespace-only location is only a warning, so the row can still
                    // be saved.
                    if (string.IsNullOrWhiteSpace(this.txtLockBoxLocation.Text))
                    {
                        // The Approved stage with the empty-field warning sets only HasWarnings,
                        // unlike the two required checks above.
                        this.SetFieldError(this.txtLockBoxLocation, ReviewStage.Approved, LIS.Properties.Resources.EmptyFieldsWarning, ErrorIconAlignment.MiddleRight);
                        validationInfo.HasWarnings = true;
                    }
                    #endregion Empty Fields
                })
                .BindValue<int, PickUpDayEditForm>(p => p.ClientId, this, form => form.ownerId)
                .BindValue<string, AdvancedTextEdit>(p => p.Code, txtCode, control => control.Text)
                .BindValue<string, AdvancedTextEdit>(p => p.LockBoxId, LockBoxId, control => control.Text)
                .BindValue<string, MemoEdit>(p => p.LockBoxLocation, txtLockBoxLocation, control => control.Text)
                .BindValue<string, MemoEdit>(p => p.Description, txtDescription, control => control.Text)
                .BindControl(p => p.Code, txtCode, "", false, "", false, true)
                .OnQueryBuilt(grid =>
                {
                    // Rows come from the service and are narrowed by BindEntity in WithFilter
                    // below.
                    grid.BindRows(pickUpDayService.GetAllEntities(), DAOPickUpDay.GridProjection(), GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn<string>(p => p.Code, null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn<string>(p => p.LockBoxId, column => column.WithCaption(ResourceStrings.GetString2(405179)), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn<string>(p => p.LockBoxLocation, column => column.WithCaption(ResourceStrings.GetString2(307999)), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn<string>(p => p.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false)
                        .WithFilter(BindEntity);
                });
            }, null, false, true);

        }
        #endregion StartupDefaultsTabs.
        #region StartupDefaultsGrids.
        /// <summary>
        /// Sets the length limits only. It runs after the grid pipeline is configured.
        /// </summary>
        private void StartupDefaultsGrids()
        {
            // Each editor's maximum length is taken from the matching PickUpDay property, so typed
            // text can't exceed what the entity allows.
            ControlExtensions.SetMaxLength<PickUpDay>(this.txtCode, p => p.Code);
            // Each call reads the limit from the given PickUpDay property expression, for example
            // Code for txtCode.
            ControlExtensions.SetMaxLength<PickUpDay>(this.LockBoxId, p => p.LockBoxId);
            ControlExtensions.SetMaxLength<PickUpDay>(this.txtLockBoxLocation, p => p.LockBoxLocation);
            ControlExtensions.SetMaxLength<PickUpDay>(this.txtDescription, p => p.Description);
        }
        #endregion StartupDefaultsGrids.
        #region StartupDefaultsEvents.
        /// <summary>
        /// Subscribes the form, button and comment handlers once, from the constructor.
        /// </summary>
        private void StartupDefaultsEvents()
        {
            // The comment adorner is shown only while this form is active and hidden when focus
            // moves to another form.
            this.Activated += OnActivating;
            this.Deactivate += OnDeactivating;
            this.ButtonSchedulerSearch.Click += this.OpenFormScheduler;

            // The comment type is set on the control before the save handler is attached.
            TextEditComments.WithTypeComment(TypeComment.Comment);
            // After each save in the comment control, the comments are written for the selected
            // row.
            TextEditComments.AfterSave += TextEditComments_OnSaveCommentEvent;
        }
        #endregion StartupDefaultsEvents.
        #region Helpers.
        /// <summary>
        /// Activated passes true so the comment adorner is shown.
        /// </summary>
        private void OnActivating(object sender, EventArgs e)
        {
            this.EditMode(true);  
        }
        /// <summary>
        /// Deactivate passes false so the adorner is hidden while another form has focus.
        /// </summary>
        private void OnDeactivating(object sender, EventArgs e)
        {
            this.EditMode(false);
        }
        #endregion Helpers.

        #region Events
        /// <summary>
        /// Comments are written straight to the service when the comment control saves, apart from
        /// the row save. Nothing happens when no row is selected.
        /// </summary>
        private void TextEditComments_OnSaveCommentEvent(object sender, System.EventArgs e)
        {
            if (!this.SelectedId.HasValue)
                return;

            // The splash screen is shown around the update and closed after it.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, true, ParentFormState.Unlocked);

            // Sends the selected row id with the selection key from the comment control. This goes
            // through the service directly, not through the grid's row action.
            pickUpDayService.UpdateComments(SelectedId.Value, TextEditComments.GetSelectionKey());

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Handler for the schedule button. It opens the recurrence editor for the selected row.
        /// </summary>
        private void OpenFormScheduler(object sender, EventArgs e)
        {
            // Returns without a selected row, since both the editor's starting schedule and the
            // update need that row.
            if (!this.SelectedId.HasValue)
                return;

            // The editor starts from the current row's schedule. The result is used only when the
            // dialog returns OK.
            using (RecurrenceEditor frm = new RecurrenceEditor(schedulerId, null, null, false, TaskSchedulerType.Default))
            {
                // Shown as a tracked modal dialog owned by this form; any result other than OK
                // leaves schedulerId and the stored schedule as they were.
                if (WinFormsHelpers.ShowDialogTracked(frm, this) != DialogResult.OK)
                    return;

                // The chosen schedule is stored right away for the selected row, without going
                // through the grid's row save.
                schedulerId = frm.Scheduler.Id;

                // schedulerId is already updated above, so reopening the dialog for the same row
                // starts from the newly chosen schedule.
                pickUpDayService.UpdateScheduler(this.SelectedId.Value, schedulerId);
            }
        }

        /// <summary>
        /// Actualiza los botones
        /// </summary>
        /// <param name="mode">Modo</param>
        private void EditMode(bool mode)
        {
            // Shows or hides the comment control's adorner to match whether this form is active.
            TextEditComments.SetAdornerVisible(mode);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// The form owns the service it created, so it disposes it together with its components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // The null check covers a form built in design mode, where the constructor returns
                // before creating the service.
                if (pickUpDayService != null)
                    pickUpDayService.Dispose();
            }

            // The base form is disposed last, after the components and the service owned here.
            base.Dispose(disposing);
        }
        #endregion Dispose.

        #region InitializeComponent
        /// <summary>
        /// Designer layout. The base panels and editor properties are put in init mode and their
        /// layout is suspended first, then released in the same order at the end, so the settings
        /// apply in one pass. Labels sit at x 3 and editors at x 128. Code and lock-box id are
        /// forced to upper case, and the two memo editors share a 367 by 94 size.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCode = new LabeledStatusBox();
            this.lblLockBoxId = new LabeledStatusBox();
            this.lblLockBoxLocation = new LabeledStatusBox();
            this.lblDescription = new LabeledStatusBox();
            this.txtLockBoxLocation = new MemoEdit();
            this.txtDescription = new MemoEdit();
            this.txtCode = new AdvancedTextEdit();
            this.LockBoxId = new AdvancedTextEdit();
            this.ButtonSchedulerSearch = new SimpleButton();
            this.TextEditComments = new CommentButton();
            ((ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((ISupportInitialize)(this.txtLockBoxLocation.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtCode.Properties)).BeginInit();
            ((ISupportInitialize)(this.LockBoxId.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.TextEditComments);
            this.topPanel.Controls.Add(this.ButtonSchedulerSearch);
            this.topPanel.Controls.Add(this.LockBoxId);
            this.topPanel.Controls.Add(this.txtCode);
            this.topPanel.Controls.Add(this.txtDescription);
            this.topPanel.Controls.Add(this.txtLockBoxLocation);
            this.topPanel.Controls.Add(this.lblDescription);
            this.topPanel.Controls.Add(this.lblLockBoxLocation);
            this.topPanel.Controls.Add(this.lblLockBoxId);
            this.topPanel.Controls.Add(this.lblCode);
            this.topPanel.Size = new Size(762, 282);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.lblCode, 0);
            this.topPanel.Controls.SetChildIndex(this.lblLockBoxId, 0);
            this.topPanel.Controls.SetChildIndex(this.lblLockBoxLocation, 0);
            this.topPanel.Controls.SetChildIndex(this.lblDescription, 0);
            this.topPanel.Controls.SetChildIndex(this.txtLockBoxLocation, 0);
            this.topPanel.Controls.SetChildIndex(this.txtDescription, 0);
            this.topPanel.Controls.SetChildIndex(this.txtCode, 0);
            this.topPanel.Controls.SetChildIndex(this.LockBoxId, 0);
            this.topPanel.Controls.SetChildIndex(this.ButtonSchedulerSearch, 0);
            this.topPanel.Controls.SetChildIndex(this.TextEditComments, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new Point(0, 286);
            this.gridPanel.Size = new Size(762, 302);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(683, 0);
            this.rightPanel.Size = new Size(79, 282);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new Size(79, 129);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new Size(762, 298);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(762, 4);
            // 
            // lblCode
            // 
            this.lblCode.LabelText = ResourceStrings.GetString2(160893);
            this.lblCode.Location = new Point(3, 11);
            this.lblCode.Name = ResourceStrings.GetString2(183287);
            this.lblCode.BadgeVisible = true;
            this.lblCode.Size = new Size(45, 26);
            this.lblCode.TabIndex = 25;
            this.lblCode.TabStop = false;
            // 
            // lblLockBoxId
            // 
            this.lblLockBoxId.LabelText = ResourceStrings.GetString2(307951);
            this.lblLockBoxId.Location = new Point(3, 43);
            this.lblLockBoxId.Name = ResourceStrings.GetString2(307974);
            this.lblLockBoxId.BadgeVisible = true;
            this.lblLockBoxId.Size = new Size(82, 26);
            this.lblLockBoxId.TabIndex = 26;
            this.lblLockBoxId.TabStop = false;
            // 
            // lblLockBoxLocation
            // 
            this.lblLockBoxLocation.LabelText = ResourceStrings.GetString2(307999);
            this.lblLockBoxLocation.Location = new Point(3, 75);
            this.lblLockBoxLocation.Name = ResourceStrings.GetString2(308034);
            this.lblLockBoxLocation.BadgeVisible = false;
            this.lblLockBoxLocation.Size = new Size(118, 26);
            this.lblLockBoxLocation.TabIndex = 27;
            this.lblLockBoxLocation.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.LabelText = ResourceStrings.GetString2(105570);
            this.lblDescription.Location = new Point(3, 176);
            this.lblDescription.Name = ResourceStrings.GetString2(147272);
            this.lblDescription.BadgeVisible = false;
            this.lblDescription.Size = new Size(82, 26);
            this.lblDescription.TabIndex = 28;
            this.lblDescription.TabStop = false;
            // 
            // txtLockBoxLocation
            // 
            this.txtLockBoxLocation.Location = new Point(128, 75);
            this.txtLockBoxLocation.Name = ResourceStrings.GetString2(308057);
            this.txtLockBoxLocation.Size = new Size(367, 94);
            this.txtLockBoxLocation.TabIndex = 2;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new Point(128, 175);
            this.txtDescription.Name = ResourceStrings.GetString2(146493);
            this.txtDescription.Size = new Size(367, 94);
            this.txtDescription.TabIndex = 3;
            // 
            // txtCode
            // 
            this.txtCode.Format = TextFormat.Text;
            this.txtCode.Location = new Point(128, 8);
            this.txtCode.Name = ResourceStrings.GetString2(183360);
            this.txtCode.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtCode.SaveLiteral = true;
            this.txtCode.Size = new Size(367, 20);
            this.txtCode.TabIndex = 0;
            // 
            // LockBoxId
            // 
            this.LockBoxId.Format = TextFormat.Text;
            this.LockBoxId.Location = new Point(128, 40);
            this.LockBoxId.Name = ResourceStrings.GetString2(308082);
            this.LockBoxId.Properties.CharacterCasing = CharacterCasing.Upper;
            this.LockBoxId.SaveLiteral = true;
            this.LockBoxId.Size = new Size(367, 20);
            this.LockBoxId.TabIndex = 1;
            // 
            // ButtonSchedulerSearch
            // 
            this.ButtonSchedulerSearch.ImageOptions.Image = LIS.Properties.Resources.Task_img16;
            this.ButtonSchedulerSearch.Location = new Point(556, 5);
            this.ButtonSchedulerSearch.Name = ResourceStrings.GetString2(298361);
            this.ButtonSchedulerSearch.Size = new Size(89, 23);
            this.ButtonSchedulerSearch.TabIndex = 4;
            this.ButtonSchedulerSearch.Text = ResourceStrings.GetString2(288268);
            // 
            // TextEditComments
            // 
            this.TextEditComments.ButtonText = ResourceStrings.GetString2(17804);
            this.TextEditComments.Location = new Point(556, 37);
            this.TextEditComments.Name = ResourceStrings.GetString2(148343);
            this.TextEditComments.Size = new Size(104, 23);
            this.TextEditComments.TabIndex = 5;
            // 
            // PickUpDayEditForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(762, 588);
            this.MaximumSize = new Size(796, 3000);
            this.MinimumSize = new Size(796, 650);
            this.Name = ResourceStrings.GetString2(308099);
            this.Text = ResourceStrings.GetString2(308140);
            ((ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((ISupportInitialize)(this.txtLockBoxLocation.Properties)).EndInit();
            ((ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((ISupportInitialize)(this.txtCode.Properties)).EndInit();
            ((ISupportInitialize)(this.LockBoxId.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion InitializeComponent
    }
}
