/*
 * Holds the helper types and click handlers behind the organism grid of the microbiology results
 * form. LoadContext turns a set of held organism ids into organism records by querying in batches,
 * and SourceFilterScope applies two orderings and a filter expression to a source query. The two
 * visibility handlers commit the current grid edit and then show or hide the clear button of a
 * lookup editor. Each click handler starts a struct state machine that awaits LoadOrganisms once:
 * one passes no filter, the other passes a predicate over cultureIdList. Both machines go from -1
 * to 0 while suspended, and to -2 when finished or failed.
 */
using System;
using DevExpress.XtraBars;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Extensions;
using SourceDTO = MIVITIX.Core.DataTransferObjects.Results.Microbiology.SourceDTO;

namespace App.Billing
{
    internal partial class MicrobiologyResultsForm : ScannerForm
    {
        /// <summary>
        /// Both fields are read without null checks, so they must be assigned before LoadInBatches
        /// runs.
        /// </summary>
        private sealed class LoadContext
        {
            public IBasicOperationService<OrganismDTO> OrganismService;
            public OrganismIdHolder IdHolder;

            /// <summary>
            /// Loads the organisms whose ids are held, querying 1000 ids at a time.
            /// </summary>
            internal List<OrganismDTO> LoadInBatches()
            {
                // Batches are fetched one after another and concatenated in batch order, so an id
                // held in two different batches yields its organism twice.
                IEnumerable<IEnumerable<int>> batches = EnumerableHelper.Split<int>(this.IdHolder.SelectedIds, 1000);
                // ToList forces every batch query to run now; without it the service would be
                // queried again each time the result was enumerated.
                return batches.SelectMany(ids => this.FetchByIds(ids)).ToList();
            }

            internal IEnumerable<OrganismDTO> FetchByIds(IEnumerable<int> ids)
            {
                // GetAll is called afresh for every batch, and Contains keeps only organisms whose
                // Id is in this batch; the sequence stays lazy until enumerated.
                return this.OrganismService.GetAll().Where(organism => ids.Contains(organism.Id));
            }
        }

        private sealed class SourceFilterScope
        {
            /// <summary>
            /// Passed to WhereMatches as the filter applied between the two orderings.
            /// </summary>
            public Expression<Func<SourceDTO, bool>> SortExpression;

            internal void SortSourceGrid(IDtoQuery<SourceDTO, SourceGlassDTO> query)
            {
                // Primary order is SortSources descending, with ties broken by SortSourcesByStatus
                // descending.
                query.OrderBy(DelegateCache.Instance.SortSources, ColumnSortOrder.Descending)
                    .WhereMatches(this.SortExpression)
                    .ThenOrderBy(DelegateCache.Instance.SortSourcesByStatus, ColumnSortOrder.Descending);
            }
        }

        private sealed class ButtonVisibilityHandler
        {
            public CustomGridView2 GridView;
            public RepositoryItemLookUpEdit LookUpRepository;

            internal void UpdateButtonVisibility(object sender, EventArgs e)
            {
                if (sender is LookUpEdit lookUpEdit)
                {
                    // Closing the editor and updating the row pushes the edited value into the
                    // grid row before the button state is decided.
                    this.GridView.CloseEditor();
                    this.GridView.UpdateCurrentRow();
                    // SingleOrDefault gives null when no button matches, which the check below
                    // skips, and throws if more than one matches.
                    EditorButton clearButton = this.LookUpRepository.Buttons.Cast<EditorButton>().SingleOrDefault(DelegateCache.Instance.IsClearButton);
                    if (clearButton != null)
                    {
                        // Example: clearing the lookup leaves EditValue null and hides the button;
                        // picking a value shows it again.
                        clearButton.Visible = lookUpEdit.EditValue != null;
                    }
                }
            }
        }

        private sealed class CultureFilterHandler
        {
            public MicrobiologyResultsForm Owner;
            public CustomGridView2 GridView;
            public RepositoryItemLookUpEdit LookUpRepository;

            internal bool IsSelectedCulture(CultureQuantityDTO culture)
            {
                // Tests culture.Id against the owner's organismIdList as it stands at call time.
                return this.Owner.organismIdList.Contains(culture.Id);
            }

            internal void UpdateCultureButtonVisibility(object sender, EventArgs e)
            {
                if (sender is LookUpEdit lookUpEdit)
                {
                    this.GridView.CloseEditor();
                    this.GridView.UpdateCurrentRow();
                    // Same flow as ButtonVisibilityHandler, but the clear button is found with
                    // IsClearEditorButton instead.
                    EditorButton clearButton = this.LookUpRepository.Buttons.Cast<EditorButton>().SingleOrDefault(DelegateCache.Instance.IsClearEditorButton);
                    if (clearButton != null)
                    {
                        clearButton.Visible = lookUpEdit.EditValue != null;
                    }
                }
            }
        }

