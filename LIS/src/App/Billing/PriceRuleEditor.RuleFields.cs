/*
 * Moves price rule data between the editor's controls and a BillingPriceRule entity, and fills the
 * option lists the editor offers. CopyFormToRule writes the form back onto an entity, and ShowRule
 * does the reverse, restoring the charge, target row, selectors and related rules. The Load
 * methods bind the bill type, payer and client selectors to relations built around the current
 * SelectedId; ShowRule later reloads those selectors and applies the entity's own choices.
 * OpenFromQuery opens a second, modeless editor over a query of rules.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Rules;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.LIS.Environment;

    internal partial class PriceRuleEditor : GridForm
    {
        /// <summary>
        /// Copies the form onto the entity. Only the foreign key that matches the chosen charge
        /// receives percentEdit.SelectedRowId, and the other five are set to null, so a rule points
        /// at a single kind of item.
        /// </summary>
        private void CopyFormToRule(BillingPriceRule entity, bool isNew)
        {
            entity.Name = this.commentTextEdit.Text;
            entity.BillToInsurance = this.billToInsuranceCheck.Checked;
            entity.BillToClient = this.billToClientCheck.Checked;
            entity.BillToPatient = this.billToPatientCheck.Checked;
            // A charge must be selected: the selected item's text is parsed back into a
            // BillingCharge value.
            var charge = EnumHelper.StringToValue<BillingCharge>(this.chargeComboBox.SelectedItem.ToString());
            entity.Charge = charge;

            entity.TestId = charge == BillingCharge.Test ? this.percentEdit.SelectedRowId : null;
            entity.AdditionalFeeId = charge == BillingCharge.Additional ? this.percentEdit.SelectedRowId : null;
            entity.ProcedureId = charge == BillingCharge.Procedure ? this.percentEdit.SelectedRowId : null;
            entity.TravelFeeId = charge == BillingCharge.Travel ? this.percentEdit.SelectedRowId : null;
            entity.OrganismId = charge == BillingCharge.Organism ? this.percentEdit.SelectedRowId : null;
            entity.SensitivityId = charge == BillingCharge.Sensitivity ? this.percentEdit.SelectedRowId : null;
            entity.EffectiveDate = (DateTime?)this.effectiveDate.EditValue;
            var cptCodes = this.billingSummary.Items.Cast<M2MBillingPriceRuleCptCodeDTO>().ToList();
            // The rule's price is the total of the CPT code prices in the billing summary. For
            // example, codes priced 10 and 15 give 25, and an empty summary gives 0.
            entity.Price = cptCodes.Any() ? cptCodes.Sum(x => x.Price) : 0;
            entity.AllBillTypes = this.billTypesSelector.SelectAll;
            entity.AllPayers = this.payersSelector.SelectAll;
            entity.AllClients = this.clientsSelector.SelectAll;
            entity.AllPatients = this.patientsSelector.IsChecked;
            entity.LastModifiedDate = DateTime.UtcNow;
        }

        /// <summary>
        /// Restores the form from the entity while a splash form keeps the parent locked. The
        /// splash closes after the related rules have been loaded.
        /// </summary>
        private void ShowRule(BillingPriceRule entity)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, ParentFormState.Locked);

            this.commentTextEdit.Text = entity.Name;

            this.billToInsuranceCheck.Checked = entity.BillToInsurance;
            this.billToClientCheck.Checked = entity.BillToClient;
            this.billToPatientCheck.Checked = entity.BillToPatient;
            this.chargeComboBox.EditValue = new EnumItem(EnumHelper.ValueToString(entity.Charge, true), entity.Charge);
            // Runs the charge change handler directly so that the controls depending on the charge
            // are set up before the matching row id is assigned below.
            this.ChargeComboBox_SelectedIndexChanged(this, new EventArgs());
            this.effectiveDate.EditValue = entity.EffectiveDate;

            // Mirrors the mapping in CopyFormToRule by reading back the id column that belongs to
            // the charge. Any other charge leaves no row selected.
            this.percentEdit.SelectedRowId = entity.Charge switch
            {
                BillingCharge.Test => entity.TestId,
                BillingCharge.Additional => entity.AdditionalFeeId,
                BillingCharge.Procedure => entity.ProcedureId,
                BillingCharge.Travel => entity.TravelFeeId,
                BillingCharge.Organism => entity.OrganismId,
                BillingCharge.Sensitivity => entity.SensitivityId,
                _ => null,
            };
            this.percentEdit.RefreshView();
            this.commentButtons.AddComment(entity.Comments);

            // Reloads every selector before the stored choices are applied, so the entity's
            // selections are set on fresh lists.
            this.billTypesSelector.ReloadSelection();
            this.payersSelector.ReloadSelection();
            this.clientsSelector.ReloadSelection();
            this.patientsSelector.CommitSelection();

            // Bill type and payer choices are only restored when the rule bills insurance.
            // Otherwise both selectors are disabled and keep no stored selection.
            if (entity.BillToInsurance)
            {
                this.billTypesSelector.SelectAll = entity.AllBillTypes;
                if (!entity.AllBillTypes)
                {
                    this.billTypesSelector.SetSelectedIds(entity.BillTypes.Select(x => x.Id));
                }

                this.payersSelector.SelectAll = entity.AllPayers;
                // The payer selector stays enabled only if the rule covers all payers or names at
                // least one payer.
                this.payersSelector.Enabled = entity.AllPayers || entity.Payers.Any();
                if (!entity.AllPayers)
                {
                    if (entity.Payers.Any())
                    {
                        this.payersSelector.SetSelectedIds(entity.Payers.Select(x => x.Id));
                    }
                }
            }
            else
            {
                this.billTypesSelector.Enabled = false;
                this.payersSelector.Enabled = false;
            }

            // Client and patient choices are restored whatever the bill-to flags are.
            this.clientsSelector.SelectAll = entity.AllClients;
            if (!entity.AllClients)
            {
                this.clientsSelector.SetSelectedIds(entity.Clients.Select(x => x.Id));
            }

            this.patientsSelector.IsChecked = entity.AllPatients;
            if (!entity.AllPatients)
            {
                this.patientsSelector.SyncSelection(entity.Patients.Select(x => x.Id));
            }

            // Runs after every selector has been set, so it works on the final payer and bill type
            // state.
            this.RefreshPayerSelection();
            this.LoadRulesForTest(entity.Id);

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Builds a new editor over the given rules while a splash form is shown, then closes the
        /// splash and shows the editor modelessly with this form as its owner.
        /// </summary>
        private void OpenFromQuery(IQueryable<BillingPriceRule> entities)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(348449), false, false, ParentFormState.Locked);

            var newForm = new PriceRuleEditor(entities);

            SplashHelper.CloseSplash(true);

            WinFormsHelpers.ShowModeless(newForm, this, false, true);
        }

        /// <summary>
        /// Fills the charge list with only the BillingCharge values that DelegateCache allows. Each
        /// value is wrapped in an EnumItem that pairs its display text with the value.
        /// </summary>
        private void LoadChargeOptions()
        {
            this.chargeComboBox.Properties.Items.AddRange(Enum.GetValues(typeof(BillingCharge))
                .Cast<BillingCharge>()
                .Where(x => DelegateCache.Instance.IsChargeSelectable(x))
                .Select(x => new EnumItem(EnumHelper.ValueToString(x, true), x))
                .ToList());
        }

        /// <summary>
        /// For an existing rule, loads its stored bill type ids and gives the relation the rule id.
        /// A new rule gets an empty id list and no rule id.
        /// </summary>
        private void LoadBillTypes()
        {
            var ids = new List<int>();
            var relation = new BillTypeDbRelation();

            if (this.SelectedId.HasValue)
            {
                // The service is disposed as soon as the ids have been read.
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PriceRuleService>())
                {
                    ids = service.GetById(this.SelectedId.Value).BillTypes.ToList();
                    relation.Id = this.SelectedId.Value;
                }
            }

            relation.ListIds = ids;
            this.billTypesSelector.SetSource<BillTypeDTO, BillTypeEditor>(relation, ResourceStrings.GetString2(17694), DelegateCache.Instance.ApplyBillTypeSort)
                .Configure<BillTypeDTO>(DelegateCache.Instance.SortBillTypesForGrid);

            this.billTypesSelector.RefreshLayout();
        }

        /// <summary>
        /// Starts the payer relation with an empty id list and no rule id. ShowRule sets the rule's
        /// own payer choices later.
        /// </summary>
        private void LoadPayers()
        {
            var relation = new PayerRelation { ListIds = new List<int>() };
            this.payersSelector.SetSource<PayerDTO, PayerEditorBinder>(relation, ResourceStrings.GetString2(18067), DelegateCache.Instance.ApplyPayerSort)
                .Configure<PayerDTO>(DelegateCache.Instance.ApplyPayerOrdering);

            this.payersSelector.RefreshLayout();
        }

        /// <summary>
        /// Works like LoadBillTypes but for clients: an existing rule supplies its stored client
        /// ids and its id, and a new rule starts empty.
        /// </summary>
        private void LoadClients()
        {
            var relation = new ClientRelation();
            var ids = new List<int>();
            if (this.SelectedId.HasValue)
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PriceRuleService>())
                {
                    ids = service.GetById(this.SelectedId.Value).Clients.ToList();
                }

                relation.Id = this.SelectedId.Value;
            }

            relation.ListIds = ids;
            this.clientsSelector.SetSource<ClientSummary, ClientEditForm>(relation, ResourceStrings.GetString2(17756), DelegateCache.Instance.ApplyItemSort)
                .Configure<ClientSummary>(DelegateCache.Instance.ApplyItemOrdering);

            this.clientsSelector.RefreshLayout();
        }
    }
}
