/*
 * Supplies the default selection rule: the binding registered first for an input type is the one
 * used.
 */
using System.Collections.Generic;
using System.Linq;

namespace Internals {
    class FirstBindingStrategy<TInput> : MIVITIX.LIS.Design.Patterns.Factory.IFactoryComponentStrategy<TInput> {
        public MIVITIX.LIS.Design.Patterns.Factory.FactoryComponentBinding GetComponent(TInput input, IEnumerable<MIVITIX.LIS.Design.Patterns.Factory.FactoryComponentBinding> bindings) {
            // An empty sequence yields null, which Build then rejects.
            return bindings.FirstOrDefault();
        }
    }
}
