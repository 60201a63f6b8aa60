/*
 * Edits the unreportable-result limit rows of a single test through an operator combo, a numeric
 * value box and a comment button, above a grid of that test's rows. The constructor builds the
 * controls, stores testId and decimalPlaces, and resolves the provider service. InitializeDetails
 * then fills the operators, sets the value range and passes RegisterBindings to LoadEntities,
 * which wires the bind, apply, validate and clear handlers, the predicate and the grid setup into
 * an EntityEditor2 builder. Both the grid filter and the detail predicate match on the captured
 * testId. The comment button's save events fetch and store the comment through
 * UnreportableResultService, keyed by RowLimit.Value.
 */
namespace App.Billing {
    using LIS.Express.Controls;
    using LIS.Express.ViewModels.Tests;
    using MIVITIX.Core.BusinessLogic.Services.Results;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Results;
    using MIVITIX.Core.Shared.Enums;
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// Form for editing the unreportable result limits of a test
    /// </summary>
    internal class UnreportableResultForm : EntityEditForm {
        /// <summary>
        /// The test identifier
        /// </summary>
        private readonly int testId;
        /// <summary>
        /// The decimal places
        /// </summary>
        private readonly int decimalPlaces;
        /// <summary>
        /// The provider service
        /// </summary>
        private readonly MIVITIX.Core.BusinessLogic.Interfaces.IProviderService providerService;
        /// <summary>
        /// The container
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The editor panel
        /// </summary>
        private DevExpress.XtraEditors.PanelControl editorPanel;
        /// <summary>
        /// The value
        /// </summary>
        private System.Windows.Forms.NumericUpDown valueEdit;
        /// <summary>
        /// The operator
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit operatorEdit;
        /// <summary>
        /// The value label
        /// </summary>
        private LabeledStatusBox valueLabel;
        /// <summary>
        /// The operator label
        /// </summary>
        private LabeledStatusBox operatorLabel;
        /// <summary>
        /// The comment button
        /// </summary>
        private CommentButton commentButton;
        /// <summary>
        /// Initializes a new instance of the <see cref="UnreportableResultForm"/> class.
        /// </summary>
        /// <param name="testId">The test identifier.</param>
        /// <param name="decimalPlaces">The decimal places.</param>
        public UnreportableResultForm(int testId, int decimalPlaces) {
            // InitializeComponent must run first, because it creates commentButton, operatorEdit
            // and valueEdit, which the rest of the constructor and InitializeDetails use.
            InitializeComponent();
            this.testId = testId;
            this.decimalPlaces = decimalPlaces;

            var details = commentButton.WithTypeComment(ButtonComments.TypeComment.Comment)
                .WithText(ResourceStrings.GetString2(293438));
            // The provider service is resolved once and kept. Each comment handler creates its own
            // UnreportableResultService from it and disposes it.
            providerService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                   .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>();

            // This runs after testId and decimalPlaces are assigned, because the value precision
            // and both filter expressions read those fields.
            InitializeDetails();
        }
        private void InitializeDetails() {
            // Operators and the value range are set before LoadEntities; the combo items must exist
            // before a saved operator is bound.
            FillOperators();
            InitializeValueControl(decimalPlaces);
            this.LoadEntities<UnreportableResultDTO, UnreportableResultDetails, UnreportableResultGrid>(
                RegisterBindings, null, false, true);
            FormHelpSection = ErrorCode.Code142;

            // LoadComment is attached to BeforeSave and SaveComment to AfterSave, so the server
            // comment is read before the button's save step and written after it.
            commentButton
                .BeforeSave += LoadComment;
            commentButton
                .AfterSave += SaveComment;
        }
        /// <summary>
        /// Saves detail comment on server and refreshes the grid
        /// </summary>
        private async void SaveComment(object sender, EventArgs e) {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(403585), false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            using (var service = providerService
                .Create<UnreportableResultService>()) {
                // Both strings are read on the UI thread, so the Task.Run lambda only captures
                // plain values and never touches the control.
                var shortComment = commentButton.GetSelectionKey();
                var comment = commentButton.GetDisplayName();
                try {
                    // The update runs on a thread-pool thread, and the await returns to the UI
                    // thread for the rest of the method.
                    await Task.Run(() => service.UpdateCommentById(RowLimit.Value, shortComment, comment));
                } catch {
                    SplashHelper.CloseSplash(true);
                    // The splash is closed before the exception is rethrown, so a failed update
                    // does not leave it on screen.
                    throw;
                }

                // The splash is closed here after a successful call; a failed call closes it in
                // the catch and skips RefreshGrid.
                SplashHelper.CloseSplash(true);

                // RefreshSelection reloads the grid so the alert message column shows the updated
                // comment.
                RefreshGrid();
            }
        }

