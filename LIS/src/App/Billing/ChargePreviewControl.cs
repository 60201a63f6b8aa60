/*
 * Shows a preview of invoice charges in a DevExpress grid, with a check box that selects the
 * billing system. The constructor creates the empty lists, attaches the check box and grid
 * handlers, then starts an asynchronous billing-status toggle. Callers attach the init info with
 * WithInitInfo, read the current state with BuildPreviewInfo and clear it with Reset. Reset acts
 * only while the isReady flag is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using LIS.Express.Controls;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ChargePreviewControl : ExpressControlBase
    {
        /// <summary>
        /// Reset returns early while this is false; ResetState and Reset both set it back to false.
        /// </summary>
        private bool isReady;

        /// <summary>
        /// Set by WithInitInfo and cleared by Reset; HasOrder treats a null value as having no
        /// order.
        /// </summary>
        private TabInvoicePreviewInitInfo initInfo;

        private IGridPresenter<ChargeViewModel> actionBar;

        private readonly List<ChargeViewModel> charges;

        private readonly List<DiagnosisViewModel> diagnoses;
        /// <summary>
        /// Lookup list that ApplySelectedModifiers searches to turn selected codes into modifier
        /// ids.
        /// </summary>
        private readonly List<ModifierViewModel> modifiers;

        private readonly IProviderService providerService;

        private const string MoreOptionsBarName = "barSubItemMoreOptions";
        private const string WaiveChargeButtonName = "barButtonItemWaiveCharge";
        private const string CancelWaiveChargeButtonName = "barButtonCancelWaiveCharge";
        private const string PriceListButtonName = "barButtonPriceList";
        private const string DxRuleButtonName = "barButtonDxRule";
        private const string BillingRuleButtonName = "barButtonBillingRule";
        private const string DiagnosisButtonName = "barButtonDiagnosis";
        private const string ModifiersButtonName = "barButtonModifiers";

        private IContainer components = null;

        private PanelControl gridPanel;
        private CheckEdit billingStatusCheckEdit;
        private PanelControl gridPanel2;
        private BarStaticItem statusItem;
        private ExpressGridEditEntity chargeGrid;

        private bool isInteractive = true;

        /// <summary>
        /// Raised by OnCellValueChanged with the edited cell value cast to int.
        /// </summary>
        public event EventHandler<int> ValueChanged;
        public event EventHandler Refreshed;

        public ChargePreviewControl()
        {
            InitializeComponent();

            charges = new List<ChargeViewModel>();
            diagnoses = new List<DiagnosisViewModel>();
            modifiers = new List<ModifierViewModel>();

            providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();

            Initialize();
        }

        #region Configure
        private void Initialize()
        {
            SubscribeCheckChanges();
            ResetState();
            SubscribeGridEvents();

            // The task is kept only in a local and never awaited, so the constructor returns
            // before the toggle finishes.
            var initializeTask = BillingStatusToggleAsync();
        }

        private void SubscribeCheckChanges()
        {
            billingStatusCheckEdit.CheckedChanged += OnChargesRefreshed;
        }

        private void ResetState()
        {
            isReady = false;
        }

        private void SubscribeGridEvents()
        {
            // InitializeGrid is passed as the setup callback; the returned presenter is what
            // ApplySelectedModifiers reads rows from.
            actionBar = chargeGrid.CreateGridBuilder<ChargeViewModel>(InitializeGrid);
            chargeGrid.RowSelected += UpdateButtonStates;
            chargeGrid.Reload += OnGridReloaded;
        }
        #endregion

        private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The unboxing cast throws if the cell value is null or not an int.
            ValueChanged?.Invoke(this, (int)e.Value);
        }

        /// <summary>
        /// Only the first grid row is changed. Each of the four modifier slots receives the Id of
        /// the single modifier that the filter's matching method accepts, or null when none
        /// matches.
        /// </summary>
        private void ApplySelectedModifiers(object sender, IList<object> selectedCodes)
        {
            var filter = new ModifierCodeFilter();
            // With an empty grid the method returns and no modifier slot is touched.
            var charge = actionBar.GetRows().FirstOrDefault();
            if (charge == null)
            {
                return;
            }

            filter.ModifierCodes = selectedCodes.Cast<string>();

            // SingleOrDefault throws if more than one modifier matches the same slot.
            charge.Modifier1 = modifiers.SingleOrDefault(filter.MatchesFirstModifierCode)?.Id;
            charge.Modifier2 = modifiers.SingleOrDefault(filter.MatchesSecondModifierCode)?.Id;
            charge.Modifier3 = modifiers.SingleOrDefault(filter.MatchesThirdModifierCode)?.Id;
            charge.Modifier4 = modifiers.SingleOrDefault(filter.MatchesFourthModifierCode)?.Id;
        }

        private bool HasOrder
        {
            get
            {
                // An order id of zero or less counts as no order, the same as missing init info.
                return initInfo != null && initInfo.OrderId > 0;
            }
        }

        #region Work with form show/load/save
        public TabInvoicePreviewInitInfo InitInfo
        {
            get
            {
                return initInfo;
            }
        }

        public bool IsReady()
        {
            return isReady;
        }

        public ChargePreviewControl WithInitInfo(TabInvoicePreviewInitInfo tabInvoicePreviewInitInfo)
        {
            initInfo = tabInvoicePreviewInitInfo;
            
            // Returning the same instance lets the call be chained after construction.
            return this;
        }

        public TabInvoicePreviewInfo BuildPreviewInfo()
        {
            var form = new TabInvoicePreviewInfo
            {
                BillingSystemStatus = billingStatusCheckEdit.Checked ? BillingSystemStatus.NonDentalClaim : BillingSystemStatus.Dental,
                Charges = charges
            };
            
            return form;
        }

        public void Reset()
        {
            // Calling Reset again before the control is marked ready does nothing.
            if (!isReady)
            {
                return;
            }

            isReady = false;
            initInfo = null;

            diagnoses.Clear();
            charges.Clear();
            
            // The grid layout is saved after the diagnosis and charge lists are cleared.
            chargeGrid.SaveLayout(true);
        }
        #endregion
    }
}
