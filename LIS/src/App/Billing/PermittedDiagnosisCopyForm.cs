/*
 * Copies permitted-diagnosis rules that match a source bill type, payer, client and name onto a
 * target bill type, payer, client and optional new name. The constructor builds the controls,
 * attaches the event handlers and then binds every lookup, leaving payers disabled and every
 * selection cleared. Choosing a bill type decides whether that side's payer lookup is enabled and
 * required, and choosing a client on either side makes a client required on both sides. The label
 * badges act as the shared flags that ValidateUserInput reads to decide which fields are required.
 * Process then validates, filters the stored records by the source, rewrites each match for the
 * target, inserts or overwrites, and shows a per-record summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;
using LIS.Express.Forms.Billing.Utils;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Payers;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(LocaleEntry59))]
    internal partial class PermittedDiagnosisCopyForm : ScannerForm
    {
        /// <summary>
        /// Each service is created once per form instance from the global provider and released in
        /// Dispose. All lookups, reads and writes below go through these fields.
        /// </summary>
        private readonly IBillTypeService billTypeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>();
        private readonly ClientLookup clientLookup = new ClientLookup();
        private readonly IPayerService payerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>();
        /// <summary>
        /// After GetInsertUpdateConflicts, this service exposes RulesConflictDetails, and
        /// CopyDiagnoses reads that property right after each check. The two calls must stay
        /// paired, with no other service call between them.
        /// </summary>
        private readonly PermittedDiagnosisService permittedDiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PermittedDiagnosisService>();

        #region Constructores y Destructores

        /// <summary>
        /// InitializeComponent must run first so the controls exist before handlers attach to them
        /// and before Initialize binds them. Handlers are attached before Initialize, so any
        /// ValueChanged raised while the lookups are cleared reaches FilterPayer and
        /// UpdateClientStatus.
        /// </summary>
        public PermittedDiagnosisCopyForm()
        {
            InitializeComponent();
            RegisterHandlers();
            Initialize();
        }

        private void RegisterHandlers()
        {
            buttonProcess.Click += ButtonProcess_Click;
            buttonClean.Click += ButtonClean_Click;
            billTypeInput.ValueChanged += BillTypeInput_ValueChanged;
            billTypeOutput.ValueChanged += BillTypeOutput_ValueChanged;
            // Both client lookups share one handler because the client requirement is applied to
            // both sides together.
            clientInput.ValueChanged += Client_ValueChanged;
            clientOutput.ValueChanged += Client_ValueChanged;
        }

        #endregion

        #region Inicializar

        private void Initialize()
        {
            // Payers start disabled and stay so until FilterPayer finds a bill type that allows
            // several payers.
            payerInput.Enabled = false;
            payerOutput.Enabled = false;
            InitializeBillTypeInput();
            InitializeBillTypeOutput();
            InitializePayers();
            InitializeClientInput();
            InitializeClientOutput();
        }

        /// <summary>
        /// The payer lookups get their columns here but no source rows. Their list is filled later
        /// by ApplyQuery in FilterPayer, once a bill type is known.
        /// </summary>
        private void InitializePayers()
        {
            payerInput
                .SetFormType(typeof(PayerEditorBinder))
                .BindList<PayerDTO>(editor => editor
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(p => p.Code, null, null, null, null)
                    .AddColumn(p => p.Name, null, null, null, null)
                    .AddColumn(p => p.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));

            payerOutput
                .SetFormType(typeof(PayerEditorBinder))
                .BindList<PayerDTO>(editor => editor
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(p => p.Code, null, null, null, null)
                    .AddColumn(p => p.Name, null, null, null, null)
                    .AddColumn(p => p.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));

            // Clearing both payers leaves them empty, matching the disabled state set in
            // Initialize.
            payerInput.Delete();
            payerOutput.Delete();
        }

        private void InitializeBillTypeInput()
        {
            // The loader delegate supplies the rows; Delete then leaves the lookup with nothing
            // selected, so validation fails until the user picks a bill type.
            billTypeInput
                .SetFormType(typeof(BillTypeEditor))
                .BindList<BillTypeDTO>(LoadBillTypeInput);

            billTypeInput.Delete();
        }

        private void InitializeBillTypeOutput()
        {
            billTypeOutput
                .SetFormType(typeof(BillTypeEditor))
                .BindList<BillTypeDTO>(LoadBillTypeOutput);

            billTypeOutput.Delete();
        }

        private void InitializeClientInput()
        {
            clientInput
                .SetFormType(typeof(ClientEditForm))
                .BindList<ClientSummary>(LoadClientInput);

            clientInput.Delete();
        }

        private void InitializeClientOutput()
        {
            clientOutput
                .SetFormType(typeof(ClientEditForm))
                .BindList<ClientSummary>(LoadClientOutput);

            clientOutput.Delete();
        }

        /// <summary>
        /// Both sides list only active bill types, keyed by the same member that is passed to
        /// SetValueMember. The input and output loaders are identical.
        /// </summary>
        private void LoadBillTypeInput(LookupEditor<BillTypeDTO> editor)
        {
            editor
                .SetSource(billTypeService.GetActives(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(d => d.Code, null, null, null, null)
                .AddColumn(d => d.Name, null, null, null, null)
                .AddColumn(d => d.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
        }

        private void LoadBillTypeOutput(LookupEditor<BillTypeDTO> editor)
        {
            editor
                .SetSource(billTypeService.GetActives(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(d => d.Code, null, null, null, null)
                .AddColumn(d => d.Name, null, null, null, null)
                .AddColumn(d => d.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
        }

        private void LoadClientInput(LookupEditor<ClientSummary> editor)
        {
            // Clients on both sides come from the active clients of clientLookup, so an inactive
            // client can't be chosen as a source or a target.
            editor
                .SetSource(clientLookup.GetActiveClients(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(d => d.Code, null, null, null, null)
                .AddColumn(d => d.Name, null, null, null, null)
                .AddColumn(d => d.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
        }

        private void LoadClientOutput(LookupEditor<ClientSummary> editor)
        {
            editor
                .SetSource(clientLookup.GetActiveClients(), null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(d => d.Code, null, null, null, null)
                .AddColumn(d => d.Name, null, null, null, null)
                .AddColumn(d => d.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Validation runs before the splash is shown, so a failed check never leaves the parent
        /// form locked.
        /// </summary>
        private void ButtonProcess_Click(object sender, EventArgs e)
        {
            if (!ValidateUserInput()) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(355051), false, false, ParentFormState.Locked);

            // ToList runs the deferred filter query once. Without it, the emptiness check and the
            // build step would each run all the filters again.
            var filteredDiagnosisList = GetFilteredDiagnosisList().ToList();

            if (!filteredDiagnosisList.Any())
            {
                // The splash locks the parent form, so it is closed before the message is shown.
                // Nothing is written when no record matches.
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(351946), ReviewStage.Approved, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                return;
            }

            // Records are rebuilt for the target first and only then written, so the form state is
            // read for every record before any insert changes the stored data.
            var updatedFilteredDiagnosisList = BuildOutputDiagnosisList(filteredDiagnosisList);
            var summaryDiagnosisDictionary = CopyDiagnoses(updatedFilteredDiagnosisList);

            // The processing splash is closed before ShowResults opens its own splash and the
            // modal results dialog.
            SplashHelper.CloseSplash(true);
            ShowResults(summaryDiagnosisDictionary);
        }

        private void ButtonClean_Click(object sender, EventArgs e)
        {
            CleanUserInput();
        }

        private void BillTypeInput_ValueChanged(object sender, EventArgs e)
        {
            FilterPayer(billTypeInput, payerInput, true);
        }

        private void BillTypeOutput_ValueChanged(object sender, EventArgs e)
        {
            FilterPayer(billTypeOutput, payerOutput, false);
        }

        private void Client_ValueChanged(object sender, EventArgs e)
        {
            UpdateClientStatus();
        }

        #endregion

        #region Utilidades

        /// <summary>
        /// The splash covers building the results form and is closed before the modal dialog opens,
        /// because the dialog can't be used while the parent is locked. The using block disposes
        /// the results form once the dialog closes.
        /// </summary>
        private void ShowResults(Dictionary<int, SummaryResult> summaryDiagnosisDictionary)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(351999), false, false, ParentFormState.Locked);
            using (var resultsForm = new CopierResultsForm(summaryDiagnosisDictionary, typeof(PermittedDiagnosisForm)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(resultsForm, this);
            }
        }

        /// <summary>
        /// Both bill types are always required. Payer and client are required only while their
        /// label badge is visible, as set by FilterPayer and UpdateClientStatus. Every check runs
        /// instead of stopping at the first failure, so all missing fields are flagged at once.
        /// Example: source bill type set, target empty, source client chosen, target client empty
        /// gives errors on billTypeOutput and clientOutput and returns false.
        /// </summary>
        private bool ValidateUserInput()
        {
            // Errors from a previous attempt are removed first, so only the current failures are
            // shown.
            ClearErrors();
            var isValid = true;

            if (!billTypeInput.SelectedId.HasValue)
            {
                SetFieldError(billTypeInput, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                isValid = false;
            }

            if (!billTypeOutput.SelectedId.HasValue)
            {
                SetFieldError(billTypeOutput, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                isValid = false;
            }

            if (labelPayerInput.BadgeVisible)
            {
                if (!payerInput.SelectedId.HasValue)
                {
                    SetFieldError(payerInput, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            if (labelPayerOutput.BadgeVisible)
            {
                if (!payerOutput.SelectedId.HasValue)
                {
                    SetFieldError(payerOutput, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            if (labelClientInput.BadgeVisible)
            {
                if (!clientInput.SelectedId.HasValue)
                {
                    SetFieldError(clientInput, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            if (labelClientOutput.BadgeVisible)
            {
                if (!clientOutput.SelectedId.HasValue)
                {
                    SetFieldError(clientOutput, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            return isValid;
        }

        private void ClearErrors()
        {
            ClearFieldError(billTypeInput);
            ClearFieldError(billTypeOutput);
            ClearFieldError(payerInput);
            ClearFieldError(payerOutput);
            ClearFieldError(clientInput);
            ClearFieldError(clientOutput);
        }

        /// <summary>
        /// Returns the form to the state left by Initialize: texts empty, selections cleared,
        /// payers disabled and not required, clients not required, and both options unchecked.
        /// </summary>
        private void CleanUserInput()
        {
            ClearErrors();

            textEditDiagnosisInput.Text = string.Empty;
            textEditDiagnosisOutput.Text = string.Empty;

            billTypeInput.CancelEdit();
            billTypeOutput.CancelEdit();

            payerInput.CancelEdit();
            payerOutput.CancelEdit();
            payerInput.Enabled = false;
            payerOutput.Enabled = false;
            labelPayerInput.BadgeVisible = false;
            labelPayerOutput.BadgeVisible = false;
            clientInput.CancelEdit();
            clientOutput.CancelEdit();
            labelClientInput.BadgeVisible = false;
            labelClientOutput.BadgeVisible = false;
            checkEditCopyComments.Checked = false;
            checkEditOverwrite.Checked = false;
        }

        /// <summary>
        /// A client on either side makes clients required on both sides. The requirement is dropped
        /// only when both are empty. Example: choosing client 4 as the source only puts a badge on
        /// the target client too, so validation then asks for a target client.
        /// </summary>
        private void UpdateClientStatus()
        {
            if (clientInput.SelectedId.HasValue || clientOutput.SelectedId.HasValue)
            {
                labelClientInput.BadgeVisible = true;
                labelClientOutput.BadgeVisible = true;
            }
            else
            {
                labelClientInput.BadgeVisible = false;
                labelClientOutput.BadgeVisible = false;
            }
        }

        /// <summary>
        /// Has three outcomes. With no bill type, the payer is disabled. With a single-payer bill
        /// type, or a multiple-payer one whose payer list is empty, it is also disabled. Otherwise
        /// it is enabled, required, and limited to active payers whose ids appear in the bill
        /// type's list. Example: bill type with MultiplePayer true and Payers [3, 7], where payer 7
        /// is inactive, lists only payer 3 and marks the payer required. The splash covers GetById
        /// and GetAll and is closed after every branch.
        /// </summary>
        private void FilterPayer(SearchLookUpControl billTypeControl, SearchLookUpControl payerControl, bool isInput)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(352038), false, false, ParentFormState.Locked);

            if (billTypeControl.SelectedId.HasValue)
            {
                int idBillType = billTypeControl.SelectedId.Value;
                var billType = billTypeService.GetById(idBillType);

                if (!billType.MultiplePayer)
                {
                    DisablePayer(payerControl, isInput);
                }
                else
                {
                    var billPayers = billType.Payers.ToList();

                    if (!billPayers.Any())
                    {
                        DisablePayer(payerControl, isInput);
                    }
                    else
                    {
                        var payers = payerService.GetAll().Where(p => billPayers.Contains(p.Id) && p.Active);

                        if (isInput)
                        {
                            labelPayerInput.BadgeVisible = true;
                        }
                        else
                        {
                            labelPayerOutput.BadgeVisible = true;
                        }

                        // The old selection is dropped before the new list is applied, because a
                        // payer chosen for the previous bill type may not belong to this one.
                        payerControl.CancelEdit();
                        payerControl.ApplyQuery(payers);
                        payerControl.Refresh();
                        payerControl.Enabled = true;
                    }
                }
            }
            else
            {
                DisablePayer(payerControl, isInput);
            }

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Both the requirement flag and the selection are reset here. Filtering and output
        /// building read the payer's SelectedId without checking Enabled.
        /// </summary>
        private void DisablePayer(SearchLookUpControl payerControl, bool isInput)
        {
            if (isInput)
            {
                labelPayerInput.BadgeVisible = false;
            }
            else
            {
                labelPayerOutput.BadgeVisible = false;
            }

            payerControl.Enabled = false;
            payerControl.CancelEdit();
        }

        /// <summary>
        /// Each matched record becomes a new DTO with no Id, marked Active. It keeps the source
        /// date range, gender, CPT code and diagnosis. The name is replaced by the target text when
        /// that text is not blank; the blank test trims, but the untrimmed text is stored. Comments
        /// are copied only when the checkbox is set. The scope is narrowed to the target:
        /// AllBillTypes is false with only the target bill type listed. Payers are the target payer
        /// or an empty list with AllPayers false. Clients are the target client or none with
        /// AllClients true. Example: a source record with AllClients true, copied to client 12,
        /// gets Clients [12] and AllClients false.
        /// </summary>
        private IEnumerable<PermittedDiagnosisDTO> BuildOutputDiagnosisList(IEnumerable<PermittedDiagnosisDTO> filteredDiagnosisList)
        {
            var filteredDiagnosisListWithUpdate = new List<PermittedDiagnosisDTO>();

            foreach (var diagnosis in filteredDiagnosisList)
            {
                var updatedDiagnosis = new PermittedDiagnosisDTO { Active = true, InitYear = diagnosis.InitYear, InitMonth = diagnosis.InitMonth, InitDay = diagnosis.InitDay, FinalYear = diagnosis.FinalYear, FinalMonth = diagnosis.FinalMonth, FinalDay = diagnosis.FinalDay, Name = textEditDiagnosisOutput.Text.Trim().Equals(string.Empty) ? diagnosis.Name : textEditDiagnosisOutput.Text, Gender = diagnosis.Gender };
                if (checkEditCopyComments.Checked) updatedDiagnosis.Comments = diagnosis.Comments;
                updatedDiagnosis.CptCodeId = diagnosis.CptCodeId;
                updatedDiagnosis.CptCodeName = diagnosis.CptCodeName;
                updatedDiagnosis.Diagnosis = diagnosis.Diagnosis;
                updatedDiagnosis.AllBillTypes = false;

                // ValidateUserInput requires a target bill type, so when called from ButtonProcess
                // this branch runs for every record.
                if (billTypeOutput.SelectedId.HasValue)
                {
                    updatedDiagnosis.BillTypes = new List<int> { billTypeOutput.SelectedId.Value };

                    if (payerOutput.SelectedId.HasValue)
                    {
                        updatedDiagnosis.AllPayers = false;
                        updatedDiagnosis.Payers = new List<int> { payerOutput.SelectedId.Value };
                    }
                    else
                    {
                        updatedDiagnosis.AllPayers = false;
                        updatedDiagnosis.Payers = new List<int>();
                    }

                    if (clientOutput.SelectedId.HasValue)
                    {
                        updatedDiagnosis.AllClients = false;
                        updatedDiagnosis.Clients = new List<int> { clientOutput.SelectedId.Value };
                    }
                    else
                    {
                        updatedDiagnosis.AllClients = true;
                        updatedDiagnosis.Clients = new List<int>();
                    }
                }

                filteredDiagnosisListWithUpdate.Add(updatedDiagnosis);
            }

            return filteredDiagnosisListWithUpdate;
        }

        /// <summary>
        /// Starts from every stored record with its relations and narrows it once for each source
        /// criterion that is set. A record passes a criterion when it lists the id or is flagged
        /// for all. The name test is a case-sensitive substring match. Example: with payer 5
        /// selected, records with Payers [5, 9] or AllPayers true stay, and one with Payers [9] is
        /// dropped. The query is deferred until ButtonProcess calls ToList.
        /// </summary>
        private IEnumerable<PermittedDiagnosisDTO> GetFilteredDiagnosisList()
        {
            var filteredDiagnosisList = permittedDiagnosisService.GetAllWithRelations();

            var diagnosisText = textEditDiagnosisInput.Text.Trim();
            if (!diagnosisText.Equals(string.Empty)) filteredDiagnosisList = from i in filteredDiagnosisList where i.Name.Contains(diagnosisText) select i;

            if (billTypeInput.SelectedId.HasValue)
            {
                var idBillType = billTypeInput.SelectedId.Value;

                filteredDiagnosisList = from i in filteredDiagnosisList where i.BillTypes.Contains(idBillType) || i.AllBillTypes select i;
            }

            if (payerInput.SelectedId.HasValue)
            {
                var idPayer = payerInput.SelectedId.Value;

                filteredDiagnosisList = from i in filteredDiagnosisList where i.Payers.Contains(idPayer) || i.AllPayers select i;
            }

            if (clientInput.SelectedId.HasValue)
            {
                var idClient = clientInput.SelectedId.Value;

                filteredDiagnosisList = from i in filteredDiagnosisList where i.Clients.Contains(idClient) || i.AllClients select i;
            }

            return filteredDiagnosisList;
        }

        /// <summary>
        /// For each built record, the service is first asked for conflicts. With none, the record
        /// is inserted and its new id is recorded as Success and remembered in idsList. Otherwise
        /// the conflict details are read, skipping rows inserted earlier in this same run, so new
        /// copies are not reported or overwritten against each other. The result is keyed by row
        /// id.
        /// </summary>
        private Dictionary<int, SummaryResult> CopyDiagnoses(IEnumerable<PermittedDiagnosisDTO> filteredDiagnosisList)
        {
            var idsList = new List<int>();
            var summaryDiagnosisDictionary = new Dictionary<int, SummaryResult>();

            foreach (var diagnosis in filteredDiagnosisList)
            {
                if (!permittedDiagnosisService.GetInsertUpdateConflicts(diagnosis).Any())
                {
                    var rowId = permittedDiagnosisService.Insert(diagnosis);
                    summaryDiagnosisDictionary.Add(rowId, SummaryResult.Success);
                    idsList.Add(rowId);
                }
                else
                {
                    var conflictDictionary = permittedDiagnosisService.RulesConflictDetails;
                    var filteredConflictDictionary = conflictDictionary.Where(c => !idsList.Contains(c.Key));

                    foreach (var keyPair in filteredConflictDictionary)
                    {
                        // With overwrite checked, only a CONFLICT result loads the existing row,
                        // takes the copied record's diagnosis, and is updated with its relations.
                        // Every other result, and every conflict when overwrite is off, goes to
                        // AddToConflictDictionary.
                        if (keyPair.Value == ComparisonResult.CONFLICT)
                        {
                            if (checkEditOverwrite.Checked)
                            {
                                var updatedDiagnosis = permittedDiagnosisService.GetById(keyPair.Key);
                                updatedDiagnosis.Diagnosis = diagnosis.Diagnosis;
                                permittedDiagnosisService.UpdatePermittedDiagnosisAndRelations(updatedDiagnosis);

                                // The same existing row can conflict with several copied records,
                                // and Dictionary.Add throws on an existing key. This check keeps
                                // one Overwritten entry per row, although the update itself runs
                                // each time.
                                if (summaryDiagnosisDictionary.ContainsKey(updatedDiagnosis.Id)) continue;
                                summaryDiagnosisDictionary.Add(updatedDiagnosis.Id, SummaryResult.Overwritten);
                                continue;
                            }
                        }

                        // The helper returns the dictionary to use from then on, so its result
                        // replaces the local reference.
                        summaryDiagnosisDictionary = CopierResultsUtils.AddToConflictDictionary(summaryDiagnosisDictionary, keyPair.Key, keyPair.Value);
                    }
                }
            }

            return summaryDiagnosisDictionary;
        }

        #endregion
    }
}
