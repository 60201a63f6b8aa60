/*
 * Builds a tooltip listing the charge codes behind a modifier rule, and lets the user choose which
 * organisms are combined with the selected rule. RevealEditedFields fetches the rule for the
 * grid's first row through a ModifierRulesService. It collects codes from each charge reference
 * the rule sets and writes them into the reset button's tooltip. btnModifierList_Click loads the
 * rule for SelectedId, shows an organism browser preloaded with its current organisms, and saves
 * the new choice only after an OK result and a passing ValidateRule check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	partial class ColumnSortConfigurator
	{
		/// <summary>
		/// Declared async void, so exceptions from the awaited service calls are not returned to
		/// any caller.
		/// </summary>
		private async void RevealEditedFields()
		{
		    // While cacheWriter is null, the method does nothing and the tooltip keeps its
		    // previous text.
		    if (cacheWriter != null)
		    {
		        // With no charge selected, the tooltip shows only the no-edits text.
		        if (chargeComboBox.SelectedIndex == -1)
		        {
		            resetButton.ToolTip = LIS.Properties.Resources.NoEditedFieldAlert;
		            return;
		        }

		        // Only the first row of the grid is looked up; an empty grid leaves the tooltip
		        // unchanged.
		        ModifierRuleDTO firstRelevance = reportGrid.MainGridView.GetRow(0) as ModifierRuleDTO;
                
				List<string> editedFieldsList = new List<string>();

				if (firstRelevance != null)
				{
				    using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>())
				    {
				        // The fetch runs on a worker thread; the awaits resume on the UI thread,
				        // so setting the tooltip later touches the control from there.
				        var modifierRule = await Task.Run(() => service.GetById(firstRelevance.Id));

				        var testId = modifierRule.TestId;
				        var procedureId = modifierRule.ProcedureId;
				        var organismId = modifierRule.OrganismId;
				        var additionalFeeId = modifierRule.AdditionalFeeId;
				        var travelFeeId = modifierRule.TravelFeeId;
				        var sensitivityId = modifierRule.SensitivityId;

				        if (testId.HasValue)
				        {
				            // Test, procedure, organism and additional-fee references add every
				            // code the lookup returns, in that fixed order.
				            editedFieldsList.AddRange(await Task.Run(() => LoadCptCodesByCharge(MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge.TEST, testId.Value).Select(c => c.Code)));
				        }

				        if (procedureId.HasValue)
				        {
				            editedFieldsList.AddRange(await Task.Run(() => LoadCptCodesByCharge(MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge.PROCEDURE, procedureId.Value).Select(c => c.Code)));
				        }

				        if (organismId.HasValue)
				        {
				            editedFieldsList.AddRange(await Task.Run(() => LoadCptCodesByCharge(MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge.ORGANISM, organismId.Value).Select(c => c.Code)));
				        }

				        if (additionalFeeId.HasValue)
				        {
				            editedFieldsList.AddRange(await Task.Run(() => LoadCptCodesByCharge(MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge.ADDITIONAL_FEE, additionalFeeId.Value).Select(c => c.Code)));
				        }

				        if (travelFeeId.HasValue)
				        {
				            // Travel fee and sensitivity contribute at most one code each: the
				            // first result, and only if its Code is not null.
				            CptCodeDTO travelFee = await Task.Run(() => LoadCptCodesByCharge(MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge.TRAVEL_FEE, travelFeeId.Value).FirstOrDefault());
				            if (travelFee?.Code != null)
				            {
				                editedFieldsList.Add(travelFee.Code);
				            }
				        }

				        if (sensitivityId.HasValue)
				        {
				            CptCodeDTO sensitivity = await Task.Run(() => LoadCptCodesByCharge(MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge.SENSIBILITY, sensitivityId.Value).FirstOrDefault());
				            if (sensitivity?.Code != null)
				            {
				                editedFieldsList.Add(sensitivity.Code);
				            }
				        }

				        string editedFields;

				        // A non-empty list starts from the edited-fields header, and the codes are
				        // appended directly after it.
				        if (editedFieldsList.Any())
				        {
				            editedFields = LIS.Properties.Resources.EditedFieldAlert;
				        }
				        else
				        {
				            // The no-edits text appears only when the list is empty.
				            editedFields = LIS.Properties.Resources.NoEditedFieldAlert;
				        }

				        // Codes are joined with commas, and a line break follows each code whose
				        // index is a positive multiple of three. For example, five codes A to E
				        // give "A,B,C,D", a new line, then "E". If the last code's index is a
				        // multiple of three, the text ends with that line break.
				        for (var i = 0; i < editedFieldsList.Count; ++i)
				        {
				            if (i % 3 == 0 && i > 0)
				            {
				                editedFields += editedFieldsList[i] + Environment.NewLine;
				            }
				            else if (i != editedFieldsList.Count - 1)
				            {
				                editedFields += editedFieldsList[i] + ",";
				            }
				            else
				            {
				                editedFields += editedFieldsList[i];
				            }
				        }

				        resetButton.ToolTip = editedFields;
				    }
				}

			}
		}

        /// <summary>
        /// Does nothing unless SelectedId has a value.
        /// </summary>
        private async void btnModifierList_Click(object sender, EventArgs e)
        {
            if (SelectedId.HasValue)
            {
                // A splash screen covers the rule fetch and is closed before the dialog opens, so
                // it does not sit over the dialog.
                SplashHelper.ShowSplashForm(
                    this,
                    true,
                    true,
                    "modifier",
                    LIS.Properties.Resources.LoadingDataMessageText,
                    false,
                    false,
                    ParentFormState.Unlocked);

                using (var form = new RelationDialog())
                {
                    using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>())
                    {
                        var modifierRule = await Task.Run(() => service.GetById(SelectedId.Value));

                        SplashHelper.CloseSplash(true);

                        var relation = new ExternalRelation()
                        {
                            Id = SelectedId.Value,
                            ListIds = modifierRule.CombineOrganisms.ToList()
                        };

                        // The relation passes the rule's current organism ids, so the browser
                        // opens with them already chosen.
                        var selection = form.ShowBrowserForSource<Organism2, OrganismEditForm>(relation, LIS.Properties.Resources.CmbModifierHint,
                            DelegateCache.Instance.ConfigureItemSort, false);

                        // Every result other than OK discards the choice, and nothing is saved.
                        var dlgResult = WinFormsHelpers.ShowDialogTracked(form, this);

                        if (dlgResult == DialogResult.OK)
                        {
                            SplashHelper.ShowSplashForm(
                                this,
                                true,
                                true,
                                "modifier",
                                LIS.Properties.Resources.LoadingDataMessageText,
                                false,
                                false,
                                ParentFormState.Unlocked);

                            var selected = selection.GetIds();

                            // The new ids are set on the fetched rule before validation, so
                            // ValidateRule checks the edited rule.
                            modifierRule.CombineOrganisms = selected;

                            if (ValidateRule(modifierRule, false))
                            {
                                // The update runs only when validation passes; otherwise the
                                // edited rule is not saved and none of the local state below
                                // changes.
                                await Task.Run(() => service.Update(modifierRule));
                                var list = selection.GetIds();
                                selectedPayerIds = list.ToList();
                                // The organisms button's count and selectedPayerIds are refreshed
                                // from the saved selection.
                                organismsButton.SelectedAmount = list.Count();

                                // Marking charges comes after a successful save, so nothing is
                                // marked when validation fails.
                                MarkChargesForRecalculation(SelectedId.Value);
                            }

                            // This second splash closes whether or not the rule passed validation.
                            SplashHelper.CloseSplash(true);
                        }
                    }
                }
            }
        }
	}
}
