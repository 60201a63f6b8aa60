/*
 * Moves a panel billing rule between the editor's controls and rule objects. FillRule copies
 * control state onto an entity, and LoadRule pushes a stored entity back into the controls.
 * CanSaveRule builds the DTO's id lists, asks the rule service whether the rule can be saved, and
 * on a conflict lets the user open another editor listing the conflicting rules. The Init methods
 * bind each selection grid to its request object and its sort and filter delegates. A "select all"
 * state is stored as a flag, with an empty id list in place of every id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	/// <summary>
	/// Panel Billing Rule Editor
	/// </summary>
	internal partial class BillingGridSortBehavior : GridForm
	{
		/// <summary>
		/// Returns whether saving should go ahead. On a conflict, Abort opens the conflicting rules
		/// and cancels, Retry saves anyway, and any other answer cancels.
		/// </summary>
		bool CanSaveRule(PanelBillingRuleDTO rule)
		{
			var
			service = GlobalConfiguration.Current.Services.Get<IProviderService>()
				.Create<PanelBillingRuleService>();

			// Bill type ids are kept only when billing to insurance and not all bill types are
			// chosen, so an empty list means either "all" or "not billed to insurance".
			rule.BillTypes = rule.BillToInsurance &&
			                 billTypeGrid.SelectAll==false
				? billTypeGrid.SelectedIdsView.ToList()
				: new List<int>();

			rule.Payers = rule.BillToInsurance && payerGrid.SelectAll==false &&
			              payerGrid.SelectedIdsView.Count()>0
				? payerGrid.SelectedIdsView.ToList()
				: new List<int>();

			rule.Clients =clientList.SelectAll ?
				new List<int>()
				: clientList.SelectedIdsView.ToList();

			// Here IsChecked means every patient, so the checked ids are used only when it is off.
			rule.Patients = groupCheck.IsChecked
				? new List<int>()
				: groupCheck.CheckedIds.ToList();


			rule.Tests = panelGrid.SelectAll==false&&
			             panelGrid.SelectedIdsView.Count()>0
				? panelGrid.SelectedIdsView.ToList()
				: new List<int>();

			// RulesConflict is read from this same service instance after the check, so both calls
			// must share it.
			if (!service.CanInsertOrUpdate(rule))
				switch (MessageDialogs.ShowMessage(
					ResourceStrings.GetString2(348384), ResourceStrings.GetString2(308173),
					ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295),
					ReviewStage.Approved, MessageBoxButtons.AbortRetryIgnore, "", this, SwitchState.Off))
				{
					case DialogResult.Abort:
						RulesConflictingResolution(service.RulesConflict);
						return false;

					case DialogResult.Retry:
						return true;

					default:
						return false;
				}

			return true;
		}

		void FillRule(PanelBillingRule rule, bool isNew)
		{

			rule.Name = nameEdit.Text;
			rule.BillToInsurance = billToInsuranceCheck.Checked;
			rule.BillToClient = billToClientCheck.Checked;
			rule.BillToPatient = billToPatientCheck.Checked;
			rule.EffectiveDate = (DateTime?)effectiveDateEdit.EditValue;
			rule.PanelId = panelLookup.SelectedRowId;
			rule.Comments = comments.GetSelectionKey();

			// A disabled grid records false even if its select-all is set; LoadRule disables these
			// grids when the rule does not bill insurance.
			rule.AllBillTypes = billTypeGrid.Enabled && billTypeGrid.SelectAll;
			rule.AllPayers = payerGrid.Enabled && payerGrid.SelectAll;
			rule.AllClients = clientList.SelectAll;
			rule.AllPatients = groupCheck.IsChecked;
			// Unlike bill types and payers, tests and clients ignore the control's Enabled state.
			rule.AllTest = panelGrid.SelectAll;
		}

		void LoadRule(PanelBillingRule rule)
		{
			// The splash stays up for the whole load and is closed at the end of the method.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, ParentFormState.Unlocked);
			nameEdit.Text = rule.Name;
			billToInsuranceCheck.Checked = rule.BillToInsurance;
			billToClientCheck.Checked = rule.BillToClient;
			billToPatientCheck.Checked = rule.BillToPatient;
			effectiveDateEdit.EditValue = rule.EffectiveDate;
			panelLookup.SelectedRowId = rule.PanelId;
			panelLookup.RefreshView();
			comments.AddComment(rule.Comments);

			// Selections are reset first so a previously loaded rule's choices do not carry over.
			billTypeGrid.ReloadSelection();
			payerGrid.ReloadSelection();
			clientList.ReloadSelection();
			groupCheck.CommitSelection();

			if (rule.BillToInsurance)
			{
				billTypeGrid.SelectAll = rule.AllBillTypes;
				if (rule.AllBillTypes==false)
				{
					IEnumerable<int> list = rule.BillTypes.Select(i => i.Id);
					billTypeGrid.SetSelectedIds(list);
				}

				payerGrid.SelectAll = rule.AllPayers;
				// With AllPayers false and no stored payers, the payer grid is disabled; with one
				// stored payer it stays enabled.
				payerGrid.Enabled = rule.AllPayers || rule.Payers.Count > 0;
				if (rule.AllPayers==false)
				{
					if (rule.Payers.Count > 0)
					{
						IEnumerable<int> list = rule.Payers.Select(i => i.Id);
						payerGrid.SetSelectedIds(list);
					}
				}
			}
			else
			{
					// Without insurance billing both grids stay disabled, and their select-all
					// flags keep whatever the reset above left.
					billTypeGrid.Enabled = false;
					payerGrid.Enabled = false;
				
			}			
			clientList.SelectAll = rule.AllClients;
			if (rule.AllClients==false)
			{
				IEnumerable<int> list = rule.Clients.Select(i => i.Id);
				clientList.SetSelectedIds(list);
			}
						
			groupCheck.IsChecked = rule.AllPatients;
			if (rule.AllPatients==false)
			{
				IEnumerable<int> list = rule.Patients.Select(i => i.Id);
				groupCheck.SyncSelection(list);
			}


			panelGrid.SelectAll = rule.AllTest;
			// Same rule as payers: no select-all and zero tests disables the grid.
			panelGrid.Enabled = rule.AllTest || rule.Test.Count > 0;
			if (rule.AllTest==false)
			{
				if (rule.Test.Count > 0)
				{
					IEnumerable<int> list = rule.Test.Select(i => i.Id);
					// Tests use SetRecordsWithoutSync, not the SetSelectedIds call the other grids
					// use.
					panelGrid.SetRecordsWithoutSync(list);
				}
			}			
			
			
			// Runs after every selection is applied.
			RefreshPayers();
			SplashHelper.CloseSplash(true);
		}

		void RulesConflictingResolution(IQueryable<PanelBillingRule> query)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(348449), false, false, ParentFormState.Unlocked);
			// Passing the conflict query opens another instance of this editor over those rules.
			// It is shown modeless, so the current editor stays open.
			var form = new BillingGridSortBehavior(query);
			SplashHelper.CloseSplash(true);
			// Open New Panel Billing Rule Form
			WinFormsHelpers.ShowModeless(form, this, false, true);
		}

        /// <summary>
        /// For an existing rule, the stored bill type ids and the rule id go into the request. A
        /// new rule gets an empty list and no id.
        /// </summary>
        void InitBillTypes()
        {
        var list = new List<int>();
        var 
            request = new BillTypeDbRelation();
        if (SelectedId.HasValue)
        {
            list = GlobalConfiguration.Current.Services.Get<IProviderService>().Create <PanelBillingRuleService>().GetById(SelectedId.Value).BillTypes.ToList();
            request.Id = SelectedId.Value;
        }

        request.ListIds = list;
        billTypeGrid.SetSource<
            BillTypeDTO, BillTypeEditor> (request, ResourceStrings.GetString2(17694),
                ApplyBillTypeSort)
            .Configure<BillTypeDTO>(BuildBillTypeFilter);
        billTypeGrid.RefreshLayout();

        }

        /// <summary>
        /// Payers start with an empty id list even for an existing rule; LoadRule sets their
        /// selection.
        /// </summary>
        void InitPayers()
        {
        var  request= new PayerRelation
        {
            ListIds = new List<int>()
        };

        payerGrid.SetSource
            <PayerDTO,PayerEditorBinder>(request, ResourceStrings.GetString2(18067), 
                ApplyPayerSort)
            .Configure<PayerDTO>(OrderPayers);
        payerGrid.RefreshLayout();
        }

        /// <summary>
        /// Tests likewise start empty and are filled by LoadRule.
        /// </summary>
        void InitTests()
        {               
        var 
            request= new ActiveOrderEntryQuery
                {
                ListIds = new List<int>()
                };

        panelGrid.SetSource<
            TestItem, TestDetailsForm> (request, ResourceStrings.GetString2(18281), 
                SortEntities)
            .Configure<TestItem>(OrderEntities);
        panelGrid.RefreshLayout();
        }

        /// <summary>
        /// Works like InitBillTypes, using the rule's stored client ids.
        /// </summary>
        void InitClients()
        {
        var  
            request= new ClientRelation ();
        var
            list= new List<int>();
        if (SelectedId.HasValue)
        {
            list = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PanelBillingRuleService>().GetById(SelectedId.Value).Clients.ToList();
            request.Id = SelectedId.Value;
        }

        request.ListIds = list;
        clientList.SetSource<
            ClientSummary, ClientEditForm> (request, ResourceStrings.GetString2(17756),
                SortItems)
            .Configure<ClientSummary>(DelegateCache.Instance.BuildCodeNameFilters);
        clientList.RefreshLayout();
        }
    }
}
