/*
 * Provides a grid-based editor for billing bill types. The constructor creates a BillTypeService,
 * fills the grid with every bill-type entity mapped through the grid projection, fills the combo
 * lists, sets the starting control states and then wires the event handlers. Command-bar mode
 * changes go through UpdateControlStates. The comment grid's BeforeSave loads the selected row's
 * description and comments, and its AfterSave calls SaveSelectedComments. Both quantity buttons
 * fetch the selected row's required info into one shared field.
 */
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ButtonComments;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(LocaleEntry01))]
    internal partial class BillTypeEditor : GridForm
    {

        #region Fields
        /// <summary>
        /// Written by both quantity handlers, so it holds whichever fetch finished last; it keeps
        /// its default value until one completes.
        /// </summary>
        private RequiredInfoDTO requiredInfo;
        /// <summary>
        /// Created once in the constructor and used only to load the grid; the event handlers each
        /// create their own service instance.
        /// </summary>
        private readonly BillTypeService billTypeService;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ComboBoxEdit typeComboBox;
        private DevExpress.XtraEditors.ComboBoxEdit claimIndicatorCombo;
        private DevExpress.XtraEditors.ComboBoxEdit billingFormatCombo;
        private DevExpress.XtraEditors.GroupControl detailsGroup;
        private DevExpress.XtraEditors.CheckEdit activeCheck;
        private DevExpress.XtraEditors.CheckEdit defaultCheck2;
        private DevExpress.XtraEditors.CheckEdit printCheck;
        private DevExpress.XtraEditors.CheckEdit exportCheck;
        private DevExpress.XtraEditors.CheckEdit autoSubmitCheck;
        private DevExpress.XtraEditors.CheckEdit taxCheck;
        private DevExpress.XtraEditors.CheckEdit discountCheck;
        private DevExpress.XtraEditors.CheckEdit limitCheck;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.CheckEdit defaultCheck;
        private DevExpress.XtraEditors.CheckEdit customCheck;
        private DevExpress.XtraEditors.SimpleButton applyButton;
        private MaskedTextEditor headerToggle;
        private MaskedTextEditor footerToggle;
        private MaskedTextEditor totalToggle;
        private MaskedTextEditor subtotalToggle;
        private MaskedTextEditor taxToggle;
        private MaskedTextEditor payerEditor;
        private MaskedTextEditor patientEditor;
        private MaskedTextEditor guarantorEditor;
        private MaskedTextEditor numberingToggle;
        private DevExpress.XtraEditors.CheckEdit printHeaderCheck;
        private DevExpress.XtraEditors.LabelControl typeLabel;
        private DevExpress.XtraEditors.LabelControl statusLabel;
        private DevExpress.XtraEditors.LabelControl categoryLabel;
        private DevExpress.XtraEditors.LabelControl codeLabel;
        private DevExpress.XtraEditors.LabelControl nameLabel;
        private DevExpress.XtraEditors.LabelControl descriptionLabel;
        private DevExpress.XtraEditors.LabelControl commentsLabel;
        private DevExpress.XtraEditors.LabelControl limitLabel;
        private DevExpress.XtraEditors.LabelControl amountLabel;
        private DevExpress.XtraEditors.LabelControl priorityLabel;
        private LabeledStatusBox headerValue;
        private LabeledStatusBox footerValue;
        private LabeledStatusBox totalValue;
        private LabeledStatusBox subtotalValue;
        private LabeledStatusBox taxValue;
        private DevExpress.XtraEditors.PanelControl leftPanel;
        private DevExpress.XtraEditors.PanelControl rightPanel2;
        private SearchLookUpControl clearingHouseGrid;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit descriptionEditor;
        private CommentButton entityGrid;
        private ExpressQuantityButton addQuantityButton;
        private ExpressQuantityButton removeQuantityButton;

        #endregion

        #region Constructor
        public BillTypeEditor()
        {
            // Must be assigned before the entity load below, which calls it.
            billTypeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>();

            // Every control field below is null until this runs, so no control may be touched
            // before it.
            InitializeComponent();

            // All entities are fetched once here, so the grid shows this snapshot of the data.
            var billTypes = billTypeService.GetAllEntities();
            var projection = BillTypeService.GridProjection();
            // The query is passed through unchanged, and the list loader projects the entities
            // fetched above instead of querying again.
            LoadGrid<BillingBillType, BillTypeDTO>(query => query, editor => LoadListData(editor, billTypes, projection), null, false, true);

            FillPaymentLevelItems();
            PopulateBillingFormats();
            PopulateClaimIndicators();
            LoadClearingHouses();

            // The starting state is default mode with the clearing-house lookup disabled, which
            // matches the unchecked branch of ApplyEditMode.
            defaultCheck.Checked = true;
            clearingHouseGrid.Enabled = false;
            autoSubmitCheck.Visible = false;
            addQuantityButton.Visible = false;

            // Handlers are wired only after the starting values above are set.
            commandBar.ModeChanged += OnStateChanged;
            entityGrid.BeforeSave += OnCommentSelected;
            entityGrid.WithTypeComment(TypeComment.TabComment);
            // Each ordering is registered under a resource-string label. OnCommentSelected fills
            // fields by the same two keys, so the keys must stay in step.
            entityGrid.WithOrdering<BillingBillType>((x) => x.Description, ResourceStrings.GetString2(105570), "");
            entityGrid.WithOrdering<BillingBillType>((x) => x.Comments, ResourceStrings.GetString2(17804), "");
            this.Activated += OnSearchStarted;
            this.Deactivate += OnSearchEnded;
            autoSubmitCheck.CheckedChanged += OnAutoSubmitChanged;
            entityGrid.AfterSave += (sender, e) => SaveSelectedComments();
            removeQuantityButton._buttonClickedEvent += OnRemoveQuantityClicked;
            addQuantityButton._buttonClickedEvent += OnAddQuantityClicked;

        }


        /// <summary>
        /// Chains to the parameterless constructor so all setup runs first. Only the first id is
        /// used, and an empty sequence passes 0.
        /// </summary>
        public BillTypeEditor(IEnumerable<int> ids) : this()
        {
            Content.SetCount(ids.FirstOrDefault());
        }
        #endregion

        #region Events 
        private void OnStateChanged(object sender, ModeHolder e)
        {
            UpdateControlStates();
        }
        private void OnCommentSelected(object sender, EventArgs e)
        {
            // With no selection the method returns before clearing, so the grid keeps whatever
            // comments it already showed.
            if (!SelectedId.HasValue) { return; }
            var comment = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>().GetCommentsById(SelectedId.Value);

            // Clearing first stops the previous row's values from staying next to the new ones.
            entityGrid.ClearComments();
            entityGrid.SetField(ResourceStrings.GetString2(105570), comment.Description);
            entityGrid.SetField(ResourceStrings.GetString2(17804), comment.Comments);
            entityGrid.RefreshBadge();
        }

        /// <summary>
        /// This is async void, so an exception from the call is raised on the UI context and not
        /// returned to the button. Both quantity handlers request the selected bill type.
        /// </summary>
        private async void OnRemoveQuantityClicked(object sender, EventArgs e)
        {
            // Without a selection there is no id to request, so the shared field is left
            // unchanged.
            if (!SelectedId.HasValue) { return; }
            // If both buttons are clicked in quick succession, the request that completes last
            // overwrites the other's result.
            requiredInfo = await GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>().GetInfoRequiredByIdAsync(SelectedId.Value);
        }

        private async void OnAddQuantityClicked(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) { return; }
            requiredInfo = await GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>().GetInfoRequiredByIdAsync(SelectedId.Value);
        }
        #endregion

        #region Methods
        /// <summary>
        /// The flag affects only the two quantity buttons; the entity grid's adorner is hidden
        /// whatever value is passed.
        /// </summary>
        private void SetUiManagerVisible(bool active)
        {

            removeQuantityButton.ShowUIManager(active);
            addQuantityButton.ShowUIManager(active);
            entityGrid.SetAdornerVisible(false);

        }
        /// <summary>
        /// The customCheck state picks the branch, while checkedState only controls whether the
        /// details group is enabled.
        /// </summary>
        private void ApplyEditMode(bool checkedState)
        {
            customCheck.Enabled = true;
            defaultCheck.Enabled = true;
            // For example, with customCheck checked the lookup is enabled and defaultCheck is
            // cleared. With it unchecked the lookup is disabled, defaultCheck is set and the four
            // editors are enabled. The checked branch leaves those editors as they were.
            if (customCheck.Checked)
            {
                clearingHouseGrid.Enabled = true;
                defaultCheck.Checked = false;
            }
            else
            {
                clearingHouseGrid.Enabled = false;
                defaultCheck.Checked = true;
                payerEditor.EditorEnabled = true;
                guarantorEditor.EditorEnabled = true;
                patientEditor.EditorEnabled = true;
                numberingToggle.EditorEnabled = true;
            }

            // Enable or disable the details group based on checked state
            detailsGroup.Enabled = checkedState;

            // Control states are refreshed unless Source equals CommentPermissions.Delete, in
            // which case the states set above stand.
            if (Source != CommentPermissions.Delete)
            {
                UpdateControlStates();
            }
        }

        #endregion
    }
}
