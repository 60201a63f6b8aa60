/*
 * Lets the user pick a patient, either through a search dialog or from a list of recent patients,
 * and reports the chosen patient's id through ItemSelected. While the search dialog closes, the
 * chosen patient is reloaded and checked for a blocked patient, a blocked client and an inactive
 * client; a failed check keeps the dialog open. A patient accepted from the dialog is reloaded
 * again, added to the recent-history list and then announced. Callers fill the history with
 * SetInfo and call Initialize.
 */
namespace LIS.Express.Controls.ExpressPatientFinder {
    using App.Billing;
    using LIS.Express.Controls.ExpressBackWithHistory;
    using LIS.Properties;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using LIS.Express.Controls.ExpressBackWithHistory.HistoryModels;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
    using MIVITIX.Core.BusinessLogic.Interfaces;

    public partial class ExpressPatientFinder : ExpressControlBase {
        /// <summary>
        /// InitializeComponent must run first because InitializeModel enables and subscribes to the
        /// controls it creates.
        /// </summary>
        public ExpressPatientFinder() {
            InitializeComponent();
            InitializeModel();
        }

        #region Declarations
        #endregion

        #region Events

        /// <summary>
        /// Raised with a patient id both after a dialog search and when the history control reports
        /// a selection.
        /// </summary>
        public event Action<int> ItemSelected;
        #endregion

        #region Initialization Methods
        private void InitializeModel() {
            InitializeView();
            InitializeEvents();
        }

        private void InitializeView() {
            // The designer creates the history control disabled, so it is enabled here;
            // PatientHistoryEnabled can switch it again later.
            this.expressBackWithHistory.Enabled = true;
            this.searchButton.AllowFocus = false;
        }

        private void InitializeEvents() {
            this.searchButton.Click += SearchButton_Clicked;
            this.expressBackWithHistory.ItemSelected += OnItemSelected;
        }

        public void Initialize() {
            this.expressBackWithHistory.Initialize();
        }

        public ExpressPatientFinder SetInfo(List<PatientHistoryModel> dataSource) {
            // Patient models are cast to the history base type; the returned control is not used,
            // and this control is returned so calls can be chained.
            var control = this.expressBackWithHistory.SetInfo(dataSource.Cast<BaseHistory>().ToList());
            return this;
        }

        public bool PatientHistoryEnabled {
            get {
                return this.expressBackWithHistory.Enabled;
            }
            set {
                this.expressBackWithHistory.Enabled = value;
            }
        }

        /// <summary>
        /// True once SetInfo or a completed search has put at least one entry into the history
        /// control's data source.
        /// </summary>
        public bool HasRecentLocalPatients() {
            return this.expressBackWithHistory._datasource.Count > 0;
        }

        #endregion
        /// <summary>
        /// Setting e.Cancel keeps the dialog open so another patient can be picked; with no
        /// selection, or when the service finds no patient, the dialog closes normally.
        /// </summary>
        private void PatientSearchForm_Closing(object sender, FormClosingEventArgs e) {
            var patientSearchForm = (PatientForm)sender;
            if (!patientSearchForm.SelectedId.HasValue) {
                return;
            }

            PatientOrderRequisitionDTO patient;

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>()) {
                patient = service.GetValidConditionsByPatientId(patientSearchForm.SelectedId.Value);
            }

            if (patient == null) {
                return;
            }

            // The checks short-circuit in order, so a patient failing several of them sees only
            // the first alert on each attempt.
            if (!ValidatePatientBlocked(patient) || !ValidateClientBlocked(patient) || !ValidateClientActive(patient)) {
                e.Cancel = true;
            }
        }

        private bool ValidatePatientBlocked(PatientOrderRequisitionDTO patient) {
            if (patient.Blocked) {
                MessageDialogs.ShowMessage(() => Resources.ChooseUnblockedPatientAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", ParentForm);
                return false;
            }

            return true;
        }

        private bool ValidateClientBlocked(PatientOrderRequisitionDTO patient) {
            if (patient.ClientBlocked) {
                MessageDialogs.ShowMessage(() => Resources.ChooseUnblockedClientAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", ParentForm);
                return false;
            }

            return true;
        }

        private bool ValidateClientActive(PatientOrderRequisitionDTO patient) {
            if (!patient.ClientActive) {
                var result = MessageDialogs.ShowMessage(() => Resources.ChooseActivePatientClientAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", ParentForm);
                return false;
            }

            return true;
        }

        public void SearchButton_Clicked(object sender, EventArgs eventArgs) {
            // The splash covers building the dialog and is closed just before the dialog is shown.
            SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);

            int? patientId;
            using (var patientSearchForm = new PatientForm(true)) {
                patientSearchForm.Source = CommentPermissions.Delete;
                patientSearchForm.Closing += PatientSearchForm_Closing;
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(patientSearchForm, ParentForm);
                // Unhooked before the using block disposes the form.
                patientSearchForm.Closing -= PatientSearchForm_Closing;
                // A dialog closed without a patient leaves SelectedId empty, and nothing is
                // selected or added to the history.
                if (!patientSearchForm.SelectedId.HasValue) {
                    return;
                }

                patientId = patientSearchForm.SelectedId;
            }

            // A second splash covers the patient lookup that follows.
            SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);


            // The patient is loaded again because the result from the closing handler is not kept.
            var selectedPatient = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>().GetValidConditionsByPatientId(patientId.Value);
            if (selectedPatient == null) {
                SplashHelper.CloseSplash(true);
                return;
            }

            // Id, birth date and client are copied only when positive, present or non-empty, so
            // otherwise the model keeps its defaults.
            var model = new PatientHistoryModel();
            if (selectedPatient.Id > 0) {
                model.Id = selectedPatient.Id;
            }

            if (selectedPatient.BirthDate.HasValue) {
                model.DateOfBirth = selectedPatient.BirthDate.Value;
            }

            if (!string.IsNullOrEmpty(selectedPatient.ClientName)) {
                model.Client = selectedPatient.ClientName;
            }

            model.LastName = selectedPatient.LastName;
            model.FirstName = selectedPatient.FirstName;
            // The patient enters the history before the event is raised, so subscribers already
            // see it there.
            this.expressBackWithHistory.AddToDataSource(model);

            
            SplashHelper.CloseSplash(true);
            OnItemSelected(patientId.Value);
        }

        private void OnItemSelected(int itemId) {
            // With no subscribers the null-conditional call does nothing.
            this.ItemSelected?.Invoke(itemId);
        }
    }
}
