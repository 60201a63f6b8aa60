#region using

using DevExpress.XtraEditors;
using DevExpress.XtraTab;

using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.Button;
using LIS.Express.Forms.MasterFiles.Clients;
using LIS.Express.Forms.MasterFiles.Clients.ClientAdditionalInfo;
using LIS.Services.Setting.WebPortalSetting;

using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.LIS.Environment;

using System;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;

#endregion using

namespace App.Billing
{
    /// <summary>
    /// Form used to add and edit clients.
    /// </summary>
    [Area(typeof(LocaleEntry03))]
    internal partial class ClientEditForm : GridForm
    {
        #region Field(s)

        /// <summary>
        /// The client filter
        /// </summary>
        private Expression<Func<Client, bool>> clientFilter;

        /// <summary>
        /// The client service
        /// </summary>
        private ClientService clientService;

        /// <summary>
        /// The destination service
        /// </summary>
        private DestinationService destinationService;

        /// <summary>
        /// The current client
        /// </summary>
        private Client currentClient;

        /// <summary>
        /// Whether the client is blocked
        /// </summary>
        private bool isClientBlocked;

        /// <summary>
        /// Whether a block change is pending
        /// </summary>
        private bool isBlockChangePending;

        /// <summary>
        /// The block client comment
        /// </summary>
        private const string BlockCommentTitle = "Block Client Comment";

        /// <summary>
        /// The unblock client comment
        /// </summary>
        private const string UnblockCommentTitle = "Unblock Client Comment";

        /// <summary>
        /// The blocked
        /// </summary>
        private const string BlockedStatusText = "Blocked";

        /// <summary>
        /// The unblocked
        /// </summary>
        private const string UnblockedStatusText = "Unblocked";

        /// <summary>
        /// The bar sub item more option
        /// </summary>
        private const string MoreOptionsMenuItemName = "barSubItemMoreOption";

        /// <summary>
        /// The bar button item documents
        /// </summary>
        private const string DocumentsButtonName = "barButtonItemDocuments";

        /// <summary>
        /// The bar button blank requisition settings
        /// </summary>
        private const string BlankRequisitionSettingsButtonName = "barButtonBlankRequisitionSettings";

        /// <summary>
        /// The bar button price rules
        /// </summary>
        private const string PriceRulesButtonName = "barButtonPriceRules";

        /// <summary>
        /// The client additional information TAB
        /// </summary>
        private ClientAdditionalInfoTab additionalInfoTab;

        /// <summary>
        /// The components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The tab control
        /// </summary>
        private XtraTabControl tabControl;

        /// <summary>
        /// The general tab page
        /// </summary>
        private XtraTabPage generalTabPage;

        /// <summary>
        /// The primary label
        /// </summary>
        private LabeledStatusBox labelPrimary;

        /// <summary>
        /// The secondary label
        /// </summary>
        private LabeledStatusBox labelSecondary;

        /// <summary>
        /// The tertiary label
        /// </summary>
        private LabeledStatusBox labelTertiary;

        /// <summary>
        /// The details tab page
        /// </summary>
        private XtraTabPage detailsTabPage;

        /// <summary>
        /// The address label
        /// </summary>
        private LabeledStatusBox labelAddress;

        /// <summary>
        /// The phone label
        /// </summary>
        private LabeledStatusBox labelPhone;

        /// <summary>
        /// The advanced text edit web
        /// </summary>
        private AdvancedTextEdit websiteEdit;

        /// <summary>
        /// The website label
        /// </summary>
        private LabeledStatusBox labelWebsite;

        /// <summary>
        /// The advanced text edit code
        /// </summary>
        private AdvancedTextEdit codeEdit;

        /// <summary>
        /// The advanced text edit name
        /// </summary>
        private AdvancedTextEdit nameEdit;

        /// <summary>
        /// The rating control
        /// </summary>
        private DevExpress.XtraEditors.RatingControl ratingControl;

        /// <summary>
        /// The advanced text edit fax
        /// </summary>
        private AdvancedTextEdit faxEdit;

        /// <summary>
        /// The fax label
        /// </summary>
        private LabeledStatusBox labelFax;

        /// <summary>
        /// The email label
        /// </summary>
        private LabeledStatusBox labelEmail;

        /// <summary>
        /// The advanced text edit unknown state
        /// </summary>
        private AdvancedTextEdit unknownStateIdEdit;

        /// <summary>
        /// The advanced text edit federal identifier
        /// </summary>
        private AdvancedTextEdit federalIdEdit;

        /// <summary>
        /// The federal identifier label
        /// </summary>
        private LabeledStatusBox labelFederalId;

        /// <summary>
        /// The unknown state label
        /// </summary>
        private LabeledStatusBox labelUnknownStateId;

        /// <summary>
        /// The name label
        /// </summary>
        private LabeledStatusBox labelName;

        /// <summary>
        /// The blocked check box
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit blockedCheckBox;

        /// <summary>
        /// The unblocked check box
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit unblockedCheckBox;

        /// <summary>
        /// The advanced text edit email
        /// </summary>
        private AdvancedTextEdit emailEdit;

