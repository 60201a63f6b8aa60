/*
 * Fills the permitted-diagnosis edit form from a stored record, collects the edited selections
 * back into a DTO, and checks that DTO for conflicts before an insert or update. The load methods
 * read the record through permittedDiagnosisService or the entity, and they set the bill type,
 * payer and client lists plus the diagnosisIds and selectedCount fields. BuildDto reads those same
 * lists and diagnosisIds. ValidateConflicts passes BuildDto's output to a fresh service and asks
 * the user how to proceed. The Inserting and Updating handlers cancel the save whenever
 * ValidateConflicts returns false.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PermittedDiagnosisForm : GridForm
    {
        #region "Private Functions"

        /// <summary>
        /// When a record is selected, its bill type ids are fetched through the service and given
        /// to the list along with the record id. With no selection, the list starts from an empty
        /// id list and the relation Id is left unset.
        /// </summary>
        private void LoadBillTypes()
        {
            List<int> data = new List<int>();

            BillTypeDbRelation relation = new BillTypeDbRelation();

            if (SelectedId.HasValue)
            {
                data = permittedDiagnosisService.GetById(SelectedId.Value).BillTypes.ToList();
                relation.Id = SelectedId.Value;
            }

            relation.ListIds = data;
            // Sorting comes from SortBillTypes and code/name filtering from Configure.
            // RefreshLayout runs afterwards so the list shows the new source.
            billTypeList.SetSource<BillTypeDTO, BillTypeEditor>(relation, ResourceStrings.GetString2(17694), DelegateCache.Instance.SortBillTypes)
                .Configure<BillTypeDTO>(DelegateCache.Instance.FilterBillTypesByCodeName);
            billTypeList.RefreshLayout();
        }

        private void LoadPayers2()
        {
            // Unlike bill types and clients, the payer source always starts with an empty id set.
            // LoadPermittedDiagnosis marks the chosen payers later through SetSelectedIds.
            PayerRelation relation = new PayerRelation { ListIds = new List<int>() };
            payerList.SetSource<PayerDTO, PayerEditorBinder>(relation, ResourceStrings.GetString2(18067), DelegateCache.Instance.ApplyPayerSortOrder)
                .Configure<PayerDTO>(DelegateCache.Instance.FilterPayersByCodeName);
            payerList.RefreshLayout();
        }

        private void LoadClients()
        {
            ClientRelation relation = new ClientRelation();
            List<int> data = new List<int>();

            if (SelectedId.HasValue)
            {
                // This is a separate GetById call from the one in LoadBillTypes, so each load
                // reads the record again.
                data = permittedDiagnosisService.GetById(SelectedId.Value).Clients.ToList();
                relation.Id = SelectedId.Value;
            }

            relation.ListIds = data;

            // Add it to the selection control
            clientList.SetSource<ClientSummary, ClientEditForm>(relation, ResourceStrings.GetString2(17756), DelegateCache.Instance.ApplyCodeSort)
                .Configure<ClientSummary>(DelegateCache.Instance.ThenByCodeName);
            clientList.RefreshLayout();
        }

        #endregion

        #region "Private Functions"

        private void PopulateGenders()
        {
            // Four resource strings make up the choices, and the third of them is also the default
            // selection below.
            List<string> list = new List<string> { ResourceStrings.GetString2(282612), ResourceStrings.GetString2(282621), ResourceStrings.GetString2(145833), ResourceStrings.GetString2(282634) };
            diagnosisComboBox.Properties.Items.AddRange(list);
            diagnosisComboBox.SelectedItem = ResourceStrings.GetString2(145833);
        }

        #endregion

        #region "Private Events"

        private void HandleInserting(EntityVetoEventArgs<BillingPermittedDiagnosis> args)
        {
            // includeDiagnosis is true, so the conflict check covers the current diagnosisIds list
            // as well as the three selection lists.
            if (ValidateConflicts(new PermittedDiagnosisDTO(args.Entity), true) == false)
            {
                args.Cancel = true;
            }
        }

        private void HandleUpdating(EntityCancelRequestEventArgs<BillingPermittedDiagnosis> args)
        {
            // Updates use the same conflict check as inserts, and a false result cancels the
            // update.
            if (ValidateConflicts(new PermittedDiagnosisDTO(args.Entity), true) == false)
            {
                args.Cancel = true;
            }
        }

        #endregion

        #region "Private Functions"

        /// <summary>
        /// Returns the DTO
        /// </summary>
        private PermittedDiagnosisDTO BuildDto(PermittedDiagnosisDTO data, bool includeDiagnosis = true)
        {
            // When a list is set to select all, its selected ids are not sent; an empty list is
            // sent instead.
            data.BillTypes = billTypeList.SelectAll ? new List<int>() : billTypeList.SelectedIdsView.ToList();
            // Payers become an empty list in two cases: when the payer list is disabled and when
            // it is set to select all.
            data.Payers = payerList.Enabled && !payerList.SelectAll ? payerList.SelectedIdsView.ToList() : new List<int>();
            data.Clients = !clientList.SelectAll ? clientList.SelectedIdsView.ToList() : new List<int>();

            if (includeDiagnosis)
            {
                data.Diagnosis = new List<M2MBillingPermittedDiagnosisBillingDiagnosisDTO>();

                // Each diagnosis keeps its place in diagnosisIds as Position. For example, ids
                // [42, 7] give 42 Position 0 and 7 Position 1, and both are linked to data.Id.
                for (int i = 0; i < diagnosisIds.Count; i++)
                {
                    data.Diagnosis.Add(new M2MBillingPermittedDiagnosisBillingDiagnosisDTO
                    {
                        BillingDiagnosisId = diagnosisIds[i],
                        BillingPermittedDiagnosisId = data.Id,
                        Position = i
                    });
                }
            }

            return data;
        }

        /// <summary>
        /// Returns true if there are no conflicts, or if the user decides to override
        /// </summary>
        private bool ValidateConflicts(PermittedDiagnosisDTO data, bool includeDiagnosis = true)
        {
            // A new service is created for each check and disposed when the using block ends.
            using (PermittedDiagnosisService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PermittedDiagnosisService>())
            {
                // BuildDto fills in and returns the same DTO, so the conflict query sees the
                // form's current selections rather than only the entity's values.
                data = BuildDto(data, includeDiagnosis);
                List<PermittedDiagnosisDTO> conflicts = service.GetInsertUpdateConflicts(data).ToList();

                if (!conflicts.Any())
                {
                    return true;
                }

                // The splash lock is closed before the message box is shown.
                SplashHelper.CloseSplash(true);

                DialogResult result = MessageDialogs.ShowMessage(ResourceStrings.GetString2(348384), ResourceStrings.GetString2(308173), ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.AbortRetryIgnore, string.Empty, this, SwitchState.Off);

                switch (result)
                {
                    case DialogResult.Abort:
                        // Abort restores the quantity button to the count loaded from the record.
                        // It then opens the dialog filtered to the conflicting ids and returns
                        // false, so the save is cancelled.
                        quantityButton.SelectedAmount = selectedCount;
                        List<int> conflictIds = conflicts.Select(DelegateCache.Instance.GetPermittedDiagnosisId).ToList();

                        ShowFilteredDialog(x => conflictIds.Contains(x.Id));

                        return false;
                    case DialogResult.Retry:
                        // Retry reopens the splash that was closed above and returns true, so the
                        // save goes ahead despite the conflicts.
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
                        return true;
                    // Any other result, including Ignore, cancels the save.
                    default:
                        return false;
                }
            }
        }

        private void SavePermittedDiagnosis(BillingPermittedDiagnosis entity)
        {
            PermittedDiagnosisDTO data = new PermittedDiagnosisDTO(entity);
            // The DTO is built with diagnoses included, so Update receives the positioned
            // diagnosis links as well as the list selections.
            data = BuildDto(data);

            using (PermittedDiagnosisService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PermittedDiagnosisService>())
            {
                data = service.Update(data);
            }
        }

        private void LoadPermittedDiagnosis(BillingPermittedDiagnosis entity)
        {
            // The splash locks the parent form while the controls are filled. The finally block
            // closes it even if a step throws.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, ParentFormState.Locked);

            try
            {
                nameEdit.Text = entity.Name;
                diagnosisComboBox.SelectedItem = EnumHelper.ValueToString<Gender>(entity.Gender, true);
                cptCodeLookup.SelectedRowId = entity.CptCodeId;
                commentsEdit.AddComment(entity.Comments);
                // A missing age part becomes 0 through GetValueOrDefault.
                ageSelectTo.Years = entity.InitYear.GetValueOrDefault();
                ageSelectTo.Months = entity.InitMonth.GetValueOrDefault();
                ageSelectTo.Days = entity.InitDay.GetValueOrDefault();
                ageSelectFrom.Years = entity.FinalYear.GetValueOrDefault();
                ageSelectFrom.Months = entity.FinalMonth.GetValueOrDefault();
                ageSelectFrom.Days = entity.FinalDay.GetValueOrDefault();
                billTypeList.SelectAll = entity.AllBillTypes;

                // Individual bill types are only marked when the record does not cover all of
                // them.
                if (entity.AllBillTypes == false)
                {
                    IEnumerable<int> data = entity.BillTypes.Select(DelegateCache.Instance.GetBillTypeId);

                    billTypeList.SetSelectedIds(data);
                }

                payerList.SelectAll = entity.AllPayers;
                // The payer list is enabled only when the record covers all payers or lists at
                // least one. Otherwise it is disabled, and BuildDto then sends no payers.
                payerList.Enabled = entity.AllPayers || entity.Payers.Count > 0;

                if (entity.AllPayers == false)
                {
                    if (entity.Payers.Any())
                    {
                        IEnumerable<int> data = entity.Payers.Select(DelegateCache.Instance.GetPayerId);

                        payerList.SetSelectedIds(data);
                    }
                }

                LoadPayers(); // Set permitted payers

                clientList.SelectAll = entity.AllClients;

                if (entity.AllClients == false)
                {
                    IEnumerable<int> data = entity.Clients.Select(DelegateCache.Instance.GetClientId);
                    clientList.SetSelectedIds(data);
                }

                quantityButton.SelectedAmount = entity.Diagnosis.Count;

                // diagnosisIds keeps the entity's order, which BuildDto later writes back as
                // Position.
                diagnosisIds = entity.Diagnosis.Select(DelegateCache.Instance.GetBillingDiagnosisId).ToList();
                // selectedCount keeps the loaded count so the Abort branch in ValidateConflicts
                // can restore the quantity button.
                selectedCount = entity.Diagnosis.Count;

                quantityButton.Enabled = true;
            }
            finally
            {
                // Remove lock on screen
                SplashHelper.CloseSplash(true);
            }
        }

        #endregion
    }
}
