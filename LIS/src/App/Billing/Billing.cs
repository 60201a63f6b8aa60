/*
 * Turns the current values of input controls into expression trees of type Expression<Func<TDto,
 * bool>> that test one DTO. Each class keeps its controls and property selectors from construction
 * and builds a new predicate every time its Filter getter runs, so the result follows what the
 * control holds at that moment. Each getter returns null when its controls hold nothing to filter
 * on. The predicates splice in the selector's own body and parameters instead of compiling the
 * selector, so the output stays an expression tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    /// <summary>
    /// Matches DTOs whose collection property shares at least one item with the items currently
    /// selected in the control.
    /// </summary>
    internal class ControlFilter<TDto, TItem, TControl>
		where TControl : Control
	{
		private readonly TControl control;

		/// <summary>
		/// Its Body and Parameters are spliced directly into the built lambda, so it must be a
		/// lambda over a single TDto parameter.
		/// </summary>
		private readonly Expression<Func<TDto, IEnumerable<TItem>>> propertySelector;

		private readonly Func<TControl, IEnumerable<TItem>> valueSelector;

		public ControlFilter(TControl control, Expression<Func<TDto, IEnumerable<TItem>>> propertySelector, Func<TControl, IEnumerable<TItem>> valueSelector)
		{
			this.control = control;
			this.propertySelector = propertySelector;
			this.valueSelector = valueSelector;
		}

		public Expression<Func<TDto, bool>> Filter
		{
			get
			{
				IEnumerable<TItem> items = valueSelector(control);
				// A null or empty selection yields null, meaning no filter at all rather than a
				// filter matching nothing.
				if (items == null || !items.Any())
				{
					return null;
				}
				// Enumerable has only one two-parameter Any, the (source, predicate) overload;
				// the other overload takes one, so Single finds exactly one method.
				MethodInfo c = typeof(Enumerable).GetMethods().Single((MethodInfo m) => m.Name == "Any" && m.GetParameters().Length == 2).MakeGenericMethod(typeof(TItem));
				// The closure captures the selected sequence, so the predicate tests membership in
				// it; for example, a selection {A, B} against a property {B, C} finds B, and Any
				// returns true.
				Expression<Func<TItem, bool>> e = item => items.Contains(item);
				return Expression.Lambda<Func<TDto, bool>>(Expression.Call(c, propertySelector.Body, e), propertySelector.Parameters);
			}
		}
	}

    /// <summary>
    /// A string value matches when any element contains it as a substring; any other value must
    /// equal an element.
    /// </summary>
    internal class TextContainsFilter<TDto, TItem, TControl>
		where TDto : LISDTO
		where TControl : Control
	{
		private readonly TControl control;

		private readonly Expression<Func<TDto, IEnumerable<TItem>>> propertySelector;

		private readonly Func<TControl, TItem> valueSelector;

		public TextContainsFilter(TControl control, Expression<Func<TDto, IEnumerable<TItem>>> propertySelector, Func<TControl, TItem> valueSelector)
		{
			this.control = control;
			this.propertySelector = propertySelector;
			this.valueSelector = valueSelector;
		}

		public Expression<Func<TDto, bool>> Filter
		{
			get
			{
				TItem b = valueSelector(control);
				Expression c;
				if (b == null)
				{
					return null;
				}
				if (b is string theFilterString)
				{
					if (string.IsNullOrEmpty(theFilterString))
					{
						return null;
					}
					Expression<Func<string, bool>> s = item => item.Contains(theFilterString);
					// Builds Any(property, item => item.Contains(text)); for example, the text
					// "ab" matches a DTO whose collection holds "cab".
					c = Expression.Call(typeof(Enumerable).GetMethods().Single((MethodInfo m) => m.Name == "Any" && m.GetParameters().Length == 2).MakeGenericMethod(typeof(TItem)), propertySelector.Body, s);
				}
				else
				{
					Expression e = Expression.Constant(b, typeof(TItem));
					// Enumerable has one two-parameter Contains, the (source, value) overload, so
					// Single finds it; the value is embedded as a constant typed as TItem.
					c = Expression.Call(typeof(Enumerable).GetMethods().Single((MethodInfo m) => m.Name == "Contains" && m.GetParameters().Length == 2).MakeGenericMethod(typeof(TItem)), propertySelector.Body, e);
				}
				return Expression.Lambda<Func<TDto, bool>>(c, propertySelector.Parameters);
			}
		}
	}

    /// <summary>
    /// Searches two string properties with the terms from two text boxes.
    /// </summary>
    internal class TextRangeFilter<TDto> where TDto : LISDTO
	{
		private readonly TextEdit firstEdit;

		private readonly TextEdit secondEdit;

		private readonly Expression<Func<TDto, string>> firstProperty;

		private readonly Expression<Func<TDto, string>> secondProperty;

		public TextRangeFilter(Expression<Func<TDto, string>> firstProperty, TextEdit firstEdit, Expression<Func<TDto, string>> secondProperty, TextEdit secondEdit)
		{
			this.firstEdit = firstEdit;
			this.secondEdit = secondEdit;
			this.firstProperty = firstProperty;
			this.secondProperty = secondProperty;
		}

		public Expression<Func<TDto, bool>> Filter
		{
			get
			{
				string text = firstEdit.Text;
				string searchString = secondEdit.Text;
				string firstTerm = text.Trim();
				string secondTerm = searchString.Trim();
				// The raw text is tested here, not the trimmed term, so a whitespace-only box
				// counts as filled with the term "". Because Contains("") is true for any non-null
				// string, "  " in the first box with the second empty matches every row where
				// either property is non-null.
				if (text == "" && searchString == "")
				{
					return null;
				}
				// These null tests sit on the left of AndAlso, so Contains is never called on a
				// null property value.
				BinaryExpression left = Expression.NotEqual(firstProperty.Body, Expression.Constant(null));
				BinaryExpression right2 = Expression.NotEqual(secondProperty.Body, Expression.Constant(null));
				if (text == "")
				{
					// With only the second box filled, its term may appear in either property.
					BinaryExpression left2 = Expression.AndAlso(right2, Expression.Call(secondProperty.Body, typeof(string).GetMethod("Contains"), Expression.Constant(secondTerm)));
					BinaryExpression right3 = Expression.AndAlso(left, Expression.Call(firstProperty.Body, typeof(string).GetMethod("Contains"), Expression.Constant(secondTerm)));
					BinaryExpression body3 = Expression.OrElse(left2, right3);
					// The body also uses the second selector's body, which refers to that
					// selector's own parameter, while the lambda declares only the first
					// selector's parameter.
					ParameterReplacer param3 = new ParameterReplacer(secondProperty.Parameters[0]);
					Expression<Func<TDto, bool>> expr3 = Expression.Lambda<Func<TDto, bool>>(body3, firstProperty.Parameters);
					return (Expression<Func<TDto, bool>>)param3.Replace(expr3);
				}
				if (searchString == "")
				{
					// With only the first box filled, its term may appear in either property.
					BinaryExpression left3 = Expression.AndAlso(left, Expression.Call(firstProperty.Body, typeof(string).GetMethod("Contains"), Expression.Constant(firstTerm)));
					BinaryExpression right4 = Expression.AndAlso(right2, Expression.Call(secondProperty.Body, typeof(string).GetMethod("Contains"), Expression.Constant(firstTerm)));
					BinaryExpression body4 = Expression.OrElse(left3, right4);
					ParameterReplacer param4 = new ParameterReplacer(secondProperty.Parameters[0]);
					Expression<Func<TDto, bool>> expr4 = Expression.Lambda<Func<TDto, bool>>(body4, firstProperty.Parameters);
					return (Expression<Func<TDto, bool>>)param4.Replace(expr4);
				}
				// With both boxes filled, the terms may match the properties in either order: the
				// terms "AB" and "12" match the property pair ("xAB", "12y") and also the pair
				// ("123", "ABC").
				BinaryExpression left4 = Expression.AndAlso(left, Expression.Call(firstProperty.Body, typeof(string).GetMethod("Contains"), Expression.Constant(secondTerm)));
				BinaryExpression right5 = Expression.AndAlso(right2, Expression.Call(secondProperty.Body, typeof(string).GetMethod("Contains"), Expression.Constant(firstTerm)));
				BinaryExpression left5 = Expression.AndAlso(left4, right5);
				BinaryExpression right6 = Expression.AndAlso(left, Expression.Call(firstProperty.Body, typeof(string).GetMethod("Contains"), Expression.Constant(firstTerm)));
				BinaryExpression right7 = Expression.AndAlso(right2, Expression.Call(secondProperty.Body, typeof(string).GetMethod("Contains"), Expression.Constant(secondTerm)));
				BinaryExpression right8 = Expression.AndAlso(right6, right7);
				BinaryExpression body5 = Expression.OrElse(left5, right8);
				ParameterReplacer param5 = new ParameterReplacer(firstProperty.Parameters[0]);
				Expression<Func<TDto, bool>> expr5 = Expression.Lambda<Func<TDto, bool>>(body5, firstProperty.Parameters);
				return (Expression<Func<TDto, bool>>)param5.Replace(expr5);
			}
		}
	}
}
