/*
 * Supplies the query scopes, grid editor handlers, match predicates and async reload handlers that
 * the MicrobiologyResultDetails control uses. Each of the four load scopes holds a filter
 * expression and applies one chain to an IDtoQuery: a descending OrderBy, then WhereMatches with
 * that filter, then a descending ThenOrderBy. The column delegates for that chain are built on
 * first use and kept in static fields of DelegateCache. Small closure classes each hold one value
 * or reference and expose a predicate or event handler over it. Three bar and grid event handlers
 * each start a struct state machine that awaits one task on the owner and reports the outcome to
 * an AsyncVoidMethodBuilder.
 */
using LIS.Express.Controls;

namespace LIS.Express.Forms.Results.Microbiology
{
    public partial class MicrobiologyResultDetails : ExpressControlBase
    {

        private sealed partial class SourceFilter
        {
            /// <summary>
            /// WhereMatches receives this expression between the two orderings, so it must be
            /// assigned before ApplySourceSort runs; a null value is passed on as it is.
            /// </summary>
            internal System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.DataTransferObjects.Results.Microbiology.SourceDTO, bool>> Filter;

            /// <summary>
            /// Reads Filter and the cached delegates at call time and applies the sort-filter-sort
            /// chain to the query it is given.
            /// </summary>
            internal void ApplySourceSort(App.Billing.IDtoQuery<MIVITIX.Core.DataTransferObjects.Results.Microbiology.SourceDTO, LIS.Express.ViewModels.SourceGlassDTO> query)
            {
                App.Billing.IDtoQuery<MIVITIX.Core.DataTransferObjects.Results.Microbiology.SourceDTO, LIS.Express.ViewModels.SourceGlassDTO> sourceQuery = query;
                // The delegate is created from DelegateCache.Instance.OrderSourcesByCode only
                // while SourceGlassSortReset is null, then stored there, so every later call
                // reuses the same instance instead of allocating a new one.
                System.Action<App.Billing.GridColumnConfigurator<LIS.Express.ViewModels.SourceGlassDTO>> sortAction = MicrobiologyResultDetails.DelegateCache.SourceGlassSortReset;
                if (sortAction == null)
                {
                    sortAction = new System.Action<App.Billing.GridColumnConfigurator<LIS.Express.ViewModels.SourceGlassDTO>>(MicrobiologyResultDetails.DelegateCache.Instance.OrderSourcesByCode);
                    MicrobiologyResultDetails.DelegateCache.SourceGlassSortReset = sortAction;
                }
                // Orders descending by the column the first delegate configures, narrows the rows
                // by Filter, then adds a descending secondary order from BuildSourceSort, which is
                // cached in SourceGlassFilterReset by the same null-coalescing assignment.
                App.Billing.IDtoQuery<MIVITIX.Core.DataTransferObjects.Results.Microbiology.SourceDTO, LIS.Express.ViewModels.SourceGlassDTO> sortedQuery = sourceQuery.OrderBy(sortAction, DevExpress.Data.ColumnSortOrder.Descending).WhereMatches(Filter).ThenOrderBy(MicrobiologyResultDetails.DelegateCache.SourceGlassFilterReset ?? (MicrobiologyResultDetails.DelegateCache.SourceGlassFilterReset = new System.Action<App.Billing.GridColumnConfigurator<LIS.Express.ViewModels.SourceGlassDTO>>(MicrobiologyResultDetails.DelegateCache.Instance.BuildSourceSort)), DevExpress.Data.ColumnSortOrder.Descending);
            }

        }

        private sealed class CollectionSiteLoadScope
        {
            /// <summary>
            /// Filter for the collection-site rows, applied between the two orderings; the creator
            /// sets it before ApplyCollectionSiteSort is called.
            /// </summary>
            public System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.DataTransferObjects.Common.CollectionSites.CollectionSiteDTO, bool>> Filter;

