/*
 * A WinForms control that shows two pickers side by side: a relation selector for additional fees
 * and a multi-select lookup for travel fees. Callers configure it through the chained With
 * methods, then call ApplyFees or ReloadFees, which bind each picker the first time and, for
 * ApplyFees, put the selections from a stored TabBillingFeesInfo back into them. Every travel-fee
 * selection goes through a TravelFeeForm2 dialog that sets the fee and its billing units before
 * the item is accepted. BuildFeesInfo reads the current picker contents into a new
 * TabBillingFeesInfo, HasFeesToSave tests it for content, and Reset clears the state after a load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LIS.Express.Controls;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.ViewModels;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using ColumnSortOrder = DevExpress.Data.ColumnSortOrder;

namespace App.Billing
{
    internal class OrderFeesControl : ExpressControlBase
    {
        /// <summary>
        /// Set true by ApplyFees and ReloadFees once they pass their guards, and false at start-up
        /// and in Reset; HasPendingChanges returns it, and HasFeesToSave and Reset do nothing while
        /// it is false.
        /// </summary>
        private bool _doNotValidateChanges;

        private int _requisitionId;

        /// <summary>
        /// Set by WithLoadId; zero makes ApplyFees and ReloadFees return at once, and Reset sets it
        /// back to zero.
        /// </summary>
        private int selectedTransactionId;

        private int _feeLimit;

        private string _heading;

        private int _travelCount;

        private List<int> AdditionalFeesIdsGeneralSearch;

        /// <summary>
        /// Set by WithFeesInfo; supplies the ids preselected when the additional-fee loader is
        /// first bound and the selections restored by LoadAdditionalFeesFromTabBillingFeesInfo.
        /// Null makes ApplyFees return early.
        /// </summary>
        private TabBillingFeesInfo _tabBillingSave;

        /// <summary>
        /// Created on the first travel-fee bind and kept here so Dispose can release it.
        /// </summary>
        private TravelFeeService TravelFeeService;

        private IContainer components;

        private RelationSelector _expressTabAdditionalFees;

        private MultiSelectLookUp _expressTabTravelFees;

        public OrderFeesControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent: the designer turns CheckPanelVisible,
            // WarningVisible and RequiredVisible on, and this call turns them off again, so
            // swapping the two calls would leave them visible.
            InitializeComponents();
        }

        private void InitializeComponents()
        {
            InitializeComponentFees();
        }

        private void InitializeComponentFees()
        {
            _doNotValidateChanges = false;
            _expressTabAdditionalFees.CheckPanelVisible = false;
            _expressTabAdditionalFees.WarningVisible = false;
            _expressTabTravelFees.RequiredVisible = false;
        }

        private void UpdateGridControlTravelFees()
        {
            // Binding runs once; without this guard a second ReloadFees would add another action
            // button and subscribe Selecting again, opening the dialog twice for each pick.
            if (_expressTabTravelFees.IsBound) { return; }
            TravelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();
            IQueryable<TravelFeeDTO> travelFees = TravelFeeService.GetAll();
            // The action button runs ExpressOrderTravelFeeSearchControl_SelectedInSearch, the
            // lookup draws from the service query through FilterTravelFees and ToTravelFeeVM, the
            // selection grid uses BuildTravelFeeSortColumns, and RefreshTravelFees is the load
            // action.
            _expressTabTravelFees
                .AddActionButton(ResourceStrings.GetString2(278025), Resources.CalculatorBilling, ExpressOrderTravelFeeSearchControl_SelectedInSearch, ResourceStrings.GetString2(379960))
                .WithEditorType(typeof(TravelFeeForm))
                .BindLookUp<TravelFeeVM, TravelFeeDTO>(lookUp => FilterTravelFees(lookUp, travelFees), ToTravelFeeVM)
                .BindSelection<TravelFeeVM>(BuildTravelFeeSortColumns)
                .WithLoadAction(RefreshTravelFees);
            _expressTabTravelFees.Reload();
            // From here on each selection first passes through the dialog handler, which can
            // replace the item or cancel it.
            _expressTabTravelFees.Selecting += ExpressOrderTravelFeeSearchControl_SelectedInSearchChanged;
            _expressTabTravelFees.PopupMultiSelect = false;
        }

        private static void FilterTravelFees(GridLookUpBuilder<TravelFeeVM, TravelFeeDTO> lookUp, IQueryable<TravelFeeDTO> travelFees)
        {
            // The same resource string serves as source key and value member, so the lookup's
            // value is the field named by that string.
            lookUp.WithSource(travelFees, null, ResourceStrings.GetString2(82514))
                .WithDisplayMember(ResourceStrings.GetString2(160931))
                .WithValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(x => x.Code, null, null, null, null)
                .AddColumn(x => x.Name, null, null, null, null)
                .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
        }

        private static TravelFeeVM ToTravelFeeVM(TravelFeeDTO travelFee)
        {
            // A null DTO maps to null, so callers must allow null rows.
            if (travelFee == null) { return null; }
            return new TravelFeeVM()
            {
                TravelFeeId = travelFee.Id,
                Code = travelFee.Code,
                Name = travelFee.Name,
                Type = travelFee.Type,
                Active = travelFee.Active
            };
        }

        /// <summary>
        /// BillingUnits is display-only here; it is filled from the TravelFeeForm2 dialog, not from
        /// the DTO.
        /// </summary>
        private static void BuildTravelFeeSortColumns(GridBuilder<TravelFeeVM> columns)
        {
            columns
                .AddColumn(x => x.Code, null, null, null, null)
                .AddColumn(x => x.Name, null, null, null, null)
                .AddColumn(x => x.Type, null, null, null, null)
                .AddDisplayColumn(x => x.BillingUnits, null, null, null, null);
        }

        private async void RefreshTravelFees()
        {
            // Taken before the form opens so the ids reflect the available items at the time the
            // action starts.
            List<TravelFeeVM> availableTravelFees = _expressTabTravelFees.AvailableItems.Cast<TravelFeeVM>().ToList();
            using (TravelFeeForm travelFeeForm = new TravelFeeForm())
            {
                List<int> travelFeeIds = availableTravelFees.Select(x => x.TravelFeeId).ToList();
                // One id goes to SetCount and several to SetSelectedIds; with none the form opens
                // unprimed. For example, available ids [7] give SetCount(7), while [7, 9] give
                // SetSelectedIds([7, 9]).
                if (travelFeeIds.Count == 1)
                {
                    travelFeeForm.Content.SetCount(travelFeeIds[0]);
                }
                else if (travelFeeIds.Count > 1)
                {
                    travelFeeForm.Content.SetSelectedIds(travelFeeIds);
                }
                WinFormsHelpers.ShowDialogTracked(travelFeeForm, this);
                // The splash stays up from here until CloseSplash below, covering the awaited load
                // and the refresh.
                SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(362115), false, false);

                // With no available items, the ids of every row already in Items are reloaded
                // instead, so existing rows still get fresh values.
                List<int> idsToLoad = travelFeeIds.Any()
                    ? travelFeeIds
                    : _expressTabTravelFees.Items.Cast<TravelFeeVM>().Select(x => x.TravelFeeId).ToList();
                IEnumerable<object> loadedTravelFees = await _expressTabTravelFees.LoadItemsAsync(idsToLoad);
                foreach (TravelFeeVM loadedTravelFee in loadedTravelFees.Cast<TravelFeeVM>())
                {
                    // Only rows already in Items are updated; loaded fees with no matching row are
                    // skipped, and BillingUnits and Active are left as they were.
                    TravelFeeVM travelFeeVM = _expressTabTravelFees.Items.Cast<TravelFeeVM>().FirstOrDefault(x => loadedTravelFee.TravelFeeId == x.TravelFeeId);
                    if (travelFeeVM != null)
                    {
                        travelFeeVM.Code = loadedTravelFee.Code;
                        travelFeeVM.Name = loadedTravelFee.Name;
                        travelFeeVM.Type = loadedTravelFee.Type;
                    }
                }
                _expressTabTravelFees.RefreshData2();
                SplashHelper.CloseSplash(true);
            }
        }

        private void ExpressOrderTravelFeeSearchControl_SelectedInSearch(object sender, EventArgs e)
        {
            List<LISDTO> list = _expressTabTravelFees.AvailableItems.ToList();
            // Works only when exactly one item is available; zero or several make the button do
            // nothing.
            if(list.Count != 1) { return; }
            var travelFeeVM = list.FirstOrDefault() as TravelFeeVM;
            // Extended is chosen when the item has a Type other than NotSet; Time is chosen
            // otherwise, including when the item is not a TravelFeeVM.
            var type = (travelFeeVM != null && travelFeeVM.Type != BillingTravelFeeType.NotSet) ? MIVITIX.Core.Shared.Enums.TravelFeeType.Extended : MIVITIX.Core.Shared.Enums.TravelFeeType.Time;
            int? travelFeeId = travelFeeVM?.TravelFeeId;
            using TravelFeeForm2 expressOrderBillingTravelFeeDialog = new TravelFeeForm2(type, travelFeeId);
            DialogResult dr = WinFormsHelpers.ShowDialogTracked(expressOrderBillingTravelFeeDialog, this);
            if (dr != DialogResult.OK) { return; }
            // When the dialog comes back with a different fee id, the row takes the chosen fee's
            // fields and is marked active; the billing units are copied whether or not the fee
            // changed.
            if (travelFeeVM != null && travelFeeVM.TravelFeeId != expressOrderBillingTravelFeeDialog.TravelFeeId)
            {
                travelFeeVM.TravelFeeId = expressOrderBillingTravelFeeDialog.SelectedFee.Id;
                travelFeeVM.Code = expressOrderBillingTravelFeeDialog.SelectedFee.Code;
                travelFeeVM.Name = expressOrderBillingTravelFeeDialog.SelectedFee.Name;
                travelFeeVM.Type = expressOrderBillingTravelFeeDialog.SelectedFee.Type;
                travelFeeVM.Active = true;
            }
            if (travelFeeVM != null) { travelFeeVM.BillingUnits = expressOrderBillingTravelFeeDialog.BillingUnits; }
            _expressTabTravelFees.RefreshData2();
        }

        private void ExpressOrderTravelFeeSearchControl_SelectedInSearchChanged(object sender, SelectionEventArgs2 e)
        {
            // Only the first non-null selected item is edited; any other selected items are
            // dropped at the assignment to e.Selected below.
            TravelFeeVM travelFeeVM = e.Selected.Cast<TravelFeeVM>().FirstOrDefault(x => x != null);
            var type = (travelFeeVM != null && travelFeeVM.Type != BillingTravelFeeType.NotSet) ? MIVITIX.Core.Shared.Enums.TravelFeeType.Extended : MIVITIX.Core.Shared.Enums.TravelFeeType.Time;
            int? travelFeeId = travelFeeVM?.TravelFeeId;
            using TravelFeeForm2 expressOrderBillingTravelFeeDialog = new TravelFeeForm2(type, travelFeeId);
            if (WinFormsHelpers.ShowDialogTracked(expressOrderBillingTravelFeeDialog, this) != DialogResult.OK) {
                // On a dismissed dialog the selection is cancelled only if the original fee id is
                // already in Items; otherwise Cancel is false.
                e.Cancel = _expressTabTravelFees.Items.Cast<TravelFeeVM>().Any(x => x.TravelFeeId == travelFeeId);
                return;
            }
            // With nothing selected, a new row is built from the dialog's chosen fee.
            if (travelFeeVM == null || travelFeeVM.TravelFeeId != expressOrderBillingTravelFeeDialog.TravelFeeId)
            {
                travelFeeVM ??= new TravelFeeVM();
                travelFeeVM.TravelFeeId = expressOrderBillingTravelFeeDialog.SelectedFee.Id;
                travelFeeVM.Code = expressOrderBillingTravelFeeDialog.SelectedFee.Code;
                travelFeeVM.Name = expressOrderBillingTravelFeeDialog.SelectedFee.Name;
                travelFeeVM.Type = expressOrderBillingTravelFeeDialog.SelectedFee.Type;
                travelFeeVM.Active = true;
            }
            travelFeeVM.BillingUnits = expressOrderBillingTravelFeeDialog.BillingUnits;
            e.Selected = new List<object>() { travelFeeVM };
            // Keeps each fee id at most once in Items: if the dialog returns fee 12 and a row with
            // id 12 already exists, Cancel becomes true.
            e.Cancel = _expressTabTravelFees.Items.Cast<TravelFeeVM>().Any(x => x.TravelFeeId == travelFeeVM.TravelFeeId);
        }

        private void UpdateGridControlAdditionalFees()
        {
            // Bound once; the preselected ids come from _tabBillingSave as it was at this first
            // bind, and later saves reach the picker only through SyncSelection.
            if (_expressTabAdditionalFees.IsReady) { return; }
            // A null save or a null AdditionalFees list gives an empty preselection.
            List<int> additionalFeeIds = (_tabBillingSave != null && _tabBillingSave.AdditionalFees != null)
                ? _tabBillingSave.AdditionalFees.Select(x => x.Id).ToList()
                : new List<int>();
            _expressTabAdditionalFees
                .BindLoader<AdditionalFeeBasicDTO, AdditionalFeeGlassDTO, AdditionalFeeForm>(additionalFeeIds, ResourceStrings.GetString2(151240), SortAdditionalFeesByCode)
                .InitializeData<AdditionalFeeBasicDTO, AdditionalFeeGlassDTO>(ApplyAdditionalFeeFilter);
            _expressTabAdditionalFees.ToggleCustomization();
        }

        private static void SortAdditionalFeesByCode(IDtoQuery<AdditionalFeeBasicDTO, AdditionalFeeGlassDTO> query)
        {
            // Both orderings are descending; each takes a column configurator, and the two
            // configurators differ only in the default filter on the status column.
            query.OrderBy(ApplyAdditionalFeeCodeSort, ColumnSortOrder.Descending)
                .ThenOrderBy(ApplyAdditionalFeeNameSort, ColumnSortOrder.Descending);
        }

        private static void ApplyAdditionalFeeCodeSort(GridColumnConfigurator<AdditionalFeeGlassDTO> columns)
        {
            columns
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.StatusFormatted,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)).WithDefaultFilter(ResourceStrings.GetString2(323052)),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private static void ApplyAdditionalFeeNameSort(GridColumnConfigurator<AdditionalFeeGlassDTO> columns)
        {
            columns
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.StatusFormatted,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private static void ApplyAdditionalFeeFilter(GridBinder<AdditionalFeeBasicDTO, AdditionalFeeGlassDTO> binder)
        {
            // The binder is editable and shows only code and name.
            binder.SetEditable(true)
                .AddColumn(x => x.Code, null, null, null, null)
                .AddColumn(x => x.Name, null, null, null, null);
        }

        public bool HasPendingChanges()
        {
            return _doNotValidateChanges;
        }

        public OrderFeesControl WithFeesInfo(TabBillingFeesInfo tabBillingSave)
        {
            _tabBillingSave = tabBillingSave;
            return this;
        }

        public TabBillingFeesInfo BuildFeesInfo()
        {
            TabBillingFeesInfo tabBillingSave = new TabBillingFeesInfo();
            // Id and AdditionalFeeId both take the fee's Id. The Select is deferred, so the
            // projection runs each time the sequence is enumerated.
            tabBillingSave.AdditionalFees = _expressTabAdditionalFees.SelectedItems.Cast<AdditionalFeeGlassDTO>().Select(x => new AdditionalFeeVM()
            {
                Id = x.Id,
                AdditionalFeeId = x.Id,
                Code = x.Code,
                Name = x.Name,
                Active = x.Active
            });
            // Travel fees come from Items, the rows in the picker, not from SelectedItems as the
            // additional fees do.
            tabBillingSave.TravelFees = _expressTabTravelFees.Items.Cast<TravelFeeVM>();

            return tabBillingSave;
        }

        public void ApplyFees()
        {
            if(selectedTransactionId == 0 || _tabBillingSave == null) { return; }

            // Binding comes first because the selection restore below works on the bound pickers.
            InternalLoadDataFromOrderRequisitionFees();

            LoadAdditionalFeesFromTabBillingFeesInfo();

            _doNotValidateChanges = true;
        }

        public void ReloadFees()
        {
            // Unlike ApplyFees, this needs no stored TabBillingFeesInfo and restores no
            // selections.
            if(selectedTransactionId == 0) { return; }

            InternalLoadDataFromOrderRequisitionFees();

            _doNotValidateChanges = true;
        }

        private void InternalLoadDataFromOrderRequisitionFees()
        {
            UpdateGridControlAdditionalFees();

            UpdateGridControlTravelFees();
        }

        /// <summary>
        /// These setters store a value and return the control so calls can be chained before
        /// ApplyFees or ReloadFees.
        /// </summary>
        public OrderFeesControl WithHeading(string heading)
        {
            _heading = heading;
            return this;
        }

        public OrderFeesControl WithRequisitionId(int requisitionId)
        {
            _requisitionId = requisitionId;
            return this;
        }

        public OrderFeesControl WithLoadId(int loadId)
        {
            selectedTransactionId = loadId;
            return this;
        }

        public OrderFeesControl WithFeeLimit(int feeLimit)
        {
            _feeLimit = feeLimit;
            return this;
        }

        public OrderFeesControl WithTravelCount(int travelCount)
        {
            _travelCount = travelCount;
            return this;
        }

        public void SetSelectedFeeIds(IEnumerable<int> additionalFeeIds)
        {
            // ToList copies the ids, so later changes to the caller's sequence do not affect this
            // list; a null argument throws.
            AdditionalFeesIdsGeneralSearch = additionalFeeIds.ToList();
        }

        public void Reset()
        {
            // Does nothing until ApplyFees or ReloadFees has run, so calling it twice in a row is
            // harmless.
            if(!_doNotValidateChanges) { return; }
            _feeLimit = _travelCount = selectedTransactionId = 0;
            _doNotValidateChanges = false;
            _tabBillingSave = null;
            // The additional-fee picker commits its selection while the travel-fee picker is
            // cleared.
            _expressTabAdditionalFees.CommitSelection();
            _expressTabTravelFees.ClearSelection();
        }

        /// <summary>
        /// Validate for Navegation
        /// </summary>
        /// <returns></returns>
        public bool HasFeesToSave()
        {
            // Before any load this reports nothing to save, even if the pickers hold items.
            if(!_doNotValidateChanges) { return false; }

            TabBillingFeesInfo tabBilling = BuildFeesInfo();
            // True when either list has at least one entry; BuildFeesInfo never leaves them null,
            // so the null checks only guard callers' data.
            if ((tabBilling.AdditionalFees != null && tabBilling.AdditionalFees.Any()) || 
                (tabBilling.TravelFees != null && tabBilling.TravelFees.Any())) {
                return true;
            }

            return false;
        }

        private void LoadAdditionalFeesFromTabBillingFeesInfo()
        {
            if (_tabBillingSave == null) { return; }
            // Additional fees are matched by id; travel fees are cleared first, then replaced by
            // the saved rows.
            _expressTabAdditionalFees.SyncSelection(_tabBillingSave.AdditionalFees.Select(x => x.Id));
            _expressTabTravelFees.ClearSelection();
            _expressTabTravelFees.SelectedItems = _tabBillingSave.TravelFees;
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components and the service are released only on explicit disposal, while the
            // id list is cleared on both paths.
            if (disposing)
            {
                components?.Dispose();
                TravelFeeService?.Dispose();
            }
            AdditionalFeesIdsGeneralSearch?.Clear();
            AdditionalFeesIdsGeneralSearch = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two 480 by 371 pickers at x 10 and x 500 inside a 990 by 390 control, with the
        /// travel-fee lookup added first.
        /// </summary>
        private void InitializeComponent()
        {
            _expressTabAdditionalFees = new RelationSelector();
            _expressTabTravelFees = new MultiSelectLookUp();
            SuspendLayout();
            // 
            // _expressTabAdditionalFees
            // 
            _expressTabAdditionalFees.CheckText = ResourceStrings.GetString2(19044);
            _expressTabAdditionalFees.IsChecked = false;
            _expressTabAdditionalFees.IgnoredOnSearch = true;
            _expressTabAdditionalFees.Location = new Point(10, 9);
            _expressTabAdditionalFees.Margin = new Padding(0);
            _expressTabAdditionalFees.Name = ResourceStrings.GetString2(158510);
            _expressTabAdditionalFees.CheckPanelVisible = true;
            _expressTabAdditionalFees.ShowLoadingForm = true;
            _expressTabAdditionalFees.WarningVisible = true;
            _expressTabAdditionalFees.Size = new Size(480, 371);
            _expressTabAdditionalFees.TabIndex = 2;
            _expressTabAdditionalFees.UseSelectable = false;
            // 
            // _expressTabTravelFees
            // 
            _expressTabTravelFees.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _expressTabTravelFees.Caption = ResourceStrings.GetString2(121997);
            _expressTabTravelFees.DesignTimeElementType = null;
            _expressTabTravelFees.Location = new Point(500, 9);
            _expressTabTravelFees.Name = ResourceStrings.GetString2(380005);
            _expressTabTravelFees.RequiredVisible = true;
            _expressTabTravelFees.Size = new Size(480, 371);
            _expressTabTravelFees.TabIndex = 3;
            // 
            // OrderFeesControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_expressTabTravelFees);
            Controls.Add(_expressTabAdditionalFees);
            Name = ResourceStrings.GetString2(380038);
            Size = new Size(990, 390);
            ResumeLayout(false);
        }
    }
}
