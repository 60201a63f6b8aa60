using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;

namespace App.Billing
{
    internal partial class CaseEditForm
    {
        // State of the pickers in CaseEditForm.PickerDialogs.cs and CaseEditForm.LoadTestsAndLookups.cs, written like the
        // StandingOrderDialogState/StandingOrderSaveState pair in CaseEditForm.Helpers.cs.
        private sealed class RequisitionDialogState
        {
            public CaseEditForm Owner;
            public RequisitionService Service;

            internal List<RequisitionPickerDTO> LoadPickerRequisitions()
            {
                return Service.GetPickerRequisitionByCaseId(Owner.SelectedId.Value).ToList();
            }
        }

        private sealed class RequisitionSaveState
        {
            public IList<int> RequisitionIds;
            public RequisitionDialogState ParentState;

            internal void UpdateCaseRequisitions()
            {
                ParentState.Owner.caseService.UpdateCaseRequisition(ParentState.Owner.SelectedId.Value, RequisitionIds);
            }
        }

        private sealed class SalesmanDialogState
        {
            public CaseEditForm Owner;
            public List<int> Ids;

            internal void UpdateCaseSalesman()
            {
                Owner.caseService.UpdateCaseSalesman(Owner.SelectedId.Value, Ids);
            }
        }

        private sealed class DraftDialogState
        {
            public CaseEditForm Owner;
            public List<int> Ids;

            internal void UpdateCaseTests()
            {
                Owner.caseService.UpdateCaseTests(Owner.SelectedId.Value, Ids);
            }
        }

        // State of DisplayAllBillingTransactionsAsync (CaseEditForm.TransactionsAndNotify.cs): the transactions linked
        // to the selected case are read the way RefreshCase (CaseEditForm.LoadLookups.cs) counts them.
        private sealed class HoldRequest
        {
            public bool IsFiltered;
            public CaseEditForm Owner;
        }

        private sealed class HoldContext
        {
            public HoldRequest ParentState;
            public TransactionService TransactionService;
            public Expression<Func<BillingTransaction, bool>> Predicate;

            internal List<int> GetTransactionCaseIds()
            {
                int caseId = ParentState.Owner.SelectedId.Value;
                return TransactionService.GetAllDomain()
                    .Where(transaction => transaction.Cases.Select(linkedCase => linkedCase.Id).Contains(caseId))
                    .Where(Predicate)
                    .Select(transaction => transaction.Id)
                    .ToList();
            }
        }

        private sealed class CaseClosure
        {
            public HoldContext ParentState;
            public List<int> CaseIdsToAdd;
            public List<int> CaseIdsToRemove;

            // The lists hold transaction ids; the selected case is linked to or unlinked from them.
            internal void AddCasesToTransaction()
            {
                ParentState.TransactionService.AddCasesToTransaction(new List<int> { ParentState.ParentState.Owner.SelectedId.Value }, CaseIdsToAdd);
            }

            internal void RemoveCasesFromTransaction()
            {
                ParentState.TransactionService.RemoveCasesFromTransaction(new List<int> { ParentState.ParentState.Owner.SelectedId.Value }, CaseIdsToRemove);
            }
        }
    }
}
