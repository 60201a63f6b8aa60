/*
 * Edits web supply records through a grid form: the constructor creates the supply and category
 * services, fills the config combo's options and hooks the window and comment events.
 * InitializeGrid first loads the category lookup, then registers the grid with the supplies from
 * the service. LoadEntity copies a selected row into the editors, SetEntity copies the editors
 * back, ValidateRequiredFields marks empty editors, and ClearControls resets them. The comment
 * button reloads stored comments before its editor saves and writes the result back through the
 * service afterwards.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core;
using LIS.Express.Core.GridEntity2;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Inventory.WebSupplies;
using MIVITIX.Core.DataTransferObjects.Inventory.WebSupplies;
using MIVITIX.Core.Domain.Data.Entities.Inventory;
using MIVITIX.Core.Domain.Services.WebSupplies;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// The panels, grid, error providers, SetFieldError and SelectedId used below come from
    /// GridForm; this class adds the editors and the supply-specific grid binding.
    /// </summary>
    internal class WebSupplyEditForm : GridForm
    {
        #region FieldsAndProperties

        /// <summary>
        /// Supplies the grid rows and reads and writes a row's comments by id.
        /// </summary>
        private readonly WebSupplyService _webSupplyService;
        /// <summary>
        /// Used only to fetch the category list for the lookup.
        /// </summary>
        private readonly WebSupplyCategoryService _webSupplyCategoryService;

        private System.ComponentModel.IContainer components;
        private AdvancedTextEdit ctrlName_TextEdit;
        private AdvancedTextEdit ctrlCode_TextEdit;
        private LabeledStatusBox ctrlName_Label;
        private LabeledStatusBox ctrlCode_Label;
        private LabeledStatusBox ctrlConfig_Label;
        /// <summary>
        /// Its options come from InitializeChecks, and its display text is the value stored as the
        /// entity's Config.
        /// </summary>
        private CheckedComboBoxEdit ctrlConfig_ButtonEdit;
        private LabeledStatusBox ctrlWebSupplyCategory_Label;
        /// <summary>
        /// SelectedId is nullable; it is empty until the user or LoadEntity picks a category.
        /// </summary>
        private SearchLookUpControl ctrlWebSupplyCategory_DinamicSearchControl;
        /// <summary>
        /// Shows the selected row's comments and raises BeforeSave and AfterSave around its own
        /// save.
        /// </summary>
        private CommentButton ctrlEntityButtonComments;

        #endregion

        #region Constructors

        public WebSupplyEditForm() : base()
        {
            InitializeComponent();
            // Both services come from the provider registered in the global configuration and are
            // disposed in Dispose.
            _webSupplyService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<WebSupplyService>();
            _webSupplyCategoryService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services
                .Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<WebSupplyCategoryService>();

            // InitializeGrid needs both services, so they must be created before it runs; the
            // category lookup it loads is bound later by SelectedId in LoadEntity and SetEntity.
            InitializeGrid();
            // InitializeGrid is async void and returns at its first await, so the combo options
            // and event handlers are set up before the grid is bound.
            InitializeChecks();
            InitializeEvents();
        }
        /// <summary>
        /// Cleaning resources that are not being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The services are created in the constructor and owned by this form, so they are
            // disposed with it.
            if (disposing)
            {
                _webSupplyService.Dispose();
                _webSupplyCategoryService.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Being async void, the constructor cannot await it, and an exception thrown after the
        /// first await is not passed back to the constructor.
        /// </summary>
        private async void InitializeGrid()
        {
            var projection = DAOWebSupply.Projection();
            // The grid rows are fetched only after the category lookup has finished loading on the
            // UI thread.
            await LoadChecksAsync();
            // Runs on the UI thread after the lookup has loaded; the result is handed to BindRows
            // below in FeedBack mode.
            var supplies = _webSupplyService.GetAllEntities();
            // Registers the form's callbacks with the grid: LoadEntity when a row's data is
            // loaded, SetEntity as the row action, ClearControls as an event handler and
            // ValidateRequiredFields when a result is loaded; the BindValue calls pair entity
            // members with editor values.
            LoadGrid<WebSupply, WebSupplyDTO>((q) => q, (editor) => editor
                .AddHeaderControls(new Control[] { ctrlCode_TextEdit })
                .AddToolbarControls(new Control[] { ctrlEntityButtonComments })
                .OnDtoLoaded(LoadEntity)
                .AddRowAction(SetEntity)
                .AddEventHandler(ClearControls, true)
                .OnResultLoaded(ValidateRequiredFields)
                .BindControl((e) => e.Code, ctrlCode_TextEdit, "", false, "", false, false)
                .BindValue((e) => e.Code, ctrlCode_TextEdit, (c) => c.Text)
                .BindValue((e) => e.Name, ctrlName_TextEdit, (c) => c.Text)
                .BindValue((e) => e.WebSupplyCategoryId, ctrlWebSupplyCategory_DinamicSearchControl, (c) => c.SelectedId)
                .OnQueryBuilt((grid) => grid
                    .BindRows(supplies, projection, GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn((f) => f.Code, (c) => c.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn((f) => f.Name, null, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn((f) => f.WebSupplyCategoryName, (c) => c.WithCaption(ResourceStrings.GetString2(147018)), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn((f) => f.StatusFormatted, (c) => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false)),
                null, false, true);
        }
        private void InitializeEvents()
        {
            this.Activated += WebSupplyManager_Activated;
            this.Deactivate += WebSupplyManager_Deactivate;
            // The comment type is set before the save handlers are attached.
            ctrlEntityButtonComments.WithTypeComment(TypeComment.Comment);
            ctrlEntityButtonComments.AfterSave += EntityButtonComments_EventClickButton;
            ctrlEntityButtonComments.BeforeSave += EntityButtonComments_EventSetGetComent;
        }
        private void InitializeChecks()
        {
            // The order here is the order of the options in the combo, and Config is saved as the
            // text of the checked items.
            List<string> names = new List<string>() { ResourceStrings.GetString2(207969), ResourceStrings.GetString2(207980), ResourceStrings.GetString2(207987) };
            foreach (var name in names)
            {
                ctrlConfig_ButtonEdit.Properties.Items.Add(new CheckedListBoxItem(name));
            }
        }
        /// <summary>
        /// Only the service call runs on a worker thread; after the await the binding continues on
        /// the captured UI context, which the control calls need.
        /// </summary>
        private async System.Threading.Tasks.Task LoadChecksAsync()
        {
            var categories = await Task.Run(() => _webSupplyCategoryService.GetAll());

            ctrlWebSupplyCategory_DinamicSearchControl.SetFormType(typeof(WebSupplyCategoryForm))
                .BindList<WebSupplyCategoryDTO>((query) => query
                    .SetSource(categories, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn((c) => c.Code, null, null, null, null)
                    .AddColumn((c) => c.Name, null, null, null, null));
            // Any earlier selection is dropped after rebinding so the lookup does not keep an id
            // from a previous list.
            ctrlWebSupplyCategory_DinamicSearchControl.Delete();
            await ctrlWebSupplyCategory_DinamicSearchControl.LoadAsync();
        }
        /// <summary>
        /// Expects a non-null entity; the stored category id is selected by id, so it must exist in
        /// the list LoadChecksAsync bound.
        /// </summary>
        private void LoadEntity(WebSupply entity)
        {
            ctrlCode_TextEdit.Text = entity.Code;
            ctrlName_TextEdit.Text = entity.Name;
            ctrlWebSupplyCategory_DinamicSearchControl.SelectedId = entity.WebSupplyCategoryId;
            // The stored Config string is given back to the combo as its edit value to restore the
            // checked options.
            ctrlConfig_ButtonEdit.EditValue = entity.Config;
            // Comments are cleared first so that those from the previously selected row do not
            // stay in the button.
            ctrlEntityButtonComments.ClearComments();
            ctrlEntityButtonComments.AddComment(entity.Comments);
            ctrlEntityButtonComments.RefreshBadge();
        }
        /// <summary>
        /// Copies the editors into the entity, whether it is new or existing.
        /// </summary>
        private void SetEntity(WebSupply entity, bool adding)
        {
            entity.Code = ctrlCode_TextEdit.Text;
            entity.Name = ctrlName_TextEdit.Text;
            // The cast throws when no category is selected; ValidateRequiredFields flags an empty
            // category only while the lookup is enabled, so a disabled lookup with no selection
            // reaches this line unchecked.
            entity.WebSupplyCategoryId = (int)ctrlWebSupplyCategory_DinamicSearchControl.SelectedId;
            // Config is stored as the combo's display text, the checked option names joined into
            // one string, while LoadEntity writes the stored string back through EditValue.
            entity.Config = ctrlConfig_ButtonEdit.Text;
        }
        /// <summary>
        /// Resets the editors when the grid raises this handler; the config combo is reset through
        /// SetEditValue(null) so no options stay checked.
        /// </summary>
        private void ClearControls(object sender, EventArgs e)
        {
            ctrlCode_TextEdit.Clear();
            ctrlName_TextEdit.Clear();
            ctrlConfig_ButtonEdit.SetEditValue(null);
            // The lookup is reset with CancelEdit rather than by setting SelectedId.
            ctrlWebSupplyCategory_DinamicSearchControl.CancelEdit();
            ctrlEntityButtonComments.ClearComments();
        }
        /// <summary>
        /// Only ever sets HasErrors to true; it never clears it, so a flag set earlier stays set.
        /// </summary>
        private void ValidateRequiredFields(ValidationState hc)
        {
            // Every empty field is marked before returning, so the user sees all missing values at
            // once instead of one per save attempt.
            if (string.IsNullOrEmpty(ctrlCode_TextEdit.Text))
            {
                SetFieldError(ctrlCode_TextEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                hc.HasErrors = true;
            }
            if (string.IsNullOrEmpty(ctrlName_TextEdit.Text))
            {
                SetFieldError(ctrlName_TextEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                hc.HasErrors = true;
            }
            // A disabled category lookup is not required, so an empty selection is only an error
            // while the user can change it.
            if (ctrlWebSupplyCategory_DinamicSearchControl.Enabled)
            {
                if (!ctrlWebSupplyCategory_DinamicSearchControl.SelectedId.HasValue)
                {
                    SetFieldError(ctrlWebSupplyCategory_DinamicSearchControl, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    hc.HasErrors = true;
                }
            }
            // The combo's text is empty while no option is checked, so at least one option is
            // required.
            if (string.IsNullOrEmpty(ctrlConfig_ButtonEdit.Text))
            {
                SetFieldError(ctrlConfig_ButtonEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                hc.HasErrors = true;
            }
        }
        /// <summary>
        /// The comment button's adorner is shown only while this form is the active window.
        /// </summary>
        private void WebSupplyManager_Activated(object sender, EventArgs e)
        {
            ctrlEntityButtonComments.SetAdornerVisible(true);
        }
        private void WebSupplyManager_Deactivate(object sender, EventArgs e)
        {
            ctrlEntityButtonComments.SetAdornerVisible(false);
        }
        /// <summary>
        /// Runs after the comment editor saves; nothing is written while no row is selected, and
        /// the splash locks the parent form during the call.
        /// </summary>
        private async void EntityButtonComments_EventClickButton(object sender, EventArgs e)
        {
            if (SelectedId.HasValue)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, true, ParentFormState.Locked);
                // The splash is closed also when SetComments throws.
                try
                {
                    // SelectedId.Value and the button's selection key are read inside the task, on
                    // the worker thread, after the splash has been shown.
                    await Task.Run(() => { _webSupplyService.SetComments(SelectedId.Value, ctrlEntityButtonComments.GetSelectionKey()); });
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }
            }
        }
        /// <summary>
        /// Runs before the comment editor saves and reloads the stored comments first, so the edit
        /// starts from the current server text rather than what was loaded with the row.
        /// </summary>
        private void EntityButtonComments_EventSetGetComent(object sender, EventArgs e)
        {
            if (SelectedId.HasValue)
            {
                // Unlike SetComments, this read runs on the UI thread, so the form waits for the
                // service before the editor opens.
                string postits = _webSupplyService.GetComments(SelectedId.Value);
                ctrlEntityButtonComments.ClearComments();
                ctrlEntityButtonComments.AddComment(postits);
                ctrlEntityButtonComments.RefreshBadge();
            }
        }
        /// <summary>
        /// Designer layout: each base panel is wrapped in BeginInit and SuspendLayout, then EndInit
        /// and ResumeLayout, so its settings apply together. Captions and control names come from
        /// ResourceStrings ids. Each SetChildIndex call moves a control to index 0, in front of the
        /// others, so the last one moved, the comment button, ends frontmost. The code and name
        /// editors upper-case their input, and the form may grow only in height (width held at
        /// 850).
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrlCode_Label = new LabeledStatusBox();
            this.ctrlName_Label = new LabeledStatusBox();
            this.ctrlCode_TextEdit = new AdvancedTextEdit();
            this.ctrlName_TextEdit = new AdvancedTextEdit();
            this.ctrlWebSupplyCategory_Label = new LabeledStatusBox();
            this.ctrlConfig_ButtonEdit = new CheckedComboBoxEdit();
            this.ctrlConfig_Label = new LabeledStatusBox();
            this.ctrlWebSupplyCategory_DinamicSearchControl = new SearchLookUpControl();
            this.ctrlEntityButtonComments = new CommentButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.ctrlCode_TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlName_TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlConfig_ButtonEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.ctrlEntityButtonComments);
            this.topPanel.Controls.Add(this.ctrlWebSupplyCategory_DinamicSearchControl);
            this.topPanel.Controls.Add(this.ctrlConfig_Label);
            this.topPanel.Controls.Add(this.ctrlConfig_ButtonEdit);
            this.topPanel.Controls.Add(this.ctrlWebSupplyCategory_Label);
            this.topPanel.Controls.Add(this.ctrlName_TextEdit);
            this.topPanel.Controls.Add(this.ctrlCode_TextEdit);
            this.topPanel.Controls.Add(this.ctrlName_Label);
            this.topPanel.Controls.Add(this.ctrlCode_Label);
            this.topPanel.Size = new Size(816, 275);
            this.topPanel.Controls.SetChildIndex(this.ctrlCode_Label, 0);
            this.topPanel.Controls.SetChildIndex(this.ctrlName_Label, 0);
            this.topPanel.Controls.SetChildIndex(this.ctrlCode_TextEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.ctrlName_TextEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.ctrlWebSupplyCategory_Label, 0);
            this.topPanel.Controls.SetChildIndex(this.ctrlConfig_ButtonEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.ctrlConfig_Label, 0);
            this.topPanel.Controls.SetChildIndex(this.ctrlWebSupplyCategory_DinamicSearchControl, 0);
            this.topPanel.Controls.SetChildIndex(this.ctrlEntityButtonComments, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new Point(0, 279);
            this.gridPanel.Size = new Size(816, 356);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(737, 0);
            this.rightPanel.Size = new Size(79, 275);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new Size(79, 122);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new Size(816, 352);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(816, 4);
            // 
            // ctrlCode_Label
            // 
            this.ctrlCode_Label.Appearance.FontSizeDelta = 1;
            this.ctrlCode_Label.Appearance.Options.UseFont = true;
            this.ctrlCode_Label.LabelText = ResourceStrings.GetString2(160893);
            this.ctrlCode_Label.Location = new Point(15, 15);
            this.ctrlCode_Label.Name = ResourceStrings.GetString2(158997);
            this.ctrlCode_Label.BadgeVisible = true;
            this.ctrlCode_Label.Size = new Size(52, 26);
            this.ctrlCode_Label.TabIndex = 25;
            this.ctrlCode_Label.TabStop = false;
            // 
            // ctrlName_Label
            // 
            this.ctrlName_Label.Appearance.FontSizeDelta = 1;
            this.ctrlName_Label.Appearance.Options.UseFont = true;
            this.ctrlName_Label.LabelText = ResourceStrings.GetString2(160931);
            this.ctrlName_Label.Location = new Point(15, 44);
            this.ctrlName_Label.Name = ResourceStrings.GetString2(158894);
            this.ctrlName_Label.BadgeVisible = true;
            this.ctrlName_Label.Size = new Size(53, 26);
            this.ctrlName_Label.TabIndex = 26;
            this.ctrlName_Label.TabStop = false;
            // 
            // ctrlCode_TextEdit
            // 
            this.ctrlCode_TextEdit.Format = TextFormat.Text;
            this.ctrlCode_TextEdit.Location = new Point(97, 11);
            this.ctrlCode_TextEdit.Name = ResourceStrings.GetString2(183360);
            this.ctrlCode_TextEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.ctrlCode_TextEdit.SaveLiteral = true;
            this.ctrlCode_TextEdit.Size = new Size(460, 20);
            this.ctrlCode_TextEdit.TabIndex = 0;
            // 
            // ctrlName_TextEdit
            // 
            this.ctrlName_TextEdit.Format = TextFormat.Text;
            this.ctrlName_TextEdit.Location = new Point(97, 40);
            this.ctrlName_TextEdit.Name = ResourceStrings.GetString2(163924);
            this.ctrlName_TextEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.ctrlName_TextEdit.SaveLiteral = true;
            this.ctrlName_TextEdit.Size = new Size(460, 20);
            this.ctrlName_TextEdit.TabIndex = 1;
            // 
            // ctrlWebSupplyCategory_Label
            // 
            this.ctrlWebSupplyCategory_Label.Appearance.FontSizeDelta = 1;
            this.ctrlWebSupplyCategory_Label.Appearance.Options.UseFont = true;
            this.ctrlWebSupplyCategory_Label.LabelText = ResourceStrings.GetString2(147018);
            this.ctrlWebSupplyCategory_Label.Location = new Point(15, 72);
            this.ctrlWebSupplyCategory_Label.Name = ResourceStrings.GetString2(180448);
            this.ctrlWebSupplyCategory_Label.BadgeVisible = true;
            this.ctrlWebSupplyCategory_Label.Size = new Size(68, 26);
            this.ctrlWebSupplyCategory_Label.TabIndex = 27;
            this.ctrlWebSupplyCategory_Label.TabStop = false;
            // 
            // ctrlConfig_ButtonEdit
            // 
            this.ctrlConfig_ButtonEdit.Location = new Point(444, 69);
            this.ctrlConfig_ButtonEdit.Name = ResourceStrings.GetString2(207996);
            this.ctrlConfig_ButtonEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.ctrlConfig_ButtonEdit.Size = new Size(113, 20);
            this.ctrlConfig_ButtonEdit.TabIndex = 28;
            // 
            // ctrlConfig_Label
            // 
            this.ctrlConfig_Label.Appearance.FontSizeDelta = 1;
            this.ctrlConfig_Label.Appearance.Options.UseFont = true;
            this.ctrlConfig_Label.LabelText = ResourceStrings.GetString2(208039);
            this.ctrlConfig_Label.Location = new Point(374, 72);
            this.ctrlConfig_Label.Name = ResourceStrings.GetString2(201848);
            this.ctrlConfig_Label.BadgeVisible = true;
            this.ctrlConfig_Label.Size = new Size(53, 26);
            this.ctrlConfig_Label.TabIndex = 29;
            this.ctrlConfig_Label.TabStop = false;
            // 
            // ctrlWebSupplyCategory_DinamicSearchControl
            // 
            this.ctrlWebSupplyCategory_DinamicSearchControl.DesignTimeElementType = null;
            this.ctrlWebSupplyCategory_DinamicSearchControl.SelectedId = null;
            this.ctrlWebSupplyCategory_DinamicSearchControl.IgnoredOnSearch = false;
            this.ctrlWebSupplyCategory_DinamicSearchControl.Location = new Point(97, 69);
            this.ctrlWebSupplyCategory_DinamicSearchControl.MaximumSize = new Size(1000, 24);
            this.ctrlWebSupplyCategory_DinamicSearchControl.MinimumSize = new Size(100, 24);
            this.ctrlWebSupplyCategory_DinamicSearchControl.Name = ResourceStrings.GetString2(146611);
            this.ctrlWebSupplyCategory_DinamicSearchControl.Size = new Size(241, 24);
            this.ctrlWebSupplyCategory_DinamicSearchControl.TabIndex = 30;
            this.ctrlWebSupplyCategory_DinamicSearchControl.ToolTipText = "";
            // 
            // ctrlEntityButtonComments
            // 
            this.ctrlEntityButtonComments.ButtonText = ResourceStrings.GetString2(17804);
            this.ctrlEntityButtonComments.Location = new Point(597, 11);
            this.ctrlEntityButtonComments.Name = ResourceStrings.GetString2(148343);
            this.ctrlEntityButtonComments.Size = new Size(130, 23);
            this.ctrlEntityButtonComments.TabIndex = 31;
            // 
            // WebSupplyEditForm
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
            this.ClientSize = new Size(816, 635);
            this.MaximumSize = new Size(850, 3000);
            this.MinimumSize = new Size(850, 697);
            this.Name = ResourceStrings.GetString2(208052);
            this.Text = ResourceStrings.GetString2(208079);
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
            ((System.ComponentModel.ISupportInitialize)(this.ctrlCode_TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlName_TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlConfig_ButtonEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
