using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.ButtonComments;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Formulario para editar un pagador
    /// </summary>
    [Area(typeof(LocaleEntry18))]
    internal partial class PayerEditorBinder : GridForm, IDtoRepository<BillTypeDTO>
    {
        #region Private fields

        /// <summary>
        /// Información requerida del pagador
        /// </summary>
        private RequiredInfoDTO requiredInfo;

        /// <summary>
        /// Servicio de financiadores que se utilizaran en las acciones del formulario respecto a la entidad
        /// </summary>
        private PayerService payerService;

        private System.ComponentModel.IContainer components;
        private SimpleButton actionButton;
        private LabeledStatusBox payerCodeLabel;
        private LabeledStatusBox clearingHouseCodeLabel;
        private CheckEdit abnCheck;
        private CheckEdit acceptAssignmentCheck;
        private AdvancedTextEdit providerPlanEdit;
        private AdvancedTextEdit providerIdEdit;
        private LabeledStatusBox nameLabel;
        private LabeledStatusBox shortNameLabel;
        private AdvancedTextEdit faxEdit;
        private AdvancedTextEdit phoneEdit;
        private LabeledStatusBox addressLabel;
        private LabeledStatusBox phoneLabel;
        private ExpressAddressControl addressControl;
        private AdvancedTextEdit shortNameEdit;
        private AdvancedTextEdit nameEdit;
        private AdvancedTextEdit clearingHouseCodeEdit;
        private EntityLookupControl billTypeSelection;
        private TagEditorControl alternateNameList;
        private LabeledStatusBox faxLabel;
        private LabeledStatusBox providerIdLabel;
        private ExpressAddressControl secondaryAddressControl;
        private AdvancedTextEdit codeEdit;
        private CommentButton buttonBar;

        #endregion

        #region Constructors

        /// <summary>
        /// Inicializa una nueva instancia de <see cref="PayerEditorBinder"/> para creacion de un pagador
        /// </summary>
        public PayerEditorBinder()
        {
            // The payer service is created before the designer runs, so the grid load below can
            // read all payers through it.
            payerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>();

            var context = new BindingContext();
            // The catalog is set before InitializeComponent, so the binding context already points
            // to this form when the designer controls are built.
            context.Catalog = this;
            InitializeComponent();
            context.PayerProjection = DelegateCache.Instance.SelectPayerDtos;
            context.Payers = payerService.GetAllEntities();
            // The grid is loaded only after InitializeComponent has created the controls and the
            // payer list has been assigned to the context.
            LoadGrid<BillingPayer, PayerDTO>(DelegateCache.Instance.PassThroughPayers, context.BindFields, null, false, true);
            // The bill type picker is set up after the grid, once billTypeSelection exists.
            LoadBillTypes();

            FormHelpSection = ErrorCode.Code92;
            // The comments dialog opens on the payer's stored comments (OnLoadComments) and its OK
            // saves them (OnSaveComments).
            buttonBar.BeforeSave += OnLoadComments;
            buttonBar.WithTypeComment(TypeComment.TabComment);
            // Both ordering registrations use empty captions, so only the selected payer property
            // tells the order entry alert apart from the comments.
            buttonBar.WithOrdering<BillingPayer>(qry => qry.OrderEntryAlert, "", "");
            buttonBar.WithOrdering<BillingPayer>(qry => qry.Comments, "", "");

            // Options are switched on while this form is active and switched off when it loses
            // focus, so they never act on a form in the background.
            Activated += EnableOptions;
            Deactivate += DisableOptions;
            // After OK in the comments dialog the comments are stored.
            buttonBar.AfterSave += OnSaveComments;
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="PayerEditorBinder"/>
        /// </summary>
        /// <param name="ids">Identificadores de los pagadores</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Parameter Used for FormFactory will be called by reflection")]
        public PayerEditorBinder(IEnumerable<int> ids = null)
        {
            payerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>();

            // The ids go into a create context that the binding scope reads when the grid is
            // built.
            var createContext = new PayerCreateContext();
            createContext.Ids = ids;
            createContext.Source = this;
            var scope = new PayerBindingScope();
            scope.Scope = createContext;
            InitializeComponent();
            scope.ProjectPayers = DelegateCache.Instance.SelectPayerDtos;
            scope.Payers = payerService.GetAllEntities();
            LoadGrid<BillingPayer, PayerDTO>(DelegateCache.Instance.SortPayers, scope.ConfigurePayerBindings, null, false, true);
            LoadBillTypes();

            FormHelpSection = ErrorCode.Code92;
            buttonBar.BeforeSave += OnLoadComments;
            buttonBar.WithTypeComment(TypeComment.TabComment);
            buttonBar.WithOrdering<BillingPayer>(qry => qry.OrderEntryAlert, "", "");
            buttonBar.WithOrdering<BillingPayer>(qry => qry.Comments, "", "");

            Activated += EnableOptions;
            Deactivate += DisableOptions;
            buttonBar.AfterSave += OnSaveComments;

            // Only the first id is used here; an empty sequence gives 0.
            Content.SetCount(scope.Scope.Ids.FirstOrDefault());
        }

        #endregion

        #region Private Event handlers

        /// <summary>
        /// Evento que se lanza antes de guardar para validar los datos del pagador
        /// </summary>
        /// <param name="e">Evento de validación</param>
        private void ValidateBeforeSave(EntityCancelRequestEventArgs<BillingPayer> e)
        {
            // With no match the method returns without touching Cancel, so the save goes on.
            if (!MatchesExcludedTerms(e.Entity))
            {
                return;
            }

            // Cancel is set before the message is shown, so the save is already stopped whatever
            // the user does with the dialog.
            e.Cancel = true;
            MessageDialogs.ShowMessage(Resources.ValidateStringFieldEDI, ReviewStage.Submitted, MessageBoxButtons.OK, "", this, Array.Empty<object>());
        }

        /// <summary>
        /// Evento que se lanza antes de guardar para validar los datos del pagador
        /// </summary>
        /// <param name="e">Evento de validación</param>
        private void ValidateBeforeSaveWithMessage(EntityVetoEventArgs<BillingPayer> e)
        {
            if (!MatchesExcludedTerms(e.Entity))
            {
                return;
            }

            e.Cancel = true;
            DialogResult dialogResult = MessageDialogs.ShowMessage(Resources.ValidateStringFieldEDI, ReviewStage.Submitted, MessageBoxButtons.OK, "", this, Array.Empty<object>());
        }

        /// <summary>
        /// Comprueba si los datos del pagador coinciden con alguno de los textos indicados
        /// </summary>
        /// <param name="entity">instancia del pagador que lanzó el evento de validación</param>
        /// <returns>True si hay alguna coincidencia o false si no la hay</returns>
        private bool MatchesExcludedTerms(BillingPayer entity)
        {
            var context = new DuplicateCheckContext();
            var terms = new string[] { "", "", "", "" };
            // The fields are joined with no separator, so a match can span two fields. For
            // example, a Code of "AB" and a Name of "CD" give "ABCD". A null field adds nothing to
            // the joined text.
            context.Text = entity.Code + entity.ClearingHouseCode + entity.Name + entity.ShortName + entity.Address;

            // The result is true as soon as one term matches.
            return terms.Any(context.MatchesText);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Carga el combo de tipos de factura
        /// </summary>
        private void LoadBillTypes()
        {
            var query = new BillTypeGridQuery();
            query.billTypeProjection = ProjectToBillTypeDtos;

            // The lookup projects BillingBillType entities to BillTypeDTO and opens BillTypeEditor
            // for its elements.
            EntityLookupControl lookup = billTypeSelection.WithElementType(typeof(BillTypeEditor)).ConfigureLookup<BillingBillType, BillTypeDTO>(query.BuildBillTypeGrid);
            lookup.ConfigureGrid<BillTypeDTO>(BuildBillTypeOrdering);

            // Initialize runs last, after the grid and ordering are configured.
            billTypeSelection.Initialize();
        }

        /// <summary>
        /// Limpia los datos actualmente introducidos
        /// </summary>
        /// <param name="sender">instancia que lanza el evento</param>
        /// <param name="e">argumentos del evento</param>
        private void ClearForm(object sender, EventArgs e)
        {
            codeEdit.Clear();
            nameEdit.Clear();
            shortNameEdit.Clear();
            providerIdEdit.Clear();
            clearingHouseCodeEdit.Clear();
            phoneEdit.Clear();
            faxEdit.Clear();
            providerPlanEdit.Clear();
            buttonBar.ClearComments();
            acceptAssignmentCheck.Checked = false;
            addressControl.ClearAll();
            // The bill type picker is refreshed rather than cleared, so its list is reloaded.
            billTypeSelection.Refresh();
            alternateNameList.ResetEditor();
            abnCheck.Checked = false;
            // Dropping the cached required info keeps a cleared form from carrying the previous
            // payer's data into the next save.
            requiredInfo = null;
        }

        /// <summary>
        /// Asigna los valores de los controles a la entidad seleccionada
        /// </summary>
        /// <param name="payer">Entidad a la que se le asignan los valores</param>
        /// <param name="isNew">indica que la entidad es Nueva</param>
        private void CopyFormToPayer(BillingPayer payer, bool isNew)
        {
            // Text fields are trimmed so that surrounding spaces are never stored or checked
            // against the excluded terms.
            payer.Code = codeEdit.Text.Trim();
            payer.ClearingHouseCode = clearingHouseCodeEdit.Text.Trim();
            payer.Name = nameEdit.Text.Trim();
            payer.ShortName = shortNameEdit.Text.Trim();
            payer.ProviderId = providerIdEdit.Text.Trim();
            payer.ProviderPlan = providerPlanEdit.Text.Trim();
            // Only the address line is trimmed; the ids and the zip extra are copied as the
            // address control gives them.
            payer.Address = addressControl.Address.Trim();
            payer.ZipCodeExtra = addressControl.ZipCodeExtra;
            payer.CityId = addressControl.CityId;
            payer.StateId = addressControl.StateId;
            payer.ZipCodeId = addressControl.ZipCodeId;
            payer.CountryId = addressControl.CountryId;
            // Phone and fax take the control's Value rather than its Text and are not trimmed.
            payer.Phone = phoneEdit.Value;
            payer.Fax = faxEdit.Value;
            payer.AcceptAssingment = acceptAssignmentCheck.Checked;
            // Alternate names are stored as one string split by semicolons. For example, the items
            // "A" and "B" give "A;B", and no items give an empty string.
            payer.AlternateNames = string.Join(";", alternateNameList.ItemTexts);
            payer.ABNCheck = abnCheck.Checked;
            // An existing RequiredInfo is kept; a new one is created only when the payer has none.
            payer.RequiredInfo = payer.RequiredInfo ?? new RequiredInfo();
        }

        #endregion
    }
}