        /// <summary>
        /// The advanced text edit phone
        /// </summary>
        private AdvancedTextEdit phoneEdit;

        /// <summary>
        /// The address control
        /// </summary>
        private ExpressAddressControl addressControl;

        /// <summary>
        /// The bill to radio group
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup billToRadioGroup;

        /// <summary>
        /// The destinations button
        /// </summary>

        /// <summary>
        /// The tests quantity button
        /// </summary>

        /// <summary>
        /// The physicians quantity button
        /// </summary>

        /// <summary>
        /// The report rules button
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton reportRulesButton;

        /// <summary>
        /// The call rules button
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton callRulesButton;

        /// <summary>
        /// The action panel
        /// </summary>
        private CommentButton actionPanel;

        /// <summary>
        /// The confidential button
        /// </summary>

        /// <summary>
        /// The cancellation rules button
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton cancellationRulesButton;

        /// <summary>
        /// The integrations button
        /// </summary>

        /// <summary>
        /// The organisms button
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton organismsButton;

        /// <summary>
        /// The contacts button
        /// </summary>

        /// <summary>
        /// The schedule button
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton scheduleButton;

        /// <summary>
        /// The business hours button
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton businessHoursButton;

        /// <summary>
        /// The sales representative quantity button
        /// </summary>

        /// <summary>
        /// The units and rooms button
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton unitsRoomsButton;

        /// <summary>
        /// The masked spin edit
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit maskedSpinEdit;

        /// <summary>
        /// The active check box
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit activeCheckBox;

        /// <summary>
        /// The result entry tests quantity button
        /// </summary>

