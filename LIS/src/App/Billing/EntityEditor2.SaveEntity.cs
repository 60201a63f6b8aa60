/*
 * Runs the add-and-save flow of a generic billing editor. Models are projected from an operation
 * service by id and checked by a validator. Before an add, a caller-supplied adding callback and a
 * further confirmation step must agree; the model is then mapped to the entity type and passed to
 * the service's Add. ConfirmSaveAsync sets the shared fields ignoreChanges and isClosing, and
 * AddEntityAsync reads them afterwards to decide whether to show the not-added message. Add
 * failures are shown in a dialog, logged, and return false.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class EntityEditor2<TEntity, TModel, TListItem> : IBillingPanel, IDisposable where TEntity : LISDTO where TModel : LISDTO, new() where TListItem : LISDTO
    {
        #region Methods

        public virtual async Task<IEnumerable<TModel>> ProjectAllAsync(IEnumerable<int> ids, IBasicOperationService<TEntity> operationService)
        {
            // The projection is only a query at this point. The id filter and ToList run inside
            // Task.Run, so the query executes off the calling thread.
            var projection = operationService.GetAll().ProjectTo<TModel>(LISMapper.Instance.ConfigurationProvider);
            IEnumerable<TModel> result = await Task.Run<IEnumerable<TModel>>(() => projection.Where(dto => ids.Contains(dto.Id)).ToList());
            return result;
        }

        public virtual async Task<bool> SaveEntityAsync(TModel entity)
        {
            var mappedEntity = LISMapper.Instance.Mapper.Map<TEntity>(entity);
            var errors = new List<string>();
            object validationState = null;
            // ValidateEntity fills errors and may set validationState through the ref argument.
            // The lambda captures the local, so any state it sets is visible after the await.
            bool isValid = await Task.Run(() => ValidateEntity(mappedEntity, errors, ref validationState));
            // A non-empty searchText is used as the message in place of the joined error lines.
            string message = string.IsNullOrEmpty(searchText)
                ? string.Join(Environment.NewLine, errors)
                : searchText;

            // && binds before ||. The entity is accepted without a prompt when there are no
            // errors, or when validation passed for an already stored entity (Id above zero). A
            // valid model with Id 0 that still has errors goes on to the confirmation.
            if (!errors.Any() || isValid && entity.Id > 0)
            {
                return true;
            }

            return await ConfirmInvalidEntityAsync(message, isValid, validationState);
        }

        public virtual async Task<bool> AddEntityAsync()
        {
            // The validator must agree before any entity is fetched.
            if (!ConfirmWithValidator())
            {
                return false;
            }

            TModel entity = GetEntityAsync(true).Result;

            if (entity == null)
            {
                return false;
            }

            // ignoreChanges is reset after use so it does not carry over to the next add.
            if (!await ConfirmSaveAsync(entity))
            {
                if (!ignoreChanges && !isClosing)
                {
                    MessageDialogs.ShowMessage(() => LIS.Properties.Resources.EntityNotAdded, ReviewStage.Submitted, MessageBoxButtons.OK, "", context);
                }

                ignoreChanges = false;
                return false;
            }

            try
            {
                var mappedEntity = LISMapper.Instance.Mapper.Map<TModel, TEntity>(entity);
                var added = await Task.Run(() => basicOperationService.Add(mappedEntity));
                if (added)
                {
                    // Copies the id assigned to the mapped entity during Add back to the model
                    // used below.
                    entity.Id = mappedEntity.Id;
                }
                else
                {
                    MessageDialogs.ShowMessage(() => LIS.Properties.Resources.AddEntityFailed, ReviewStage.Draft, MessageBoxButtons.OK, "", context,
                        StringHelpers.GetClassDisplayName(typeof(TEntity)) ?? LIS.Properties.Resources.Entity);
                    return false;
                }
            }
            catch (DbEntityValidationException ex)
            {
                // Gathers every validation message across all failing entities, drops duplicates
                // and joins them into one dialog text.
                var error = string.Join(Environment.NewLine, ex.EntityValidationErrors.SelectMany(i => i.ValidationErrors.Select(v => v.ErrorMessage)).Distinct());
                MessageDialogs.ShowMessage(error, ReviewStage.Draft, MessageBoxButtons.OK, "", Form.ActiveForm);

                LISLogger.WriteErrorLog(ex);
                return false;
            }
            catch (System.Exception ex)
            {
                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.AddEntityFailed, ReviewStage.Draft, MessageBoxButtons.OK, "", context,
                    StringHelpers.GetClassDisplayName(typeof(TEntity)) ?? LIS.Properties.Resources.Entity);
                LISLogger.WriteErrorLog(ex);
                return false;
            }

            HandleItemAdded(entity);

            NotifyItemRemoved(entity);

            return true;
        }

        public virtual async Task<bool> ConfirmSaveAsync(TModel entity)
        {
            isClosing = false;
            var cancelData = new EntityCancelEventData<TModel>
            {
                Entity = entity
            };

            // The callback can veto by setting Cancel. The veto is stored in ignoreChanges, so
            // AddEntityAsync skips its not-added message.
            addingCallback?.Invoke(cancelData);

            ignoreChanges = cancelData.Cancel;

            if (cancelData.Cancel)
            {
                return false;
            }

            // A negative answer here sets isClosing, which also suppresses that message.
            if (!(await ConfirmDeleteAsync2(entity)))
            {
                isClosing = true;
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion
    }
}