            internal void ApplyCollectionSiteSort(App.Billing.IDtoQuery<MIVITIX.Core.DataTransferObjects.Common.CollectionSites.CollectionSiteDTO, App.Billing.CollectionSiteGlassDTO> query)
            {
                App.Billing.IDtoQuery<MIVITIX.Core.DataTransferObjects.Common.CollectionSites.CollectionSiteDTO, App.Billing.CollectionSiteGlassDTO> siteQuery = query;
                // The primary order comes from DelegateCache.Instance.BuildCultureFilter and is
                // cached in ItemSortReset, so it is created only on the first call.
                System.Action<App.Billing.GridColumnConfigurator<App.Billing.CollectionSiteGlassDTO>> sortAction = MicrobiologyResultDetails.DelegateCache.ItemSortReset;
                if (sortAction == null)
                {
                    sortAction = new System.Action<App.Billing.GridColumnConfigurator<App.Billing.CollectionSiteGlassDTO>>(MicrobiologyResultDetails.DelegateCache.Instance.BuildCultureFilter);
                    MicrobiologyResultDetails.DelegateCache.ItemSortReset = sortAction;
                }
                // The chain keeps the same order as the other scopes: a descending OrderBy, the
                // Filter match, then a descending ThenOrderBy whose delegate from
                // BuildCultureSortFilter is cached in ItemFilterReset.
                siteQuery.OrderBy(sortAction, DevExpress.Data.ColumnSortOrder.Descending).WhereMatches(Filter).ThenOrderBy(MicrobiologyResultDetails.DelegateCache.ItemFilterReset ?? (MicrobiologyResultDetails.DelegateCache.ItemFilterReset = new System.Action<App.Billing.GridColumnConfigurator<App.Billing.CollectionSiteGlassDTO>>(MicrobiologyResultDetails.DelegateCache.Instance.BuildCultureSortFilter)), DevExpress.Data.ColumnSortOrder.Descending);
            }
        }

        /// <summary>The findings' search dialog sort: as CollectionSiteLoadScope, over the FindingSource rows.</summary>
        private sealed class FindingLoadScope
        {
            /// <summary>
            /// WhereMatches receives this expression between the two orderings, so it has to be set
            /// before SortFindings runs.
            /// </summary>
            public System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.DataTransferObjects.Results.Microbiology.FindingDTO, bool>> FindingFilterExpression;

            internal void SortFindings(App.Billing.IDtoQuery<MIVITIX.Core.DataTransferObjects.Results.Microbiology.FindingDTO, App.Billing.FindingSource> query)
            {
                // The method groups BuildOrganismFilter and BuildOrganismStatusFilter convert to
                // delegates here and are stored in ResultDetailSortReset and
                // ResultDetailFilterReset the first time, so later calls reuse those instances.
                query.OrderBy(MicrobiologyResultDetails.DelegateCache.ResultDetailSortReset ?? (MicrobiologyResultDetails.DelegateCache.ResultDetailSortReset = MicrobiologyResultDetails.DelegateCache.Instance.BuildOrganismFilter), DevExpress.Data.ColumnSortOrder.Descending)
                    .WhereMatches(FindingFilterExpression)
                    .ThenOrderBy(MicrobiologyResultDetails.DelegateCache.ResultDetailFilterReset ?? (MicrobiologyResultDetails.DelegateCache.ResultDetailFilterReset = MicrobiologyResultDetails.DelegateCache.Instance.BuildOrganismStatusFilter), DevExpress.Data.ColumnSortOrder.Descending);
            }
        }

        /// <summary>The procedures' search dialog sort: as CollectionSiteLoadScope, over the ProcedureGlassDTO rows.</summary>
        private sealed class ProcedureLoadScope
        {
            /// <summary>
            /// The filter that WhereMatches applies to the procedure rows between the two
            /// descending orderings.
            /// </summary>
            public System.Linq.Expressions.Expression<System.Func<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures.ProcedureDTO, bool>> ProcedureFilterExpression;

            internal void SortProcedures(App.Billing.IDtoQuery<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures.ProcedureDTO, LIS.Express.ViewModels.ProcedureGlassDTO> query)
            {
                // OrderProceduresByCode supplies the primary descending order and
                // OrderProceduresByStatus the secondary one, each cached in its own DelegateCache
                // field on first use.
                query.OrderBy(MicrobiologyResultDetails.DelegateCache.ProcedureGlassSortReset ?? (MicrobiologyResultDetails.DelegateCache.ProcedureGlassSortReset = MicrobiologyResultDetails.DelegateCache.Instance.OrderProceduresByCode), DevExpress.Data.ColumnSortOrder.Descending)
                    .WhereMatches(ProcedureFilterExpression)
                    .ThenOrderBy(MicrobiologyResultDetails.DelegateCache.ProcedureGlassFilterReset ?? (MicrobiologyResultDetails.DelegateCache.ProcedureGlassFilterReset = MicrobiologyResultDetails.DelegateCache.Instance.OrderProceduresByStatus), DevExpress.Data.ColumnSortOrder.Descending);
            }
        }

