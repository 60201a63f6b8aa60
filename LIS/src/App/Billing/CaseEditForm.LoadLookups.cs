/*
 * Fills lookup editors and refreshes the case shown on the edit form. Service queries run on the
 * thread pool through Task.Run, and the results are bound to controls after each await. The client
 * and subcategory loads each build a closure object that carries the inputs and the query method
 * into the background call. RefreshCase reloads the case DTO, copies its internal comments and
 * awaits a save. It then sets the counts on the quantity buttons, including two counts of billing
 * hold criteria from transactions that reference the selected case. Services created here are
 * disposed in finally blocks, so they are released even when a query throws.
 */
namespace App.Billing
{
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
    using MIVITIX.Core.BusinessLogic.Services.Common.Cases;
    using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
    using MIVITIX.Core.DataTransferObjects.Common.Cases.CaseSubcategories;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    internal partial class CaseEditForm : GridForm
    {
        /// <summary>
        /// Fetches clients in the background, then binds them to clientLookup2 with ClientEditForm
        /// as its edit form. The binding runs after the await, back on the awaiting context.
        /// </summary>
        private async void LoadClients()
        {
            ClientClosure closure = new ClientClosure();
            closure.outer = this;
            closure.clients = await Task.Run<IQueryable<ClientDTO>>(new Func<IQueryable<ClientDTO>>(closure.GetClients));
            clientLookup2.SetFormType(typeof(ClientEditForm)).BindList<ClientDTO>(new Action<LookupEditor<ClientDTO>>(closure.ConfigureClientGrid));
            clientLookup2.Delete();
        }

        private async void LoadSubcategories()
        {
            SubcategoryClosure closure = new SubcategoryClosure();
            closure.CategoryId = categoryLookup.SelectedId;
            // Clears the lookup before the category check, so a cleared category leaves it empty
            // instead of showing rows from the previous category.
            clientLookup.Properties.DataSource = null;
            clientLookup.EditValue = null;
            if (!closure.CategoryId.HasValue)
                return;
            // The service is created only once a category is known, and the finally block disposes
            // it even if GetSubcategories throws.
            closure.SubcategoryService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CaseSubcategoryService>();
            try
            {
                List<CaseSubcategoryDTO> result = await Task.Run<List<CaseSubcategoryDTO>>(new Func<List<CaseSubcategoryDTO>>(closure.GetSubcategories));
                clientLookup.Properties.DataSource = result;
                // Columns are cleared before the single column is added, so repeated category
                // changes don't stack duplicate columns.
                clientLookup.Properties.Columns.Clear();
                clientLookup.Properties.Columns.Add(new LookUpColumnInfo(ResourceStrings.GetString2(160931)));
                clientLookup.Properties.ValueMember = ResourceStrings.GetString2(82514);
                clientLookup.Properties.DisplayMember = ResourceStrings.GetString2(160931);
            }
            finally
            {
                if (closure.SubcategoryService != null)
                    ((IDisposable) closure.SubcategoryService).Dispose();
            }
        }

        private async void RefreshCase(Case Case)
        {
            // Locks the parent form behind a splash; both the early return for a missing case and
            // the normal end close it.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            caseDto = caseService.GetCaseDtoById(Case.Id);
            if (caseDto == null)
            {
                SplashHelper.CloseSplash(true);
                return;
            }
            // Each branch starts a fresh list. Each comment is copied into a new DTO, so later
            // edits to internalComments leave caseDto.InternalComments unchanged.
            if (!caseDto.InternalComments.Any<InternalCommentDTO>())
            {
                internalComments = new List<InternalCommentDTO>();
            }
            else
            {
                internalComments = new List<InternalCommentDTO>();
                foreach (InternalCommentDTO comment in caseDto.InternalComments)
                {
                    internalComments.Add(new InternalCommentDTO()
                    {
                        Text = comment.Text,
                        Id = comment.Id,
                        EmployeeId = comment.EmployeeId,
                        Origin = comment.Origin,
                        Date = comment.Date,
                        OtherUser = comment.OtherUser
                    });
                }
            }
            // The save is awaited before the counts are read, so the buttons reflect caseDto after
            // SaveCaseAsync finishes.
            await SaveCaseAsync(caseDto);
            // Each button shows the size of its matching collection; for example, three linked
            // physicians set physicianButton to 3.
            physicianButton.SelectedAmount = caseDto.Physicians.Count<int>();
            quantityButton12.SelectedAmount = caseDto.Salesmen.Count<int>();
            destinationButton.SelectedAmount = caseDto.Destinations.Count<int>();
            quantityButton10.SelectedAmount = caseDto.Tests.Count<int>();
            controlsButton.SelectedAmount = caseDto.QCControls.Count<int>();
            lotButton.SelectedAmount = caseDto.QCLots.Count<int>();
            findEditOrderButton.SelectedAmount = caseDto.Orders.Count<int>();
            quantityButton07.SelectedAmount = caseDto.Requisitions.Count<int>();
            patientButton.SelectedAmount = caseDto.Patients.Count<int>();
            quantityButton08.SelectedAmount = caseDto.StandingOrders.Count<int>();
            attachmentButton.SelectedAmount = caseDto.Documents.Count<int>();
            TransactionService transactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>();
            try
            {
                // Keeps every transaction whose Cases include SelectedId and takes one hold
                // criteria from each. SelectedId.Value throws if no id is selected.
                List<BillingHoldCriteria> holdCriteria = transactionService.GetAllDomain()
                    .Where(rt => rt.Cases.Select(ree => ree.Id).Contains(SelectedId.Value))
                    .Select(rt => rt.HoldCriteria)
                    .ToList<BillingHoldCriteria>();
                // Both counts are taken separately over the same list, so they need not add up to
                // its length. For example, four criteria could give 2 excluded and 1 required.
                quantityButton06.SelectedAmount = holdCriteria.Count<BillingHoldCriteria>(new Func<BillingHoldCriteria, bool>(SortDelegateCache.Instance.IsBillingHoldExcluded));
                findEditButton.SelectedAmount = holdCriteria.Count<BillingHoldCriteria>(new Func<BillingHoldCriteria, bool>(SortDelegateCache.Instance.IsBillingHoldRequired));
            }
            finally
            {
                if (transactionService != null)
                    ((IDisposable) transactionService).Dispose();
            }
            SplashHelper.CloseSplash(true);
        }
    }
}