        #endregion Field(s)

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientEditForm" /> class.
        /// </summary>
        public ClientEditForm()
        {
            InitializeComponent();

            // In the designer the services, client loading and event wiring are skipped, because
            // they need the running application's global configuration; InitializeComponent must
            // still run first so the designer can lay out the controls.
            if (DesignMode)
                return;

            InitializeForm(null);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientEditForm"/> class.
        /// </summary>
        /// <param name="clientFilter">The client filter.</param>
        public ClientEditForm(Expression<Func<Client, bool>> clientFilter)
        {
            InitializeComponent();

            // Same design-time guard as the parameterless constructor; the filter is never stored
            // when the form is opened in the designer.
            if (DesignMode)
                return;

            InitializeForm(clientFilter);
        }

        #endregion Constructor(s)

        #region Method(s)

        /// <summary>
        /// Initializes the form with the specified client filter.
        /// </summary>
        /// <param name="clientFilter">The client filter.</param>
        private void InitializeForm(Expression<Func<Client, bool>> clientFilter = null)
        {
            // The filter is stored before LoadClients runs, since loading the clients at the end
            // of this sequence depends on it; a null filter is passed through unchanged by the
            // parameterless constructor.
            this.clientFilter = clientFilter;

            this.addressControl.ShowStarAddress = true;

            // Services must exist before LoadClients is called further down, so this call has to
            // stay ahead of it.
            this.CreateServices();

            this.ConfigureEditors();

            this.WireQuantityButtonEvents();

            this.WireClickHandlers();

            // The bill-to options are bound before clients are loaded so that the radio group
            // already has items when a loaded client's value is shown.
            this.BindBillToOptions();

            this.LoadClients();

            // The form's buttons are shown when the form is activated and hidden when it is
            // deactivated, so they are visible only while this form has focus.
            this.Activated += (sender, e) => SetActionButtonsVisible(true);

            this.Deactivate += (sender, e) => SetActionButtonsVisible(false);

            this.FormHelpSection = ErrorCode.Code75;
        }

        /// <summary>
        /// Binds the bill to options.
        /// </summary>
        private void BindBillToOptions()
        {
            // One radio item is added per RadioBillTo member, captioned with the member's name as
            // returned by ToString.
            this.billToRadioGroup.Properties.AddEnum(typeof(RadioBillTo), n => ((RadioBillTo)n).ToString());

            // The first bill-to option is preselected so a new client never starts with no bill-to
            // choice.
            this.billToRadioGroup.SelectedIndex = 0;
        }

        /// <summary>
        /// Creates the services.
        /// </summary>
        private void CreateServices()
        {
            // Both services come from the same provider service registered in the global
            // configuration.
            this.clientService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ClientService>();

            this.destinationService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<DestinationService>();
        }

        /// <summary>
        /// Configures the editors.
        /// </summary>
        private void ConfigureEditors()
        {
            // The rating starts at 1 rather than 0, so a new client always has a nonzero rating.
            this.ratingControl.Rating = 1m;

            this.phoneEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;

            // Phone and fax numbers are stored without the mask literals, so only the entered
            // characters are saved and not the separators shown by the phone format.
            this.phoneEdit.SaveLiteral = false;

            this.faxEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;

            this.faxEdit.SaveLiteral = false;

            this.emailEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Email;

            // E-mail input is forced to lower case as it is typed.
            this.emailEdit.CharacterCasing = CharacterCasing.Lower;

            // The mask accepts an optional sign, digits, an optional fractional part after a
            // single dot and an optional trailing percent sign, so "-12.5%", "+3" and "40" are
            // allowed while ".5", "1." and "5%%" are rejected.
            maskedSpinEdit.Properties.Mask.EditMask = @"^[-+]?\d+(\.\d+)?%?$";

            // Rating changes are routed through checkEditClientIsBlocked_CheckStateChanging, which can inspect
            // or cancel a change before it is applied.
            this.ratingControl.EditValueChanging += checkEditClientIsBlocked_CheckStateChanging;

            this.activeCheckBox.CheckedChanged += checkEditClientIsBlocked_CheckedChanged;

            this.tabControl.SelectedPageChanged += (sender, e) => LoadAdditionalInfoTab();

            // Each text editor's maximum length is taken from the matching Client property, so
            // input cannot exceed what that property allows.
            this.nameEdit.SetMaxLength<Client>(c => c.Name);

            this.websiteEdit.SetMaxLength<Client>(c => c.WebSite);

            this.codeEdit.SetMaxLength<Client>(c => c.Code);

            this.emailEdit.SetMaxLength<Client>(c => c.Email);

            this.faxEdit.SetMaxLength<Client>(c => c.Fax);

            this.federalIdEdit.SetMaxLength<Client>(c => c.FederalId);

            this.phoneEdit.SetMaxLength<Client>(c => c.Phone);

            this.unknownStateIdEdit.SetMaxLength<Client>(c => c.UnknownStateId);

            // All button icons share one 16 by 16 size so the buttons render consistently; a new
            // button added here should reuse this size.
            var svgImageSize = new Size(16, 16);

            this.scheduleButton.ImageOptions.SvgImage = LIS.Properties.Resources.service_schedule_svg;

            this.scheduleButton.ImageOptions.SvgImageSize = svgImageSize;

            this.fourthQuantityButton.ButtonSvgImage = LIS.Properties.Resources.sales_representative_svg;

            this.fourthQuantityButton.ButtonSvgImageSize = svgImageSize;

            this.destinationsButton.ButtonSvgImage = LIS.Properties.Resources.destinations_svg;

            this.destinationsButton.ButtonSvgImageSize = svgImageSize;

            this.firstQuantityButton.ButtonSvgImage = LIS.Properties.Resources.physicians_svg;

            this.firstQuantityButton.ButtonSvgImageSize = svgImageSize;

            this.quantityButtonOne.ButtonSvgImage = LIS.Properties.Resources.tests_svg;

            this.quantityButtonOne.ButtonSvgImageSize = svgImageSize;

            // The result entry tests button reuses the same tests icon as the tests button.
            this.eighthQuantityButton.ButtonSvgImage = LIS.Properties.Resources.tests_svg;

            this.eighthQuantityButton.ButtonSvgImageSize = svgImageSize;

            this.contactsButton.ButtonSvgImage = LIS.Properties.Resources.contacts_svg;

            this.contactsButton.ButtonSvgImageSize = svgImageSize;

            this.organismsButton.ImageOptions.SvgImage = LIS.Properties.Resources.organisms_svg;

            this.organismsButton.ImageOptions.SvgImageSize = svgImageSize;

            this.businessHoursButton.ImageOptions.SvgImage = LIS.Properties.Resources.business_hours_svg;

            this.businessHoursButton.ImageOptions.SvgImageSize = svgImageSize;

            this.unitsRoomsButton.ImageOptions.SvgImage = LIS.Properties.Resources.units_rooms_svg;

            this.unitsRoomsButton.ImageOptions.SvgImageSize = svgImageSize;

            this.reportRulesButton.ImageOptions.SvgImage = LIS.Properties.Resources.report_rules_svg;

            this.reportRulesButton.ImageOptions.SvgImageSize = svgImageSize;

            this.integrationsButton.ButtonSvgImage = LIS.Properties.Resources.integrations_svg;

            this.integrationsButton.ButtonSvgImageSize = svgImageSize;

            this.cancellationRulesButton.ImageOptions.SvgImage = LIS.Properties.Resources.cancellation_rules_svg;

            this.cancellationRulesButton.ImageOptions.SvgImageSize = svgImageSize;

            this.callRulesButton.ImageOptions.SvgImage = LIS.Properties.Resources.call_rules_svg;

            this.callRulesButton.ImageOptions.SvgImageSize = svgImageSize;

            this.confidentialButton.ButtonSvgImage = LIS.Properties.Resources.confidential_svg;

            this.confidentialButton.ButtonSvgImageSize = svgImageSize;

            // When no web portal result entry setting has been saved, a default setting object is
            // used so the visibility check below never dereferences null.
            var webPortalResult = SettingsStore.LoadSetting<WebPortalResultEntrySetting>() ?? new WebPortalResultEntrySetting();

            // The result entry tests button is shown only when web portal result entry is enabled,
            // and this runs once at form setup, so a later change to the setting takes effect only
            // when the form is next opened.
            this.eighthQuantityButton.Visible = webPortalResult.ResultEntryEnabled;
        }

        #endregion Method(s)
    }
}
