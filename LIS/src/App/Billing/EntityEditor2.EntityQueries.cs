/*
 * Loads billing entities as mapped models by id, detects concurrent edits by comparing row
 * versions, and decides whether the current selection may be confirmed. Single-item lookups wrap
 * an AutoMapper projection of a service query in FirstMatchQuery and run it on a pool thread. The
 * nested context classes keep an editor reference so lookups and edits go through that editor's
 * basicOperationService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoMapper.QueryableExtensions;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class EntityEditor2<TEntity, TModel, TListItem> : IBillingPanel, IDisposable
        where TEntity : LISDTO
        where TModel : LISDTO, new()
        where TListItem : LISDTO
    {
        /// <summary>
        /// The projected query and id GetEntityBy hands to a pool thread.
        /// </summary>
        private sealed class FirstMatchQuery
        {
            public int Id2;
            public IQueryable<TModel> Projection2;

            /// <summary>
            /// Returns null when no row has Id2; the query executes on whichever thread calls this,
            /// which GetEntityBy makes a pool thread.
            /// </summary>
            internal TModel Project()
            {
                return Projection2.FirstOrDefault(dto => dto.Id == Id2);
            }
        }

        private sealed partial class SaveContext
        {
            public EntityEditor2<TEntity, TModel, TListItem> Owner;
            public TModel Candidate;

            /// <summary>
            /// SingleOrDefault returns null when no entity has Candidate.Id and throws when more
            /// than one does.
            /// </summary>
            internal TEntity FindSelected()
            {
                return Owner.basicOperationService.GetAll().SingleOrDefault(p => p.Id == Candidate.Id);
            }
        }

        private sealed class ConfirmContext
        {
            public TEntity Entity;
            public SaveContext Lookup;

            internal bool SaveEdit()
            {
                return Lookup.Owner.basicOperationService.Edit(Entity);
            }
        }

        public async Task<IEnumerable<TModel>> RefreshListAsync()
        {
            var data = (await GetEntitiesBy(filter.SelectedRowIds.ToList())).ToList();
            // Each loaded model passes through SyncActive before the list is returned.
            data.ForEach(SyncActive);
            return data;
        }

        public async Task<bool> IsModifiedAsync(int entityId, TModel entity)
        {
            // A separate service is created and disposed when the block ends, so the stored row is
            // read apart from the editor's shared basicOperationService.
            using (var basicService = providerService.CreateBasicOperationService<TEntity>())
            {
                var originalEntity = await GetEntityBy(basicService, entityId);
                var rowVersion = (double)Converters.TimestampToDouble(entity.RowVersion);
                var originalRowVersion = (double)Converters.TimestampToDouble(originalEntity.RowVersion);
                // Equal timestamps give a difference of 0, which is not above Double.Epsilon, so
                // the result is false; any differing version returns true.
                return Math.Abs(rowVersion - originalRowVersion) > Double.Epsilon;
            }
        }

        public async Task<bool> ConfirmSelectionAsync()
        {
            // With no predicate or no selected id, the selection is accepted without loading
            // anything.
            var accepted = closingHelper.Predicate == null || !filter.SelectedEntityId.HasValue;
            if (!accepted)
            {
                var predicate = closingHelper.Predicate;
                var selected = await GetEntityBy(filter.SelectedEntityId.Value);
                accepted = predicate(selected);
            }

            if (accepted)
            {
                return true;
            }

            // Reached only when the predicate rejects the selection; the user can still accept by
            // answering Yes.
            var result = MessageDialogs.ShowMessage(
                closingHelper.Message,
                ReviewStage.Draft,
                MessageBoxButtons.YesNo,
                "",
                defaultSelection.ParentForm,
                closingHelper.Args);

            return result == DialogResult.Yes;
        }

        public async Task<TModel> GetEntityBy(int id)
        {
            return await GetEntityBy(basicOperationService, id);
        }

        private async Task<TModel> GetEntityBy(IBasicOperationService<TEntity> service, int id)
        {
            // The projection is built on the calling thread; only Project, which runs the query,
            // goes to the pool thread.
            return await Task.Run(new FirstMatchQuery
            {
                Id2 = id,
                Projection2 = service.GetAll().ProjectTo<TModel>(LISMapper.Instance.ConfigurationProvider)
            }.Project);
        }

        public async Task<IEnumerable<TModel>> GetEntitiesBy(IEnumerable<int> ids)
        {
            return await ProjectAllAsync(ids, basicOperationService);
        }
    }
}
