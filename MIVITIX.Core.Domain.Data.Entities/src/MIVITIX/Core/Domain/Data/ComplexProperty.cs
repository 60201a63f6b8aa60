/*
 * Holds a lambda as an expression tree over one to seven inputs and turns it into a callable
 * delegate on demand. Each class keeps the tree and a delegate field. Value compiles the tree on
 * its first call, stores the delegate and reuses it on later calls, so compiling happens at most
 * once per instance unless first calls overlap. The one-input and four-to-seven-input variants
 * expose the tree as a public Expression field, while the two- and three-input variants keep it
 * private.
 */
using System;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Data
{
    public class ComplexProperty<T, TProperty>
    {
        /// <summary>
        /// Stays null until the first Value call, then holds the compiled delegate for reuse.
        /// </summary>
        private Func<T, TProperty> _func;
        public readonly Expression<Func<T, TProperty>> Expression;

        /// <summary>
        /// Compiles lazily with ??=, so a null expression surfaces as a NullReferenceException on
        /// the first call rather than in the constructor. Two threads making the first call
        /// together can each compile, and the later assignment is kept.
        /// </summary>
        public TProperty Value(T entity)
        {
            _func ??= Expression.Compile();
            return _func(entity);
        }

        /// <summary>
        /// Stores the tree only; no compilation happens until Value is called.
        /// </summary>
        public ComplexProperty(Expression<Func<T, TProperty>> expression)
        {
            Expression = expression;
        }
    }

    public class ComplexProperty<T, T1, TProperty>
    {
        private Func<T, T1, TProperty> _func;
        /// <summary>
        /// Private here, so callers of the two-input form cannot read the tree back.
        /// </summary>
        private readonly Expression<Func<T, T1, TProperty>> _expression;

        public TProperty Value(T t, T1 t1)
        {
            _func ??= _expression.Compile();
            return _func(t, t1);
        }

        public ComplexProperty(Expression<Func<T, T1, TProperty>> expression)
        {
            _expression = expression;
        }
    }

    public class ComplexProperty<T, T1, T2, TProperty>
    {
        private Func<T, T1, T2, TProperty> _func;
        private readonly Expression<Func<T, T1, T2, TProperty>> _expression;

        public TProperty Value(T t, T1 t1, T2 t2)
        {
            _func ??= _expression.Compile();
            return _func(t, t1, t2);
        }

        public ComplexProperty(Expression<Func<T, T1, T2, TProperty>> expression)
        {
            _expression = expression;
        }
    }

    public class ComplexProperty<T, T1, T2, T3, TProperty>
    {
        private Func<T, T1, T2, T3, TProperty> _func;
        public readonly Expression<Func<T, T1, T2, T3, TProperty>> Expression;

        /// <summary>
        /// Arguments pass straight through in declared order: t, t1, t2, t3.
        /// </summary>
        public TProperty Value(T t, T1 t1, T2 t2, T3 t3)
        {
            _func ??= Expression.Compile();
            return _func(t, t1, t2, t3);
        }

        public ComplexProperty(Expression<Func<T, T1, T2, T3, TProperty>> expression)
        {
            Expression = expression;
        }
    }

    public class ComplexProperty<T, T1, T2, T3, T4, TProperty>
    {
        private Func<T, T1, T2, T3, T4, TProperty> _func;
        public readonly Expression<Func<T, T1, T2, T3, T4, TProperty>> Expression;

        public TProperty Value(T t, T1 t1, T2 t2, T3 t3, T4 t4)
        {
            _func ??= Expression.Compile();
            return _func(t, t1, t2, t3, t4);
        }

        public ComplexProperty(Expression<Func<T, T1, T2, T3, T4, TProperty>> expression)
        {
            Expression = expression;
        }
    }

    public class ComplexProperty<T, T1, T2, T3, T4, T5, TProperty>
    {
        private Func<T, T1, T2, T3, T4, T5, TProperty> _func;
        public readonly Expression<Func<T, T1, T2, T3, T4, T5, TProperty>> Expression;

        public TProperty Value(T t, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
        {
            _func ??= Expression.Compile();
            return _func(t, t1, t2, t3, t4, t5);
        }

        public ComplexProperty(Expression<Func<T, T1, T2, T3, T4, T5, TProperty>> expression)
        {
            Expression = expression;
        }
    }

    public class ComplexProperty<T, T1, T2, T3, T4, T5, T6, TProperty>
    {
        private Func<T, T1, T2, T3, T4, T5, T6, TProperty> _func;
        public readonly Expression<Func<T, T1, T2, T3, T4, T5, T6, TProperty>> Expression;

        public TProperty Value(T t, T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6)
        {
            _func ??= Expression.Compile();
            return _func(t, t1, t2, t3, t4, t5, t6);
        }

        public ComplexProperty(Expression<Func<T, T1, T2, T3, T4, T5, T6, TProperty>> expression)
        {
            Expression = expression;
        }
    }
}