        /// <summary>
        /// Gets detail comment from server and shows it
        /// </summary>
        private void LoadComment(object sender, EventArgs e) {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(403546), false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            using (var service = providerService
                .Create<UnreportableResultService>()) {
                try {
                    // Unlike SaveComment, this call is synchronous on the UI thread. The finally
                    // block closes the splash even when the fetch or the button updates throw.
                    var comment = service.GetCommentById(RowLimit.Value);

                    // Clearing first means the button holds only the comment just fetched.
                    // RefreshBadge then updates the badge to match.
                    commentButton.ClearComments();
                    commentButton.AddComment(comment);
                    commentButton.RefreshBadge();
                } finally {
                    SplashHelper.CloseSplash(true);
                }
            }
        }
        /// <summary>
        /// Searches for test DTO with Id is the same as testId
        /// </summary>
        /// <returns></returns>
        private System.Linq.Expressions.Expression<Func<UnreportableResultDTO, bool>> GetGridFilter() {
            // testId is a readonly field, so this filter selects the same test for the whole life
            // of the form.
            return item => item.TestId == testId;
        }

        /// <summary>
        /// Searches for test ViewModel with Id is the same as testId
        /// </summary>
        /// <returns></returns>
        private System.Linq.Expressions.Expression<Func<UnreportableResultDetails, bool>> GetDetailsPredicate() {
            return item => item.TestId == testId;
        }

        /// <summary>
        /// Binds the child view model.
        /// </summary>
        /// <param name="values">The values.</param>
        private void BindDetails(UnreportableResultDetails values) {
            // A stored AllVolume operator is shown as no selection rather than as a combo item, so
            // ValidateDetails reports the operator field as missing until one is picked.
            if (values.ComparisonOperator != ComparisonOperator.AllVolume) {
                this.operatorEdit.EditValue
                    = new EnumItem(EnumHelper.ValueToString(values.ComparisonOperator, true), values.ComparisonOperator);
            } else {
                operatorEdit.SelectedIndex = -1;
            }
            valueEdit.SetNullableValue(values.Value);

            // The badge is hidden when AlertMessage is null or an empty string, and shown
            // otherwise.
            this.commentButton.SetBadgeVisible(!String.IsNullOrEmpty(values.AlertMessage));
        }

        /// <summary>
        /// applies view model to child view model.
        /// </summary>
        /// <param name="values">The values.</param>
        private void ApplyDetails(UnreportableResultDetails values, bool isNew) {
            values.TestId = testId;
            // The as-cast yields null when nothing is selected, and in that case
            // ComparisonOperator keeps whatever value it already had.
            var index = operatorEdit.SelectedItem as EnumItem;
            if (index != null) {
                values.ComparisonOperator = (ComparisonOperator)(index.Value);
            }

            // NumericUpDown.Value is a non-nullable decimal, so Value is always overwritten, even
            // after the editor has been cleared.
            values.Value = valueEdit.Value;
        }

