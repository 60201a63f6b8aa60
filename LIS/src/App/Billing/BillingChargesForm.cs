/*
 * Shows a grid of charge prices and lets the user open the editor or rule filter that matches a
 * chosen row, alongside lookups and selectors for bill types, clients, patients, travel fees,
 * additional fees and tests. Construction fills the billing-type radio group, hides the selector
 * panels, then builds the price grid and hooks its row-selection event. Grid selection only
 * changes which action columns are visible, while the toolbar handlers act on the grid's first row
 * under a splash screen. Each loader method fetches records from a service field and binds them to
 * its control through a closure object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.ViewModels;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(LocaleEntry60))]
    internal partial class BillingChargesForm : ScannerForm
    {
        #region BarActionGrid
        /// <summary>
        /// Created in WireEvents and used by every handler below to read rows and toggle columns,
        /// so it stays null until the constructor has called WireEvents.
        /// </summary>
        private IGridPresenter<PriceSearchDTO> priceSearchSource;

        private const string EditButtonName = "barButtonItemEdit";

        private const string PriceListButtonName = "barButtonItemPriceList";

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private PanelControl mainPanel;
        private PanelControl buttonPanel;
        private ExpressGridEditEntity gridEditEntities;
        private SimpleButton editButton;
        private SimpleButton priceListButton;
        private SearchLookUpControl clientLoader;
        private RelationSelector primaryResettable;
        private RelationSelector glassFeeGrid;
        private MultiSelectLookUp travelFeeForm;
        private SearchLookUpControl patientLoader;
        private LabeledStatusBox clientFeesToggle;
        private LabeledStatusBox patientFeesToggle;
        private SearchLookUpControl payerLoader;
        private SearchLookUpControl billTypeLoader;
        private LabeledStatusBox additionalFeesToggle;
        private LabeledStatusBox billingUnitsRequired;
        private RadioGroup billingTypeRadio;
        private LabeledStatusBox travelFeesToggle;

        #endregion

        #region Services

        /// <summary>
        /// Field initializers run before the constructor body, so these services already exist when
        /// InitializeComponent and the loaders run.
        /// </summary>
        private TravelFeeService travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();
        private BillTypeService billTypeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>();

        private ClientService clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>();
        private PatientService patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>();
        private PayerService payerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>();

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first because both later calls touch designer controls;
        /// without it they would fail on null references.
        /// </summary>
        public BillingChargesForm()
        {
            InitializeComponent();
            ResetFeeFlags();
            WireEvents();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Designer components are released only on an explicit dispose, and the listed services
        /// are released after the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);

            travelFeeService.Dispose();
            billTypeService.Dispose();

            clientService.Dispose();
            patientService.Dispose();

        }

        /// <summary>
        /// Starts the selectors without check panels, warnings or the required marker, so none of
        /// them show before a billing type is picked.
        /// </summary>
        private void ResetFeeFlags()
        {
            InitializeBillingTypes();
            glassFeeGrid.CheckPanelVisible = false;
            glassFeeGrid.WarningVisible = false;
            primaryResettable.CheckPanelVisible = false;
            primaryResettable.WarningVisible = false;
            travelFeeForm.RequiredVisible = false;
        }

        /// <summary>
        /// Row selection is hooked only after the builder exists, because OnPriceRowSelected calls
        /// priceSearchSource.
        /// </summary>
        private void WireEvents()
        {
            // CreateGridBuilder also receives AddToolbarItems, so the grid's toolbar buttons are added
            // when the grid is set up, before any row can be selected.
            priceSearchSource = gridEditEntities.CreateGridBuilder<PriceSearchDTO>(AddToolbarItems);
            gridEditEntities.RowSelected += OnPriceRowSelected;
        }

        /// <summary>
        /// Works on the first grid row only; First throws InvalidOperationException on an empty
        /// grid, and Price_RuleId.Value throws if that row has no rule id.
        /// </summary>
        private void OpenTravelFeeDialog(object sender, ItemClickEventArgs e)
        {
            var priceSearch = priceSearchSource.GetRows().First();
            SplashHelper.ShowSplashForm(this, true, true, Resources.TestPrice, null, false, false, ParentFormState.Unlocked);

            // The lambda captures the row, so the filter form keeps only the rule whose Id equals
            // that row's rule id.
            var filtersForm = new BillingGridFilters(rule => rule.Id == priceSearch.Price_RuleId.Value);
            try
            {
                // The splash covers only the filter form's construction and is closed before the
                // modal dialog opens, so it cannot sit over the dialog.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(filtersForm, this);
            }
            finally
            {
                filtersForm?.Dispose();
            }
        }

        /// <summary>
        /// The edit column is shown only when exactly one row is selected, and the rules column
        /// also needs a selected DTO that has a price rule. For example, RowCount 1 with a DTO that
        /// has no rule shows the edit column and hides the rules column.
        /// </summary>
        private void OnPriceRowSelected(object sender, RowselectedEventArgs e)
        {
            var selected = e.RowCount == 1;
            priceSearchSource.SetColumnsVisibility(selected, new[] { "Business_Rule_Edit" });

            // A null ListDto, or one that is not a sequence of PriceSearchDTO, becomes an empty
            // list, so Any is false and the rules column stays hidden.
            var useTestPriceRules = ((e.ListDto as IEnumerable<PriceSearchDTO>)?.ToList() ?? new List<PriceSearchDTO>()).Any(DelegateCache.Instance.HasPriceRule);
            priceSearchSource.SetColumnsVisibility(selected && useTestPriceRules, new[] { "btnRulesManagement" });
        }

        /// <summary>
        /// Like OpenTravelFeeDialog, this uses only the first grid row and throws on an empty grid.
        /// </summary>
        private void OnPriceListClick(object sender, ItemClickEventArgs e)
        {
            var priceSearch = priceSearchSource.GetRows().First();

            SplashHelper.ShowSplashForm(this, true, true, Resources.TestPrice, null, false, true, ParentFormState.Unlocked);

            // The editor is chosen by charge type; any type not listed opens nothing.
            switch (priceSearch.Type)
            {
                case BillingChargeType.Test:
                    OrderSelectionHelper.EditOrderEntryById(this, priceSearch.Id);
                    break;
                case BillingChargeType.Panel:
                    OrderSelectionHelper.EditAdditionalFeeById(this, priceSearch.Id);
                    break;
                case BillingChargeType.AdditionalFee:
                    OrderSelectionHelper.EditRecordById(this, priceSearch.Id);
                    break;
            }
        }

        /// <summary>
        /// Offers every BillingType value except RefundCreditNote as a radio item. AddRange
        /// appends, so another call would add a second set of items.
        /// </summary>
        private void InitializeBillingTypes()
        {
            var types = Enum.GetValues(typeof(BillingType))
                           .Cast<BillingType>()
                           .Except(new[] { BillingType.RefundCreditNote })
                           .ToList();

            billingTypeRadio.Properties.Items.AddRange(
           types.Select(DelegateCache.Instance.CreateBillingTypeItem)
                .ToArray());

            // The initial value is set before the handler is attached, so this assignment does not
            // run OnBillingTypeChanged.
            billingTypeRadio.EditValue = BillingType.none;
            billingTypeRadio.SelectedIndexChanged += OnBillingTypeChanged;
        }

        /// <summary>
        /// The closure holds the active bill types, and its ConfigureLookUp callback supplies them
        /// to the lookup.
        /// </summary>
        private void LoadBillTypes()
        {
            var closure = new LoadBillTypesClosure();
            closure.billTypes = billTypeService.GetActives();
            billTypeLoader.SetFormType(typeof(BillTypeEditor))
                          .BindFeedback<BillTypeDTO>(closure.ConfigureLookUp);
            billTypeLoader.Delete();
            // Every change of bill type reloads bill data, and each call to this method adds
            // another handler.
            billTypeLoader.ValueChanged += (sender, e) => LoadBillData();
        }

        /// <summary>
        /// Fetches active clients into the closure, which feeds them to the lookup.
        /// </summary>
        private void LoadClients()
        {
            var closure = new LoadClientsClosure();
            closure.clients = clientService.GetActive();
            clientLoader.SetFormType(typeof(ClientEditForm))
                        .BindFeedback<ClientDTO>(closure.ConfigureLookUp);
            clientLoader.Delete();
        }

        /// <summary>
        /// Fetches active patients, and the closure's ApplyPatientFilter callback is passed to the
        /// lookup.
        /// </summary>
        private void LoadPatients()
        {
            var closure = new LoadPatientsClosure();
            closure.patients = patientService.GetActive();
            patientLoader.SetFormType(typeof(PatientForm))
                         .BindFeedback<PatientDTO>(closure.ApplyPatientFilter);
            patientLoader.Delete();
        }

        /// <summary>
        /// Takes all travel fees from the service, not only active ones.
        /// </summary>
        private void LoadTravelFees()
        {
            var closure = new LoadTravelFeesClosure();
            closure.travelFees = travelFeeService.GetAll();

            // Maps each TravelFeeDTO to a TravelFeeVM for the lookup and orders selections through
            // OrderTravelFees.
            travelFeeForm.AddActionButton(ResourceStrings.GetString2(278025), Resources.CalculatorBilling, EditSingleTravelFee, "")
                         .WithEditorType(typeof(TravelFeeForm))
                         .BindLookUp<TravelFeeVM, TravelFeeDTO>(closure.ApplyTravelFeeFilter, DelegateCache.Instance.MapTravelFee)
                         .BindSelection<TravelFeeVM>(DelegateCache.Instance.OrderTravelFees);
            // Reload runs after the bindings are in place, so the list is built with them.
            travelFeeForm.Reload();
            travelFeeForm.Selecting += EditSelectedTravelFees;
            travelFeeForm.PopupMultiSelect = false;
        }

        /// <summary>
        /// Starts with an empty id list and sorts through SortAdditionalFees, and BindFeeColumns
        /// sets up the columns.
        /// </summary>
        private void LoadAdditionalFees()
        {
            glassFeeGrid.BindLoader<AdditionalFeeBasicDTO, AdditionalFeeGlassDTO, AdditionalFeeForm>(
                            Enumerable.Empty<int>(),
                            ResourceStrings.GetString2(19044),
                            DelegateCache.Instance.SortAdditionalFees)
                        .InitializeData<AdditionalFeeBasicDTO, AdditionalFeeGlassDTO>(DelegateCache.Instance.BindFeeColumns);
            glassFeeGrid.ToggleCustomization();
        }

        /// <summary>
        /// Starts with an empty id list and sorts by code and then name, and
        /// ApplyCodeNameTypeFilter sets the data filter.
        /// </summary>
        private void LoadTestFees()
        {
            primaryResettable.BindLoader<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(
                                 Enumerable.Empty<int>(),
                                 ResourceStrings.GetString2(18281),
                                 DelegateCache.Instance.SortByCodeThenName)
                             .InitializeData<TestWithoutRelationsDTO, TestSummary>(DelegateCache.Instance.ApplyCodeNameTypeFilter);
            primaryResettable.ToggleCustomization();
        }

        /// <summary>
        /// Acts only when EditValue holds a BillingType; any value not matched below changes
        /// nothing.
        /// </summary>
        private void OnBillingTypeChanged(object sender, EventArgs e)
        {
            if (billingTypeRadio.EditValue is BillingType billingType)
            {
                switch (billingType)
                {
                    // With no billing type, the units badge shows, the patient and client badges
                    // hide, and the bill type lookup is enabled.
                    case BillingType.none:
                        billingUnitsRequired.BadgeVisible = true;
                        patientFeesToggle.BadgeVisible = false;
                        clientFeesToggle.BadgeVisible = false;
                        billTypeLoader.Enabled = true;
                        break;
                    // Client and Patient share this branch, so both show the patient badge and
                    // disable the billing editors.
                    case BillingType.Client:
                    case BillingType.Patient:
                        patientFeesToggle.BadgeVisible = true;
                        clientFeesToggle.BadgeVisible = false;
                        DisableBillingEditors();
                        break;
                }
            }
        }
        #endregion
    }
}
