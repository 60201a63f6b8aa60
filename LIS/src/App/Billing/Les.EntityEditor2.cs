/*
 * Configures a generic entity editor through chained calls, each storing a callback, a setting or
 * a control binding in fields of this partial class and returning the same instance. Callbacks are
 * combined into multicast delegates with +=, so registering twice keeps both and both run. Binding
 * methods wrap a control and a model expression in a builder, then append the builder's
 * where-filter factory to filterFactories and the control to boundControls. Those lists grow in
 * call order, so the order of binding calls sets the order of the factories and controls.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Linq.Expressions;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Controls.AdvancedTextEdit;

#nullable enable

namespace App.Billing
{
    internal partial class EntityEditor2<TEntity, TModel, TListItem> : IBillingPanel, IDisposable
        where TEntity : LISDTO
        where TModel : LISDTO, new()
        where TListItem : LISDTO
    {
        /// <summary>
        /// Appends the callback to the validator delegate; a null callback throws
        /// ArgumentNullException and nothing is added.
        /// </summary>
        public EntityEditor2<TEntity, TModel, TListItem> AddLoaded(Action<ValidationState> onValidatingValue)
        {
            validator += onValidatingValue ?? throw new System.ArgumentNullException(nameof(onValidatingValue));
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> AddSaved(Action<TModel> action)
        {
            bindingHandler += action ?? throw new ArgumentNullException(nameof(action));
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> AddBusyChanged(Action<bool> action)
        {
            busyChanged += action ?? throw new ArgumentNullException(nameof(action));
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> AddValueChanged(Action<TModel, bool>? action)
        {
            // The parameter is declared nullable, but a null action still throws here, as in every
            // other registration method.
            creatingHandler += action ?? throw new ArgumentNullException(nameof(action));
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> AddValidating(Action<object, EventArgs>? action,
            bool runInitialisation = true)
        {
            // The flag is overwritten on each call, so the last call's runInitialisation value is
            // the one that stays.
            this.isEnabled = runInitialisation;
            formLoadedHandler += action ?? throw new ArgumentNullException(nameof(action));
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> AddRefreshed(Action<ValidationState> action)
        {
            extendedValidator += action ?? throw new ArgumentNullException(nameof(action));
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> AddCancelled(Action action)
        {
            cancelHandler += action ?? throw new ArgumentNullException(nameof(action));
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> AddReset(Action action)
        {
            onClosing += action ?? throw new ArgumentNullException(nameof(action));
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> AddItemsLoaded(
            Action<EntityCancelEventData<TModel>> action)
        {
            addingCallback += action ?? throw new ArgumentNullException(nameof(action));
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> AddDeleted(Action<TModel> action)
        {
            addedHandler += action ?? throw new ArgumentNullException(nameof(action));
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> RegisterFocusControl(Control control)
        {
            if (control == null) throw new ArgumentNullException("control");
            // The control's Select method is added as a delegate, so each time closedHandler is
            // invoked this control is selected; registering the same control twice selects it
            // twice.
            closedHandler += control.Select;
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> AddAsyncLoader(
            Func<System.Collections.Generic.List<int>, Task<EntityEditForm>>? preSaveChecks)
        {
            // Loaders are combined like the other callbacks, so more than one function can be
            // attached to loadItems.
            loadItems += preSaveChecks ?? throw new System.ArgumentNullException(nameof(preSaveChecks));
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> WithTitle(string? title)
        {
            // Stores the text as given, including null, and replaces any earlier value.
            this.searchText = title;
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> AddStateChanged(
            Action<EntityCancelRequestData<TModel>> action)
        {
            updatingCallback += action ?? throw new ArgumentNullException(nameof(action));
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> AddSaving(Action<TModel> action)
        {
            updatedHandler += action ?? throw new ArgumentNullException(nameof(action));
            return this;
        }

        /// <summary>
        /// Tag the monitor class with the type passed as a parameter
        /// </summary>
        /// <typeparam name="TObjectMonitor">A class of type ObjectChangesMonitor</typeparam>
        /// <typeparam name="TActionLog">A data class representing audit trails</typeparam>
        /// <param name="locationType"></param>
        /// <returns>The current editorManager instance</returns>
        public EntityEditor2<TEntity, TModel, TListItem> UseChangeMonitor<TObjectMonitor, TActionLog>(
            LocationType locationType)
            where TObjectMonitor : MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base
            .ObjectChangesMonitor<TEntity>, new()
            where TActionLog : ActionLog
        {
            // The new() constraint lets the monitor be created here; a later call replaces both
            // the monitor and the stored types rather than adding to them.
            changesMonitor = new TObjectMonitor();
            // Only the Type of the audit record class is kept, not an instance.
            monitoredType = typeof(TActionLog);
            location = locationType;
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> WithShowStatus(bool showStatus)
        {
            ShowStatus = showStatus;
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> WithStatus(
            MIVITIX.Core.BusinessLogic.Enums.EntityStatus status)
        {
            // Sets the status on the existing defaultSelection object rather than creating a new
            // one.
            defaultSelection.EntityStatusSelection = status;
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem> BindTextEdits(
            System.Linq.Expressions.Expression<Func<TModel, string>> nameSelector,
            AdvancedTextEdit nameEditor,
            System.Linq.Expressions.Expression<Func<TModel, string>> codeSelector, AdvancedTextEdit codeEditor)
        {
            // Gathers the two editors and their selectors in one context so a single
            // TextRangeFilter can filter on name and code together.
            var context = new BindingContext();
            context.NameEditor = nameEditor;
            context.NameSelectorExpression = nameSelector;
            context.CodeEditor = codeEditor;
            context.CodeSelectorExpression = codeSelector;
            context.FilterHolder = new TextRangeFilter<TModel>(context.NameSelectorExpression, context.NameEditor,
                context.CodeSelectorExpression, context.CodeEditor);
            // One filter factory covers both editors, while each editor is listed separately in
            // boundControls.
            this.filterFactories.Add(context.GetWhereFilter);
            // Unlike the BindControl overloads, there is no Contains check here, so binding the
            // same editor twice lists it twice.
            this.boundControls.Add(context.NameEditor);
            this.boundControls.Add(context.CodeEditor);
            // The name getter is added before the code getter, so labelGetters keeps that pair
            // order for each call.
            this.labelGetters.Add(context.GetNameSelector);
            this.labelGetters.Add(context.GetCodeSelector);
            return this;
        }

        /// <summary>
        /// Virtual, so a subclass can change how a control with a linked-entity criterion is bound.
        /// </summary>
        public virtual EntityEditor2<TEntity, TModel, TListItem> BindControl<TValue, TLinkedEntity, TControl>(
            TControl controlToBind, Expression<Func<TModel, TValue>> fieldToBind, Func<TControl, TValue> activator,
            Expression<Func<TModel, System.Collections.Generic.IEnumerable<TLinkedEntity>>>? whereCriteria = null,
            Func<TControl, System.Collections.Generic.IEnumerable<TLinkedEntity>>? atomicValues = null,
            System.Func<TControl, bool>? filter = null) where TControl : System.Windows.Forms.Control
        {
            // The selector maps the control's value onto fieldToBind through activator, and the
            // mapper links the control to related entities through whereCriteria and atomicValues,
            // both of which may be null.
            var binder = new ConditionalOrBuilder<TValue, TLinkedEntity, TControl>();
            // A null filter is stored as is.
            binder.ControlPredicate = filter;
            binder.TargetControl = controlToBind;
            binder.ControlSelector =
                new ControlFilter2<TModel, TValue, TControl>(binder.TargetControl, fieldToBind, activator);
            binder.ControlMapperField = new ControlFilter<TModel, TLinkedEntity, TControl>(binder.TargetControl,
                whereCriteria,
                atomicValues);
            // The filter factory is added on every call, even when the control is already bound.
            this.filterFactories.Add(binder.GetWhereFilter);
            // The Contains check keeps each control in boundControls once. For example, binding
            // one combo box to two fields adds two filter factories but only one control entry.
            if (!this.boundControls.Contains(binder.TargetControl))
                this.boundControls.Add(binder.TargetControl);
            return this;
        }

        /// <summary>
        /// Takes the field expression before the control, in the reverse order of the overload
        /// above, and has no linked-entity criteria.
        /// </summary>
        public EntityEditor2<TEntity, TModel, TListItem> BindControl<TValue, TControl>(
            Expression<Func<TModel, TValue>> fieldToBind, TControl controlToBind, Func<TControl, TValue> activator,
            System.Func<TControl, bool>? filter = null) where TControl : System.Windows.Forms.Control
        {
            var binder = new ConditionalFilterBuilder<TValue, TControl>();
            binder.ControlPredicate = filter;
            binder.TargetControl = controlToBind;
            binder.ControlSelector =
                new ControlFilter2<TModel, TValue, TControl>(binder.TargetControl, fieldToBind, activator);
            // Registration works as in the overload above: a factory on each call, and the control
            // added only if it is not already listed.
            this.filterFactories.Add(binder.GetWhereFilter);
            if (!this.boundControls.Contains(binder.TargetControl))
                this.boundControls.Add(binder.TargetControl);
            return this;
        }
    }
}
