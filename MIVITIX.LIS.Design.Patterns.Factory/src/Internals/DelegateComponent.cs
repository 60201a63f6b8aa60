/*
 * Wraps a delegate as a factory component, so a lambda can be registered and invoked like any
 * class-based component.
 */
using System;
using MIVITIX.LIS.Design.Patterns.Factory;

namespace Internals {
    class DelegateComponent<TInput, TOutput> : IFactoryComponent<TInput, TOutput> {
        private readonly Func<TInput, TOutput> _func;
        
        public DelegateComponent(Func<TInput, TOutput> func) {
            // A null delegate fails here at construction instead of later inside Build.
            _func = func ?? throw new ArgumentNullException(nameof(func));
        }
        
        public TOutput Build(TInput obj) {
            return _func(obj);
        }
    }
}
