/*
 * Shows a patient's billing information records in a grid and fills the lookups the edit panel
 * uses. SetupForm must run after construction: it loads the grid, hooks grid events to handlers
 * that swap BillingOrder values between neighbouring rows through billingData, hooks the save
 * command, and loads bill types, payers, relationships and a two-item choice list. Both saving
 * handlers share one check: a billing service validates the record, a duplicate is refused with an
 * alert, and any other non-valid result offers to open the patient form on the conflicting patient
 * ids. The payer list is reloaded for the current bill type each time the payer lookup shows its
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedLookUpEdit;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingInfoForm : GridForm
    {
        private EntityStatus entityStatus;
        private RequiredInfoDTO requiredInfo;
        private int billingInfoId;
        private BillingWorkflow billingData;
        private bool isLoading;
        private bool isDirty;
        private bool isLoadingBillTypes;
        private IContainer components;
        private LabeledStatusBox patientNameField;
        private DateEdit admissionDateEdit;
        private LabelControl patientLabel;
        private LabelControl insurerLabel;
        private LabelControl policyLabel;
        private AdvancedTextEdit lastNameText;
        private AdvancedTextEdit additionalOptionsEdit;
        private AdvancedTextEdit instanceGroupEdit;
        private AdvancedTextEdit insurancePlanEdit;
        private AdvancedTextEdit insuranceIdEdit;
        private LabelControl birthDateLabel;
        private LabelControl genderLabel;
        private GroupControl insuranceGroup;
        private CheckEdit differentThanPatientCheck;
        private AdvancedTextEdit insuredMiddleNameEdit;
        private AdvancedTextEdit groupNumberText;
        private AdvancedTextEdit insuredLastNameEdit;
        private LabelControl payerLabel;
        private AdvancedTextEdit phoneEdit;
        private DateEdit birthDateEdit;
        private LabelControl effectiveDateLabel;
        private LabeledStatusBox primaryField;
        private LabeledStatusBox secondaryField;
        private DateEdit birthDateEdit2;
        private PanelControl detailsPanel;
        private ExpressAddressControl addressControl;
        private LabelControl cityLabel;
        private ColumnLookUpEdit genderSelector;
        private ColumnLookUpEdit relationshipEdit;
        private LabeledStatusBox payerFlagControl;
        private BarButtonItem saveButtonItem;
        private BarButtonItem cancelButtonItem;
        private SimpleButton filterButton;
        private ExpressAdvancedLookUpControl payerLookUp;
        private ExpressAdvancedLookUpControl billTypeLookUp;
        private LabeledStatusBox insurerField;
        private LabeledStatusBox payerField;
        private LabeledStatusBox guarantorField;
        private LabeledStatusBox subscriberField;
        private readonly BillingStatus defaultBillingStatus = BillingStatus.Pending;

        /// <summary>
        /// Only builds the designer controls; grid data, lookups and event wiring come from
        /// SetupForm, which has to be called before the form is used.
        /// </summary>
        private BillingInfoForm()
        {
            InitializeComponent();
        }

        public void SetupForm()
        {
            // The query is passed through unchanged, so the grid is not narrowed here;
            // BuildBillingGrid supplies the grid layout.
            LoadGrid<PatientBillingInformation, PatientBillingInformationDTO>(query => query, BuildBillingGrid, null, false, true);
            // Both row-move handlers receive a list of ids and act only when it holds exactly one.
            reportGrid.SelectionChanged += MoveRowUp;
            reportGrid.LastRowSelected += MoveRowDown;
            commandBar.SaveClicking += OnPayerChanged;
            LoadBillTypesAsync();
            // Starts with no bill type id; OnAfterShowingForm reloads this list with the bill type
            // chosen at that moment.
            LoadPayers(null);
            LoadInsuranceRelationships(true);
            LoadYesNoChoices();
            payerLookUp.AfterShowingForm += OnAfterShowingForm;
        }

        /// <summary>
        /// Leaves the save alone when validation passes; otherwise sets Cancel first, so the record
        /// is not saved whatever the user answers afterwards.
        /// </summary>
        private void HandleBillingInfoSaving(EntityCancelRequestEventArgs<PatientBillingInformation> e)
        {
            ResultValidationBillingInfo validation = ValidateBillingInformation(e.Entity);
            if (validation.Result == ResultValidationPatientBillingInfo.Valid)
            {
                return;
            }

            e.Cancel = true;
            if (validation.Result == ResultValidationPatientBillingInfo.Duplicate)
            {
                MessageDialogs.ShowMessage(Resources.BillingInformationDuplicateAlert, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            // Every result other than Valid and Duplicate falls through here, using the patient
            // ids the validation returned.
            ConfirmAndAddPatients(validation.PatientIds);
        }

        /// <summary>
        /// Same decision path as HandleBillingInfoSaving, for the veto-style event arguments.
        /// </summary>
        private void HandleBillingInfoSavingWithDialogResult(EntityVetoEventArgs<PatientBillingInformation> e)
        {
            ResultValidationBillingInfo validation = ValidateBillingInformation(e.Entity);
            if (validation.Result == ResultValidationPatientBillingInfo.Valid)
            {
                return;
            }

            e.Cancel = true;
            if (validation.Result == ResultValidationPatientBillingInfo.Duplicate)
            {
                MessageDialogs.ShowMessage(Resources.BillingInformationDuplicateAlert, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            ConfirmAndAddPatients(validation.PatientIds);
        }

        /// <summary>
        /// Answering No does nothing more, and the save already vetoed by the caller stays
        /// cancelled.
        /// </summary>
        private void ConfirmAndAddPatients(List<int> patientIds)
        {
            if (MessageDialogs.ShowMessage(Resources.BillingInformationDuplicateOtherPatientAlert, "", ResourceStrings.GetString2(308173), ResourceStrings.GetString2(98680), ReviewStage.Approved, MessageBoxButtons.YesNo, Resources.LISCaption + ResourceStrings.GetString2(6227) + Resources.CaptionAlert, this, SwitchState.Off) == DialogResult.Yes)
            {
                // The splash covers the time spent building PatientForm and preselecting the ids,
                // and is closed before the modal dialog opens so it cannot sit over it.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(318952), false, false, ParentFormState.Locked);
                PatientForm patientForm = new PatientForm();
                patientForm.Content.SetSelectedIds(patientIds);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, this);
            }
        }

        /// <summary>
        /// The service is created from the provider for this single call and disposed by the using
        /// block once the result is returned.
        /// </summary>
        private ResultValidationBillingInfo ValidateBillingInformation(PatientBillingInformation billingInformation)
        {
            using (IPatientBillingInformationServices services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillingInformationServices>())
            {
                // Sends the record's own id together with patient, bill type, payer, insurance id,
                // insured names, birth date and the different-than-patient flag.
                return services.ValidateBillingInformation(billingInformation.Id, billingInformation.PatientId, billingInformation.BillTypeId, billingInformation.PayerId, billingInformation.InsuranceId, billingInformation.InsuredLastName, billingInformation.InsuredFirstName, billingInformation.InsuredBirthDate, billingInformation.InsuredDifferentThanPatient);
            }
        }

        private void OnAfterShowingForm(object sender, EventArgs e)
        {
            // A null bill type is passed on as is, giving the same load as at setup.
            int? billTypeId = billTypeLookUp.Value;
            LoadPayers(billTypeId);
        }

        private void MoveRowDown(List<int> allowedIds)
        {
            if (allowedIds.Count != 1)
            {
                return;
            }

            List<PatientBillingInformationDTO> items = reportGrid.GetFilteredRows<PatientBillingInformationDTO>(null).ToList();
            // First throws if no filtered row has the given id, so the id must belong to a row
            // visible after filtering.
            PatientBillingInformationDTO current = items.First(x => allowedIds.Contains(x.Id));
            // Example: a row at BillingOrder 2 targets 3; if a row holds 3 it gets 2 and the two
            // swap.
            int billingOrder = current.BillingOrder + 1;
            PatientBillingInformationDTO next = items.FirstOrDefault(x => x.BillingOrder == billingOrder);
            // When no next row exists this value is not used.
            int nextOrder = (next?.BillingOrder ?? 0) - 1;
            if (next != null)
            {
                billingData.UpdatePatientBillingPosition(current.Id, billingOrder, next.Id, nextOrder);
            }
            else
            {
                // With no row at the target order, for example when the row is last, the current
                // row alone moves to the target order, its id passed twice.
                billingData.UpdatePatientBillingPosition(current.Id, billingOrder, current.Id, billingOrder);
            }

            // The data-source index is taken before RefreshCache because row handles can change on
            // refresh, and it is used to select the same record again afterwards.
            int dataSourceIndex = reportGrid.MainGridView.GetDataSourceRowIndex(reportGrid.MainGridView.GetSelectedRows().First());
            reportGrid.RefreshCache();
            int rowHandle = reportGrid.MainGridView.GetRowHandle(dataSourceIndex);
            reportGrid.MainGridView.SelectRow(rowHandle);
            // Content is recalculated after the reorder so it reflects the new positions.
            Content.Recalculate();
        }

        private void MoveRowUp(List<int> allowedIds)
        {
            if (allowedIds.Count != 1)
            {
                return;
            }

            List<PatientBillingInformationDTO> items = reportGrid.GetFilteredRows<PatientBillingInformationDTO>(null).ToList();
            PatientBillingInformationDTO current = items.First(x => allowedIds.Contains(x.Id));
            // Example: a row at BillingOrder 1 targets 0; if no row holds 0 it is set to 0 by
            // itself, otherwise it swaps with the row at 0, which gets 1.
            int billingOrder = current.BillingOrder - 1;
            PatientBillingInformationDTO previous = items.FirstOrDefault(x => x.BillingOrder == billingOrder);
            // When no previous row exists this value is not used.
            int previousOrder = (previous?.BillingOrder ?? 0) + 1;
            if (previous != null)
            {
                billingData.UpdatePatientBillingPosition(current.Id, billingOrder, previous.Id, previousOrder);
            }
            else
            {
                billingData.UpdatePatientBillingPosition(current.Id, billingOrder, current.Id, billingOrder);
            }

            // Same reselection as in MoveRowDown: remember the data-source index, refresh, then
            // select the row handle now holding it.
            int dataSourceIndex = reportGrid.MainGridView.GetDataSourceRowIndex(reportGrid.MainGridView.GetSelectedRows().First());
            reportGrid.RefreshCache();
            int rowHandle = reportGrid.MainGridView.GetRowHandle(dataSourceIndex);
            reportGrid.MainGridView.SelectRow(rowHandle);
            Content.Recalculate();
        }

        private void LoadYesNoChoices()
        {
            // Two items built from resource strings make up this choice list.
            List<EnumItem> choices = new List<EnumItem>
            {
                new EnumItem(ResourceStrings.GetString2(282612)),
                new EnumItem(ResourceStrings.GetString2(282621))
            };
            // The list goes into genderSelector, with two further resource strings passed along
            // with the items.
            genderSelector.LoadItems(choices, null, true, ResourceStrings.GetString2(6082), ResourceStrings.GetString2(160931));
        }
    }
}
