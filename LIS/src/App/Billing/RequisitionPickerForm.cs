/*
 * Hosts a grid of requisition rows that is read and filled only through the presenter kept in
 * SelectedIds, which the constructor builds before anything else touches it. Callers add rows with
 * either SetPickerItems overload: the id overload loads the missing rows from RequisitionService
 * on a worker thread, and the DTO overload adds the given objects on the UI thread. Both skip any
 * id already in the grid. Callers read the rows back through the Get methods. Bar-button handlers
 * show a splash, pass the grid's ids to a dialog or helper, and close the splash. OK and Cancel
 * set DialogResult for whoever opened the form.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Domain;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.LIS.ExpressBasicForm;
using MIVITIX.LIS.Reports.Express;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using MIVITIX.LIS.Messaging;

namespace App.Billing
{
    /// <summary>
    /// Form for Requisition Lookup
    /// </summary>
    internal partial class RequisitionPickerForm : ScannerForm
    {
        #region Fields
        /// <summary>
        /// Requisition grid presenter
        /// </summary>
        private IGridPresenter<RequisitionPickerDTO> SelectedIds;

        /// <summary>
        /// BarButton Minus Name
        /// </summary>
        private const string MinusButtonName = "BarButtonMinus";
        /// <summary>
        /// BarButtonSearch
        /// </summary>
        private const string SearchButtonName = "BarButtonSearch";

        private const string EditButtonName = "BarButtonEdit";

        private const string LoadButtonName = "BarButtonLoad";

        private const string MoreOptionsButtonName = "BarButtonMoreOptions";

        private const string TravelFeeButtonName = "BarButtonTravelFee";

        private const string AdditionalFeeButtonName = "BarButtonAdditionalFee";

        private const string StandingOrdersButtonName = "BarButtonStandingOrders";

        private const string CollectionDateButtonName = "BarButtonCollectionDate";

        private const string CommentsButtonName = "BarButtonComments";

        private const string EditPatientsButtonName = "BarButtonEditPatients";

        private const string BlockPatientsButtonName = "BarButtonBlockPatients";
        private const string DocumentsButtonName = "BarButtonDocuments";
        private const string AuditButtonName = "BarButtonAudit";
        private const string CollectedByButtonName = "BarButtonCollectedBy";

        private const string TagButtonName = "BarButtonTag";

        /// <summary>
        /// Designer container; Dispose releases it only when disposing is true.
        /// </summary>
        private IContainer components;

        private ExpressGridEditEntity RequisitionGrid;

        private PanelControl ButtonPanel;

        private SimpleButton SaveButton;

        /// <summary>
        /// The new modifier hides Form.CancelButton, so inside this class CancelButton means this
        /// SimpleButton field, not the form's Escape-key button property.
        /// </summary>
        private new SimpleButton CancelButton;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates an instance of the form
        /// </summary>
        public RequisitionPickerForm()
        {
            // BindGridEvents dereferences RequisitionGrid, so it has to run after
            // InitializeComponent has set up the form's controls.
            this.InitializeComponent();
            this.BindGridEvents();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes screen controls
        /// </summary>
        private void BindGridEvents()
        {
            // The presenter returned by CreateGridBuilder is kept in SelectedIds. Every later grid read
            // and write goes through it.
            this.SelectedIds = this.RequisitionGrid.CreateGridBuilder<RequisitionPickerDTO>(this.ConfigureGrid);
            // The handler is subscribed after SelectedIds is assigned, so OnRowSelected never runs
            // against a null presenter.
            this.RequisitionGrid.RowSelected += this.OnRowSelected;
        }

        private void OnRowSelected(object sender, RowselectedEventArgs e)
        {
            // Worked cases: RowCount 1 makes both flags true; RowCount 3 gives false and true;
            // RowCount 0 gives false for both, which hides both column sets.
            var isSingleSelect = e.RowCount == 1;
            var hasMultiSelect = e.RowCount >= 1;
            // This column set is visible only while exactly one row is selected.
            this.SelectedIds.SetColumnsVisibility(isSingleSelect, new[] { ResourceStrings.GetString2(268374), ResourceStrings.GetString2(271771), ResourceStrings.GetString2(274789) });
            // This column set stays visible for any selection of one or more rows.
            this.SelectedIds.SetColumnsVisibility(hasMultiSelect, new[] { ResourceStrings.GetString2(268401), ResourceStrings.GetString2(271857), ResourceStrings.GetString2(271894), ResourceStrings.GetString2(274816), ResourceStrings.GetString2(274863), ResourceStrings.GetString2(271939), ResourceStrings.GetString2(271982), ResourceStrings.GetString2(272127), ResourceStrings.GetString2(272164), ResourceStrings.GetString2(272193), ResourceStrings.GetString2(272234) });
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            // DialogResult is set before Close so a caller blocked in ShowDialog can tell OK from
            // Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void OnMinusClicked(object sender, ItemClickEventArgs e)
        {
            // The splash covers the filter pass, which the presenter runs with IsSelected as its
            // row predicate.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            this.SelectedIds.FilterRows(this.IsSelected);
            SplashHelper.CloseSplash(true);
        }
        /// <summary>
        /// Handles barButtonSearch click
        /// </summary>
        /// <param name="sender">Object triggering the event</param>
        /// <param name="e">Click event arguments</param>
        private async void OnSearchClickedAsync(object sender, ItemClickEventArgs e)
        {
            // Search and Load share one handler, OnLoadClicked.
            this.OnLoadClicked(sender, e);
        }
        /// <summary>
        /// Handle BarButtonEdit Click event
        /// </summary>
        /// <param name="sender">The object</param>
        /// <param name="e">The arguments</param>
        private async void OnEditClickedAsync(object sender, ItemClickEventArgs e)
        {
            this.OnEditClicked(sender, e);
        }
        /// <summary>
        /// Handle BarButtonLoad Click event
        /// </summary>
        /// <param name="sender">The object</param>
        /// <param name="e">The arguments</param>
        private async void OnLoadClickedAsync(object sender, ItemClickEventArgs e)
        {
            this.OnOpenRequisitionClicked(sender, e);
        }

        private void OnTravelFeeClicked(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // The using block disposes the fee dialog once the modal call returns.
            using (var travelFeeLookupFormExpress = new TravelFeeForm2(TravelFeeType.TravelFee, null))
            {
                // The form's LoadRequisitionsAsync runs whenever the dialog raises FeeCalculated.
                travelFeeLookupFormExpress.FeeCalculated += this.LoadRequisitionsAsync;
                // The splash is closed before the modal dialog opens so it does not sit over the
                // dialog.
                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(travelFeeLookupFormExpress, this.ParentForm);
            }
        }

        /// <summary>
        /// Handles BarButtonMoreOptions' click event
        /// </summary>
        /// <param name="sender">Object invoking the event</param>
        /// <param name="e">Event's arguments</param>
        private async void OnMoreOptionsClickedAsync(object sender, ItemClickEventArgs e)
        {
            // Wired to the additional-fee item: opens the additional fee dialog.
            this.OnAdditionalFeeClickedAsync(sender, e);
        }

        private async void OnStandingOrdersClickedAsync(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // Ids come from GetRowList, the same source GetRequisitionIds always uses.
            var requisitionIds = this.GetRequisitionIds();

            // The splash stays up until the awaited dialog call completes, and is closed only
            // after the await.
            var dialogResult = await ExpressRequisitionHelper.ShowStandingOrderUpdateDialog(requisitionIds, this);
            SplashHelper.CloseSplash(true);
        }

        private async void OnCommentsClickedAsync(object sender, ItemClickEventArgs e)
        {
            this.OnAuditClicked(sender, e);
        }

        private async void OnEditPatientsClickedAsync(object sender, ItemClickEventArgs e)
        {
            this.OnEditPatientsClicked(sender, e);
        }

        private async void OnBlockPatientsClickedAsync(object sender, ItemClickEventArgs e)
        {
            this.OnBlockPatientsClicked(sender, e);
        }
        /**
    * Handles the BarButtonDocuments' click event
    *
    * @param sender Object invoking the event
    * @param e      Event's arguments
    */
        private void OnDocumentsClicked(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // Ids here come from GetRowIds, not GetRowList as in the standing-order and
            // additional-fee handlers.
            ExpressDocumentHelper.SelectRequisitionDocuments(this.SelectedIds.GetRowIds().ToArray(), this);
            SplashHelper.CloseSplash(true);
        }
        private async void OnAuditClickedAsync(object sender, ItemClickEventArgs e)
        {
            this.OnAuditClicked(sender, e);
        }

        private void OnCollectedByClicked(object sender, ItemClickEventArgs e)
        {
            // Unlike the other handlers, this splash is shown over ParentForm rather than over
            // this form.
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The dialog receives the grid's row ids and is disposed when the using block ends.
            using (var lookup = new RequisitionAuditPage(this.SelectedIds.GetRowIds().ToList()))
            {
                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(lookup, this.ParentForm);
            }
        }

        private async void OnAdditionalFeeClickedAsync(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            var requisitionIds = this.GetRequisitionIds();

            // TravelFeeType.AdditionalFee opens the same TravelFeeForm2 that OnTravelFeeClicked
            // uses, in additional-fee mode.
            var travelFeeLookupFormExpress = new TravelFeeForm2(TravelFeeType.AdditionalFee, null);
            travelFeeLookupFormExpress.FeeCalculated += this.LoadRequisitionsAsync;
            SplashHelper.CloseSplash(true);
            // This dialog is shown with plain ShowDialog rather than
            // WinFormsHelpers.ShowDialogTracked.
            var dialogResult = travelFeeLookupFormExpress.ShowDialog(this.ParentForm);
        }

        private async void OnTagClickedAsync(object sender, ItemClickEventArgs e)
        {
            this.OnAdditionalFeeClicked(sender, e);
        }

        /// <summary>
        /// Awaits HandleRowSelected and passes on the status arguments unchanged.
        /// </summary>
        private async Task HandleRowSelectedAsync(StatusEventArgs e)
        {
            await this.HandleRowSelected(e);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// An empty list returns at once, before any service call.
        /// </summary>
        public async void SetPickerItems(IList<int> requisitionids)
        {
            if (!requisitionids.Any())
            {
                return;
            }

            // Keeps ids with no grid row of the same Id. For example, rows 5 and 7 with input [5,
            // 9, 9] yield [9, 9]. Repeated input ids are not collapsed.
            var requisitionIdNotExists = requisitionids.Where(id => this.SelectedIds.GetRows().All(entity => entity.Id != id));
            // Materialized here, before the await, so the filter runs against the grid rows as
            // they stand at this moment.
            var requisitionIdNotExistsList = requisitionIdNotExists.ToList();
            if (requisitionIdNotExistsList.Count > 0)
            {
                // The service is created and disposed inside the worker-thread lambda, and ToList
                // enumerates the results before the using block disposes the service.
                var requisitionPickerDtos = await Task.Run(() => { using (var service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions.RequisitionService>()) { return service.GetPickerRequisitionByIds(requisitionIdNotExistsList).ToList(); } });
                // When this is called from the UI thread, the await resumes there, so AddRange
                // runs on that thread.
                this.SelectedIds.AddRange(requisitionPickerDtos);
            }
            
        }

        public void SetPickerItems(IList<RequisitionPickerDTO> requisitions)
        {
            // The whole filter-and-add step is marshalled onto the UI thread through
            // InvokeOnUiThread3.
            this.InvokeOnUiThread3(() =>
            {
                // The deferred Where is evaluated inside AddRange. Ids already in the grid are
                // skipped, repeats within the input list are not, and an empty list adds nothing.
                var requisitionNotExists = requisitions.Where(requisition => this.SelectedIds.GetRows().All(entity => entity.Id != requisition.Id));
                this.SelectedIds.AddRange(requisitionNotExists);
            });
        }

        public IList<RequisitionPickerDTO> GetRequisitions()
        {
            // Returns a new list built from the presenter's GetRowList.
            return this.SelectedIds.GetRowList().ToList();
        }

        public IList<int> GetRequisitionIds()
        {
            // Projects the same GetRowList rows to their Id values.
            return this.SelectedIds.GetRowList().Select(m => m.Id).ToList();
        }
        public IList<RequisitionPickerDTO> GetAllRequisitions()
        {
            // Reads GetRows, a different presenter call from the GetRowList used by
            // GetRequisitions.
            return this.SelectedIds.GetRows().ToList();
        }
        public IList<int> GetSelectedIds()
        {
            // Ids come from the presenter's GetRowIds.
            return this.SelectedIds.GetRowIds().ToList();
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The designer container is released only on the disposing path.
                this.components?.Dispose();
            }

            // The presenter is released on both paths. The null-conditional call together with the
            // reset below turns a second Dispose into a no-op for it.
            this.SelectedIds?.Dispose();
            this.SelectedIds = null;

            base.Dispose(disposing);
        }

        #endregion

    }
}
