/*
 * Pairs a registered component object with the concrete method implementing its build member, so
 * the factory can call it by reflection without knowing its generic types.
 */
using System;
using System.Reflection;

namespace MIVITIX.LIS.Design.Patterns.Factory {
    public class FactoryComponentBinding {
        private readonly object _component;
        private readonly MethodInfo _methodInfo;

        internal FactoryComponentBinding(object component, MethodInfo methodInfo) {
            _component = component ?? throw new ArgumentNullException(nameof(component));
            _methodInfo = methodInfo ?? throw new ArgumentNullException(nameof(methodInfo));
        }

        /// <summary>
        /// Outside the assembly, strategies see only ComponentType and MethodInfo when choosing,
        /// not the instance.
        /// </summary>
        internal object Component => _component;
        public Type ComponentType => Component.GetType();
        public MethodInfo MethodInfo => _methodInfo;
    }
}
