/*
 * Maintains travel fee records in a grid-and-editor form. At construction, every fee entity is
 * fetched and projected into DTO rows for the grid. The Code, Name and Type inputs are bound to
 * the entity, and required fields are validated. ShowDto and LoadDto copy values between the
 * entity and the controls. Comment text is handled outside that path: the comment button reloads
 * it from TravelFeeService before saving and writes it back afterwards. A CPT code lookup is
 * filled from CptCodeService, and its enabled state follows the editor's mode.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using LIS.Properties;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Controls.ButtonComments;

namespace App.Billing {
    /// <summary>
    /// Mantenimiento a TravelFee
    /// </summary>
    [Area(typeof(LocaleEntry64))]
    partial class TravelFeeForm : GridForm {
        #region Variables
        /// <summary>
        /// Servicio
        /// </summary>
        ICptCodeService service;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public TravelFeeForm() {
            //Inicializar Componentes de Diseña
            InitializeComponent();

            //Instanciar el servicio
            service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CptCodeService>();

            // Maps each BillingTravelFee to a grid row. StatusFormatted is the resource text
            // chosen from Active, so an active fee shows Resources.Active and an inactive one
            // shows Resources.Inactive.
            Func<IQueryable<BillingTravelFee>, IQueryable<TravelFeeDTO>> projection = queryable => queryable
                                .Select(c => new TravelFeeDTO {
                                    Id = c.Id,
                                    Code = c.Code,
                                    Description = c.Description,
                                    Type = c.Type,
                                    Name = c.Name,
                                    Active = c.Active,
                                    StatusFormatted = c.Active ? Resources.Active : Resources.Inactive
                                });

            var travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();
            // The fee set is read once here, at construction, and handed to BindRows below as the
            // grid's row source.
            var fees = travelFeeService.GetAllEntities();

            // Wires the editor pipeline. ShowDto fills the controls from a loaded record, LoadDto
            // writes them back, and the validation handler flags missing fields. The Type binding
            // casts SelectedIndex to the enum, so an empty combo yields -1.
            this.LoadGrid<BillingTravelFee, TravelFeeDTO>(
                    queryable => queryable,
                    editor => editor
                        .AddHeaderControls(new Control[] { txtCode })
                        .AddToolbarControls(new Control[] { ucButtonCommentsSpecial })
                        .OnDtoLoaded(ShowDto)
                        .AddRowAction(LoadDto)
                        .AddEventHandler(ucButtonCommentsSpecial_ButtonCommentsNew, true)
                        .OnResultLoaded(TravelFeeService_CustomValidations)
                        .BindControl(c => c.Code, txtCode, "", false, "", false, false)
                        .BindValue(c => c.Code, txtCode, edit => edit.Text)
                        .BindValue(c => c.Name, txtName, edit => edit.Text)
                        .BindValue(c => c.Type, cmbType, combo => (BillingTravelFeeType)combo.SelectedIndex)
                        .OnCompleted(ucButtonCommentsSpecial_ButtonCommentsChangeMode)
                        .OnQueryBuilt(grid => grid
                            .BindRows(fees, projection, GridDataSourceType.FeedBack)
                            .WithMultiSelect(true)
                            .ConfigureColumn(c => c.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                            .ConfigureColumn(c => c.Name, null, null, null, null, false, Priority2.None, null, false)
                            .ConfigureColumn(c => c.StatusFormatted, column => column.WithCaption("Status"), null, null, null, false, Priority2.None, null, false)),
                    null, false, true);

            // LoadCatalogs fills the Type combo synchronously, before any record can be shown.
            // ShowDto's index cast depends on those items being present.
            LoadCatalogs();
            // This method is async void, so the constructor carries on without waiting for the CPT
            // lookup to finish loading.
            LoadCatalogsCommentsSpecial();

            ucButtonCommentsSpecial.WithTypeComment(TypeComment.Description);
            // Before the comment button saves, OnCmtClickCommentsSpecial replaces its contents
            // with the stored comment for the selected row.
            ucButtonCommentsSpecial.BeforeSave += OnCmtClickCommentsSpecial;

            // The comment button's adorner is shown only while this form is the active window and
            // hidden on Deactivate.
            this.Activated += (sender, e) => ucButtonCommentsSpecial.SetAdornerVisible(true);
            this.Deactivate += (sender, e) => ucButtonCommentsSpecial.SetAdornerVisible(false);
            ucButtonCommentsSpecial.AfterSave += UcButtonSaveComments_ButtonCommentsClick;
        }


        /// <summary>
        /// Returns without touching the button when no grid row is selected.
        /// </summary>
        private void OnCmtClickCommentsSpecial(object sender, EventArgs e) {
            if (!SelectedId.HasValue) return;
            var Description = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>().GetCommentsById(SelectedId.Value);
            // The button is cleared before the stored comment is added, so it holds exactly one
            // entry. The badge is then refreshed to match.
            ucButtonCommentsSpecial.ClearComments();
            ucButtonCommentsSpecial.AddComment(Description);
            ucButtonCommentsSpecial.RefreshBadge();
        }

        private void UcButtonSaveComments_ButtonCommentsClick(object sender, EventArgs e) {
            // Shows a splash that locks the parent form while the update runs. The finally block
            // below closes it on both success and failure.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Locked);

            try {
                var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();
                // The DTO carries only Id and Description, so UpdateComments receives just the
                // selected row's id and the button's selection key.
                var entity = new TravelFeeDTO {
                    Id = SelectedId.Value,
                    Description = ucButtonCommentsSpecial.GetSelectionKey(),
                };
                service.UpdateComments(entity);
            } finally {
                // Always reached, even if the update throws.
                SplashHelper.CloseSplash(true);
            }
        }

        private void ucButtonCommentsSpecial_ButtonCommentsChangeMode(bool enable) {
            // Called with the editor's enable flag, which it copies onto the CPT lookup so the
            // lookup follows edit mode.
            ucDropBillingCpt.Enabled = enable;
        }

        #endregion

        #region Métodos
        /// <summary>
        /// New comentario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucButtonCommentsSpecial_ButtonCommentsNew(object sender, EventArgs e) {
            // Resets every input for a new record. Setting index -1 leaves Type unselected, which
            // the Type validation later reports as required.
            txtCode.Clear();
            txtName.ClearText();
            ucButtonCommentsSpecial.ClearComments();
            cmbType.SelectedIndex = -1;
            ucDropBillingCpt.SelectedId = null;

        }

        /// <summary>
        /// Validaciones
        /// </summary>
        /// <param name="state"></param>
        private void TravelFeeService_CustomValidations(ValidationState state) {
            //Name
            if(txtName.Text.Trim() == "") {
                // Trim means a whitespace-only name counts as empty. HasErrors is set, but
                // checking continues, so all three missing fields can be marked in one pass.
                SetFieldError(txtName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            //Code
            if(txtCode.Text.Trim() == "") {
                SetFieldError(txtCode, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            //Type
            if(cmbType.SelectedItem == null) {
                // SelectedItem is null when the index is -1, as after a reset for a new record.
                SetFieldError(cmbType, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

        }
        /// <summary>
        /// Mostrar información de DTO
        /// </summary>
        /// <param name="dto"></param>
        private void ShowDto(BillingTravelFee dto) {
            txtCode.Text = dto.Code;
            txtName.Text = dto.Name;
            // AddComment is called here without clearing the button first.
            ucButtonCommentsSpecial.AddComment(dto.Description);
            ucDropBillingCpt.SelectedId = dto.BillingCptCodeId;
            // The enum value is used as a combo index. This lines up only when the enum's values
            // run 0, 1, 2… in the order LoadCatalogs adds them; for example, a value of 2 selects
            // the third item.
            cmbType.SelectedIndex = (int)dto.Type;
        }

        /// <summary>
        /// Cargar información del formulario hacia el DTO
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="isEdit"></param>
        private void LoadDto(BillingTravelFee dto, bool isEdit) {
            // Only Code, Name, Type and the CPT id are written back. Description is saved
            // separately through the comment button.
            dto.Code = txtCode.Text;
            dto.Name = txtName.Text;
            dto.Type = (BillingTravelFeeType)cmbType.SelectedIndex;
            dto.BillingCptCodeId = ucDropBillingCpt.SelectedId;
        }

        /// <summary>
        /// Método para llenar cmbosType
        /// </summary>
        private void LoadCatalogs() {
            // Adds one EnumItem per enum value, in Enum.GetValues order (ascending by value), each
            // labelled with the text from EnumHelper.ValueToString.
            this.cmbType.Properties.Items.AddRange(Enum.GetValues(typeof(BillingTravelFeeType)).Cast<BillingTravelFeeType>().Select(cb => new EnumItem(EnumHelper.ValueToString(cb, true), cb)).ToList());
        }

        private async void LoadCatalogsCommentsSpecial() {
            // Replaces the service field that the constructor set with a new CptCodeService
            // instance.
            service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CptCodeService>();
            // All CPT codes are fetched up front and passed to the lookup as its source.
            var cptCodes = service.GetAll();

            // Sets CptCodeEditForm as the lookup's form type and binds it to the fetched list with
            // the given display and value members. It adds three columns: Code, Name and a Status
            // caption over ActiveDisplay.
            ucDropBillingCpt
                .SetFormType(typeof(CptCodeEditForm))
                .BindList<CptCodeDTO>(query => query
                    .SetSource(cptCodes, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(c => c.Code, null, null, null, null)
                    .AddColumn(c => c.Name, null, null, null, null)
                    .AddColumn(c => c.ActiveDisplay, column => column.WithCaption("Status"), null, null, null));
            ucDropBillingCpt.Delete();
            // Awaited, so any code placed after this line runs only once the lookup has loaded.
            await ucDropBillingCpt.LoadAsync();
        }
        #endregion
    }
}