        /// <summary>
        /// Holds the owner control, grid view and lookup repository item for the culture column;
        /// each method needs the fields it reads to be assigned first.
        /// </summary>
        private sealed class CultureSelectionHandler
        {
            public MicrobiologyResultDetails owner;
            public App.Billing.CustomGridView2 view;
            public DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit editor;
            public CultureSelectionHandler()
            {
            }
            
            /// <summary>
            /// Tests membership in the owner's changedOrganismIds: with ids 3 and 8 in that
            /// collection, an item with Id 8 returns true and one with Id 5 returns false.
            /// </summary>
            internal bool IsSelectedCulture(LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO item)
            {
                return owner.changedOrganismIds.Contains(item.Id);
            }
            
            /// <summary>
            /// Runs when the culture lookup editor changes; senders that are not a LookUpEdit are
            /// ignored.
            /// </summary>
            internal void OnCultureEditorChanged(object sender, System.EventArgs e)
            {
                DevExpress.XtraEditors.LookUpEdit lookUpEdit = sender as DevExpress.XtraEditors.LookUpEdit;
                if (lookUpEdit != null)
                {
                    // CloseEditor ends the in-place edit and UpdateCurrentRow then commits the
                    // row, so the new lookup value reaches the row before the button is shown or
                    // hidden.
                    view.CloseEditor();
                    view.UpdateCurrentRow();
                    // Searches the buttons of the shared repository item, not those of the sender;
                    // SingleOrDefault returns null when no button passes IsClearButton and throws
                    // InvalidOperationException when more than one does.
                    DevExpress.XtraEditors.Controls.EditorButton clearButton = System.Linq.Enumerable.SingleOrDefault(editor.Buttons, MicrobiologyResultDetails.DelegateCache.EditorButtonSecondaryTest ?? (MicrobiologyResultDetails.DelegateCache.EditorButtonSecondaryTest = new System.Func<DevExpress.XtraEditors.Controls.EditorButton, bool>(MicrobiologyResultDetails.DelegateCache.Instance.IsClearButton)));
                    if (clearButton != null)
                    {
                        // The clear button is shown only while a value is selected, so clearing
                        // the value to null hides it again.
                        clearButton.Visible = lookUpEdit.EditValue != null;
                    }
                }
            }
            
        }

        /// <summary>
        /// Loads the antibiotics for one organism result; both fields must be set before
        /// GetFilteredAntibiotics is called.
        /// </summary>
        private sealed class AntibioticLoader
        {
            public LIS.Express.ViewModels.Results.Microbiology.OrganismFinalResultDetails organismResult;

            public MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms.OrganismServices organismServices;

            internal System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics.AntibioticDTO> GetFilteredAntibiotics()
            {
                // organismResult.Organism must be non-null, otherwise reading its Id throws
                // NullReferenceException before the service is called.
                System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics.AntibioticDTO> antibiotics = organismServices.GetAntibiotics(organismResult.Organism.Id);
                System.Func<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics.AntibioticDTO, bool> filter = MicrobiologyResultDetails.DelegateCache.AntibioticFilter;
                if (filter == null)
                {
                    filter = new System.Func<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics.AntibioticDTO, bool>(MicrobiologyResultDetails.DelegateCache.Instance.IsAntibioticActive);
                    MicrobiologyResultDetails.DelegateCache.AntibioticFilter = filter;
                }
                // ToList runs the IsAntibioticActive filter immediately and returns a new list,
                // which is empty when the service returns no antibiotics.
                return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(antibiotics, filter));
            }
        }
        
        /// <summary>
        /// Carries the key selector that KeyEqualityScope uses to compare DTOs.
        /// </summary>
        private sealed class BindingListRefresher<TDto> where TDto : MIVITIX.Core.DataTransferObjects.LISDTO
        {
            /// <summary>
            /// Maps a DTO to the object that identifies it; both compared DTOs go through this same
            /// selector.
            /// </summary>
            public System.Func<TDto, object> keySelector;
        }

        /// <summary>
        /// Closure that compares culture quantity rows against one stored Id.
        /// </summary>
        private sealed class FilterValueMatcher
        {
            public int TargetId;

