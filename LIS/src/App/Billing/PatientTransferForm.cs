/*
 * A form for merging two patients. The user picks a source patient on the left and a target on the
 * right, sees each one's details and counts of linked records, and can swap, clear or merge them.
 * Both choose buttons go through SearchPatient, then LoadPatient or LoadTargetPatient, which fill
 * the name labels and call LoadPatientTransfer for the counts. Afterwards SetPatinetButton enables
 * the actions. The two id fields are the shared state, with 0 meaning no patient on that side. A
 * merge writes an audit entry, transfers data, deletes the target patient and adds its id to
 * MergedPatientIds.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.Core.BusinessLogic.Services.Billing.Patients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(ResourceEntry13))]
    internal partial class PatientTransferForm : ScannerForm
    {
        #region Members

        bool edit;
        /// <summary>
        /// Ids of the patients deleted by merges during this form's lifetime, exposed live through
        /// MergedPatientIds.
        /// </summary>
        List<int> patientsIds;
        /// <summary>
        /// Id of the patient shown in the left panel; 0 means none is chosen, which
        /// SetPatinetButton and ClearPatients rely on.
        /// </summary>
        int _patinetSource;
        /// <summary>
        /// Id of the patient shown in the right panel; 0 means none, and it is reset to 0 after
        /// each merge.
        /// </summary>
        int patientTarget;

        #endregion

        #region Consctructors/Deconstructors

        /// <summary>
        /// Either id may be null, which leaves that side at 0 with its labels at their designer
        /// text.
        /// </summary>
        public PatientTransferForm(int? patientId,int? patientIdTarget = null) : this()
        {
            if (patientId.HasValue)
            {
                _patinetSource = patientId.Value;
                LoadPatient(patientId.Value);
            }
            if (patientIdTarget.HasValue)
            {
                patientTarget = patientIdTarget.Value;
                LoadTargetPatient(patientIdTarget.Value);
            }

        }

        /// <summary>
        /// Runs first for the other constructor too, so the controls and list exist before any
        /// patient is loaded.
        /// </summary>
        public PatientTransferForm()
        {
            InitializeComponent();
            patientsIds = new List<int>();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Handles the left choose button. The picker hides the current target; the first selected
        /// id becomes the source and a second, if any, replaces the target. For example, selecting
        /// [7, 9] gives source 7 and target 9.
        /// </summary>
        private void PatinetMergeLocalView_Load(object sender, EventArgs e)
        {
            IEnumerable<int> patientsSrc = SearchPatient(patientTarget);
            int[] listSrc = patientsSrc as int[] ?? patientsSrc.ToArray();
            // An empty selection, such as a cancelled dialog, leaves the form unchanged.
            if (!listSrc.Any())
                return;
            _patinetSource = listSrc[0];
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(164516), false, true, ParentFormState.Locked);
            LoadPatient(_patinetSource);
            if (listSrc.Count() > 1)
            {
                patientTarget = listSrc[1];
                LoadTargetPatient(patientTarget);
            }
            SetPatinetButton();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Opens the patient picker, excluding the patient with the given id, and returns its
        /// SelectedIds. The dialog result is not checked, so callers rely on an empty selection to
        /// mean nothing was chosen.
        /// </summary>
        private IEnumerable<int> SearchPatient(int id)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var frm = new PatientForm(i => i.Id != id) { Source = CommentPermissions.Delete })
            {
                // The splash covers only the picker's construction and is closed before the modal
                // dialog appears.
                SplashHelper.CloseSplash(true);
                DialogResult res = WinFormsHelpers.ShowDialogTracked(frm, this);
                return frm.SelectedIds;
            }
        }

        /// <summary>
        /// Fills the left panel for a patient. If the service finds no patient, it returns before
        /// the counts are loaded, so the old count labels stay.
        /// </summary>
        private void LoadPatient(int patientSrcId)
        {
            using (var patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
            {
                PatientDTO patient = patientService.GetById(patientSrcId);
                if (patient == null)
                    return;
                LoadPatientSrc(patient);
            }
            LoadPatientTransfer(patientSrcId);
        }

        /// <summary>
        /// Right-panel counterpart of LoadPatient. The finally block disposes the service even on
        /// the early return for a missing patient, and the counts are then skipped.
        /// </summary>
        private void LoadTargetPatient(int patientSrcId)
        {
            PatientService patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>();
            try
            {
                PatientDTO patientSrc = patientService.GetById(patientSrcId);
                if (patientSrc == null)
                    return;
                LoadPatientTarget(patientSrc);
            }
            finally
            {
                if (patientService != null)
                {
                    patientService.Dispose();
                }
            }
            LoadPatientTransfer(patientSrcId, true);
        }

        /// <summary>
        /// Writes name, birth date and client to the left labels through InvokeOnUiThread3. A
        /// missing birth date yields an empty value after the prefix.
        /// </summary>
        private void LoadPatientSrc(PatientDTO patient)
        {
            InvokeOnUiThread3(delegate ()
            {
                labelPatientSrcName.Text = patient.FullName;
                labelPatientSrcBirthDate.Text = string.Format("Birth Date: {0}", (patient.BirthDate.HasValue ? patient.BirthDate.Value.ToShortDateString() : ""));
                labelPatientSrcClient.Text = string.Format("Client: {0}", patient.ClientName);
            }
            );
        }

        /// <summary>
        /// Same as LoadPatientSrc for the right panel's labels.
        /// </summary>
        private void LoadPatientTarget(PatientDTO patient)
        {
            InvokeOnUiThread3(delegate ()
            {
                labelPatientTargetName.Text = patient.FullName;
                labelPatientTargetBirthDate.Text = string.Format("Birth Date: {0}", (patient.BirthDate.HasValue ? patient.BirthDate.Value.ToShortDateString() : ""));
                labelPatientTargetClient.Text = string.Format("Client: {0}", patient.ClientName);
            }
               );
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            ClearPatients();
        }

        /// <summary>
        /// Returns the form to its empty state: both ids go to 0, so every action button but the
        /// choose buttons is disabled.
        /// </summary>
        private void ClearPatients()
        {
            patientTarget = 0;
            _patinetSource = 0;
            ClearLabels(patientDestinationPanel);
            ClearLabels(patientSourcePanel);
            buttonMerge.Enabled = false;
            buttonExchange.Enabled = false;
            buttonClear.Enabled = false;
        }

        /// <summary>
        /// Labels whose Name contains the resource string get the same default text the designer
        /// gives the name labels. Every other label in the panel, including all count labels, is
        /// blanked.
        /// </summary>
        private void ClearLabels(Control panel)
        {
            foreach (LabelControl label in panel.Controls.OfType<LabelControl>())
            {
                label.Text = label.Name.Contains(ResourceStrings.GetString2(160931)) ? ResourceStrings.GetString2(164555) : "";
            }
        }

        /// <summary>
        /// Swaps the ids and the three detail labels of both sides. The count labels are not
        /// swapped but queried again for the new sides.
        /// </summary>
        private void buttonExchange_Click(object sender, EventArgs e)
        {
            int patientSrc = _patinetSource;
            string txtSrcName = labelPatientSrcName.Text;
            string txtSrcBirth = labelPatientSrcBirthDate.Text;
            string txtSrcClient = labelPatientSrcClient.Text;

            _patinetSource = patientTarget;
            labelPatientSrcName.Text = labelPatientTargetName.Text;
            labelPatientSrcBirthDate.Text = labelPatientTargetBirthDate.Text;
            labelPatientSrcClient.Text = labelPatientTargetClient.Text;

            patientTarget = patientSrc;
            labelPatientTargetName.Text = txtSrcName;
            labelPatientTargetBirthDate.Text = txtSrcBirth;
            labelPatientTargetClient.Text = txtSrcClient;
            LoadPatientTransfer(_patinetSource);
            LoadPatientTransfer(patientTarget, true);
        }



        /// <summary>
        /// Queries eight record counts for one patient, four from each transfer service. It writes
        /// them to the right panel when target is true, else to the left. Both services are
        /// disposed: the billing one by using, the other by the finally block.
        /// </summary>
        private void LoadPatientTransfer(int patient, bool target = false)
        {
            using (PatientTransferBillingService patientTransferBillingService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientTransferBillingService>())
            {
                PatientTransferService patientTransferService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientTransferService>();
                try
                {
                    int orders = patientTransferService.CountPatientOrders(patient);
                    int standingOrders = patientTransferService.CountPatientStandingOrders(patient);
                    int requsitions = patientTransferService.CountPatientRequsitions(patient);
                    int callRules = patientTransferService.CountCallRules(patient);
                    int priceRules = patientTransferBillingService.CountPriceRule(patient);
                    int transactions = patientTransferBillingService.CountTransactions(patient);
                    int invoices = patientTransferBillingService.CountInvoices(patient);
                    int invoicePerDiems = patientTransferBillingService.CountInvoicePerDiems(patient);
                    if (target)
                    {
                        labelPatientTargetCountOrders.Text = string.Format("Orders : {0}", orders);
                        labelPatientTargetcountTransactions.Text = string.Format("Transactions : {0}", transactions);
                        labelPatientTargetcountStandingOrders.Text = string.Format("Standing Orders : {0}", standingOrders);
                        labelPatientTargetcountRequsitions.Text = string.Format("Requsitions : {0}", requsitions);
                        labelPatientTargetcountInvoices.Text = string.Format("Invoices : {0}", invoices);
                        labelPatientTargetcountInvoicePerDiems.Text = string.Format("Invoice Per Diems : {0}", invoicePerDiems);
                        labelPatientTargetcountCallRule.Text = string.Format("Call Rules : {0}", callRules);
                        labelPatientTargetcountPriceRule.Text = string.Format("Price Rules : {0}", priceRules);
                    }
                    else
                    {
                        labelPatientSrcCountOrders.Text = string.Format("Orders : {0}", orders);
                        labelPatientSrcCountTransactions.Text = string.Format("Transactions : {0}", transactions);
                        labelPatientSrcCountStandingOrders.Text = string.Format("Standing Orders : {0}", standingOrders);
                        labelPatientSrcCountRequsitions.Text = string.Format("Requsitions : {0}", requsitions);
                        labelPatientSrcCountInvoices.Text = string.Format("Invoices : {0}", invoices);
                        labelPatientSrcCountInvoicePerDiems.Text = string.Format("Invoice Per Diems : {0}", invoicePerDiems);
                        labelPatientSrcCountCallRule.Text = string.Format("Call Rules : {0}", callRules);
                        labelPatientSrcCountPriceRule.Text = string.Format("Price Rules : {0}", priceRules);

                    }
                }
                finally
                {
                    if (patientTransferService != null)
                    {
                        patientTransferService.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Handles the right choose button. This mirrors the left handler: the picker hides the
        /// current source, the first selected id becomes the target and a second becomes the
        /// source.
        /// </summary>
        private void buttonChooseSrc_Click(object sender, EventArgs e)
        {
            IEnumerable<int> patientsSrc = SearchPatient(_patinetSource);
            int[] listSrc = patientsSrc as int[] ?? patientsSrc.ToArray();
            if (!listSrc.Any())
                return;
            patientTarget = listSrc[0];
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(164516), false, true, ParentFormState.Locked);
            LoadTargetPatient(patientTarget);
            if (listSrc.Count() > 1)
            {
                _patinetSource = listSrc[1];
                LoadPatient(_patinetSource);
            }
            SetPatinetButton();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Merges the chosen pair in a fixed order: audit entry, transfer through both services,
        /// then deletion of the target patient. Counts are refreshed afterwards to show the result.
        /// </summary>
        private void buttonMerge_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(164900), false, true, ParentFormState.Locked);
            using (PatientTransferBillingService patientTransferBillingService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientTransferBillingService>())
            {
                PatientTransferService patientTransferService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientTransferService>();
                try
                {
                    using (var auditMergeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientMergeAuditServices>())
                    {
                        // The audit entry is written before any data moves, using both ids and the
                        // current user.
                        auditMergeService.AddingPatientMergeAudit(_patinetSource, patientTarget, UserAuthenticator.CurrentUserId);
                        patientTransferService.TransferData(_patinetSource, patientTarget);
                        patientTransferBillingService.TransferData(_patinetSource, patientTarget);
                        // The patient held in patientTarget is the one removed, which is why its
                        // id is what gets recorded below.
                        patientTransferService.DeletePatient(patientTarget);
                    }
                }
                finally
                {
                    if (patientTransferService != null)
                    {
                        patientTransferService.Dispose();
                    }
                }
            }
            patientsIds.Add(patientTarget);
            LoadPatientTransfer(_patinetSource);
            LoadPatientTransfer(patientTarget, true);
            // Clearing the target makes SetPatinetButton disable merge and exchange, so the same
            // pair cannot be merged twice.
            patientTarget = 0;
            SetPatinetButton();
            // If the form was shown modally, setting DialogResult closes it once this handler
            // returns.
            this.DialogResult = DialogResult.OK;
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Merge and exchange need both sides chosen, while Clear needs either. For example, source
        /// 12 and target 0 enables only Clear.
        /// </summary>
        private void SetPatinetButton()
        {
            bool canPatinetTransfer = patientTarget > 0 && _patinetSource > 0;
            buttonMerge.Enabled = canPatinetTransfer;
            buttonExchange.Enabled = canPatinetTransfer;
            buttonClear.Enabled = patientTarget > 0 || _patinetSource > 0;
        }

        /// <summary>
        /// gets the ids of the patients merged into another patient
        /// </summary>
        public List<int> MergedPatientIds
        {
            get
            {
                return patientsIds;
            }
        }

        /// <summary>
        /// Handles the audit button by opening the merge audit form modally; its dialog result is
        /// not used.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The splash covers only the audit form's construction and is closed before it is
            // shown.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            PatientMergeAuditForm2 psform = new PatientMergeAuditForm2();
            SplashHelper.CloseSplash(true);
            DialogResult psres = WinFormsHelpers.ShowDialogTracked(psform, this);
        }

        #endregion
    }
}
