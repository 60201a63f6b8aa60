/*
 * Records editor configuration through chained calls: each method stores callbacks, a changes
 * monitor, field rules, query builders or range filters in the editor's shared fields and returns
 * the same editor. Control-bound rules are keyed by the control, while group queries are stored
 * under an index that advances with each group. Filters are wrapped in lambdas, so each filter's
 * Filter property is read only when the lambda is invoked, not at binding time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using DevExpress.XtraEditors;

namespace App.Billing
{
	internal partial class EntityEditor<TEntity, TDto> : IReportPreview, IDisposable 
		where TEntity : LISEntity
		where TDto : LISDTO
	{
		public EntityEditor<TEntity, TDto> AddChangeHandler(Action<TEntity> onComplete)
		{
			// Handlers accumulate in a multicast delegate, so adding the same handler twice
			// registers it twice; a null argument throws before anything is stored.
			changeHandlers += onComplete ?? throw new ArgumentNullException(nameof(onComplete));

			return this;
		}

		public EntityEditor<TEntity, TDto> WithMonitor<TContextMonitor, TContextActionLog>(LocationType locationType) where TContextMonitor : ObjectChangesMonitor<TEntity>, new() where TContextActionLog : ActionLog
		{
			// Any earlier monitor is replaced, so only the last WithMonitor call takes effect.
			changesMonitor = Activator.CreateInstance<TContextMonitor>();

			entityType = typeof(TContextActionLog);

			this.locationType = locationType;

			return this;
		}

		public EntityEditor<TEntity, TDto> WithExistFilter(Func<TEntity, bool> filterBy)
		{
			// A single delete filter is kept, and a later call overwrites it.
			canDelete = filterBy;

			return this;
		}

		public EntityEditor<TEntity, TDto> BindControl<TType, TCtrl>(Expression<Func<TEntity, TType>> propertySelector, TCtrl ctrl, 
			Func<TCtrl, TType> mapping, string fieldName, string ownerMsg, bool allowEmpty, bool allowUpdate, 
			object[] arguments, bool trimText = false)
			where TCtrl : Control
		{
			var filter = new ControlFilter4<TEntity, TType, TCtrl>(propertySelector, ctrl, mapping, allowEmpty, trimText);

			// With no explicit name, the display name of the selected property is used, e.g. a
			// selector u => u.Code yields the display name of Code.
			if (string.IsNullOrEmpty(fieldName))
			{
				fieldName = StringHelpers.GetPropertyDisplayName<TEntity>(StringHelpers.GetLambdaName(propertySelector));
			}

			// Null arguments become an empty array, so the rule's Arguments is non-null whenever
			// the caller passes null.
			var v = new FieldRule<TEntity>
			{
				ExistQuery = () => filter.Filter,
				FielName = fieldName,
				OwnerMsg = ownerMsg,
				AllowUpdate = allowUpdate,
				Arguments = arguments ?? new object[0]
			};

			// The indexer overwrites any existing rule for this control, so rebinding a control
			// keeps only the last rule instead of throwing.
			controlFilters[ctrl] = v;

			return this;
		}

		public EntityEditor<TEntity, TDto> BindControl(Expression<Func<TEntity, string>> propertySelector, AdvancedTextEdit ctrl, string fieldName = "", bool allowEmpty = false, string ownerMsg = "", bool trimText = false, bool allowUpdate = false)
		{
			// Each string overload maps the control to its Text and passes no extra arguments.
			return BindControl<string, AdvancedTextEdit>(propertySelector, ctrl, u => u.Text, fieldName, ownerMsg, allowEmpty, allowUpdate, new object[0], trimText);
		}

		public EntityEditor<TEntity, TDto> BindControl(Expression<Func<TEntity, string>> propertySelector, TextEdit ctrl, string fieldName = "", bool allowEmpty = false, string ownerMsg = "", bool trimText = false, bool allowUpdate = false)
		{
			return BindControl<string, TextEdit>(propertySelector, ctrl, u => u.Text, fieldName, ownerMsg, allowEmpty, allowUpdate, new object[0], trimText);
		}

		public EntityEditor<TEntity, TDto> BindControl(Expression<Func<TEntity, string>> propertySelector, TextBoxBase ctrl, string fieldName = "", bool allowEmpty = false, string ownerMsg = "", bool trimText = false, bool allowUpdate = false)
		{
			return BindControl<string, TextBoxBase>(propertySelector, ctrl, u => u.Text, fieldName, ownerMsg, allowEmpty, allowUpdate, new object[0], trimText);
		}

		public EntityEditor<TEntity, TDto> BindControl(Expression<Func<TEntity, string>> propertySelector, MaskedTextEditor ctrl, string fieldName = "", bool allowEmpty = false, string ownerMsg = "", bool trimText = false, bool allowUpdate = false)
		{
			return BindControl<string, MaskedTextEditor>(propertySelector, ctrl, u => u.Text, fieldName, ownerMsg, allowEmpty, allowUpdate, new object[0], trimText);
		}

		public EntityEditor<TEntity, TDto> BindEntityStatusControl<TType, TCtrl, TStatus>(Expression<Func<TEntity, TType>> propertySelector, TCtrl ctrl, 
			Func<TCtrl, TType> mapping, string ownerMsg = "", bool allowEmpty = true, bool allowUpdate = false)
			where TCtrl : Control
			where TStatus : GridForm
		{
			// Trimming is always off for status controls.
			var filter = new ControlFilter4<TEntity, TType, TCtrl>(propertySelector, ctrl, mapping, allowEmpty, false);

			// If TStatus has no constructor taking EntityStatus, GetConstructor returns null and
			// Expression.New throws; AddStatusQuery checks for this case instead.
			var v = new FieldRule<TEntity>
			{
				ExistQuery = () => filter.Filter,
				OwnerMsg = ownerMsg,
				AllowUpdate = allowUpdate,
				Expression = Expression.New(typeof(TStatus).GetConstructor(new [] { typeof(EntityStatus) }), Expression.Constant(EntityStatus.Inactive))
			};

			// Binding the same control again subscribes the handler again, so validation would run
			// once per binding.
			ctrl.Validating += ValidateUniqueField;

			// Status rules go into a separate dictionary from the ones BindControl fills.
			defaultControlFilters[ctrl] = v;

			return this;
		}

		public EntityEditor<TEntity, TDto> AddStatusQuery<TStatus>(Action<QueryBuilder<TEntity>> builder, bool allowSameIfControlState = true)
			where TStatus : GridForm
		{
			if (builder == null)
			{
				throw new ArgumentException("Builder must not be null");
			}

			// This is a single shared flag, so the last AddStatusQuery call decides its value.
			isRefreshing = allowSameIfControlState;

			var v = new QueryBuilder<TEntity>();

			builder.Invoke(v);

			var constructor = typeof(TStatus).GetConstructor(new [] { typeof(EntityStatus) });

			// Without a matching constructor, the builder keeps whatever Expression the callback
			// set.
			if (constructor != null)
			{
				v.Expression = Expression.New(constructor, Expression.Constant(EntityStatus.Inactive));
			}

			entityBuilders.Add(v);

			return this;
		}

		public EntityEditor<TEntity, TDto> AddQueryGroup(Action<QueryBuilder<TEntity>> validations)
		{
			if (validations == null)
			{
				throw new ArgumentNullException("Builder must not be null");
			}

			var setup = new QueryBuilder<TEntity>();

			validations.Invoke(setup);

			// Each group gets fresh dictionaries under the current index.
			pageFilters[groupIndex] = new Dictionary<Control, Func<Expression<Func<TEntity, bool>>>>();

			fieldNameGroups[groupIndex] = new Dictionary<Control, string>();

			argumentCache[groupIndex] = setup.Arguments.ToArray();

			// FieldNames is read by the same index as Builders, so the callback must add them in
			// step; a host repeated within one group makes Add throw.
			for (int i = 0; i < setup.Builders.Count; i++)
			{
				// Declaring v inside the loop gives each closure its own builder rather than the
				// last one.
				var v = setup.Builders[i];

				pageFilters[groupIndex].Add(v.Host, () => v.Filter);

				fieldNameGroups[groupIndex].Add(v.Host, setup.FieldNames[i]);
			}

			// The index advances only after the group is fully stored, so the next call starts a
			// new slot.
			groupIndex++;

			return this;
		}

		public EntityEditor<TEntity, TDto> BindRange(Expression<Func<TEntity, string>> selector, AdvancedTextEdit editor, 
			Expression<Func<TEntity, string>> secondSelector, AdvancedTextEdit secondEditor)
		{
			var filter = new TextFilterBuilder<TEntity>(selector, editor, secondSelector, secondEditor);

			predicates.Add(() => filter.Filter);

			boundControls.Add(editor);

			boundControls.Add(secondEditor);

			// The nested lambdas read each editor's Text only when the innermost one runs, so
			// labels reflect the current contents.
			labelProviders.Add(() => () => editor.Text);

			labelProviders.Add(() => () => secondEditor.Text);

			return this;
		}
	}
}
