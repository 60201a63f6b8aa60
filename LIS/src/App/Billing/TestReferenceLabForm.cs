/*
 * Builds the editor for a reference-lab test record tied to a client id and an order id. The
 * constructor fills the designer controls and stops there in design mode. Otherwise it resolves
 * four services from the global provider, binds the combo boxes and lookups, and, if a record is
 * found, loads it into the form. Each of the three combo boxes lists every value of its enum, with
 * an empty entry placed first. Each multi-select lookup draws its rows from one service call made
 * while binding, and reaches them through a small state object.
 */
#region Using

using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.ButtonComments;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.LIS.Environment;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LocationRefLabService = MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs.LocationRefLabServices;

#endregion

namespace App.Billing
{
    #region Class(es)

    internal partial class TestReferenceLabForm : ScannerForm
    {
        #region Constant(s), Variable(s) and Propert(y/ies)

        /// <summary>
        /// Both ids are set only outside design mode, so they stay zero when the designer builds
        /// the form.
        /// </summary>
        private readonly int clientId;
        private readonly int orderId;

        // Specific service for this form's.

        private IService<LocationRefLabDTO> locationService;
        private SpecimenTypeService specimenTypeService;
        private ILOINCCodeServices loincCodeService;
        private ICptCodeServices cptCodeService;
        private int? savedTestId;

        private IContainer components;
        private LabeledStatusBox specimenHandleLabel;
        private LabeledStatusBox specimenStorageLabel;
        private LabeledStatusBox containerLabel;
        private LabeledStatusBox collectionLabel;
        private LabeledStatusBox transportLabel;
        private LabeledStatusBox patientLabel;
        private LabeledStatusBox billingLabel;
        private LabeledStatusBox clinicalLabel;
        private AdvancedTextEdit requiredAmountEdit;
        private AdvancedTextEdit orderTestCodeEdit;
        private AdvancedTextEdit containerEdit;
        private AdvancedTextEdit collectionEdit;
        private ComboBoxEdit requisitionTypeCodeCombo;
        private ComboBoxEdit requisitionDescriptionCombo;
        private ComboBoxEdit billingTypeCombo;
        private AdvancedTextEdit remarksEdit;
        private LabeledStatusBox notesLabel;
        private LabeledStatusBox instructionsLabel;
        private SearchLookUpControl orderLoincCode;
        private GroupControl billingGroup;
        private CheckEdit isStatButton;
        private CheckEdit isFastingCheck;
        private CheckEdit isPrepaidCheck;
        private CheckEdit isRecurringCheck;
        private GroupControl specimenGroup;
        private SearchLookUpControl specimenGroupItems;
        private GroupControl orderGroup;
        private LabeledStatusBox priorityLabel;
        private LabeledStatusBox durationLabel;
        private AdvancedTextEdit durationEdit;
        private LabeledStatusBox frequencyLabel;
        private AdvancedTextEdit frequencyEdit;
        private AdvancedTextEdit quantityEdit;
        private SearchLookUpControl quantityGroup;
        private LabeledStatusBox quantityLabel;
        private LabeledStatusBox unitLabel;
        private ComboBoxEdit resultMaskCombo;
        private SearchLookUpControl location;
        private LabeledStatusBox unitLabelText;
        private SimpleButton saveButton;
        private SimpleButton cancelButton;
        private CommentButton commentsEdit;
        private MultiSelectLookUp locationLookup;
        private MultiSelectLookUp alternateSpecimens;
        private MultiSelectLookUp cptCodeLookup;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Order matters here: services exist before the bindings that call them, and the record is
        /// looked up last, when the controls are already bound.
        /// </summary>
        public TestReferenceLabForm(int id, int parentId)
        {
            InitializeComponent();

            // When the designer hosts the form, this skips every service call and data load,
            // leaving only the layout from InitializeComponent.
            if (DesignMode) return;

            clientId = id;
            orderId = parentId;

            LoadServices();
            InitializeBindings();

            // Activated and Deactivate fire each time the form gains or loses focus, so
            // OnEditStarted and OnEditEnded can each run many times over the form's life.
            Activated += OnEditStarted;
            Deactivate += OnEditEnded;

            // When nothing is found, the form keeps its freshly bound state with no values loaded.
            var test = FindTestReferenceLab();
            if (test is not null) LoadTest(test);
        }

        private void LoadServices()
        {

            // Each line fetches IProviderService from the global configuration again and asks it
            // for one concrete service type; LocationRefLabService is the alias for the
            // LocationRefLabServices class.
            specimenTypeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SpecimenTypeService>();
            loincCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LOINCCodeServices>();
            cptCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CptCodeServices>();
            locationService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LocationRefLabService>();
        }

