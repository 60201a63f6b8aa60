/*
 * Builds a predicate over entities of type T from two text boxes and two string selectors. Filter
 * reads both boxes each time it is read and returns null when both are empty. Otherwise it returns
 * a lambda that tests whether the selected fields contain the entered text, and a null field never
 * passes a Contains test. When only one box has text, that text may appear in either field. When
 * both have text, the two texts may match the two fields in either order.
 */
namespace App.Billing
{
    using System.Linq.Expressions;
    using DevExpress.XtraEditors;
    using MIVITIX.Core.Domain.Data.Entities;
    using System;

    class TextFilterBuilder<T> where T : LISEntity
    {
        private readonly TextEdit textEditFrom;
        private readonly TextEdit textEditTo;
        private readonly Expression<Func<T, string>> expressionFrom;
        private readonly Expression<Func<T, string>> expressionTo;

        /// <summary>
        /// Only references are stored. The boxes are read when Filter is read, so text typed later
        /// changes the next result.
        /// </summary>
        public TextFilterBuilder(Expression<Func<T, string>> expressionFrom, TextEdit textEditFrom,
            Expression<Func<T, string>> expressionTo, TextEdit textEditTo)
        {
            this.textEditFrom = textEditFrom;
            this.textEditTo = textEditTo;
            this.expressionFrom = expressionFrom;
            this.expressionTo = expressionTo;
        }

        public Expression<Func<T, bool>> Filter
        {
            get
            {
                // Emptiness is checked on the untrimmed text, while the trimmed text goes into
                // Contains. For example, "  " in the From box with the To box empty trims to "",
                // and Contains("") is true for any non-null string. That matches every record
                // where either field is not null.
                var expressionFromText = textEditFrom.Text;
                var expressionToText = textEditTo.Text;

                var expressionTextFrom = expressionFromText.Trim();
                var expressionTextTo = expressionToText.Trim();

                // With both boxes empty, null is returned rather than an always-true lambda, so a
                // caller has to check for null before using it.
                if (expressionFromText == "")
                {
                    if (expressionToText == "")
                    {
                        return null;
                    }
                }

                // These null guards are built once and reused in every branch. AndAlso puts each
                // guard first, so Contains is not evaluated on a null value when the lambda runs
                // in memory.
                var notNullExpressionFrom = Expression.NotEqual(this.expressionFrom.Body, Expression.Constant(null));
                var notNullExpressionTo = Expression.NotEqual(this.expressionTo.Body, Expression.Constant(null));

                // Only the To box has text, and it is searched in both fields. For example, To
                // "B2" matches a record whose from field is "xB2" or whose to field is "B2".
                if (expressionFromText == "")
                {
                    var toExpression = Expression.AndAlso(notNullExpressionTo,
                        Expression.Call(
                            this.expressionTo.Body, typeof(string).GetMethod("Contains"), Expression.Constant(expressionTextTo)));
                    var toExpressionResultExpression = Expression.AndAlso(notNullExpressionFrom,
                        Expression.Call(
                            this.expressionFrom.Body, typeof(string).GetMethod("Contains"), Expression.Constant(expressionTextTo)));

                    var expressionOrElseResult = Expression.OrElse(toExpression, toExpressionResultExpression);


                    var visitor = new ParameterReplacer(this.expressionTo.Parameters[0]);

                    // The lambda takes expressionFrom's parameter, while expressionTo.Body still
                    // refers to expressionTo's own parameter. The result therefore goes through
                    // ParameterReplacer before being returned.
                    var res = Expression.Lambda<Func<T, bool>>(
                        expressionOrElseResult, this.expressionFrom.Parameters);

                    return (Expression<Func<T, bool>>)visitor.Replace(res);
                }
                else if (expressionToText == "")
                {
                    var fromExpression = Expression.AndAlso(notNullExpressionFrom,
                        Expression.Call(
                            this.expressionFrom.Body, typeof(string).GetMethod("Contains"), Expression.Constant(expressionTextFrom)));
                    var fromExpressionToExpression = Expression.AndAlso(notNullExpressionTo,
                        Expression.Call(
                            this.expressionTo.Body, typeof(string).GetMethod("Contains"), Expression.Constant(expressionTextFrom)));
                    var expressionOrElseResult = Expression.OrElse(fromExpression, fromExpressionToExpression);


                    var visitor = new ParameterReplacer(this.expressionTo.Parameters[0]);

                    var res = Expression.Lambda<Func<T, bool>>(
                        expressionOrElseResult, this.expressionFrom.Parameters);

                    return (Expression<Func<T, bool>>)visitor.Replace(res);
                }

                // In the crossed pairing, the To text must be in the from field and the From text
                // in the to field. For example, From "A1" and To "B2" match a record with from
                // field "B2x" and to field "A1y".
                var expressionFromlessThan = Expression.AndAlso(notNullExpressionFrom,
                    Expression.Call(
                        this.expressionFrom.Body, typeof(string).GetMethod("Contains"), Expression.Constant(expressionTextTo)));
                var expressionToExpression = Expression.AndAlso(notNullExpressionTo,
                    Expression.Call(this.expressionTo.Body, typeof(string).GetMethod("Contains"), Expression.Constant(expressionTextFrom)));
                var expressionResultLessThan = Expression.AndAlso(expressionFromlessThan, expressionToExpression);




                // In the straight pairing, the From text must be in the from field and the To text
                // in the to field. For example, From "A1" and To "B2" match from field "zA1" and
                // to field "B2".
                var expressionDamppexpressionFrom = Expression.AndAlso(notNullExpressionFrom,
                Expression.Call(
                this.expressionFrom.Body, typeof(string).GetMethod("Contains"), Expression.Constant(expressionTextFrom)));
                var expressionDampToExpression = Expression.AndAlso(notNullExpressionTo,
                    Expression.Call(this.expressionTo.Body, typeof(string).GetMethod("Contains"), Expression.Constant(expressionTextTo)));
                var expressionResultOppesite = Expression.AndAlso(expressionDamppexpressionFrom, expressionDampToExpression);

                // Either pairing satisfies the filter, so the order in which the two texts were
                // entered does not matter.
                var expressionOrElse = Expression.OrElse(expressionResultLessThan, expressionResultOppesite);

                var visitorOppesite = new ParameterReplacer(this.expressionFrom.Parameters[0]);
                var resOppesite = Expression.Lambda<Func<T, bool>>(
                    expressionOrElse, this.expressionFrom.Parameters);
                return (Expression<Func<T, bool>>)visitorOppesite.Replace(resOppesite);
            }
        }


    }
}
