/*
 * Lists antibiotic records in a grid and edits the selected one through four upper-case text boxes
 * (code, name, short name, abbreviation) plus a comment button. The constructor creates a service
 * and passes LoadGrid a query, optionally narrowed by a filter, along with callbacks. FillFromDto
 * copies a loaded DTO into the boxes and starts a background comment load, ApplyToEntity writes
 * trimmed text back, ClearFields empties everything and ValidateFields marks required boxes. The
 * comment button's BeforeSave and AfterSave handlers read and write the comment for SelectedId off
 * the UI thread through the shared antibioticService field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Antibiotics;
using MIVITIX.LIS.ExpressBasicForm;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using LIS.Properties;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Controls.AdvancedTextEdit;
using System.Threading.Tasks;

namespace App.Billing
{
    [Area(typeof(ResourceEntry56))]
    internal class AntibioticEditForm : GridForm
    {
        #region Fields

        /// <summary>
        /// Created in the constructor outside design mode and disposed with the form; it supplies
        /// the grid query, GridProjection and the comment read and write used by the button
        /// handlers.
        /// </summary>
        private readonly AntibioticService antibioticService;
        private IContainer components;
        private AdvancedTextEdit abbreviationEdit;
        private AdvancedTextEdit antibioticNameEdit;
        private AdvancedTextEdit shortNameEdit;
        private AdvancedTextEdit NameEdit;
        private LabelControl SeparatorLabel;
        private LabeledStatusBox FirstCaption;
        private LabeledStatusBox SecondToggle;
        private LabeledStatusBox FirstToggle;
        private CommentButton commentButton;

        #endregion

        #region Constructors

        /// <summary>
        /// Passes a null filter, so the grid lists every antibiotic the service returns.
        /// </summary>
        public AntibioticEditForm() : this(null)
        {
        }

        public AntibioticEditForm(Expression<Func<Antibiotic, bool>> filter = null)
        {
            InitializeComponent();

            // In the designer the form stops after layout, with no service, grid or comment
            // handlers wired.
            if (DesignMode)
                return;

            antibioticService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AntibioticService>();
            InitializeGrid(filter);

            commentButton.WithTypeComment(TypeComment.Comment);
            // Before the comment editor saves, the button's list is replaced with the stored
            // comment of the current row; with no selection it is left untouched.
            commentButton.BeforeSave += async (sender, e) =>
            {
                if (!SelectedId.HasValue)
                    return;

                int selectedId = SelectedId.Value;
                // The service call runs on the thread pool; the code after the await resumes on
                // the UI thread, so the button can be updated directly.
                string comment = await Task.Run(() => GetSelectedComment(selectedId));
                commentButton.ClearComments();
                commentButton.AddComment(comment);
                commentButton.RefreshBadge();
            };

            commentButton.AfterSave += async (sender, e) =>
            {
                if (!SelectedId.HasValue)
                    return;

                // The splash covers the save round trip and is closed once UpdateComments
                // finishes, whether or not it succeeds.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, true, ParentFormState.Unlocked);
                // The selected id is captured on the UI thread before the await, so it reflects
                // the selection when the button was pressed.
                var selectedId = SelectedId.Value;
                // This value is what UpdateComments stores as the comment text for the selected
                // antibiotic.
                var commentText = commentButton.GetSelectionKey();
                try
                {
                    await Task.Run(() => antibioticService.UpdateComments(selectedId, commentText));
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }
            };

            FormHelpSection = ErrorCode.Code27;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The service and designer components are released only on an explicit dispose, and
        /// base.Dispose runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                antibioticService.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private void InitializeGrid(Expression<Func<Antibiotic, bool>> filter = null)
        {
            // The filter is appended with Where on the IQueryable, so it becomes part of the query
            // expression bound to the grid below.
            IQueryable<Antibiotic> query = filter == null ? antibioticService.GetAllEntities() : antibioticService.GetAllEntities().Where(filter);

            // Code is bound to NameEdit both as a control and as a value; the other three fields
            // are bound by value only. The grid allows multi-select, sizes the Code and status
            // columns to their displayed cells and captions the Name, ShortName and
            // StatusFormatted columns.
            this.LoadGrid<Antibiotic, AntibioticDTO>(entities => entities,
                                                     editor => editor.AddHeaderControls(new Control[] { this.NameEdit })
                                                                     .AddToolbarControls(new Control[] { this.commentButton })
                                                                     .OnDtoLoaded(dto => FillFromDto(dto))
                                                                     .AddRowAction((antibiotic, isNew) => ApplyToEntity(antibiotic, isNew))
                                                                     .AddEventHandler(this.ClearFields, true)
                                                                     .OnResultLoaded(ValidateFields)
                                                                     .BindControl(antibiotic => antibiotic.Code, NameEdit)
                                                                     .BindValue(antibiotic => antibiotic.Code, NameEdit, edit => edit.Text)
                                                                     .BindValue(antibiotic => antibiotic.Name, antibioticNameEdit, edit => edit.Text)
                                                                     .BindValue(antibiotic => antibiotic.ShortName, shortNameEdit, edit => edit.Text)
                                                                     .BindValue(antibiotic => antibiotic.Abbreviation, abbreviationEdit, edit => edit.Text)
                                                                     .OnQueryBuilt(grid =>
                                                                     {
                                                                         grid.BindRows(query, this.antibioticService.GridProjection, GridDataSourceType.FeedBack)
                                                                             .WithMultiSelect(true)
                                                                             .ConfigureColumn(dto => dto.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells))
                                                                             .ConfigureColumn(dto => dto.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)))
                                                                             .ConfigureColumn(dto => dto.ShortName, column => column.WithCaption(ResourceStrings.GetString2(251262)))
                                                                             .ConfigureColumn(dto => dto.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells));
                                                                     }),
                                                     null, false, true
            );

            // The comment button's adorner is shown only while this form is the active window.
            Activated += ShowButtons;
            Deactivate += HideButtons;
        }

        /// <summary>
        /// LoadComments returns before the comment arrives, so the four boxes are filled at once
        /// and the badge updates later.
        /// </summary>
        private void FillFromDto(AntibioticDTO dto)
        {
            NameEdit.Text = dto.Code;
            shortNameEdit.Text = dto.ShortName;
            abbreviationEdit.Text = dto.Abbreviation;
            antibioticNameEdit.Text = dto.Name;
            LoadComments(dto.Id);
        }

        private void ApplyToEntity(Antibiotic antibiotic, bool isNew)
        {
            // Trim removes only outer whitespace, for example " AMX " becomes "AMX"; upper case
            // already comes from the editors' CharacterCasing.
            antibiotic.Code = NameEdit.Text.Trim();
            antibiotic.Name = antibioticNameEdit.Text.Trim();
            antibiotic.ShortName = shortNameEdit.Text.Trim();
            antibiotic.Abbreviation = abbreviationEdit.Text.Trim();
        }

        /// <summary>
        /// Resets every edited box and the comment list, so no comment from the previous row stays
        /// on the button.
        /// </summary>
        private void ClearFields(object sender, EventArgs e)
        {
            NameEdit.Clear();
            shortNameEdit.Clear();
            commentButton.ClearComments();
            abbreviationEdit.Clear();
            antibioticNameEdit.Clear();
        }

        /// <summary>
        /// Code, name and short name are required, while abbreviation is not checked.
        /// Whitespace-only text counts as empty. Each failing box gets its own error icon, and a
        /// passing check never resets HasErrors.
        /// </summary>
        private void ValidateFields(ValidationState state)
        {
            if (String.IsNullOrWhiteSpace(NameEdit.Text))
            {
                this.SetFieldError(NameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (String.IsNullOrWhiteSpace(antibioticNameEdit.Text))
            {
                this.SetFieldError(antibioticNameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (String.IsNullOrWhiteSpace(shortNameEdit.Text))
            {
                this.SetFieldError(shortNameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }

        private void ShowButtons(object sender, EventArgs e)
        {
            commentButton.SetAdornerVisible(true);
        }

        private void HideButtons(object sender, EventArgs e)
        {
            commentButton.SetAdornerVisible(false);
        }

        /// <summary>
        /// Uses its own short-lived service instance, disposed as soon as the comment is read,
        /// rather than the form's shared field.
        /// </summary>
        private void LoadComments(int antibioticId)
        {
            Task<String> commentTask = Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AntibioticService>())
                {
                    return service.GetCommentById(antibioticId);
                }
            });

            // The continuation runs on a pool thread. If the read failed, task.Result throws here
            // and the button is not updated.
            commentTask.ContinueWith(task =>
            {
                string commentText = task.Result;
                // Control changes are marshalled back to the UI thread through InvokeOnUiThread3,
                // because this continuation does not run there.
                InvokeOnUiThread3(() =>
                {
                    commentButton.ClearComments();
                    commentButton.AddComment(commentText);
                    commentButton.RefreshBadge();
                });
            });
        }

        /// <summary>
        /// Called from the BeforeSave handler inside Task.Run, so the shared service is used off
        /// the UI thread.
        /// </summary>
        private string GetSelectedComment(int selectedId)
        {
            return antibioticService.GetCommentById(selectedId);
        }
        #endregion

        #region Designer

        /// <summary>
        /// Designer layout. The four edits sit at x=104, spaced 27 pixels apart from y=11 to y=92,
        /// with tab order code 0, name 1, short name 2 and abbreviation 3, then the comment button
        /// at 4. Labels sit at x=15. The comment button starts disabled. Width is fixed at 794
        /// because the minimum and maximum widths match, while height may range from 636 to 3000.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(AntibioticEditForm));
            FirstToggle = new LabeledStatusBox();
            SecondToggle = new LabeledStatusBox();
            FirstCaption = new LabeledStatusBox();
            SeparatorLabel = new LabelControl();
            NameEdit = new AdvancedTextEdit();
            shortNameEdit = new AdvancedTextEdit();
            antibioticNameEdit = new AdvancedTextEdit();
            abbreviationEdit = new AdvancedTextEdit();
            commentButton = new CommentButton();
            ((ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)NameEdit.Properties).BeginInit();
            ((ISupportInitialize)shortNameEdit.Properties).BeginInit();
            ((ISupportInitialize)antibioticNameEdit.Properties).BeginInit();
            ((ISupportInitialize)abbreviationEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(commentButton);
            topPanel.Controls.Add(abbreviationEdit);
            topPanel.Controls.Add(antibioticNameEdit);
            topPanel.Controls.Add(shortNameEdit);
            topPanel.Controls.Add(NameEdit);
            topPanel.Controls.Add(SeparatorLabel);
            topPanel.Controls.Add(FirstCaption);
            topPanel.Controls.Add(SecondToggle);
            topPanel.Controls.Add(FirstToggle);
            topPanel.Size = new Size(792, 275);
            topPanel.Controls.SetChildIndex(FirstToggle, 0);
            topPanel.Controls.SetChildIndex(SecondToggle, 0);
            topPanel.Controls.SetChildIndex(FirstCaption, 0);
            topPanel.Controls.SetChildIndex(SeparatorLabel, 0);
            topPanel.Controls.SetChildIndex(NameEdit, 0);
            topPanel.Controls.SetChildIndex(shortNameEdit, 0);
            topPanel.Controls.SetChildIndex(antibioticNameEdit, 0);
            topPanel.Controls.SetChildIndex(abbreviationEdit, 0);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(commentButton, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new Point(0, 279);
            gridPanel.Size = new Size(792, 325);
            // 
            // rightPanel
            // 
            rightPanel.Location = new Point(713, 0);
            rightPanel.Size = new Size(79, 275);
            // 
            // statusPanel
            // 
            statusPanel.Size = new Size(79, 122);
            // 
            // commandBar
            // 
            commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new Size(792, 321);
            reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(792, 4);
            // 
            // FirstToggle
            // 
            FirstToggle.Appearance.FontSizeDelta = 1;
            FirstToggle.Appearance.Options.UseFont = true;
            FirstToggle.LabelText = ResourceStrings.GetString2(160893);
            FirstToggle.Location = new Point(15, 14);
            FirstToggle.Name = ResourceStrings.GetString2(158997);
            FirstToggle.BadgeVisible = true;
            FirstToggle.Size = new Size(52, 19);
            FirstToggle.TabIndex = 25;
            FirstToggle.TabStop = false;
            FirstToggle.LabelUseMnemonic = false;
            // 
            // SecondToggle
            // 
            SecondToggle.Appearance.FontSizeDelta = 1;
            SecondToggle.Appearance.Options.UseFont = true;
            SecondToggle.LabelText = ResourceStrings.GetString2(160931);
            SecondToggle.Location = new Point(15, 41);
            SecondToggle.Name = ResourceStrings.GetString2(158894);
            SecondToggle.BadgeVisible = true;
            SecondToggle.Size = new Size(52, 19);
            SecondToggle.TabIndex = 26;
            SecondToggle.TabStop = false;
            SecondToggle.LabelUseMnemonic = false;
            // 
            // FirstCaption
            // 
            FirstCaption.Appearance.FontSizeDelta = 1;
            FirstCaption.Appearance.Options.UseFont = true;
            FirstCaption.LabelText = ResourceStrings.GetString2(251262);
            FirstCaption.Location = new Point(15, 68);
            FirstCaption.Name = ResourceStrings.GetString2(160096);
            FirstCaption.BadgeVisible = true;
            FirstCaption.Size = new Size(83, 17);
            FirstCaption.TabIndex = 27;
            FirstCaption.TabStop = false;
            FirstCaption.LabelUseMnemonic = false;
            // 
            // SeparatorLabel
            // 
            SeparatorLabel.Appearance.FontSizeDelta = 1;
            SeparatorLabel.Appearance.Options.UseFont = true;
            SeparatorLabel.Location = new Point(15, 95);
            SeparatorLabel.Name = ResourceStrings.GetString2(160634);
            SeparatorLabel.Size = new Size(68, 14);
            SeparatorLabel.TabIndex = 28;
            SeparatorLabel.Text = ResourceStrings.GetString2(251186);
            // 
            // NameEdit
            // 
            NameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            NameEdit.Location = new Point(104, 11);
            NameEdit.Name = ResourceStrings.GetString2(183360);
            NameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            NameEdit.SaveLiteral = true;
            NameEdit.Size = new Size(427, 20);
            NameEdit.TabIndex = 0;
            // 
            // shortNameEdit
            // 
            shortNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            shortNameEdit.Location = new Point(104, 65);
            shortNameEdit.Name = ResourceStrings.GetString2(251224);
            shortNameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            shortNameEdit.SaveLiteral = true;
            shortNameEdit.Size = new Size(427, 20);
            shortNameEdit.TabIndex = 2;
            // 
            // antibioticNameEdit
            // 
            antibioticNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            antibioticNameEdit.Location = new Point(104, 38);
            antibioticNameEdit.Name = ResourceStrings.GetString2(163924);
            antibioticNameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            antibioticNameEdit.SaveLiteral = true;
            antibioticNameEdit.Size = new Size(427, 20);
            antibioticNameEdit.TabIndex = 1;
            // 
            // abbreviationEdit
            // 
            abbreviationEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            abbreviationEdit.Location = new Point(104, 92);
            abbreviationEdit.Name = ResourceStrings.GetString2(251416);
            abbreviationEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            abbreviationEdit.SaveLiteral = true;
            abbreviationEdit.Size = new Size(427, 20);
            abbreviationEdit.TabIndex = 3;
            // 
            // commentButton
            // 
            commentButton.ButtonText = ResourceStrings.GetString2(17804);
            commentButton.Enabled = false;
            commentButton.Location = new Point(567, 11);
            commentButton.Name = ResourceStrings.GetString2(245051);
            commentButton.Size = new Size(127, 23);
            commentButton.TabIndex = 4;
            commentButton.UseAsyncLoad = false;
            // 
            // AntibioticEditForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(792, 604);
            IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(252663));
            IconOptions.ShowIcon = false;
            MaximumSize = new Size(794, 3000);
            MinimumSize = new Size(794, 636);
            Name = ResourceStrings.GetString2(252726);
            Text = ResourceStrings.GetString2(17228);
            ((ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            ((ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)NameEdit.Properties).EndInit();
            ((ISupportInitialize)shortNameEdit.Properties).EndInit();
            ((ISupportInitialize)antibioticNameEdit.Properties).EndInit();
            ((ISupportInitialize)abbreviationEdit.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
