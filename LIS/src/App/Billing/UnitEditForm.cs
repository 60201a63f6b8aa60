/*
 * Shows units in a grid, either all of them or only those of one client, and edits the selected
 * unit through the text fields above the grid. Each constructor runs InitializeForm and then
 * BindData. BindData registers callbacks with the grid editor: one copies a loaded unit into the
 * controls, one copies the controls back into the unit, one clears the controls and one checks
 * required fields. When a unit is loaded, or when the room dialog closes, the room count is
 * fetched on a background task and shown on the query button through the UI thread.
 */
namespace App.Billing
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Controls.AdvancedTextEdit;
    using LIS.Express.Controls.AdvancedTextEdit.Enum;
    using LIS.Express.Controls.Button;
    using LIS.Express.Core.GridEntity2.Enum;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.LIS.Environment;

    internal class UnitEditForm : GridForm
    {
        #region Fields 
        /// <summary>
        /// Created in InitializeForm only outside design mode and owned by this form, which
        /// disposes it. It can still be null when Dispose runs, which is why Dispose uses a null
        /// check.
        /// </summary>
        private UnitService UnitService = null!;
        /// <summary>
        /// Assigned only by the client constructor and read only by SetUnitProperties when it fills
        /// in a new unit.
        /// </summary>
        private int _clientId;
        private IContainer components;
        private LabeledStatusBox _lblCode;
        private AdvancedTextEdit _txtName;
        private AdvancedTextEdit _txtCode;
        private LabeledStatusBox _lblName;
        private ExpressQuantityButton _btnQuery;
        private AdvancedTextEdit _txtFax;
        private LabeledStatusBox _lblShortName;
        private AdvancedTextEdit _txtShortName;
        private ComboBoxEdit _cmbNumberingType;
        private LabelControl _lblFax;
        private LabeledStatusBox _lblNumberingType;
        private MemoEdit _txtDescription;
        private LabeledStatusBox _lblDescription;
        #endregion

        #region Constructor 
        public UnitEditForm()
        {
            this.InitializeForm();

            this.BindData();
        }

        /// <summary>
        /// BindData gets clientId as its parameter, so the grid shows only that client's units. The
        /// field keeps the id so that new units get it later.
        /// </summary>
        public UnitEditForm(int clientId)
        {
            this.InitializeForm();

            this._clientId = clientId;
            this.BindData(clientId);
        }

        /// <summary>
        /// InitializeComponent must come first because the service and the binding both use the
        /// controls it creates. In the designer the method returns before creating the service.
        /// </summary>
        private void InitializeForm()
        {
            this.InitializeComponent();

            if (this.DesignMode) return;

            this.UnitService = GlobalConfiguration
                .Current
                .Services
                .Get<IProviderService>()
                .Create<UnitService>();
        }
        #endregion

        #region Binding data 

        /// <summary>
        /// A null clientId yields every unit. Otherwise the query is narrowed by ClientId; for
        /// example, 5 keeps only units whose ClientId is 5. The IQueryable is not run here: it is
        /// handed to BindRows inside the OnQueryBuilt callback.
        /// </summary>
        private void BindData(int? clientId = null)
        {
            IQueryable<Unit> units = clientId == null
                ? this.UnitService.GetAllEntities()
                : this.UnitService.GetAllEntities().Where(unit => unit.ClientId == clientId);

            // Maps Unit entities to UnitDTO rows, which supply the Code, Name and StatusFormatted
            // columns set up below.
            var gridProjection = this.UnitService.GridProjection();

            this.LoadGrid<Unit, UnitDTO>
            (
                query => query,
                editor =>
                {
                    // This chain registers BindFormProperties, SetUnitProperties,
                    // UnitEditForm_Clear and UnitEditForm_Validating with the editor. The code box
                    // is also placed in the header and bound both as a control and as a value.
                    editor
                        .AddHeaderControls(new Control[] { this._txtCode })
                        .OnDtoLoaded(this.BindFormProperties)
                        .AddRowAction(this.SetUnitProperties)
                        .AddEventHandler(this.UnitEditForm_Clear, true)
                        .OnResultLoaded(this.UnitEditForm_Validating)
                        .BindControl(unit => unit.Code, this._txtCode, "", false, "", false, false)
                        .BindValue(unit => unit.Name, this._txtName, edit => edit.Text)
                        .BindValue(unit => unit.Code, this._txtCode, edit => edit.Text)
                        .BindValue(unit => unit.ShortName, this._txtShortName, edit => edit.Text)
                        .AddToolbarControls(new Control[] { this._btnQuery })
                        .OnQueryBuilt
                        (
                            grid =>
                            {
                                // Single selection keeps SelectedId to one row. Code gets a fixed
                                // width of 200 and status a fixed width of 100 with its own
                                // caption, while Name keeps its default sizing.
                                grid
                                    .BindRows(units, gridProjection, GridDataSourceType.FeedBack)
                                    .WithMultiSelect(false)
                                    .ConfigureColumn
                                    (
                                        dto => dto.Code,
                                        column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(200),
                                        null, null, null, false, Priority2.None, null, false
                                    )
                                    .ConfigureColumn
                                    (
                                        dto => dto.Name,
                                        null,
                                        null, null, null, false, Priority2.None, null, false
                                    )
                                    .ConfigureColumn
                                    (
                                        dto => dto.StatusFormatted,
                                        column => column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100),
                                        null, null, null, false, Priority2.None, null, false
                                    );
                            }
                        );
                },
                null,
                false,
                true
            );
        }

        /// <summary>
        /// Every text value is trimmed before it is stored, so "  AB " becomes "AB". NumberingType
        /// stores the combo's selected index, which is -1 after a clear when nothing is chosen.
        /// </summary>
        private void SetUnitProperties(Unit unit, bool isNew)
        {
            // A new unit takes the form's client id; with the parameterless constructor this
            // stays 0. An existing unit keeps its own client id.
            if (isNew) unit.ClientId = this._clientId;
            unit.Code = this._txtCode.Text.Trim();
            unit.Name = this._txtName.Text.Trim();
            unit.ShortName = this._txtShortName.Text.Trim();
            unit.Description = this._txtDescription.Text.Trim();
            unit.Fax = this._txtFax.Text.Trim();
            unit.NumberingType = this._cmbNumberingType.SelectedIndex;
        }

        /// <summary>
        /// Code, Name and ShortName are trimmed without a null check, so they must be non-null
        /// here. Description and Fax may be null.
        /// </summary>
        private void BindFormProperties(Unit unit)
        {
            this._txtCode.Text = unit.Code.Trim();
            this._txtName.Text = unit.Name.Trim();
            this._txtShortName.Text = unit.ShortName.Trim();
            this._txtDescription.Text = unit.Description?.Trim();
            this._txtFax.Text = unit.Fax?.Trim();
            this._cmbNumberingType.SelectedIndex = unit.NumberingType;

            // The task is not awaited, so loading the unit does not wait for the count.
            // UpdateRoomCount runs whenever the task finishes.
            this.GetRoomCountAsync(unit.Id).ContinueWith(this.UpdateRoomCount);
        }

        /// <summary>
        /// The task creates its own UnitService and disposes it, so the form's shared service is
        /// never used from a thread-pool thread.
        /// </summary>
        private Task<int> GetRoomCountAsync(int unitId)
        {
            Task<int> task = Task.Run
            (
                () =>
                {
                    using UnitService unitServiceOnTask = GlobalConfiguration
                            .Current
                            .Services
                            .Get<IProviderService>()
                            .Create<UnitService>();

                    return unitServiceOnTask.GetRoomCount(unitId);
                }
            );
            return task;
        }

        private void UpdateRoomCount(Task<int> task)
        {
            // Reading Result on a faulted task rethrows its exception, wrapped in an
            // AggregateException, inside the continuation.
            int count = task.Result;

            // A count of zero or less leaves the button unchanged, so any earlier amount stays
            // until a clear sets it back to 0.
            if (count <= 0)
            {
                return;
            }

            // The continuation runs on a thread-pool thread, so the button's UI must be shown
            // and its amount set through the UI thread.
            this.InvokeOnUiThread3(() =>
            {
                this.ShowQuantityManager();
                this._btnQuery.SelectedAmount = count;
            });
        }

        private void ShowQuantityManager()
        {
            this._btnQuery.ShowUIManager(true);
        }
        #endregion

        #region Clear data 
        /// <summary>
        /// Resets the controls for a new entry. The code box is made editable again, and -1 clears
        /// the combo selection.
        /// </summary>
        private void UnitEditForm_Clear(object? sender, EventArgs e)
        {
            this._txtCode.Clear();
            _txtCode.ReadOnly = false;
            _txtDescription.Text = string.Empty;
            this._txtName.Clear();
            this._txtShortName.Clear();
            this._cmbNumberingType.SelectedIndex = -1;
            this._txtFax.Clear();
            this._btnQuery.SelectedAmount = 0;
        }
        #endregion

        #region Controller Events 
        /// <summary>
        /// All three fields are checked rather than stopping at the first error, so every empty
        /// field gets its own error mark. The check uses the untrimmed text, so a value made only
        /// of spaces counts as filled.
        /// </summary>
        private void UnitEditForm_Validating(ValidationState e)
        {
            if (string.IsNullOrEmpty(this._txtShortName.Text))
            {
                this.SetFieldError(this._txtShortName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
            if (string.IsNullOrEmpty(this._txtName.Text))
            {
                this.SetFieldError(this._txtName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
            if (string.IsNullOrEmpty(this._txtCode.Text))
            {
                this.SetFieldError(this._txtCode, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
        }

        /// <summary>
        /// Does nothing without a selected row. The splash covers the construction of RoomEditForm
        /// and is closed before the modal dialog opens. After the dialog closes, the room count is
        /// fetched again so the button shows the changes made in it.
        /// </summary>
        private void ClickOnApply(object? sender, EventArgs e)
        {
            if (!this.SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(244979), false, false, ParentFormState.Locked);

            using (var roomForm = new RoomEditForm(this.SelectedId.Value))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(roomForm, this);
            }

            this.GetRoomCountAsync(this.SelectedId.Value).ContinueWith(this.UpdateRoomCount);
        }
        #endregion

        #region Processing data 
        /// <summary>
        /// Disposes the designer components and the form's own UnitService. The services created
        /// inside the tasks are disposed by their using statements.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
                this.UnitService?.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Builds the editing controls in the top panel. The text boxes force upper case, and the
        /// fax box uses a regular-expression mask. The combo offers three items whose index becomes
        /// NumberingType. The query button starts disabled, and its click event is wired to
        /// ClickOnApply.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblCode = new LabeledStatusBox();
            this._txtCode = new AdvancedTextEdit();
            this._txtName = new AdvancedTextEdit();
            this._lblName = new LabeledStatusBox();
            this._btnQuery = new ExpressQuantityButton();
            this._lblShortName = new LabeledStatusBox();
            this._txtShortName = new AdvancedTextEdit();
            this._txtFax = new AdvancedTextEdit();
            this._cmbNumberingType = new ComboBoxEdit();
            this._lblFax = new LabelControl();
            this._txtDescription = new MemoEdit();
            this._lblDescription = new LabeledStatusBox();
            this._lblNumberingType = new LabeledStatusBox();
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
            ((ISupportInitialize)(this._txtCode.Properties)).BeginInit();
            ((ISupportInitialize)(this._txtName.Properties)).BeginInit();
            ((ISupportInitialize)(this._txtShortName.Properties)).BeginInit();
            ((ISupportInitialize)(this._txtFax.Properties)).BeginInit();
            ((ISupportInitialize)(this._cmbNumberingType.Properties)).BeginInit();
            ((ISupportInitialize)(this._txtDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this._lblNumberingType);
            this.topPanel.Controls.Add(this._txtDescription);
            this.topPanel.Controls.Add(this._lblDescription);
            this.topPanel.Controls.Add(this._lblFax);
            this.topPanel.Controls.Add(this._cmbNumberingType);
            this.topPanel.Controls.Add(this._txtFax);
            this.topPanel.Controls.Add(this._lblShortName);
            this.topPanel.Controls.Add(this._txtShortName);
            this.topPanel.Controls.Add(this._btnQuery);
            this.topPanel.Controls.Add(this._lblName);
            this.topPanel.Controls.Add(this._txtName);
            this.topPanel.Controls.Add(this._txtCode);
            this.topPanel.Controls.Add(this._lblCode);
            this.topPanel.Size = new Size(785, 271);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this._lblCode, 0);
            this.topPanel.Controls.SetChildIndex(this._txtCode, 0);
            this.topPanel.Controls.SetChildIndex(this._txtName, 0);
            this.topPanel.Controls.SetChildIndex(this._lblName, 0);
            this.topPanel.Controls.SetChildIndex(this._btnQuery, 0);
            this.topPanel.Controls.SetChildIndex(this._txtShortName, 0);
            this.topPanel.Controls.SetChildIndex(this._lblShortName, 0);
            this.topPanel.Controls.SetChildIndex(this._txtFax, 0);
            this.topPanel.Controls.SetChildIndex(this._cmbNumberingType, 0);
            this.topPanel.Controls.SetChildIndex(this._lblFax, 0);
            this.topPanel.Controls.SetChildIndex(this._lblDescription, 0);
            this.topPanel.Controls.SetChildIndex(this._txtDescription, 0);
            this.topPanel.Controls.SetChildIndex(this._lblNumberingType, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new Point(0, 275);
            this.gridPanel.Size = new Size(785, 270);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(706, 0);
            this.rightPanel.Size = new Size(79, 271);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new Size(79, 118);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new Size(785, 266);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(785, 4);
            // 
            // _lblCode
            // 
            this._lblCode.LabelText = ResourceStrings.GetString2(160893);
            this._lblCode.Location = new Point(12, 12);
            this._lblCode.Name = ResourceStrings.GetString2(183287);
            this._lblCode.BadgeVisible = true;
            this._lblCode.Size = new Size(48, 17);
            this._lblCode.TabIndex = 25;
            this._lblCode.TabStop = false;
            // 
            // _txtCode
            // 
            this._txtCode.Format = TextFormat.Text;
            this._txtCode.Location = new Point(113, 9);
            this._txtCode.Name = ResourceStrings.GetString2(183360);
            this._txtCode.Properties.CharacterCasing = CharacterCasing.Upper;
            this._txtCode.SaveLiteral = true;
            this._txtCode.Size = new Size(141, 20);
            this._txtCode.TabIndex = 0;
            // 
            // _txtName
            // 
            this._txtName.Format = TextFormat.Text;
            this._txtName.Location = new Point(113, 35);
            this._txtName.Name = ResourceStrings.GetString2(163924);
            this._txtName.Properties.CharacterCasing = CharacterCasing.Upper;
            this._txtName.SaveLiteral = true;
            this._txtName.Size = new Size(417, 20);
            this._txtName.TabIndex = 2;
            // 
            // _lblName
            // 
            this._lblName.LabelText = ResourceStrings.GetString2(160931);
            this._lblName.Location = new Point(12, 38);
            this._lblName.Name = ResourceStrings.GetString2(158997);
            this._lblName.BadgeVisible = true;
            this._lblName.Size = new Size(48, 17);
            this._lblName.TabIndex = 28;
            this._lblName.TabStop = false;
            // 
            // _btnQuery
            // 
            this._btnQuery.ButtonText = ResourceStrings.GetString2(313156);
            this._btnQuery.Enabled = false;
            this._btnQuery.Location = new Point(558, 8);
            this._btnQuery.Name = ResourceStrings.GetString2(313167);
            this._btnQuery.SelectedAmount = 0;
            this._btnQuery.Size = new Size(139, 28);
            this._btnQuery.TabIndex = 6;
            this._btnQuery.TotalAmount = 0;
            this._btnQuery._buttonClickedEvent += new ExpressQuantityButton.ButtonClickedEvent(this.ClickOnApply);
            // 
            // _lblShortName
            // 
            this._lblShortName.LabelText = ResourceStrings.GetString2(251262);
            this._lblShortName.Location = new Point(12, 64);
            this._lblShortName.Name = ResourceStrings.GetString2(158894);
            this._lblShortName.BadgeVisible = true;
            this._lblShortName.Size = new Size(77, 17);
            this._lblShortName.TabIndex = 30;
            this._lblShortName.TabStop = false;
            // 
            // _txtShortName
            // 
            this._txtShortName.Format = TextFormat.Text;
            this._txtShortName.Location = new Point(113, 61);
            this._txtShortName.Name = ResourceStrings.GetString2(313184);
            this._txtShortName.Properties.CharacterCasing = CharacterCasing.Upper;
            this._txtShortName.SaveLiteral = true;
            this._txtShortName.Size = new Size(417, 20);
            this._txtShortName.TabIndex = 3;
            // 
            // _txtFax
            // 
            this._txtFax.Format = TextFormat.Fax;
            this._txtFax.Location = new Point(113, 87);
            this._txtFax.Name = ResourceStrings.GetString2(148711);
            this._txtFax.Properties.CharacterCasing = CharacterCasing.Upper;
            this._txtFax.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            this._txtFax.Properties.Mask.MaskType = MaskType.Regular;
            this._txtFax.Properties.Mask.UseMaskAsDisplayFormat = true;
            this._txtFax.SaveLiteral = true;
            this._txtFax.Size = new Size(417, 20);
            this._txtFax.TabIndex = 4;
            // 
            // _cmbNumberingType
            // 
            this._cmbNumberingType.Location = new Point(391, 9);
            this._cmbNumberingType.Name = ResourceStrings.GetString2(313207);
            this._cmbNumberingType.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this._cmbNumberingType.Properties.Items.AddRange(new object[] {
            ResourceStrings.GetString2(313244),
            ResourceStrings.GetString2(313257),
            ResourceStrings.GetString2(313270)});
            this._cmbNumberingType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this._cmbNumberingType.Size = new Size(139, 20);
            this._cmbNumberingType.TabIndex = 1;
            // 
            // _lblFax
            // 
            this._lblFax.Appearance.FontSizeDelta = 1;
            this._lblFax.Appearance.Options.UseFont = true;
            this._lblFax.Location = new Point(12, 90);
            this._lblFax.Name = ResourceStrings.GetString2(160096);
            this._lblFax.Size = new Size(18, 14);
            this._lblFax.TabIndex = 63;
            this._lblFax.Text = ResourceStrings.GetString2(148619);
            // 
            // _txtDescription
            // 
            this._txtDescription.Location = new Point(113, 113);
            this._txtDescription.Name = ResourceStrings.GetString2(313279);
            this._txtDescription.Properties.CharacterCasing = CharacterCasing.Upper;
            this._txtDescription.Size = new Size(417, 128);
            this._txtDescription.TabIndex = 5;
            // 
            // _lblDescription
            // 
            this._lblDescription.LabelText = ResourceStrings.GetString2(105570);
            this._lblDescription.Location = new Point(12, 114);
            this._lblDescription.Name = ResourceStrings.GetString2(147272);
            this._lblDescription.BadgeVisible = false;
            this._lblDescription.Size = new Size(78, 20);
            this._lblDescription.TabIndex = 73;
            this._lblDescription.TabStop = false;
            // 
            // _lblNumberingType
            // 
            this._lblNumberingType.LabelText = ResourceStrings.GetString2(313308);
            this._lblNumberingType.Location = new Point(279, 7);
            this._lblNumberingType.Name = ResourceStrings.GetString2(180448);
            this._lblNumberingType.BadgeVisible = false;
            this._lblNumberingType.Size = new Size(106, 20);
            this._lblNumberingType.TabIndex = 74;
            this._lblNumberingType.TabStop = false;
            // 
            // UnitEditForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(785, 545);
            this.MaximumSize = new Size(819, 3000);
            this.MinimumSize = new Size(819, 607);
            this.Name = ResourceStrings.GetString2(313335);
            this.Text = ResourceStrings.GetString2(162451);
            ((ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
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
            ((ISupportInitialize)(this._txtCode.Properties)).EndInit();
            ((ISupportInitialize)(this._txtName.Properties)).EndInit();
            ((ISupportInitialize)(this._txtShortName.Properties)).EndInit();
            ((ISupportInitialize)(this._txtFax.Properties)).EndInit();
            ((ISupportInitialize)(this._cmbNumberingType.Properties)).EndInit();
            ((ISupportInitialize)(this._txtDescription.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
