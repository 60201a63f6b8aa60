using System.Collections.Generic;

namespace MIVITIX.LIS.Design.Patterns.Factory {
    public interface IFactoryComponentStrategy<TInput> {
        FactoryComponentBinding GetComponent(TInput input, IEnumerable<FactoryComponentBinding> bindings);
    }
}
