/*
 * Edits the common insurance data of one invoice in a dialog: CreateAsync loads the invoice
 * through InvoiceInsuranceServices off the UI thread, maps it to a BillingInfoDto, then sets up
 * lookups and copies the DTO into the controls. The DTO in editInvoiceInsurance is the shared
 * state: FillForm reads it into the controls, SaveChanges writes the controls back into it, and
 * its RequiredInfo flags decide both which labels show a badge and which fields ValidateForm
 * checks. Two radio groups switch the rendering provider and the service facility between a
 * physician lookup and a reference-lab lookup. Saving validates, maps the DTO back and sends it
 * only when HasAnyChanges is set; closing any other way asks for confirmation when there are
 * unsaved changes.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class EditInsuranceInvoiceForm : ScannerForm
    {
        /// <summary>
        /// Working copy of the invoice being edited; set once in CreateAsync and read by nearly
        /// every method, so no method that touches it may run before CreateAsync has assigned it.
        /// </summary>
        private BillingInfoDto editInvoiceInsurance;

        /// <summary>
        /// Created in LoadLookups and kept for the form's lifetime so the lookup handlers can
        /// rebind; both services are disposed in Dispose.
        /// </summary>
        private PhysicianService physicianService;
        private ReferenceLabService referenceLabService;
        /// <summary>
        /// Set to true only by a successful save, so OnFormClosing skips its unsaved-changes prompt
        /// for that one close.
        /// </summary>
        private bool allowCloseForm = false;

        #region Initialize
        /// <summary>
        /// Private so callers must go through CreateAsync, which loads the data the setup methods
        /// depend on.
        /// </summary>
        private EditInsuranceInvoiceForm()
        {
            InitializeComponent();
        }

        public static async Task<EditInsuranceInvoiceForm> CreateAsync(int invoiceId)
        {
            var invoiceForm = new EditInsuranceInvoiceForm();

            // The service call and mapping run on the thread pool; the service is created and
            // disposed inside the lambda, so nothing from it outlives the load.
            invoiceForm.editInvoiceInsurance = await Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>())
                {
                    var quitEditInsuranceInvoiceDto = service.LoadCommonInfoInsuranceInvoice(invoiceId);

                    var ins = LIS.Automapper.LISMapper.Instance.Mapper.Map<QuitEditInsuranceInvoiceDTO, BillingInfoDto>(quitEditInsuranceInvoiceDto);

                    // Called on the freshly mapped DTO, before any control value has been written
                    // into it.
                    ins.UpdateCheckSum();

                    return ins;
                }
            });

            // InitializeForm must come after the load because ConfigureControls reads
            // RequiredInfo, and before FillForm so the lookups have their data sources when
            // FillForm sets SelectedId.
            invoiceForm.InitializeForm();
            invoiceForm.FillForm();

            return invoiceForm;
        }

        private void InitializeForm()
        {
            // Creates the services first, because every UpdatePhysicians and UpdateReferenceLabs
            // call below uses them.
            LoadLookups();
            ConfigureControls();

            UpdatePhysicians(cbeRenderingFacilityPhysician);
            UpdatePhysicians(cbeFacilityPhysician);
            UpdateReferenceLabs(cbeRenderingFacilityLab);
            UpdateReferenceLabs(cbeFacilityLab);
        }

        private void FillForm()
        {
            cbeBillType.Text = editInvoiceInsurance.BillType;
            cbePayer.Text = editInvoiceInsurance.Payer;

            deFromDate.Value = editInvoiceInsurance.FirstOrderCollectionDate;
            // Each control is filled from the DTO property shown on the right; SaveChanges writes
            // the same pairs back, so a change to one mapping must be mirrored there.
            cbeInsuredIDNumber.Text = editInvoiceInsurance.InsuredLastName;
            cbePatientFirstName.Text = editInvoiceInsurance.InsuredFirstName;
            cbePatientMiddleName.Text = editInvoiceInsurance.InsuredMiddleName;
            deInsuredIDNumber.EditValue = editInvoiceInsurance.InsuredBirthDate;
            cbeInstanceGroupID.Text = editInvoiceInsurance.InsuredPhone;
            txtInsurancePlanName.Text = editInvoiceInsurance.InsuranceId;
            txtDx.Text = editInvoiceInsurance.InsurancePlan;
            txtInsuranceGroupID.Text = editInvoiceInsurance.InstanceGroupId;

            // An empty or null value clears the lookup rather than assigning an empty string as
            // its value.
            if (!string.IsNullOrEmpty(editInvoiceInsurance.InsuredRelationship))
            {
                cbeInsuredRelationship.EditValue = editInvoiceInsurance.InsuredRelationship;
            }
            else
            {
                cbeInsuredRelationship.ClearSelection();
            }

            if (!string.IsNullOrEmpty(editInvoiceInsurance.InsuredGender))
            {
                cbeInsuredGender.EditValue = editInvoiceInsurance.InsuredGender;
            }
            else
            {
                cbeInsuredGender.ClearSelection();
            }

            expressAddressControl.ClearAll();
            expressAddressControl.Fill(editInvoiceInsurance.InsuredAddress, editInvoiceInsurance.InsuredZipCodeExtra, editInvoiceInsurance.InsuredZipCodeId, editInvoiceInsurance.InsuredCityId, editInvoiceInsurance.InsuredStateId, editInvoiceInsurance.InsuredCountryId);

            // The physician id takes precedence: if both ids are set only the physician is shown,
            // and if neither is set the radio keeps its design-time default (physician) with
            // nothing selected.
            if (editInvoiceInsurance.RenderingProvider.RenderingProviderPhysicianId != null)
            {
                // The radio index is set before SelectedId because changing the index runs
                // OnCbeRenderingProviderSelectedIndexChanged, which clears both lookups; reversed,
                // the loaded id would be wiped.
                rgmRenderingProvider.SelectedIndex = 0;
                cbeRenderingFacilityPhysician.SelectedId = editInvoiceInsurance.RenderingProvider.RenderingProviderPhysicianId.Value;
            }
            else if (editInvoiceInsurance.RenderingProvider.RenderingProviderLabId != null)
            {
                rgmRenderingProvider.SelectedIndex = 1;
                cbeRenderingFacilityLab.SelectedId = editInvoiceInsurance.RenderingProvider.RenderingProviderLabId.Value;
            }

            if (editInvoiceInsurance.ServiceFacilityPhysicianId != null)
            {
                rgmServiceFacility.SelectedIndex = 0;
                cbeFacilityPhysician.SelectedId = editInvoiceInsurance.ServiceFacilityPhysicianId.Value;
            }
            else if (editInvoiceInsurance.ServiceFacilityLabId != null)
            {
                // Switching to index 1 runs the service-facility handler, which resets the cost to
                // 0 and clears both facility lookups, so the lab id must be assigned after it.
                rgmServiceFacility.SelectedIndex = 1;
                // The ValueChanged handler is detached while the stored lab is selected, so
                // loading the form neither shows a splash nor fetches a fresh cost that would
                // replace the saved one.
                cbeFacilityLab.ValueChanged -= cbeFacilityLab_Load;
                cbeFacilityLab.SelectedId = editInvoiceInsurance.ServiceFacilityLabId.Value;
                cbeFacilityLab.ValueChanged += cbeFacilityLab_Load;
            }

            // Assigned last so the stored cost survives the 0 written by the service-facility
            // radio handler during the lines above.
            txtReferenceLabCost.EditValue = editInvoiceInsurance.ReferenceLabCost;
        }
        #endregion

        #region Lookups
        private void LoadLookups()
        {
            physicianService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>();
            referenceLabService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ReferenceLabService>();
        }
        #endregion

        #region Configuration
        private void ConfigureControls()
        {
            // Overrides the designer setting, which leaves the time part hidden.
            deFromDate.TimeVisible = true;
            cbeRenderingFacilityPhysician.RemoveSecondButton();
            cbeRenderingFacilityLab.RemoveSecondButton();
            cbeFacilityPhysician.RemoveSecondButton();
            cbeFacilityLab.RemoveSecondButton();
            // The same RequiredInfo flags gate the checks in ValidateForm, so a badge appears
            // exactly on the fields that will be validated as required.
            lblInsuranceId.BadgeVisible = editInvoiceInsurance.RequiredInfo.InsuranceId;
            lblIDDx.BadgeVisible = editInvoiceInsurance.RequiredInfo.InsurancePlan;
            lblInsuredGroup.BadgeVisible = editInvoiceInsurance.RequiredInfo.InsuranceGroup;
            lblInsuredGender.BadgeVisible = editInvoiceInsurance.RequiredInfo.InsuredsGender;
            lblInsuredRelationshio.BadgeVisible = editInvoiceInsurance.RequiredInfo.RelationshipInsured;
            expressAddressControl.ShowStarAddress = editInvoiceInsurance.RequiredInfo.InsuredAddress;
            FillInsuredGender();
            FillRelationshipInsured();
        }

        private void FillInsuredGender()
        {
            // Two fixed entries built from resource texts; the lookup's edit value is what
            // SaveChanges stores as InsuredGender.
            List<EnumItem> genders = new List<EnumItem>
            {
                new EnumItem(LIS.Properties.Resources.MaleDefaultText),
                new EnumItem(LIS.Properties.Resources.FemaleDefaultText)
            };

            cbeInsuredGender.LoadItems(genders, null, true, LIS.Properties.Resources.DefaultItemValueText, LIS.Properties.Resources.DefaultItemDisplayText);
        }

        private void FillRelationshipInsured()
        {
            // One item per InsuranceRelationshipType value, in enum declaration order, with the
            // text from EnumHelper.ValueToString.
            IEnumerable<InsuranceRelationshipType> items = Enum.GetValues(typeof(InsuranceRelationshipType)).OfType<InsuranceRelationshipType>();

            List<EnumItem> relationshipInsured = items.Select(o => new EnumItem(EnumHelper.ValueToString(o, true))).ToList();

            cbeInsuredRelationship.LoadItems(relationshipInsured, null, false, LIS.Properties.Resources.DefaultItemValueText, LIS.Properties.Resources.DefaultItemDisplayText);
        }
        #endregion

        #region Update lookups
        /// <summary>
        /// Any switch discards both selections, so a physician id and a lab id are never both kept
        /// from the radio change; the radio items carry true for physician and false for lab, which
        /// the cast relies on.
        /// </summary>
        private void OnCbeRenderingProviderSelectedIndexChanged(object sender, EventArgs e)
        {
            cbeRenderingFacilityPhysician.SelectedId = null;
            cbeRenderingFacilityLab.SelectedId = null;

            bool isPhysican = (bool)rgmRenderingProvider.EditValue;
            {
                cbeRenderingFacilityPhysician.Visible = isPhysican;
                addDiagnosisControl.Visible = isPhysican;
                cbeRenderingFacilityLab.Visible = !isPhysican;
            }
        }

        /// <summary>
        /// Like the rendering-provider handler, but also resets the reference lab cost to 0,
        /// because the cost belongs to the previously chosen lab.
        /// </summary>
        private void OnCbeServiceFacityProviderSelectedIndexChanged(object sender, EventArgs e)
        {
            txtReferenceLabCost.EditValue = 0;
            cbeFacilityPhysician.SelectedId = null;
            cbeFacilityLab.SelectedId = null;

            bool isPhysican = (bool)rgmServiceFacility.EditValue;
            {
                cbeFacilityPhysician.Visible = isPhysican;
                addLabControl.Visible = isPhysican;
                cbeFacilityLab.Visible = !isPhysican;
            }
        }

        /// <summary>
        /// Toggling the box clears the current choice and rebinds the list: checked limits it to
        /// physicians of the invoice's order, unchecked lists all physicians.
        /// </summary>
        private void OnAddDiagnosisControlCheckedChanged(object sender, EventArgs e)
        {
            cbeRenderingFacilityPhysician.SelectedId = null;

            cbeRenderingFacilityPhysician.Reload();

            if (addDiagnosisControl.Checked)
            {
                UpdatePhysicians(cbeRenderingFacilityPhysician, editInvoiceInsurance.OrderId);
            }
            else
            {
                UpdatePhysicians(cbeRenderingFacilityPhysician);
            }
        }

        /// <summary>
        /// Same pattern as OnAddDiagnosisControlCheckedChanged, applied to the service-facility
        /// physician lookup.
        /// </summary>
        private void OnAddLabControlCheckedChanged(object sender, EventArgs e)
        {
            cbeFacilityPhysician.SelectedId = null;

            cbeFacilityPhysician.Reload();

            if (addLabControl.Checked)
            {
                UpdatePhysicians(cbeFacilityPhysician, editInvoiceInsurance.OrderId);
            }
            else
            {
                UpdatePhysicians(cbeFacilityPhysician);
            }
        }

        private void UpdatePhysicians(SearchLookUpControl control, int? orderId = null)
        {
            // A null orderId loads every physician; otherwise only those returned for that order,
            // e.g. orderId 42 calls GetPhysicianByOrderId(42).
            var physicians = orderId == null ? physicianService.GetAll() : physicianService.GetPhysicianByOrderId(orderId.Value);

            // Binds the lookup to the physician list with NPI, last name and first name as visible
            // columns; Active is bound but hidden.
            control.SetFormType(typeof(ContactFilterBuilder)).BindFeedback<PhysicianDTO>(source => source
                .WithQuery(physicians, null, ResourceStrings.GetString2(82514))
                .WithValueMember(ResourceStrings.GetString2(82514))
                .WithDisplayMember(ResourceStrings.GetString2(325408))
                .AddColumn(o => o.NPI, null, null, null, null)
                .AddColumn(o => o.LastName, null, null, null, null)
                .AddColumn(o => o.FirstName, null, null, null, null)
                .AddColumn(o => o.Active, c => c.WithVisible(false), null, null, null));
            control.Delete();
        }

        private void UpdateReferenceLabs(SearchLookUpControl control)
        {
            // Only active reference labs are offered, so a lab that is no longer active is absent
            // from the list.
            var labs = referenceLabService.GetActives();

            control.SetFormType(typeof(CustomerDetailsForm)).BindFeedback<ReferenceLabDTO>(source => source
                .WithQuery(labs, null, ResourceStrings.GetString2(82514))
                .WithValueMember(ResourceStrings.GetString2(82514))
                .WithDisplayMember(LIS.Properties.Resources.DefaultItemDisplayText)
                .AddColumn(o => o.Name, null, null, null, null)
                .AddColumn(o => o.Active, c => c.WithVisible(false), null, null, null));
            control.Delete();
        }
        #endregion

        #region Events
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // SaveChanges copies the controls into the DTO even when the user then stays on the
            // form; the prompt appears only when that copy reports changes, and any answer other
            // than Yes cancels the close.
            if (!allowCloseForm)
            {
                SaveChanges();

                if (editInvoiceInsurance.HasAnyChanges)
                {
                    var result = NotificationDialogs.ShowNotification(ItemStyle.Resizable, DialogResult.Yes, this);

                    if (result != DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                }
            }


            base.OnFormClosing(e);
        }

        private async void OnBtnSaveClick(object sender, EventArgs e)
        {
            // ValidateForm returns true when it found errors, so a failed validation returns here
            // with the button still enabled.
            if (ValidateForm())
            {
                return;
            }

            saveButton.Enabled = false;

            SaveChanges();

            // With no changes the dialog closes without calling the service or showing the splash.
            if (editInvoiceInsurance.HasAnyChanges)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409512), false, false, ParentFormState.Locked);

                // Mapped back to the service DTO only after SaveChanges has written the latest
                // control values into editInvoiceInsurance.
                var quitEditInsuranceInvoiceDto = LIS.Automapper.LISMapper.Instance.Mapper.Map<BillingInfoDto, QuitEditInsuranceInvoiceDTO>(editInvoiceInsurance);

                await SaveDetailAsync(quitEditInsuranceInvoiceDto);

                SplashHelper.CloseSplash(true);
            }

            // Set before Close so OnFormClosing does not prompt again for changes that were just
            // saved.
            allowCloseForm = true;

            Close();
        }

        /// <summary>
        /// Runs on ValueChanged of the service-facility lab lookup; a cleared selection leaves the
        /// cost field untouched, and a null cost from the service is shown as 0.
        /// </summary>
        private async void cbeFacilityLab_Load(object sender, EventArgs e)
        {
            int? labId = cbeFacilityLab.SelectedId;

            if (!labId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            decimal? cost = await GetReferenceLabCost(labId.Value);

            txtReferenceLabCost.EditValue = cost.GetValueOrDefault();

            SplashHelper.CloseSplash(true);
        }

        #endregion

        #region Save

        /// <summary>
        /// The parameter shadows the field of the same name, so the service receives the mapped
        /// QuitEditInsuranceInvoiceDTO, not the BillingInfoDto.
        /// </summary>
        private async Task SaveDetailAsync(QuitEditInsuranceInvoiceDTO editInvoiceInsurance)
        {
            await Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>())
                {
                    service.UpdateCommonInfoInsuranceInvoice(editInvoiceInsurance);
                }
            });
        }


        /// <summary>
        /// Copies every editable control into the DTO, trimming text; the hidden lookup of each
        /// radio pair normally holds null because the radio handlers clear it.
        /// </summary>
        private void SaveChanges()
        {
            editInvoiceInsurance.FirstOrderCollectionDate = deFromDate?.Value;
            editInvoiceInsurance.InsuredLastName = cbeInsuredIDNumber.Text.Trim();
            editInvoiceInsurance.InsuredFirstName = cbePatientFirstName.Text.Trim();
            editInvoiceInsurance.InsuredMiddleName = cbePatientMiddleName.Text.Trim();
            editInvoiceInsurance.InsuredBirthDate = (DateTime?)deInsuredIDNumber.EditValue;
            // Takes the control's Value rather than Text, unlike the text fields around it.
            editInvoiceInsurance.InsuredPhone = cbeInstanceGroupID.Value;
            editInvoiceInsurance.InsuranceId = txtInsurancePlanName.Text.Trim();
            editInvoiceInsurance.InsurancePlan = txtDx.Text.Trim();
            editInvoiceInsurance.InstanceGroupId = txtInsuranceGroupID.Text.Trim();
            editInvoiceInsurance.InsuredGender = cbeInsuredGender.EditValue?.ToString();
            editInvoiceInsurance.InsuredRelationship = cbeInsuredRelationship.EditValue?.ToString();
            editInvoiceInsurance.InsuredAddress = expressAddressControl.Address.Trim();
            editInvoiceInsurance.InsuredZipCodeExtra = expressAddressControl.ZipCodeExtra; ;
            editInvoiceInsurance.InsuredZipCodeId = expressAddressControl.ZipCodeId;
            editInvoiceInsurance.InsuredCityId = expressAddressControl.CityId;
            editInvoiceInsurance.InsuredStateId = expressAddressControl.StateId;

            editInvoiceInsurance.RenderingProvider.RenderingProviderLabId = cbeRenderingFacilityLab.SelectedId;
            editInvoiceInsurance.RenderingProvider.RenderingProviderPhysicianId = cbeRenderingFacilityPhysician.SelectedId;

            editInvoiceInsurance.ServiceFacilityLabId = cbeFacilityLab.SelectedId;
            editInvoiceInsurance.ServiceFacilityPhysicianId = cbeFacilityPhysician.SelectedId;

            // The cost is only overwritten when the text parses as a decimal; otherwise the DTO
            // keeps its previous value.
            if (decimal.TryParse(txtReferenceLabCost.Value, out decimal refLabValue))
            {
                editInvoiceInsurance.ReferenceLabCost = refLabValue;
            }
        }
        #endregion

        #region Validate
        /// <summary>
        /// Returns true when any field failed, after marking each failing field; the previous marks
        /// are cleared first so fixed fields lose their error icons.
        /// </summary>
        private bool ValidateForm()
        {
            RequiredErrorProvider.Clear();

            bool hasErrors = false;

            // Each optional check runs only when the matching RequiredInfo flag is set, mirroring
            // the badges set in ConfigureControls.
            if (editInvoiceInsurance.RequiredInfo.InsurancePlan)
            {
                if (string.IsNullOrWhiteSpace(txtDx.Text))
                {
                    SetFieldError(txtDx, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    hasErrors = true;
                }
            }

            if (editInvoiceInsurance.RequiredInfo.InsuredsGender)
            {
                if (cbeInsuredGender.EditValue == null)
                {
                    SetFieldError(cbeInsuredGender, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    hasErrors = true;
                }
            }

            if (editInvoiceInsurance.RequiredInfo.RelationshipInsured)
            {
                if (cbeInsuredRelationship.EditValue == null)
                {
                    SetFieldError(cbeInsuredRelationship, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    hasErrors = true;
                }
            }

            if (editInvoiceInsurance.RequiredInfo.InsuranceGroup)
            {
                if (string.IsNullOrWhiteSpace(txtInsuranceGroupID.Text))
                {
                    SetFieldError(txtInsuranceGroupID, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    hasErrors = true;
                }
            }

            if (editInvoiceInsurance.RequiredInfo.InsuredAddress)
            {
                // The address control validates itself; a result equal to AccessFlags.Read counts
                // as an error, and no field error is set here for it.
                if (expressAddressControl.Validate() == AccessFlags.Read)
                    hasErrors = true;
            }

            if (editInvoiceInsurance.RequiredInfo.InsuranceId)
            {
                if (string.IsNullOrWhiteSpace(txtInsurancePlanName.Text))
                {
                    SetFieldError(txtInsurancePlanName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    hasErrors = true;
                }
            }

            // These two fields are checked on every save, whatever RequiredInfo says.
            if (string.IsNullOrWhiteSpace(cbePatientFirstName.Text))
            {
                SetFieldError(cbePatientFirstName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                hasErrors = true;
            }

            if (string.IsNullOrWhiteSpace(cbeInsuredIDNumber.Text))
            {
                SetFieldError(cbeInsuredIDNumber, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                hasErrors = true;
            }

            return hasErrors;
        }
        #endregion

        #region ReferenceLabCost

        /// <summary>
        /// Runs on the thread pool with a service created and disposed per call; the cost depends
        /// on both the invoice's OrderId and the chosen lab.
        /// </summary>
        private async Task<decimal?> GetReferenceLabCost(int referenceLabId)
        {
            return await Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>())
                {
                    return service.GetReferenceLabCost(editInvoiceInsurance.OrderId, referenceLabId);
                }
            });
        }
        #endregion

    }
}
