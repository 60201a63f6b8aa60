using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Automapper;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class EntityEditor2<TEntity, TModel, TListItem> : IBillingPanel, IDisposable
        where TEntity : LISDTO
        where TModel : LISDTO, new()
        where TListItem : LISDTO
    {
        /// <summary>
        /// Handles the search panel's save request: the selection is saved, and a save that does
        /// not complete cancels the request, so the panel stays in its editing state.
        /// </summary>
        private async Task ProcessAsync(object sender, CancelRequestData e)
        {
            e.Cancel = !await SaveSelectionAsync();
        }

        /// <summary>
        /// Checks the record with the service's own validation (unique constraints). The messages
        /// are added to errors and the duplicate expression is kept as the validation state.
        /// </summary>
        private bool ValidateEntity(TEntity entity, List<string> errors, ref object validationState)
        {
            bool isValid = basicOperationService.Validate(entity, out List<string> messages, out System.Linq.Expressions.Expression<Func<TEntity, bool>> duplicateExpression);
            if (messages != null)
            {
                errors.AddRange(messages);
            }

            validationState = duplicateExpression;
            return isValid;
        }

        /// <summary>
        /// A record that failed validation (for instance a duplicate of a stored record) is refused
        /// after its message is shown; a valid record that still carries messages is saved only
        /// when the user confirms them.
        /// </summary>
        private Task<bool> ConfirmInvalidEntityAsync(string message, bool isValid, object validationState)
        {
            if (!isValid)
            {
                MessageDialogs.ShowMessage(message, ReviewStage.Approved, MessageBoxButtons.OK, "", context);
                return Task.FromResult(false);
            }

            return Task.FromResult(MessageDialogs.ShowMessage(message, ReviewStage.Approved, MessageBoxButtons.YesNo, "", context) == DialogResult.Yes);
        }

        /// <summary>
        /// The selected rows captured for a save of several records at once.
        /// </summary>
        private sealed class BatchEditCapture
        {
            public EntityEditor2<TEntity, TModel, TListItem> Owner;
            public List<TModel> Entities;

            /// <summary>
            /// Maps each captured row onto its stored record and saves them together.
            /// </summary>
            internal bool SaveEntities()
            {
                var ids = Entities.Select(e => e.Id).ToList();
                var stored = Owner.basicOperationService.GetAll().Where(p => ids.Contains(p.Id)).ToList();
                var models = Entities
                    .Select(dto => LISMapper.Instance.Mapper.Map<TModel, TEntity>(dto, stored.SingleOrDefault(p => p.Id == dto.Id)))
                    .ToList();
                return Owner.basicOperationService.Edit(models);
            }
        }
    }
}
