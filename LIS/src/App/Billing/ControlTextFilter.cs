/*
 * Builds a LINQ expression filter for entities from the text typed into a WinForms control. Each
 * read of TextPredicate trims the control's text and returns null when nothing remains. Otherwise
 * it returns an expression that passes the selector's string sequence to a two-parameter
 * Enumerable method, along with a lambda that tests each string for the text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    class ControlTextFilter<TEntity, TControl>
		where TControl: Control
	{
		private sealed class TextHolder
		{
			public string Text;
 		}


		[global::System.Serializable]
		private sealed class TextMethodMatcher
		{
			public static readonly TextMethodMatcher Instance = new TextMethodMatcher();


			/// <summary>
			/// Filled on first use and then shared by later reads; being static, it is kept once
			/// per closed TEntity/TControl combination.
			/// </summary>
			public static Func<global::System.Reflection.MethodInfo, bool> ContainsMatcher;
			
			public TextMethodMatcher()
			{
			}

			internal bool IsContainsOverload(global::System.Reflection.MethodInfo method)
			{
				return method.Name == ResourceStrings.GetString2(6109) && method.GetParameters().Length == 2;
			}
		}

		private readonly TControl control;

		private readonly Expression<Func<TEntity, IEnumerable<string>>> selector;

		private readonly Func<TControl, string> valueGetter;
	

		public ControlTextFilter(TControl control, Expression<Func<TEntity, IEnumerable<string>>> selector, Func<TControl, string> valueGetter)
		{
			this.control = control;
			this.selector = selector;
			this.valueGetter = valueGetter;
		}

		public Expression<Func<TEntity, bool>> TextPredicate
		{
			get
			{
				var holder = new TextHolder();
				// Trimming means "  abc " searches for "abc", and whitespace-only input counts as
				// empty.
				holder.Text = valueGetter(control).Trim();
				if (holder.Text == "")
				{
					return null;
				}

				Expression<Func<string, bool>> textPredicate;
				
				{
					var param = Expression.Parameter(typeof(string), ResourceStrings.GetString2(8867));
					// Builds s => s.Contains(holder.Text) with the string.Contains(string)
					// overload; the text is read through the holder's field, not stored as a
					// constant string.
					textPredicate = Expression.Lambda<Func<string, bool>>(Expression.Call(param, typeof(string).GetMethod("Contains", new Type[] { typeof(string) }), Expression.Field(Expression.Constant(holder, typeof(TextHolder)), typeof(TextHolder).GetField(nameof(TextHolder.Text), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance))), param);
				}
				// Single throws unless exactly one Enumerable method matches; the selector's
				// parameter is reused so the outer lambda binds to the selector's body.
				var epredicate = Expression.Lambda<Func<TEntity, bool>>(Expression.Call(typeof(Enumerable).GetMethods().Single(TextMethodMatcher.ContainsMatcher ?? (TextMethodMatcher.ContainsMatcher = TextMethodMatcher.Instance.IsContainsOverload)).MakeGenericMethod(typeof(string)), selector.Body, textPredicate), selector.Parameters);
				return epredicate;
			}
		}
    }
}