            internal bool MatchesTargetId(LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO item)
            {
                // With TargetId 12, an item with Id 12 matches and any other Id does not.
                return item.Id == TargetId;
            }
        }

        /// <summary>
        /// Pairs a target DTO with the holder whose keySelector defines equality for the
        /// comparison.
        /// </summary>
        private sealed class KeyEqualityScope<TDto> where TDto : MIVITIX.Core.DataTransferObjects.LISDTO
        {
            public TDto target;
            public MicrobiologyResultDetails.BindingListRefresher<TDto> holder;

            internal bool EqualsByKey(TDto item)
            {
                // Compares by object.Equals on the selected keys, so boxed value keys compare by
                // value: with keySelector d => d.Id, a target Id of 7 and an item Id of 7 give
                // true. A null key for the item throws NullReferenceException.
                return holder.keySelector.Invoke(item).Equals(holder.keySelector.Invoke(target));
            }
        }

        /// <summary>The organism grid's search item: reloads every organism (DataLoadStateMachine).</summary>
        private void ReloadProceduresAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // State -1 marks the machine as not yet awaiting; Start runs MoveNext at once on the
            // calling thread and keeps running it until the first await that has not already
            // completed.
            var stateMachine = new DataLoadStateMachine { owner = this, builder = System.Runtime.CompilerServices.AsyncVoidMethodBuilder.Create(), state = -1 };
            stateMachine.builder.Start(ref stateMachine);
        }

        /// <summary>The organism grid's filter item: reloads the organisms of the changed sources (OrganismFilterStateMachine).</summary>
        private void ShowFilteredResultsAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Starts the filtered reload; a failure surfaces through
            // AsyncVoidMethodBuilder.SetException, which raises it on the current synchronization
            // context because no caller awaits an async void handler.
            var stateMachine = new OrganismFilterStateMachine { owner = this, builder = System.Runtime.CompilerServices.AsyncVoidMethodBuilder.Create(), state = -1 };
            stateMachine.builder.Start(ref stateMachine);
        }

        /// <summary>A refresh of the organism grid reassigns the antibiotics per organism, then its columns (RefreshStateMachine).</summary>
        private void RefreshResultsAsync(object sender, App.Billing.SelectedRowsEventArgs e)
        {
            // Fires on each refresh of the organism grid; overlapping refreshes each get their own
            // state machine and are not serialized here.
            var stateMachine = new RefreshStateMachine { owner = this, builder = System.Runtime.CompilerServices.AsyncVoidMethodBuilder.Create(), state = -1 };
            stateMachine.builder.Start(ref stateMachine);
        }

        /// <summary>
        /// Awaits AssignOrganismFinalResults with a filter on changedSourceIds and records the
        /// outcome in its builder.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        private struct OrganismFilterStateMachine : System.Runtime.CompilerServices.IAsyncStateMachine
        {

            /// <summary>
            /// -1 means running, 0 means suspended on awaiter, and -2 means finished, whether with
            /// a result or with an exception.
            /// </summary>
            public int state;

            public System.Runtime.CompilerServices.AsyncVoidMethodBuilder builder;

            public MicrobiologyResultDetails owner;

            /// <summary>
            /// Holds the pending awaiter across the suspension so that the resumed MoveNext can
            /// call GetResult on it.
            /// </summary>
            private System.Runtime.CompilerServices.TaskAwaiter awaiter;

            /// <summary>Moves the state machine to its next state.</summary>
            void System.Runtime.CompilerServices.IAsyncStateMachine.MoveNext()
            {
                int currentState = this.state;
                MicrobiologyResultDetails microbiologyResultDetails = this.owner;
                try
                {
                    System.Runtime.CompilerServices.TaskAwaiter taskAwaiter;
                    // Any state other than 0 is the first entry, which starts the work; state 0 is
                    // a resumption after the awaited task has completed.
                    if (currentState != 0)
                    {
                        // The lambda captures the owner and reads changedSourceIds only when
                        // AssignOrganismFinalResults invokes it, so any change to that collection
                        // before then is seen.
                        taskAwaiter = microbiologyResultDetails.AssignOrganismFinalResults(organism => microbiologyResultDetails.changedSourceIds.Contains(organism.Id)).GetAwaiter();
                        if (!taskAwaiter.IsCompleted)
                        {
                            int awaitingState = 0;
                            currentState = awaitingState;
                            this.state = awaitingState;
                            this.awaiter = taskAwaiter;
                            // Passing this by ref lets the builder box the struct once and call
                            // MoveNext again on that boxed copy when the task completes, so the
                            // state and awaiter saved above are not lost.
                            this.builder.AwaitUnsafeOnCompleted<System.Runtime.CompilerServices.TaskAwaiter, MicrobiologyResultDetails.OrganismFilterStateMachine>(ref taskAwaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        taskAwaiter = this.awaiter;
                        // The awaiter field is cleared after being read so the finished state
                        // machine keeps no reference to the task.
                        this.awaiter = default(System.Runtime.CompilerServices.TaskAwaiter);
                        int runningState = -1;
                        currentState = runningState;
                        this.state = runningState;
                    }
                    // GetResult rethrows any exception from the task, which the catch below hands
                    // to the builder.
                    taskAwaiter.GetResult();
                }
                catch (System.Exception ex)
                {
                    // -2 is set before SetException so the machine is marked finished even on
                    // failure.
                    this.state = -2;
                    this.builder.SetException(ex);
                    return;
                }
                this.state = -2;
                this.builder.SetResult();
            }

            /// <summary>Configures the state machine with a heap-allocated replica.</summary>
            [System.Diagnostics.DebuggerHidden]
            void System.Runtime.CompilerServices.IAsyncStateMachine.SetStateMachine(System.Runtime.CompilerServices.IAsyncStateMachine stateMachine)
            {
                this.builder.SetStateMachine(stateMachine);
            }

        }

        /// <summary>
        /// Same await pattern as OrganismFilterStateMachine, but it reloads organisms through
        /// AssignOrganismFinalResults with no filter.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        private struct DataLoadStateMachine : System.Runtime.CompilerServices.IAsyncStateMachine
        {

            public int state;

            public System.Runtime.CompilerServices.AsyncVoidMethodBuilder builder;

            public MicrobiologyResultDetails owner;

            private System.Runtime.CompilerServices.TaskAwaiter awaiter;

            /// <summary>Moves the state machine to its next state.</summary>
            void System.Runtime.CompilerServices.IAsyncStateMachine.MoveNext()
            {
                int currentState = this.state;
                MicrobiologyResultDetails microbiologyResultDetails = this.owner;
                try
                {
                    System.Runtime.CompilerServices.TaskAwaiter taskAwaiter;
                    if (currentState != 0)
                    {
                        // A null filter asks AssignOrganismFinalResults for organisms without any filter.
                        taskAwaiter = microbiologyResultDetails.AssignOrganismFinalResults(null).GetAwaiter();
                        // When the task has already completed, MoveNext goes straight on to
                        // GetResult without suspending.
                        if (!taskAwaiter.IsCompleted)
                        {
                            int awaitingState = 0;
                            currentState = awaitingState;
                            this.state = awaitingState;
                            this.awaiter = taskAwaiter;
                            this.builder.AwaitUnsafeOnCompleted<System.Runtime.CompilerServices.TaskAwaiter, DataLoadStateMachine>(ref taskAwaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        taskAwaiter = this.awaiter;
                        this.awaiter = default(System.Runtime.CompilerServices.TaskAwaiter);
                        int runningState = -1;
                        currentState = runningState;
                        this.state = runningState;
                    }
                    taskAwaiter.GetResult();
                }
                catch (System.Exception ex)
                {
                    this.state = -2;
                    this.builder.SetException(ex);
                    return;
                }
                this.state = -2;
                this.builder.SetResult();
            }

            /// <summary>Configures the state machine with a heap-allocated replica.</summary>
            [System.Diagnostics.DebuggerHidden]
            void System.Runtime.CompilerServices.IAsyncStateMachine.SetStateMachine(System.Runtime.CompilerServices.IAsyncStateMachine stateMachine)
            {
                this.builder.SetStateMachine(stateMachine);
            }

        }
        
        /// <summary>
        /// Awaits AssignAntibioticsPerOrganism and then configures the organism final columns
        /// within the same try block.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        private struct RefreshStateMachine : System.Runtime.CompilerServices.IAsyncStateMachine
        {

            public int state;

            public System.Runtime.CompilerServices.AsyncVoidMethodBuilder builder;

            public MicrobiologyResultDetails owner;

            private System.Runtime.CompilerServices.TaskAwaiter awaiter;

            /// <summary>Moves the state machine to its next state.</summary>
            void System.Runtime.CompilerServices.IAsyncStateMachine.MoveNext()
            {
                int currentState = this.state;
                MicrobiologyResultDetails microbiologyResultDetails = this.owner;
                try
                {
                    System.Runtime.CompilerServices.TaskAwaiter taskAwaiter;
                    if (currentState != 0)
                    {
                        taskAwaiter = microbiologyResultDetails.AssignAntibioticsPerOrganism().GetAwaiter();
                        if (!taskAwaiter.IsCompleted)
                        {
                            int awaitingState = 0;
                            currentState = awaitingState;
                            this.state = awaitingState;
                            this.awaiter = taskAwaiter;
                            this.builder.AwaitUnsafeOnCompleted<System.Runtime.CompilerServices.TaskAwaiter, MicrobiologyResultDetails.RefreshStateMachine>(ref taskAwaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        taskAwaiter = this.awaiter;
                        this.awaiter = default(System.Runtime.CompilerServices.TaskAwaiter);
                        int runningState = -1;
                        currentState = runningState;
                        this.state = runningState;
                    }
                    // If the awaited task faulted, GetResult throws here, so
                    // ConfigureOrganismFinalColumns is skipped and the exception goes to
                    // SetException.
                    taskAwaiter.GetResult();
                    // The columns are set up after the data is loaded, so they refer to what
                    // AssignAntibioticsPerOrganism has prepared.
                    microbiologyResultDetails.ConfigureOrganismFinalColumns();
                }
                catch (System.Exception ex)
                {
                    this.state = -2;
                    this.builder.SetException(ex);
                    return;
                }
                this.state = -2;
                this.builder.SetResult();
            }

            /// <summary>Configures the state machine with a heap-allocated replica.</summary>
            [System.Diagnostics.DebuggerHidden]
            void System.Runtime.CompilerServices.IAsyncStateMachine.SetStateMachine(System.Runtime.CompilerServices.IAsyncStateMachine stateMachine)
            {
                this.builder.SetStateMachine(stateMachine);
            }

        }

        /// <summary>
        /// Closure that matches result rows against one antibiotic.
        /// </summary>
        private sealed class AntibioticMatchContext
        {
            public MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics.AntibioticDTO antibiotic;

            internal bool MatchesAntibiotic(LIS.Express.ViewModels.Results.Microbiology.AntibioticOrganismFinalResultDetails item)
            {
                // Matches on Antibiotic.Id alone, so two different row objects for the same
                // antibiotic both match; a row whose Antibiotic is null throws
                // NullReferenceException.
                return item.Antibiotic.Id == antibiotic.Id;
            }
        }

        /// <summary>
        /// Holds the same editor and view pair as CultureSelectionHandler, but without an owner,
        /// for a lookup column that needs no selection test.
        /// </summary>
        private sealed class CultureFilterContext
        {
            public DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit editor;
            public App.Billing.CustomGridView2 view;
            public CultureFilterContext()
            {
            }

            /// <summary>
            /// Commits the edited row and then sets the clear button's visibility, in the same
            /// order and with the same null-sender guard as OnCultureEditorChanged.
            /// </summary>
            internal void OnLookupEditorChanged(object sender, System.EventArgs e)
            {
                DevExpress.XtraEditors.LookUpEdit lookUpEdit = sender as DevExpress.XtraEditors.LookUpEdit;
                if (lookUpEdit != null)
                {
                    view.CloseEditor();
                    view.UpdateCurrentRow();
                    // Uses IsClearButton like CultureSelectionHandler but caches the delegate in
                    // its own field, EditorButtonEnabledTest; a repository item with more than one
                    // matching button makes SingleOrDefault throw.
                    DevExpress.XtraEditors.Controls.EditorButton clearButton = System.Linq.Enumerable.SingleOrDefault(editor.Buttons, MicrobiologyResultDetails.DelegateCache.EditorButtonEnabledTest ?? (MicrobiologyResultDetails.DelegateCache.EditorButtonEnabledTest = new System.Func<DevExpress.XtraEditors.Controls.EditorButton, bool>(MicrobiologyResultDetails.DelegateCache.Instance.IsClearButton)));
                    if (clearButton != null)
                    {
                        clearButton.Visible = lookUpEdit.EditValue != null;
                    }
                }
            }

        }
    }
}
