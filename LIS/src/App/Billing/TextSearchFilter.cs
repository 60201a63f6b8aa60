/*
 * Builds a LINQ predicate over an entity from the text of two search boxes and two string-property
 * selectors. The text is read each time Criteria is requested, so the predicate always reflects
 * the boxes' current contents. With one box filled, its term is tried against either property.
 * With both filled, the two terms must match the two properties as a pair, in either order. A
 * string method whose name comes from a resource string does the matching.
 */
using System;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    /// <summary>
    /// Both selectors must return string, and each is paired with the box shown beside it in the
    /// constructor.
    /// </summary>
    internal class TextSearchFilter<TEntity> where TEntity : LISEntity
    {
        private readonly System.Windows.Forms.TextBox firstTextBox;
        private readonly System.Windows.Forms.TextBox secondTextBox;
        private readonly System.Linq.Expressions.Expression<System.Func<TEntity, string>> firstProperty;
        private readonly System.Linq.Expressions.Expression<System.Func<TEntity, string>> secondProperty;

        public TextSearchFilter(System.Linq.Expressions.Expression<System.Func<TEntity, string>> firstProperty, System.Windows.Forms.TextBox firstTextBox, System.Linq.Expressions.Expression<System.Func<TEntity, string>> secondProperty,
            System.Windows.Forms.TextBox secondTextBox)
        {
            this.firstTextBox = firstTextBox;
            this.secondTextBox = secondTextBox;
            this.firstProperty = firstProperty;
            this.secondProperty = secondProperty;
        }

        public System.Linq.Expressions.Expression<System.Func<TEntity, bool>> Criteria
        {
            get
            {
                string firstText = this.firstTextBox.Text;
                string secondText = this.secondTextBox.Text;
                // Terms are trimmed, but the emptiness tests below use the raw text, so a box
                // holding only spaces counts as filled and contributes an empty term.
                string firstTerm = firstText.Trim();
                string secondTerm = secondText.Trim();

                // Null means no filter when both boxes are empty.
                if (firstText == "")
                {
                    if (secondText == "")
                        return null;
                }

                // Each method call is joined after these null tests with AndAlso, which
                // short-circuits, so the call is never evaluated on a null property value.
                BinaryExpression firstNotNull = Expression.NotEqual(firstProperty.Body,
                    Expression.Constant(null));
                BinaryExpression secondNotNull = Expression.NotEqual(secondProperty.Body,
                    Expression.Constant(null));
                // Only the second box is filled, so its term may match either property (OrElse).
                if (firstText == "")
                {
                    // The method is looked up by a name from resources and called with the term as
                    // its one argument.
                    BinaryExpression secondMatch = Expression.AndAlso(secondNotNull, Expression.Call(secondProperty.Body,typeof(string).GetMethod(ResourceStrings.GetString2
                        (5912)), Expression.Constant(secondTerm)));
                    BinaryExpression firstMatch = Expression.AndAlso(firstNotNull, Expression.Call(firstProperty.Body,typeof(string).GetMethod(ResourceStrings.GetString2
                        (5912)), Expression.Constant(secondTerm)));
                    BinaryExpression condition = Expression.OrElse(secondMatch, firstMatch);

                    // The lambda takes the first selector's parameters, while the second body
                    // refers to the second selector's parameter, so the result goes through a
                    // ParameterReplacer built from that second parameter.
                    var replacer = new ParameterReplacer(secondProperty.Parameters[0]);
                    Expression<Func<TEntity, bool>> lambda = Expression.Lambda<Func<TEntity, bool>>(condition,
                        firstProperty.Parameters);
                    return (Expression<Func<TEntity, bool>>)replacer.Replace(lambda);
                }

                // Only the first box is filled; this mirrors the case above using the first term.
                if (secondText == "")
                {
                    BinaryExpression firstMatch = Expression.AndAlso(firstNotNull, Expression.Call(firstProperty.Body,typeof(string).GetMethod(ResourceStrings.GetString2
                        (5912)), Expression.Constant(firstTerm)));
                    BinaryExpression secondMatch = Expression.AndAlso(secondNotNull, Expression.Call(secondProperty.Body,typeof(string).GetMethod(ResourceStrings.GetString2
                        (5912)), Expression.Constant(firstTerm)));
                    BinaryExpression condition = Expression.OrElse(firstMatch, secondMatch);
                    var replacer = new ParameterReplacer(secondProperty.Parameters[0]);
                    Expression<Func<TEntity, bool>>
                        lambda = Expression.Lambda<Func<TEntity, bool>>(condition,
                            firstProperty.Parameters);
                    return (Expression<Func<TEntity, bool>>)replacer.Replace(lambda);
                }

                // Both boxes are filled, so each term is tried against the opposite property here
                // and against its own property below.
                BinaryExpression firstMatchesSecondTerm = Expression.AndAlso(firstNotNull, Expression.Call(firstProperty.Body,
                    typeof(string).GetMethod(ResourceStrings.GetString2
                        (5912)), Expression.Constant(secondTerm)));
                BinaryExpression secondMatchesFirstTerm = Expression.AndAlso(secondNotNull, Expression.Call(secondProperty.Body,
                    typeof(string).GetMethod(ResourceStrings.GetString2
                        (5912)), Expression.Constant(firstTerm)));
                BinaryExpression crossedMatch = Expression.AndAlso(firstMatchesSecondTerm, secondMatchesFirstTerm);
                BinaryExpression firstMatchesFirstTerm = Expression.AndAlso(firstNotNull, Expression.Call(firstProperty.Body,
                    typeof(string).GetMethod(ResourceStrings.GetString2
                        (5912)), Expression.Constant(firstTerm)));
                BinaryExpression secondMatchesSecondTerm = Expression.AndAlso(secondNotNull, Expression.Call(secondProperty.Body,
                    typeof(string).GetMethod(ResourceStrings.GetString2
                        (5912)), Expression.Constant(secondTerm)));
                BinaryExpression directMatch = Expression.AndAlso(firstMatchesFirstTerm, secondMatchesSecondTerm);
                // For example, with "Ann" and "Lee" an entity matches if its first property
                // matches Ann and its second matches Lee, or the reverse.
                BinaryExpression combined = Expression.OrElse(crossedMatch, directMatch);

                // Here the replacer is built from the first selector's parameter, unlike the
                // single-box branches.
                var parameterReplacer = new ParameterReplacer(firstProperty.Parameters[0]);
                Expression<Func<TEntity, bool>>
                    criteria = Expression.Lambda<Func<TEntity, bool>>(combined,
                        firstProperty.Parameters);
                return (Expression<Func<TEntity, bool>>)parameterReplacer.Replace(criteria);
            }
        }
    }
}
