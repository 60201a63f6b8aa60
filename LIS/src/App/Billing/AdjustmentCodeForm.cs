/*
 * Lets the user maintain billing adjustment codes. A grid lists every code returned by the
 * service, projected to DTOs with a status text, and a header edits the selected code's text,
 * description and three dates. The constructor hands callbacks to the GridForm editor:
 * OnShowEntity copies an entity into the controls, OnShowScreenEntity copies the controls back,
 * OnActionSave flags empty required fields, and OnClear resets the header. The comment button
 * keeps the selected code's notes, reloading them before its save and writing them back after it;
 * both steps do nothing without a SelectedId.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.LIS.Environment;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;

namespace App.Billing
{
    [AreaAttribute(typeof(ResourceEntry71))]
    internal class AdjustmentCodeForm : GridForm
    {
        private System.ComponentModel.IContainer components = null;
        private DateEdit dateStart;
        private DateEdit dateUntil;
        private DateEdit dateLastChange;
        private LabelControl lblLastChange;
        private LabelControl lblUntil;
        private LabelControl lblStart;
        private LabeledStatusBox lblDescription;
        private LabeledStatusBox lblCode;
        private MemoEdit txtDescription;
        private AdvancedTextEdit txtCode;
        private CommentButton btnDescribeDetailFormula;

        public AdjustmentCodeForm()
        {
            InitializeComponent();

            // The method group becomes a delegate so BindRows can turn entity rows into DTO rows
            // through ProjectToDto.
            Func<IQueryable<BillingAdjusmentCode>, IQueryable<AdjusmentCodeDTO>> querySelector = ProjectToDto;

            //Fill the grid's records.
            var support = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AdjusmentCodeService>();
            // Entities are fetched once here and captured by the OnQueryBuilt lambda below, so the
            // grid binds to this one result set.
            var entities = support.GetAllEntities();
            // The identity query selector passes the entity query through unchanged.
            LoadGrid<BillingAdjusmentCode, AdjusmentCodeDTO>(query => query, editor =>
            {
                editor.AddHeaderControls(new Control[] { this.txtCode })
                    .AddToolbarControls(new Control[] { this.btnDescribeDetailFormula })
                    .OnDtoLoaded(new Action<BillingAdjusmentCode>(this.OnShowEntity))
                    .AddRowAction(new Action<BillingAdjusmentCode, bool>(this.OnShowScreenEntity))
                    .AddEventHandler(new Action<object, EventArgs>(this.OnClear), true)
                    .OnResultLoaded(new Action<ValidationState>(this.OnActionSave))
                    .BindValue<string, AdvancedTextEdit>(code => code.Code, this.txtCode, edit => edit.Text)
                    .BindValue<string, MemoEdit>(code => code.Description, this.txtDescription, edit => edit.Text)
                    .BindControl(code => code.Code, this.txtCode, "", false, "", false, false)
                    .OnCompleted(new Action<bool>(this.ActiveDatesOnTrue))
                    .OnQueryBuilt(grid =>
                    {
                        // The grid shows three DTO columns: code, description and the status text
                        // built in ProjectToDto, which gets its own caption.
                        grid.BindRows(entities, querySelector, GridDataSourceType.FeedBack)
                            .WithMultiSelect(true)
                            .ConfigureColumn<string>(dto => dto.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                            .ConfigureColumn<string>(dto => dto.Description, null, null, null, null, false, Priority2.Lowest, null, false)
                            .ConfigureColumn<string>(dto => dto.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false);
                    });
            }, null, false, true);

            // Seeds the date editors the same way OnClear does, so a fresh form matches a cleared
            // one.
            this.ActiveDates();

            this.btnDescribeDetailFormula.WithTypeComment(TypeComment.Description);
            // BeforeSave reloads the stored notes and AfterSave persists the button's value, so
            // the button always starts from the saved notes.
            this.btnDescribeDetailFormula.BeforeSave += btnDescribeDetailFormula_OnButtonCommentAccept;
            Activated += OnNoteActivated;
            Deactivate += OnNoteDeactivate;
            this.btnDescribeDetailFormula.AfterSave += OnButtonCommentDetailSaved;

        }

        /// <summary>
        /// The two resource strings are read before Select, so the projection captures plain
        /// strings instead of a resource lookup per row. For example, a code with Active true gets
        /// StatusFormatted equal to activeText.
        /// </summary>
        private static IQueryable<AdjusmentCodeDTO> ProjectToDto(IQueryable<BillingAdjusmentCode> query)
        {
            var activeText = ResourceStrings.GetString2(323052);
            var inactiveText = ResourceStrings.GetString2(323065);
            return query.Select(code => new AdjusmentCodeDTO
            {
                Id = code.Id,
                Code = code.Code,
                Description = code.Description,
                Active = code.Active,
                StatusFormatted = code.Active ? activeText : inactiveText
            });
        }

        /// <summary>
        /// ClearComments runs before AddComment, so the stored notes replace what the button shows
        /// instead of being appended.
        /// </summary>
        private void btnDescribeDetailFormula_OnButtonCommentAccept(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            var entity = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AdjusmentCodeService>().GetById(SelectedId.Value);
            btnDescribeDetailFormula.ClearComments();
            btnDescribeDetailFormula.AddComment(entity.Notes);
            btnDescribeDetailFormula.RefreshBadge();
        }

        /// <summary>
        /// A splash form locks the parent while the entity is reloaded by SelectedId, its Notes are
        /// set to the button's selection key, and Update is called.
        /// </summary>
        private void OnButtonCommentDetailSaved(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(281506), false, true, ParentFormState.Locked);

            var adjusmentCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AdjusmentCodeService>();
            var entity = adjusmentCodeService.GetById(SelectedId.Value);
            entity.Notes = btnDescribeDetailFormula.GetSelectionKey();
            var result = adjusmentCodeService.Update(entity);

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Clear
        /// </summary>
        /// <param name="sender">Scourse of event</param>
        /// <param name="e">Event arguments</param>
        private void OnClear(object sender, EventArgs e)
        {
            // The dates go back to start = now with the other two empty, matching the
            // constructor's initial state.
            this.txtCode.Clear();
            this.txtDescription.Text = string.Empty;
            this.btnDescribeDetailFormula.ClearComments();
            this.ActiveDates();
        }

        /// <summary>
        /// Show the entity value to the screen.
        /// </summary>
        /// <param name="entity">Entity</param>
        private void OnShowEntity(BillingAdjusmentCode entity)
        {
            // The null-to-DateTime? values from the entity go straight into EditValue, so a
            // missing Stop leaves the editor empty.
            this.txtCode.Text = entity.Code;
            this.txtDescription.Text = entity.Description;
            this.dateStart.EditValue = entity.Start;
            this.dateUntil.EditValue = entity.Stop;
            this.dateLastChange.EditValue = entity.LastModified;

            // Notes are added without clearing first. Clearing happens only in OnClear and the
            // BeforeSave handler.
            this.btnDescribeDetailFormula.AddComment(entity.Notes);

        }

        /// <summary>
        /// Method that creates a entity based on the scourse of the form.
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <param name="adding">This is a new entity</param>
        private void OnShowScreenEntity(BillingAdjusmentCode entity, bool adding)
        {
            // Each EditValue is cast to DateTime?, so an empty editor stores null and a value of
            // any other type throws InvalidCastException.
            entity.Code = this.txtCode.Text;
            entity.Description = this.txtDescription.Text;
            entity.Start = (DateTime?)this.dateStart.EditValue;
            entity.LastModified = (DateTime?)this.dateLastChange.EditValue;
            entity.Stop = (DateTime?)this.dateUntil.EditValue;
        }

        /// <summary>
        /// Define the flow action save
        /// </summary>
        /// <param name="validation"></param>
        private void OnActionSave(ValidationState validation)
        {
            // Both checks always run, so an empty code and an empty description are flagged in the
            // same pass. The code check also rejects whitespace, while the description check
            // rejects only the exact empty string.
            if (string.IsNullOrWhiteSpace(this.txtCode.Text))
            {
                SetFieldError(this.txtCode, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validation.HasErrors = true;
            }

            if (this.txtDescription.Text == "")
            {
                SetFieldError(this.txtDescription, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validation.HasErrors = true;
            }
        }

        /// <summary>
        /// The OnCompleted callback passes one flag that enables or disables all three date editors
        /// together.
        /// </summary>
        private void ActiveDatesOnTrue(bool state)
        {
            this.dateStart.Enabled = state;
            this.dateUntil.Enabled = state;
            this.dateLastChange.Enabled = state;
        }

        private void ActiveDates()
        {
            // DateTime.Now is local time and includes the time of day, so Start holds the moment
            // the form was reset.
            var currentDate = DateTime.Now;
            this.dateStart.EditValue = currentDate;
            this.dateUntil.EditValue = null;
            this.dateLastChange.EditValue = null;
        }

        /// <summary>
        /// The button's adorner is shown only while this form is the active window and is hidden
        /// again on Deactivate.
        /// </summary>
        private void OnNoteActivated(object sender, EventArgs e)
        {
            btnDescribeDetailFormula.SetAdornerVisible(true);
        }

        private void OnNoteDeactivate(object sender, EventArgs e)
        {
            btnDescribeDetailFormula.SetAdornerVisible(false);
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose, and the base form then
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control and panel is wrapped in BeginInit/SuspendLayout and EndInit/ResumeLayout so
        /// the property changes apply as one batch. Because SetChildIndex(…, 0) moves a control to
        /// the front, the last one set (the comment button) ends on top. Code and description input
        /// is forced to upper case, and the comment button starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.dateStart = new DateEdit();
            this.dateLastChange = new DateEdit();
            this.dateUntil = new DateEdit();
            this.lblStart = new LabelControl();
            this.lblUntil = new LabelControl();
            this.lblLastChange = new LabelControl();
            this.lblDescription = new LabeledStatusBox();
            this.lblCode = new LabeledStatusBox();
            this.txtDescription = new MemoEdit();
            this.txtCode = new AdvancedTextEdit();
            this.btnDescribeDetailFormula = new CommentButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastChange.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastChange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateUntil.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateUntil.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.btnDescribeDetailFormula);
            this.topPanel.Controls.Add(this.txtCode);
            this.topPanel.Controls.Add(this.txtDescription);
            this.topPanel.Controls.Add(this.lblDescription);
            this.topPanel.Controls.Add(this.lblCode);
            this.topPanel.Controls.Add(this.lblLastChange);
            this.topPanel.Controls.Add(this.lblUntil);
            this.topPanel.Controls.Add(this.lblStart);
            this.topPanel.Controls.Add(this.dateUntil);
            this.topPanel.Controls.Add(this.dateLastChange);
            this.topPanel.Controls.Add(this.dateStart);
            this.topPanel.Size = new Size(766, 273);
            this.topPanel.Controls.SetChildIndex(this.dateStart, 0);
            this.topPanel.Controls.SetChildIndex(this.dateLastChange, 0);
            this.topPanel.Controls.SetChildIndex(this.dateUntil, 0);
            this.topPanel.Controls.SetChildIndex(this.lblStart, 0);
            this.topPanel.Controls.SetChildIndex(this.lblUntil, 0);
            this.topPanel.Controls.SetChildIndex(this.lblLastChange, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.lblCode, 0);
            this.topPanel.Controls.SetChildIndex(this.lblDescription, 0);
            this.topPanel.Controls.SetChildIndex(this.txtDescription, 0);
            this.topPanel.Controls.SetChildIndex(this.txtCode, 0);
            this.topPanel.Controls.SetChildIndex(this.btnDescribeDetailFormula, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new Point(0, 277);
            this.gridPanel.Size = new Size(766, 291);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(677, 0);
            this.rightPanel.Size = new Size(89, 273);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new Size(89, 102);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Location = new Point(9, 7);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.commandBar.Location = new Point(6, 11);
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new Size(766, 287);
            this.reportGrid.HeaderVisible = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(766, 4);
            // 
            // dateStart
            // 
            this.dateStart.EditValue = null;
            this.dateStart.Location = new Point(96, 160);
            this.dateStart.Name = ResourceStrings.GetString2(281583);
            this.dateStart.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateStart.Properties.CalendarTimeEditing = DefaultBoolean.True;
            this.dateStart.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateStart.Properties.CalendarTimeProperties.Mask.EditMask = ResourceStrings.GetString2(5935);
            this.dateStart.Properties.Mask.EditMask = ResourceStrings.GetString2(13975);
            this.dateStart.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dateStart.Size = new Size(392, 20);
            this.dateStart.TabIndex = 2;
            // 
            // dateLastChange
            // 
            this.dateLastChange.EditValue = null;
            this.dateLastChange.Location = new Point(96, 213);
            this.dateLastChange.Name = ResourceStrings.GetString2(281552);
            this.dateLastChange.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateLastChange.Properties.CalendarTimeEditing = DefaultBoolean.True;
            this.dateLastChange.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateLastChange.Properties.CalendarTimeProperties.Mask.EditMask = ResourceStrings.GetString2(5935);
            this.dateLastChange.Properties.Mask.EditMask = ResourceStrings.GetString2(13975);
            this.dateLastChange.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dateLastChange.Size = new Size(392, 20);
            this.dateLastChange.TabIndex = 4;
            // 
            // dateUntil
            // 
            this.dateUntil.EditValue = null;
            this.dateUntil.Location = new Point(96, 187);
            this.dateUntil.Name = ResourceStrings.GetString2(281537);
            this.dateUntil.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateUntil.Properties.CalendarTimeEditing = DefaultBoolean.True;
            this.dateUntil.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateUntil.Properties.CalendarTimeProperties.Mask.EditMask = ResourceStrings.GetString2(5935);
            this.dateUntil.Properties.Mask.EditMask = ResourceStrings.GetString2(13975);
            this.dateUntil.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dateUntil.Size = new Size(392, 20);
            this.dateUntil.TabIndex = 3;
            // 
            // lblStart
            // 
            this.lblStart.Appearance.FontSizeDelta = 1;
            this.lblStart.Appearance.Options.UseFont = true;
            this.lblStart.Location = new Point(11, 163);
            this.lblStart.Name = ResourceStrings.GetString2(160096);
            this.lblStart.Size = new Size(27, 14);
            this.lblStart.TabIndex = 48;
            this.lblStart.Text = ResourceStrings.GetString2(166551);
            // 
            // lblUntil
            // 
            this.lblUntil.Appearance.FontSizeDelta = 1;
            this.lblUntil.Appearance.Options.UseFont = true;
            this.lblUntil.Location = new Point(11, 190);
            this.lblUntil.Name = ResourceStrings.GetString2(160634);
            this.lblUntil.Size = new Size(26, 14);
            this.lblUntil.TabIndex = 49;
            this.lblUntil.Text = ResourceStrings.GetString2(104237);
            // 
            // lblLastChange
            // 
            this.lblLastChange.Appearance.FontSizeDelta = 1;
            this.lblLastChange.Appearance.Options.UseFont = true;
            this.lblLastChange.Location = new Point(11, 216);
            this.lblLastChange.Name = ResourceStrings.GetString2(159249);
            this.lblLastChange.Size = new Size(71, 14);
            this.lblLastChange.TabIndex = 50;
            this.lblLastChange.Text = ResourceStrings.GetString2(281600);
            // 
            // lblDescription
            // 
            this.lblDescription.LabelText = ResourceStrings.GetString2(105570);
            this.lblDescription.Location = new Point(11, 39);
            this.lblDescription.Name = ResourceStrings.GetString2(158894);
            this.lblDescription.BadgeVisible = true;
            this.lblDescription.Size = new Size(79, 21);
            this.lblDescription.TabIndex = 53;
            this.lblDescription.TabStop = false;
            // 
            // lblCode
            // 
            this.lblCode.LabelText = ResourceStrings.GetString2(160893);
            this.lblCode.Location = new Point(11, 16);
            this.lblCode.Name = ResourceStrings.GetString2(158997);
            this.lblCode.BadgeVisible = true;
            this.lblCode.Size = new Size(48, 21);
            this.lblCode.TabIndex = 52;
            this.lblCode.TabStop = false;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new Point(96, 38);
            this.txtDescription.Name = ResourceStrings.GetString2(170822);
            this.txtDescription.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtDescription.Size = new Size(392, 116);
            this.txtDescription.TabIndex = 1;
            // 
            // txtCode
            // 
            this.txtCode.Format = TextFormat.Text;
            this.txtCode.Location = new Point(96, 12);
            this.txtCode.Name = ResourceStrings.GetString2(183360);
            this.txtCode.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtCode.Size = new Size(392, 20);
            this.txtCode.TabIndex = 0;
            // 
            // btnDescribeDetailFormula
            // 
            this.btnDescribeDetailFormula.ButtonText = ResourceStrings.GetString2(281642);
            this.btnDescribeDetailFormula.Enabled = false;
            this.btnDescribeDetailFormula.Location = new Point(519, 11);
            this.btnDescribeDetailFormula.Name = ResourceStrings.GetString2(163857);
            this.btnDescribeDetailFormula.Size = new Size(145, 23);
            this.btnDescribeDetailFormula.TabIndex = 5;
            // 
            // AdjustmentCodeForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(766, 568);
            this.MaximumSize = new Size(800, 3000);
            this.MinimumSize = new Size(800, 630);
            this.Name = ResourceStrings.GetString2(293178);
            this.Text = ResourceStrings.GetString2(293213);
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
            ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastChange.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateLastChange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateUntil.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateUntil.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).EndInit();
            this.ResumeLayout(false);
        }

    }      
}