        /// <summary>
        /// Validates input data, value and operator can not be empty.
        /// </summary>
        /// <param name="validator">The validator.</param>
        private void ValidateDetails(ValidationState validator) {
            // A SelectedIndex of -1 means no operator is chosen, for example after ClearDetails or
            // after binding AllVolume.
            if (this.operatorEdit.SelectedIndex < 0) {
                SetFieldError(
                    operatorEdit,
                    ReviewStage.Submitted,
                   null,
                   ErrorIconAlignment.MiddleRight);

                validator.HasErrors = true;
            }
            // Both checks always run, so both fields can be flagged in one pass. HasErrors is only
            // ever set to true here and is never reset.
            if (!valueEdit.GetNullableValue().HasValue) {
                SetFieldError(
                    valueEdit,
                    ReviewStage.Submitted,
                   null,
                   ErrorIconAlignment.MiddleRight);
                validator.HasErrors = true;
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        private void ClearDetails(object sender, EventArgs e) {
            // This leaves both fields in the exact state that ValidateDetails flags, so the user
            // must fill both again before the row passes.
            operatorEdit.SelectedIndex = -1;
            valueEdit.ClearValue();
            this.commentButton.ClearComments();
        }

        /// <summary>
        /// Fills the operator ComboBox control.
        /// </summary>
        private void FillOperators() {
            // Enum.GetValues returns values sorted by their underlying numeric value, so these are
            // the three lowest ComparisonOperator values. Each is wrapped in an EnumItem so
            // ApplyDetails can cast EnumItem.Value back to the enum.
            var items = Enum.GetValues(typeof(ComparisonOperator)).OfType<ComparisonOperator>().Take(3).Select(
                    item => new EnumItem(EnumHelper.ValueToString(item, true), item));

            var properties = this.operatorEdit.Properties;
            // With text editing disabled, the user can only pick from the list, so SelectedItem is
            // either one of these EnumItems or null.
            properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            properties.CharacterCasing = CharacterCasing.Upper;
            this.operatorEdit.Properties.Items.AddRange(items.ToList());
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        /// <param name="decimalPlaces">The decimal places.</param>
        private void InitializeValueControl(int decimalPlaces) {
            // A negative decimalPlaces falls back to 9; for example, -1 gives 9 and 2 gives 2.
            // NumericUpDown throws ArgumentOutOfRangeException for values above 99.
            this.valueEdit.DecimalPlaces = decimalPlaces < 0
                              ? 9 : decimalPlaces;

            // Opening the range to the full decimal span stops the NumericUpDown from clamping any
            // stored limit value.
            this.valueEdit.Minimum = decimal.MinValue;
            this.valueEdit.Maximum = decimal.MaxValue;
        }

        /// <summary>
        /// Refreshes information in the grid.
        /// </summary>
        private void RefreshGrid() {
            grid.RefreshSelection();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // The designer container is disposed only on an explicit dispose, but base disposal
            // always runs.
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnreportableResultForm));
            this.editorPanel = new DevExpress.XtraEditors.PanelControl();
            this.valueLabel = new LabeledStatusBox();
            this.operatorLabel = new LabeledStatusBox();
            this.valueEdit = new System.Windows.Forms.NumericUpDown();
            this.operatorEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.commentButton = new CommentButton();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editorPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operatorEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // top panel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.editorPanel);
            this.topPanel.Controls.Add(this.rightPanel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = ResourceStrings.GetString2(293271);
            this.topPanel.Size = new System.Drawing.Size(776, 250);
            this.topPanel.TabIndex = 0;
            this.topPanel.TabStop = true;
            // 
            // grid panel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.grid);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 254);
            this.gridPanel.Name = ResourceStrings.GetString2(160553);
            this.gridPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 1);
            this.gridPanel.Size = new System.Drawing.Size(776, 284);
            this.gridPanel.TabIndex = 2;
            this.gridPanel.Tag = ResourceStrings.GetString2(11963);
            // 
            // rightPanel
            // 
            this.rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rightPanel.Controls.Add(this.statusPanel);
            this.rightPanel.Controls.Add(this.toolbarPanel);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Location = new System.Drawing.Point(686, 0);
            this.rightPanel.Name = ResourceStrings.GetString2(157541);
            this.rightPanel.Size = new System.Drawing.Size(90, 250);
            this.rightPanel.TabIndex = 24;
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.toolbarPanel.Controls.Add(this.toolbar);
            this.toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolbarPanel.Location = new System.Drawing.Point(0, 0);
            this.toolbarPanel.Name = ResourceStrings.GetString2(293284);
            this.toolbarPanel.Size = new System.Drawing.Size(90, 150);
            this.toolbarPanel.TabIndex = 1;
            this.toolbarPanel.Tag = ResourceStrings.GetString2(105522);
            // 
            // statusPanel
            // 
            this.statusPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.statusPanel.Controls.Add(this.statusSwitcher);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusPanel.Location = new System.Drawing.Point(0, 150);
            this.statusPanel.Name = ResourceStrings.GetString2(293323);
            this.statusPanel.Size = new System.Drawing.Size(90, 100);
            this.statusPanel.TabIndex = 0;
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Location = new System.Drawing.Point(16, 0);
            this.statusSwitcher.Size = new System.Drawing.Size(74, 87);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            this.toolbar.Location = new System.Drawing.Point(14, 10);
            // 
            // grid
            //
            this.grid.AutoSizeColumns = true;
            this.grid.Size = new System.Drawing.Size(776, 280);
            this.grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Margin = new System.Windows.Forms.Padding(4);
            this.HeaderPanel.Name = ResourceStrings.GetString2(136181);
            this.HeaderPanel.Size = new System.Drawing.Size(776, 4);
            this.HeaderPanel.TabIndex = 0;
            // 
            // editorPanel
            // 
            this.editorPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.editorPanel.Controls.Add(this.valueLabel);
            this.editorPanel.Controls.Add(this.operatorLabel);
            this.editorPanel.Controls.Add(this.valueEdit);
            this.editorPanel.Controls.Add(this.operatorEdit);
            this.editorPanel.Controls.Add(this.commentButton);
            this.editorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorPanel.Location = new System.Drawing.Point(0, 0);
            this.editorPanel.Name = ResourceStrings.GetString2(159749);
            this.editorPanel.Size = new System.Drawing.Size(686, 250);
            this.editorPanel.TabIndex = 0;
            // 
            // valueLabel
            // 
            this.valueLabel.AutoSize = true;
            this.valueLabel.LabelText = ResourceStrings.GetString2(6082);
            this.valueLabel.Location = new System.Drawing.Point(0, 52);
            this.valueLabel.Name = ResourceStrings.GetString2(208241);
            this.valueLabel.BadgeVisible = true;
            this.valueLabel.Size = new System.Drawing.Size(51, 19);
            this.valueLabel.TabIndex = 31;
            this.valueLabel.TabStop = false;
            this.valueLabel.Tag = ResourceStrings.GetString2(105522);
            this.valueLabel.LabelUseMnemonic = false;
            // 
            // operatorLabel
            // 
            this.operatorLabel.AutoSize = true;
            this.operatorLabel.LabelText = ResourceStrings.GetString2(296107);
            this.operatorLabel.Location = new System.Drawing.Point(0, 12);
            this.operatorLabel.Name = ResourceStrings.GetString2(105493);
            this.operatorLabel.BadgeVisible = true;
            this.operatorLabel.Size = new System.Drawing.Size(61, 19);
            this.operatorLabel.TabIndex = 30;
            this.operatorLabel.TabStop = false;
            this.operatorLabel.Tag = ResourceStrings.GetString2(105522);
            this.operatorLabel.LabelUseMnemonic = false;
            // 
            // valueEdit
            // 
            this.valueEdit.Location = new System.Drawing.Point(90, 48);
            this.valueEdit.Name = ResourceStrings.GetString2(296126);
            this.valueEdit.Size = new System.Drawing.Size(160, 21);
            this.valueEdit.TabIndex = 1;
            // 
            // operatorEdit
            // 
            this.operatorEdit.Location = new System.Drawing.Point(90, 10);
            this.operatorEdit.Name = ResourceStrings.GetString2(296143);
            this.operatorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.operatorEdit.Size = new System.Drawing.Size(160, 20);
            this.operatorEdit.TabIndex = 0;
            // 
            // commentButton
            // 
            this.commentButton.ButtonText = ResourceStrings.GetString2(293438);
            this.commentButton.Location = new System.Drawing.Point(500, 10);
            this.commentButton.Name = ResourceStrings.GetString2(296166);
            this.commentButton.Size = new System.Drawing.Size(140, 26);
            this.commentButton.TabIndex = 150;
            // 
            // UnreportableResultForm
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
            this.ClientSize = new System.Drawing.Size(776, 538);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject((ResourceStrings.GetString2(296199)))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(810, 3000);
            this.MinimumSize = new System.Drawing.Size(810, 600);
            this.Name = ResourceStrings.GetString2(296280);
            this.Text = ResourceStrings.GetString2(296327);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editorPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operatorEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Registers the bindings.
        /// </summary>
        /// <param name="binder">The binder.</param>
        private void RegisterBindings(EntityEditor2<UnreportableResultDTO, UnreportableResultDetails, UnreportableResultGrid> binder) {
            // The handlers are wired as follows: BindDetails goes to AddSaved, ApplyDetails to
            // AddValueChanged, ClearDetails to AddValidating, GetDetailsPredicate to AddPredicate,
            // ValidateDetails to AddLoaded and BindGrid to AddGridLoaded. commentButton is
            // registered through AddNewControls.
            binder.AddNewControls(new Control[] { commentButton })
                .AddSaved(BindDetails)
                .AddValueChanged(ApplyDetails)
                .AddValidating(ClearDetails, true)
                .AddPredicate(GetDetailsPredicate)
                .AddLoaded(ValidateDetails)
                .AddGridLoaded(BindGrid);
        }
        /// <summary>
        /// Binds the grid.
        /// </summary>
        /// <param name="binder">The binder.</param>
        private void BindGrid(EntityGridController<UnreportableResultDTO, UnreportableResultGrid> binder) {
            // The source filter limits the grid to rows of this test. The alert message column
            // reuses the comment button's caption resource and is 120 wide, while the operator and
            // value columns are 40 wide.
            binder.WithSourceFilter(GetGridFilter())
                .AddColumn(item => item.Operator, colmn => colmn.WithCaption(ResourceStrings.GetString2(403527))
                                                                                                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                                                                                                      .WithWidth(40))

                .AddColumn(item => item.Value, colmn => colmn.WithCaption(ResourceStrings.GetString2(6082))
                                                                                  .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                                                                                  .WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center)
                                                                                  .WithWidth(40))

                .AddColumn(item => item.AlertMessagePlainText, colmn => colmn.WithCaption(ResourceStrings.GetString2(293438))
                                                                                                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                                                                                                      .WithWidth(120));
        }
        #endregion
    }
}