        private void InitializeBindings()
        {
            BindRequisitionTypeCodes();
            BindRequisitionTypeDescriptions();
            BindTestBillingTypes();

            var loadLocations = LoadLocationsAsync();
            var loadSpecimenTypes = LoadSpecimenTypesAsync();
            var loadTestDetails = LoadLoincCodesAsync();
            var loadMetadata = LoadMappedLoincCodesAsync();

            // These bindings call the specimen and CPT services synchronously, which is why
            // LoadServices must run before InitializeBindings.
            BindSpecimenTypeLookup();
            BindCptCodeLookup();
            MapCptCodes();

            // Sets tab comments and adds two ordering entries on TestReferenceLab, for
            // SpecimenHandle and SpecimenStorage, each captioned from a resource string and given
            // an empty last argument.
            commentsEdit.WithTypeComment(TypeComment.TabComment)
                .WithOrdering<TestReferenceLab>(p => p.SpecimenHandle, ResourceStrings.GetString2(294695), "")
                .WithOrdering<TestReferenceLab>(p => p.SpecimenStorage, ResourceStrings.GetString2(127552), "");

            // The comments control loads the saved test's comments before it opens and stores
            // them against that record after it closes with OK.
            commentsEdit.BeforeSave += (sender, args) => LoadTestComments();
            commentsEdit.AfterSave += (sender, args) => OnSaveComments();
            // The control starts disabled, so comments cannot be opened from a freshly bound form.
            commentsEdit.Enabled = false;
        }

        #endregion

        #region Form specific methods

        private void BindRequisitionTypeCodes()
        {
            // Enum.GetValues yields values in ascending order of their underlying numbers, not
            // declaration order. The Select stays lazy until ToList below runs it.
            var requisitionTypeCodesList = Enum.GetValues(typeof(RequisitionTypeCode)).Cast<RequisitionTypeCode>().Select(CreateRequisitionTypeCodeItem);

            // Upper casing applies to text typed into the combo.
            requisitionTypeCodeCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            requisitionTypeCodeCombo.Properties.Items.AddRange(requisitionTypeCodesList.ToList());
            // The blank item goes in at index 0 after AddRange, so it sits above the enum items.
            // An enum of three values gives four items, with the blank first.
            requisitionTypeCodeCombo.Properties.Items.Insert(0, new EnumItem(String.Empty));
        }

        /// <summary>
        /// Same pattern as the requisition codes, over RequisitionTypeDescription.
        /// </summary>
        private void BindRequisitionTypeDescriptions()
        {
            var requisitionTypeDescriptionsList = Enum.GetValues(typeof(RequisitionTypeDescription)).Cast<RequisitionTypeDescription>().Select(CreateRequisitionTypeDescriptionItem);

            requisitionDescriptionCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            requisitionDescriptionCombo.Properties.Items.AddRange(requisitionTypeDescriptionsList.ToList());
            requisitionDescriptionCombo.Properties.Items.Insert(0, new EnumItem(String.Empty));
        }

        /// <summary>
        /// Same pattern again, over TestBillingType.
        /// </summary>
        private void BindTestBillingTypes()
        {
            var billingTypesList = Enum.GetValues(typeof(TestBillingType)).Cast<TestBillingType>().Select(CreateTestBillingTypeItem);

            billingTypeCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            billingTypeCombo.Properties.Items.AddRange(billingTypesList.ToList());
            billingTypeCombo.Properties.Items.Insert(0, new EnumItem(String.Empty));
        }

        /// <summary>
        /// The fetched list lives in a local state object. The ApplySpecimenOrdering delegate
        /// handed to the lookup captures it, keeping it alive after this method returns.
        /// </summary>
        private void BindSpecimenTypeLookup()
        {
            var state = new SpecimenTypeLookupState();
            state.SpecimenTypes = specimenTypeService.GetAll();

            // The lookup gets SpecimenTypeForm as its editor type. CloneSpecimenType is passed as
            // the mapping between rows, and BindSelection receives the method applied to the
            // chosen rows.
            alternateSpecimens.WithEditorType(typeof(SpecimenTypeForm))
                .BindLookUp<SpecimenTypeDTO, SpecimenTypeDTO>(state.ApplySpecimenOrdering, CloneSpecimenType)
                .BindSelection<SpecimenTypeDTO>(OrderSpecimenTypesByCodeAndName);

            // Reload runs only after both bindings are in place, so it has a source and a
            // selection method to use.
            alternateSpecimens.Reload();
            alternateSpecimens.RequiredVisible = false;
        }

        /// <summary>
        /// Same structure as the specimen lookup, but the two type arguments differ.
        /// CreateM2MOrderCptCode is passed as the mapping between CptCodeDTO and
        /// M2MTestRefLabOrderBillingCptCodeDTO, and the selection is ordered over the M2M type.
        /// </summary>
        private void BindCptCodeLookup()
        {
            var state = new CptCodeLookupState();
            // Only the rows returned by GetFullyMappedEntities are offered. They are fetched once
            // here and stay reachable through the ApplyPrimaryCptFilter delegate.
            state.CptCodes = cptCodeService.GetFullyMappedEntities();

            locationLookup.WithEditorType(typeof(CptCodeEditForm))
                .BindLookUp<M2MTestRefLabOrderBillingCptCodeDTO, CptCodeDTO>(state.ApplyPrimaryCptFilter, CreateM2MOrderCptCode)
                .BindSelection<M2MTestRefLabOrderBillingCptCodeDTO>(OrderM2MOrderCptCodes);

            locationLookup.Reload();
            locationLookup.RequiredVisible = false;
        }

        #endregion
    }

    #endregion
}
