/*
 * Builds a LINQ expression filter for entities from the items a WinForms control currently holds.
 * The constructor stores the control, a getter that reads the control's items, and a selector
 * expression that maps an entity to a sequence of items. Each read of Predicate calls the getter
 * again and returns null when nothing is selected. Otherwise it returns an expression that passes
 * the selector's sequence to a two-parameter Enumerable method, together with a lambda that checks
 * membership in the selected items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    class ControlItemFilter<TEntity, TItem, TControl>
		where TControl: Control
	{
		/// <summary>
		/// Holds the selected items so the built expression reaches them by reading a field of a
		/// constant holder object, not by embedding the list itself.
		/// </summary>
		private sealed class ItemsHolder
		{
			public IEnumerable<TItem> Items;
 		}


		[global::System.Serializable]
		private sealed class MethodMatcher
		{
			public static readonly MethodMatcher Instance = new MethodMatcher();

			/// <summary>
			/// Filled the first time Predicate is read, then reused; because it is static in a
			/// nested generic class, each closed TEntity/TItem/TControl combination has its own
			/// copy.
			/// </summary>
			public static Func<global::System.Reflection.MethodInfo, bool> CachedMatcher;
			
			public MethodMatcher()
			{
			}

			internal bool MatchesNameWithTwoParameters(global::System.Reflection.MethodInfo method)
			{
				var result = method.Name == ResourceStrings.GetString2(6109) && method.GetParameters().Length == 2;
				return result;
			}
		}

		private readonly TControl control;

		private readonly Expression<Func<TEntity, IEnumerable<TItem>>> selector;

		private readonly Func<TControl, IEnumerable<TItem>> valueGetter;
	

		public ControlItemFilter(TControl control, Expression<Func<TEntity, IEnumerable<TItem>>> selector, Func<TControl, IEnumerable<TItem>> valueGetter)
		{
			this.control = control;
			this.selector = selector;
			this.valueGetter = valueGetter;
		}

		public Expression<Func<TEntity, bool>> Predicate
		{
			get
			{
				var holder = new ItemsHolder();
				holder.Items = valueGetter(control);
				var items = holder.Items;

				// A null or empty selection yields no predicate at all, rather than one that
				// matches nothing.
				if (items == null || !items.Any())
				{
					return null;
				}

				// Single throws unless exactly one public Enumerable method has the
				// resource-string name and two parameters.
				var anyMethod = typeof(Enumerable).GetMethods().Single(MethodMatcher.CachedMatcher ?? (MethodMatcher.CachedMatcher = MethodMatcher.Instance.MatchesNameWithTwoParameters)).MakeGenericMethod(typeof(TItem));

				var itemPredicate = default(Expression<Func<TItem, bool>>);
				{
					var param = Expression.Parameter(typeof(TItem), ResourceStrings.GetString2(8870));
					// Builds item => Enumerable.Contains(holder.Items, item), finding the overload
					// by its exact generic signature (IEnumerable<T>, T) to avoid the comparer
					// overload.
					itemPredicate = Expression.Lambda<Func<TItem, bool>>(Expression.Call(null, typeof(Enumerable).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly).Single( m => m.Name == "Contains" && m.IsGenericMethodDefinition && m.IsStatic == true && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2 && m.ReturnType == typeof(bool) && m.GetParameters().Select(p=>p.ParameterType).SequenceEqual(new Type[] { typeof(IEnumerable<>).MakeGenericType(m.GetGenericArguments()[0]) , m.GetGenericArguments()[0] })).MakeGenericMethod(typeof(TItem)), Expression.Field(Expression.Constant(holder, typeof(ItemsHolder)), typeof(ItemsHolder).GetField(nameof(ItemsHolder.Items), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance)), param), param);
				}
				// Reuses the selector's own parameter and body, so the result is entity =>
				// M(selectorBody, itemPredicate); with items {A, B}, itemPredicate is true for A
				// or B only.
				var epredicate = Expression.Lambda<Func<TEntity, bool>>(Expression.Call(anyMethod, selector.Body, itemPredicate), selector.Parameters);
				return epredicate;
			}
		}
    }
}
