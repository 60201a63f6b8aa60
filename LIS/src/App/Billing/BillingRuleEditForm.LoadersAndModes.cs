/*
 * Fills the billing rule editor's list and lookup controls, and switches its controls between
 * modes. Each loader puts its items in a small holder object and hands one of that holder's
 * methods to the control's binding call, along with the editor form type. SubmitTestRequisition
 * fills the relation editor from the selected rule's tests and hooks two move handlers, which add
 * the child ids of moved battery or set tests. ApplyPayerMode and ApplyRuleMode read a radio
 * group's value and set enabled, badge, visibility and combo state to match.
 */
using System.Linq;
using LIS.Express.Controls.ExpressFullRelation;
using LIS.Express.Core.ExpressFormRelation.Engines;
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace App.Billing
{
    internal partial class BillingRuleEditForm : GridForm
    {
        private void LoadPayers(System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> payers)
        {
            // The payers come from the caller rather than a service, so the holder's
            // ApplyPayerSort works over exactly the list passed in.
            var holder = new PayerListHolder { Items = payers };
            deleteButton.SetFormType(typeof(PayerEditorBinder)).BindList<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>(holder.ApplyPayerSort);
            deleteButton.Delete();
        }

        private void LoadRules()
        {
            var clients = new EntitySortClosure();
            var clientLookup = new ClientLookup();
            // All clients are fetched here, and the holder's ApplyNameSort is then passed to the
            // binding on cancelButton.
            clients.Items = clientLookup.GetAllClients();
            cancelButton.SetFormType(typeof(ClientEditForm)).BindList<ClientSummary>(clients.ApplyNameSort);
            cancelButton.Delete();
        }

        private void LoadPatient()
        {
            var patients = new PatientLoadContext();
            // Only the patients returned by GetActive are offered to the binding.
            patients.Items = patientService.GetActive();
            patientBinding.SetFormType(typeof(PatientForm)).BindList<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO>(patients.ApplyPatientSort);
            patientBinding.Delete();
        }

        private void SubmitTestRequisition()
        {
            var requisition = new TestOrderRequisitionRelation();
            var testIds = new System.Collections.Generic.List<int>();

            // With no selected rule, testIds stays empty and requisition.Id keeps its default, so
            // the editor starts with no tests.
            if (SelectedId.HasValue)
            {
                // The rule is fetched by id and its Tests are copied into a new list, which
                // becomes the requisition's ListIds.
                testIds = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Rules.BillingRules.BillingRuleService>().GetById(SelectedId.Value).Tests.ToList();
                requisition.Id = SelectedId.Value;
            }

            requisition.ListIds = testIds;

            // Each configuration delegate is created only the first time and stored on
            // DelegateCache, so later calls reuse the same delegate instance.
            relationEditor.SetSource<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO, TestDetailsForm>(requisition, ResourceStrings.GetString2(18281), DelegateCache.ConfigureRequisitionGrid ?? (DelegateCache.ConfigureRequisitionGrid = new System.Action<IDtoQuery2<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO>>(DelegateCache.Instance.ApplyRequisitionSort))).Configure<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO>(DelegateCache.ConfigureRequisitionSummary ?? (DelegateCache.ConfigureRequisitionSummary = new System.Action<GridConfigurator<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO>>(DelegateCache.Instance.OrderTestRequisitionsByCodeName)));

            relationEditor.RefreshLayout();
            relationEditor.ShowCheckPanel = false;
            relationEditor.RelationMoved += OnRelationMoved;
            relationEditor.ElementsMoveRequested += OnElementsMoved;
        }

        private void OnRelationMoved(object sender, MoveRelationEventArgs e)
        {
            // Only battery and set tests are looked at below; other moved tests are skipped.
            var movedTests = e.ElementsMoved.Cast<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO>().ToArray();
            var listIds = relationEditor.ListIds.ToList();
            var childIds = new System.Collections.Generic.List<int>();

            foreach (var test in movedTests)
            {
                if (test.Type != MIVITIX.Core.Shared.Enums.TestType.Battery && test.Type != MIVITIX.Core.Shared.Enums.TestType.Set)
                {
                    continue;
                }

                // Except also removes repeats, so a child listed twice by one test is counted
                // once.
                var headers = test.ChildrenIds.ToList().Except(listIds).ToList();
                // Filtering against childIds stops a child shared by two moved tests from being
                // added twice. For example, test A has children [4,5,6] and test B has [6,7], with
                // ListIds [5]. A adds [4,6], and B adds only [7], giving [4,6,7].
                var assigned = headers.Except(childIds).ToList();

                childIds.AddRange(assigned);
            }

            // The collected child ids are handed to the editor in a single ApplyIds call after the
            // loop.
            relationEditor.ApplyIds(childIds);
        }

        private void OnElementsMoved(object sender, MoveElemetsEventArgs e)
        {
            var movedTests = e.ElementsMoved.Cast<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO>().ToArray();
            var selectedIds = relationEditor.SelectedIdsView.ToList();
            var childIds = new System.Collections.Generic.List<int>();

            // Battery and set tests are the only moved tests whose children are checked.
            foreach (var test in movedTests.Where(item => item.Type == MIVITIX.Core.Shared.Enums.TestType.Battery || item.Type == MIVITIX.Core.Shared.Enums.TestType.Set))
            {
                // Children are compared with the editor's current selection, not with its ListIds.
                // Except removes repeats only within one test, so a child shared by two tests is
                // appended once for each.
                var missing = test.ChildrenIds.ToList().Except(selectedIds).ToList();
                childIds.AddRange(missing);
            }

            relationEditor.SetSelectedIds(childIds);
        }

        private void LoadCptCodes()
        {
            var context = new CptCodeLoadContext();
            // The CPT code service is created through the provider service, the same way
            // SubmitTestRequisition gets the billing rule service.
            var cptCodeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes.CptCodeService>();

            context.Items = cptCodeService.GetAll();

            // The lookup lists CptCodeDTO items. ToM2MBillingRuleCptCode turns a picked code into
            // the rule-to-code link DTO, and the selection grid is ordered by
            // OrderM2MBillingRuleCptCodes.
            cptCodeQuery.WithEditorType(typeof(CptCodeEditForm)).BindLookUp<MIVITIX.Core.DataTransferObjects.Billing.Rules.M2MBillingRuleCptCodeDTO, MIVITIX.Core.DataTransferObjects.Billing.CptCodes.CptCodeDTO>(context.ApplyCptCodeMultiSelect, DelegateCache.CreateRuleCptCode ?? (DelegateCache.CreateRuleCptCode = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.CptCodes.CptCodeDTO, MIVITIX.Core.DataTransferObjects.Billing.Rules.M2MBillingRuleCptCodeDTO>(DelegateCache.Instance.ToM2MBillingRuleCptCode))).BindSelection<MIVITIX.Core.DataTransferObjects.Billing.Rules.M2MBillingRuleCptCodeDTO>(DelegateCache.ConfigureRuleCptCodes ?? (DelegateCache.ConfigureRuleCptCodes = new System.Action<GridBuilder<MIVITIX.Core.DataTransferObjects.Billing.Rules.M2MBillingRuleCptCodeDTO>>(DelegateCache.Instance.OrderM2MBillingRuleCptCodes)));
            // Reload is called after binding so the lookup shows the items loaded above.
            cptCodeQuery.Reload();
        }

        private void ToggleDetailsVisibility(object sender, System.EventArgs e)
        {
            // The panel simply follows the checkbox, so it is shown only while the box is checked.
            detailsPanel.Visible = detailsCheck.Checked;
        }

        private void ApplyPayerMode(object sender, System.EventArgs e)
        {
            // A null value casts to null and falls to the last branch. A value that is not a
            // string throws InvalidCastException.
            var payerMode = (string)payerModeGroup.EditValue;
            if (payerMode == ResourceStrings.GetString2(258426))
            {
                billTypeInput.Enabled = true;
                // deleteButton is enabled only in this mode, and only once isInitialized is true.
                deleteButton.Enabled = isInitialized;
                cancelButton.Enabled = true;
                patientBinding.Enabled = true;
                effectiveDateLabel.BadgeVisible = true;
                descriptionLabel.BadgeVisible = false;
                billingSection.BadgeVisible = false;
            }
            else if (payerMode == ResourceStrings.GetString2(147337))
            {
                billTypeInput.Enabled = false;
                deleteButton.Enabled = false;
                cancelButton.Enabled = true;
                patientBinding.Enabled = true;
                effectiveDateLabel.BadgeVisible = false;
                feeLabel.BadgeVisible = false;
                descriptionLabel.BadgeVisible = true;
                billingSection.BadgeVisible = false;
            }
            else if (payerMode == ResourceStrings.GetString2(152077))
            {
                billTypeInput.Enabled = false;
                deleteButton.Enabled = false;
                cancelButton.Enabled = true;
                patientBinding.Enabled = true;
                effectiveDateLabel.BadgeVisible = false;
                feeLabel.BadgeVisible = false;
                descriptionLabel.BadgeVisible = true;
                billingSection.BadgeVisible = true;
            }
            else
            {
                // An unrecognized mode only clears the badges, leaving every control's Enabled
                // state as the previous mode set it.
                effectiveDateLabel.BadgeVisible = false;
                feeLabel.BadgeVisible = false;
                descriptionLabel.BadgeVisible = false;
                billingSection.BadgeVisible = false;
            }
        }

        private void ApplyRuleMode(object sender, System.EventArgs e)
        {
            var ruleMode = (string)ruleModeGroup.EditValue;
            // If the value matches none of the three strings, nothing on the form changes.
            if (ruleMode == ResourceStrings.GetString2(348359))
            {
                manualEntryPanel.Visible = true;
                bottomPanel.Visible = false;
            }
            else if (ruleMode == ResourceStrings.GetString2(348502))
            {
                manualEntryPanel.Visible = false;
                bottomPanel.Visible = true;
                payerGroup.Text = ResourceStrings.GetString2(18281);
                // In this mode the combo is cleared and left editable, so the user picks a payer.
                payerCombo.EditValue = null;
                payerCombo.ReadOnly = false;
                payerCombo.RefreshEditValue();
            }
            else if (ruleMode == ResourceStrings.GetString2(348592))
            {
                manualEntryPanel.Visible = false;
                bottomPanel.Visible = true;
                payerGroup.Text = ResourceStrings.GetString2(348613);
                // In this mode the combo gets a preset value and is made read-only.
                // RefreshEditValue is then called so the display matches the new value.
                payerCombo.EditValue = ResourceStrings.GetString2(348628);
                payerCombo.ReadOnly = true;
                payerCombo.RefreshEditValue();
            }
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
