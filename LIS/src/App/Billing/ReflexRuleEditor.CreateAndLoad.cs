/*
 * Creates a reflex rule editor from a stored rule's test configuration and fills its client,
 * medication and organism pickers. Each loader fetches active records on a thread-pool task into a
 * helper object, then binds the picker's lookup and selection through that object and shared
 * column delegates, reloads it, and sets RequiredVisible to false. Binding waits for the fetch to
 * finish.
 */
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
	internal partial class ReflexRuleEditor : EntityEditForm
	{
		/// <summary>
		/// Only the first id is read; an empty list makes First() throw before any fetch starts.
		/// </summary>
		protected static async Task<EntityEditForm> CreateAsync(List<int> ids)
		{
			ReflexRuleConfigFetcher configClosure = new ReflexRuleConfigFetcher
			{
				ruleId = ids.First()
			};
			// The configuration is fetched on a thread-pool task, so the test id, name, type and
			// result settings are all known before the editor is built.
			ReflexRuleConfigTestDTO config = await Task.Run(new Func<ReflexRuleConfigTestDTO>(configClosure.FetchReflexRuleConfigTest));
			ReflexRuleEditor editor = new ReflexRuleEditor(config.TestId);
			// The title wraps the test name between two resource strings.
			editor.Text = ResourceStrings.GetString2(404682) + config.TestName + ResourceStrings.GetString2(404711);
			editor.SetContext(config.TestType, config.ResultType, config.ResultScale);
			return editor;
		}

		private async Task LoadClientsAsync()
		{
			ClientClosure closure = new ClientClosure();
			closure.owner = this;
			closure.source = await Task.Run(new Func<IQueryable<ClientBaseInfoDTO>>(closure.GetActiveClients));
			// Lookup rows are ordered by the helper's method, and selected rows are sorted by
			// client code and name.
			clientsSelector.WithEditorType(typeof(ClientEditForm)).BindLookUp<ClientBaseInfoDTO, ClientBaseInfoDTO>(closure.ApplyClientOrdering, ColumnDelegateCache.Default.CloneClientBaseInfo).BindSelection<ClientBaseInfoDTO>(ColumnDelegateCache.Default.AddClientCodeAndNameSort);
			clientsSelector.Reload();
			clientsSelector.RequiredVisible = false;
		}

		private async Task LoadMedicationsAsync()
		{
			MedicationClosure closure = new MedicationClosure();
			closure.owner = this;
			closure.source = await Task.Run(new Func<IQueryable<MedicationBaseInfoDTO>>(closure.GetActiveMedications));
			medicationsSelector.WithEditorType(typeof(MedicationEditForm)).BindLookUp<MedicationBaseInfoDTO, MedicationBaseInfoDTO>(closure.ApplyMedicationOrdering, ColumnDelegateCache.Default.CloneMedicationBaseInfo).BindSelection<MedicationBaseInfoDTO>(ColumnDelegateCache.Default.AddMedicationCodeAndNameSort);
			medicationsSelector.Reload();
			medicationsSelector.RequiredVisible = false;
		}

		private async Task LoadOrganismsAsync()
		{
			MicrobiologyQueryScope scope = new MicrobiologyQueryScope();
			scope.owner = this;
			scope.organisms = await Task.Run(new Func<IQueryable<OrganismDTO>>(scope.GetActiveOrganisms));
			// Culture quantities are fetched only after the organism fetch completes, so both
			// lists are on the scope before binding.
			scope.cultureQuantities = await Task.Run(new Func<IQueryable<CultureQuantityDTO>>(scope.GetActiveCultureQuantities));
			// The lookup lists organisms, but the selection holds reflex match rows, which the
			// shared delegate builds from each picked organism.
			microbiologyMatchPanel.WithEditorType(typeof(OrganismEditForm)).BindLookUp<ReflexMicrobiologyMatchDTO, OrganismDTO>(scope.ApplyOrganismOrdering, ColumnDelegateCache.Default.CreateReflexMicrobiologyMatch).BindSelection<ReflexMicrobiologyMatchDTO>(scope.ApplyReflexMatchOrdering);
			microbiologyMatchPanel.Reload();
			microbiologyMatchPanel.RequiredVisible = false;
		}
	}
}