        /// <summary>
        /// Search item of the organism grid: loads every organism (the refresh path with no
        /// filter), like the search items of the findings and sources grids.
        /// </summary>
        private void OnSubmitClick(object sender, ItemClickEventArgs e)
        {
            // State -1 marks a machine that has not awaited yet; Start runs MoveNext on the
            // current thread until the first await that is not already complete.
            var stateMachine = new RefreshStateMachine { Owner = this, Builder = AsyncVoidMethodBuilder.Create(), State = -1 };
            stateMachine.Builder.Start(ref stateMachine);
        }

        /// <summary>
        /// Filter item of the organism grid: loads only the organisms in cultureIdList, like the
        /// filter items of the findings and sources grids.
        /// </summary>
        private void OnRefreshClick(object sender, ItemClickEventArgs e)
        {
            var stateMachine = new FilterOrganismsStateMachine { Owner = this, Builder = AsyncVoidMethodBuilder.Create(), State = -1 };
            stateMachine.Builder.Start(ref stateMachine);
        }

        [StructLayout(LayoutKind.Auto)]
        private struct FilterOrganismsStateMachine : IAsyncStateMachine
        {
            /// <summary>
            /// -1 while running, 0 while suspended on awaiter, -2 once finished or failed.
            /// </summary>
            public int State;
            public AsyncVoidMethodBuilder Builder;
            public MicrobiologyResultsForm Owner;
            private TaskAwaiter awaiter;

            void IAsyncStateMachine.MoveNext()
            {
                MicrobiologyResultsForm form = this.Owner;
                try
                {
                    TaskAwaiter pending;
                    if (this.State != 0)
                    {
                        // The lambda captures form, so cultureIdList is read whenever
                        // LoadOrganisms runs the predicate, not copied when the click happened.
                        pending = form.LoadOrganisms(organism => form.cultureIdList.Contains(organism.Id)).GetAwaiter();
                        if (!pending.IsCompleted)
                        {
                            this.State = 0;
                            this.awaiter = pending;
                            // The awaiter is kept in the field so the resumed MoveNext, seeing
                            // State 0, can read it; the builder boxes this struct on first
                            // suspension and later calls MoveNext on that boxed copy.
                            this.Builder.AwaitUnsafeOnCompleted(ref pending, ref this);
                            return;
                        }
                    }
                    else
                    {
                        pending = this.awaiter;
                        // Clearing the field drops the reference to the finished task.
                        this.awaiter = default(TaskAwaiter);
                        this.State = -1;
                    }

                    // GetResult rethrows any exception from LoadOrganisms so the catch below
                    // reports it.
                    pending.GetResult();
                }
                catch (Exception x)
                {
                    this.State = -2;
                    // An async void builder has no task to hold the exception, so it is raised on
                    // the captured synchronization context, which for a form is the UI thread.
                    this.Builder.SetException(x);
                    return;
                }

                this.State = -2;
                this.Builder.SetResult();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                // Forwards to the builder, which uses it to link the boxed copy of this struct.
                this.Builder.SetStateMachine(stateMachine);
            }
        }

        [StructLayout(LayoutKind.Auto)]
        private struct RefreshStateMachine : IAsyncStateMachine
        {
            public int State;
            public AsyncVoidMethodBuilder Builder;
            public MicrobiologyResultsForm Owner;
            private TaskAwaiter awaiter;

            void IAsyncStateMachine.MoveNext()
            {
                MicrobiologyResultsForm form = this.Owner;
                try
                {
                    TaskAwaiter pending;
                    if (this.State != 0)
                    {
                        // A null filter is handed to LoadOrganisms, unlike the filtered path,
                        // which passes a predicate on cultureIdList.
                        pending = form.LoadOrganisms(null).GetAwaiter();
                        // From here on the suspend and resume steps match
                        // FilterOrganismsStateMachine.
                        if (!pending.IsCompleted)
                        {
                            this.State = 0;
                            this.awaiter = pending;
                            this.Builder.AwaitUnsafeOnCompleted(ref pending, ref this);
                            return;
                        }
                    }
                    else
                    {
                        pending = this.awaiter;
                        this.awaiter = default(TaskAwaiter);
                        this.State = -1;
                    }

                    pending.GetResult();
                }
                catch (Exception x)
                {
                    this.State = -2;
                    this.Builder.SetException(x);
                    return;
                }

                // Reached only after LoadOrganisms finished without an exception.
                this.State = -2;
                this.Builder.SetResult();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                this.Builder.SetStateMachine(stateMachine);
            }
        }
    }
}
