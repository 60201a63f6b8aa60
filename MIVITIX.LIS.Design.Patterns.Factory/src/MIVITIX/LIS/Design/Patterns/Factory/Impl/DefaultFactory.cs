/*
 * Builds TOutput values by sending each input to a component registered for its runtime type.
 * Registration keeps, per input type, an ordered list of bindings and, through the generic
 * Register overloads, a strategy that picks one binding. Build finds the nearest registered type
 * in the input's hierarchy, asks its strategy for a binding and invokes that binding's method.
 * Strategies are stored as object because their type argument varies per key, so they are called
 * through reflection too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Internals;

namespace MIVITIX.LIS.Design.Patterns.Factory.Impl {
    public class DefaultFactory<TOutput> : IFactory<TOutput> {
        /// <summary>
        /// Keyed by the input type a component accepts; each list keeps registration order, which
        /// the default strategy relies on.
        /// </summary>
        private readonly IDictionary<Type, IList<FactoryComponentBinding>> _componentDictionary;
        private readonly IDictionary<Type, object> _strategyDictionary;

        public DefaultFactory() {
            _componentDictionary = new Dictionary<Type, IList<FactoryComponentBinding>>();
            _strategyDictionary = new Dictionary<Type, object>();
        }

        public void Register<TInput>(IFactoryComponent<TInput, TOutput> component) {
            if (component == null) {
                throw new ArgumentNullException(nameof(component));
            }

            Type inputType = typeof(TInput);

            if (!_componentDictionary.ContainsKey(inputType)) {
                _componentDictionary.Add(inputType, new List<FactoryComponentBinding>());
            }

            Type componentType = typeof(IFactoryComponent<TInput, TOutput>);
            // The interface map gives the concrete method behind the interface member, and
            // invoking it later also works when that member is implemented explicitly.
            InterfaceMapping mapping = component.GetType().GetInterfaceMap(componentType);

            var binding = new FactoryComponentBinding(component, mapping.TargetMethods[0]);

            _componentDictionary[inputType].Add(binding);

            // Replaces any strategy set earlier for this type, including one from WithStrategy, so
            // WithStrategy must follow the last Register for that type.
            _strategyDictionary[inputType] = new FirstBindingStrategy<TInput>();
        }

        public void Register<TInput>(Func<TInput, TOutput> func) {
            if (func == null) {
                throw new ArgumentNullException(nameof(func));
            }

            var component = new DelegateComponent<TInput, TOutput>(func);

            Register(component);
        }

        /// <summary>
        /// Adds one binding per implemented IFactoryComponent&lt;,&gt; whose output fits TOutput:
        /// on a factory of Animal, a component implementing it for Dog and for string gets only the
        /// Dog binding. No strategy is set, so Build throws for these input types until one is
        /// supplied.
        /// </summary>
        public void RegisterAsImplementedInterfaces(object component) {
            if (component == null) {
                throw new ArgumentNullException(nameof(component));
            }

            Type[] componentInterfaces =
            component.GetType().GetInterfaces().Where(c => c.IsGenericType && c.GetGenericTypeDefinition() == typeof(IFactoryComponent<,>)).ToArray();

            foreach (var componentInterface in componentInterfaces) {
                Type outputType = componentInterface.GenericTypeArguments[1];

                if (!typeof(TOutput).IsAssignableFrom(outputType)) {
                    /* only register binders whose output types are compatable with this factory output type */
                    continue;
                }

                Type inputType = componentInterface.GenericTypeArguments[0];

                if (!_componentDictionary.ContainsKey(inputType)) {
                    _componentDictionary.Add(inputType, new List<FactoryComponentBinding>());
                }

                InterfaceMapping mapping = component.GetType().GetInterfaceMap(componentInterface);

                var binding = new FactoryComponentBinding(component, mapping.TargetMethods[0]);

                _componentDictionary[inputType].Add(binding);
            }
        }

        public void WithStrategy<TInput>(IFactoryComponentStrategy<TInput> strategy) {
            Type inputType = typeof(TInput);

            _strategyDictionary[inputType] = strategy ?? throw new ArgumentNullException(nameof(strategy));
        }

        public void WithStrategy<TInput, TStrategy>()
        where TStrategy : IFactoryComponentStrategy<TInput> {
            Type inputType = typeof(TInput);
            // TStrategy needs a public parameterless constructor, or Activator throws here.
            var strategy = Activator.CreateInstance<TStrategy>();

            _strategyDictionary[inputType] = strategy;
        }

        public TOutput Build<TInput>(TInput input) {
            if (input == null) {
                throw new ArgumentNullException(nameof(input));
            }

            // Dispatch uses the runtime type rather than TInput, so an input passed as object
            // still reaches the component registered for its concrete type or nearest ancestor.
            Type bindingType = input.GetType();
            Type inputType = GetRegisteredInputType(bindingType);

            // An unregistered hierarchy is not an error: the result is default(TOutput), null for
            // reference types.
            if (inputType == null) {
                return default(TOutput);
            }

            if (!_componentDictionary.ContainsKey(inputType)) {
                throw new InvalidOperationException(string.Format("The registered component binder of input type {0} was not found.", inputType));
            }

            var strategy = GetRegisteredStrategy(inputType);
            if (strategy == null) {
                throw new InvalidOperationException(string.Format("Could not find a strategy registered for input type {0}", inputType));
            }

            // The found type may differ from TInput, so the strategy is reached by closing the
            // interface over it instead of a typed cast.
            Type strategyType = typeof(IFactoryComponentStrategy<>).MakeGenericType(inputType);
            InterfaceMapping strategyMapping = strategy.GetType().GetInterfaceMap(strategyType);
            IList<FactoryComponentBinding> bindings = _componentDictionary[inputType];
            MethodInfo getMethod =
            strategyMapping.TargetMethods
            .FirstOrDefault(mi =>
            mi.GetParameters().Length == 2
            && (mi.GetParameters()[0].ParameterType == inputType)
            && (mi.GetParameters()[1].ParameterType.IsInstanceOfType(bindings)));

            if (getMethod == null) {
                throw new InvalidOperationException("Could not find a target method to invoke to get the binding.");
            }

            // A null result, as from FirstOrDefault on an empty list, stops here.
            if ((getMethod.Invoke(strategy, new object[] { input, bindings }) is FactoryComponentBinding binding) == false) {
                throw new InvalidOperationException("Could not get a binding.");
            }

            // Exceptions thrown inside a component arrive wrapped in TargetInvocationException.
            return (TOutput)binding.MethodInfo.Invoke(binding.Component, new object[] { input });
        }

        /// <summary>
        /// Returns the first hierarchy entry with components; for Dog : Animal, IPet with Animal
        /// and IPet both registered, IPet wins because interfaces come before the base class.
        /// </summary>
        private Type GetRegisteredInputType(Type outputInstanceType) {
            foreach (var inputType in outputInstanceType.GetTypeHierarchy()) {
                if (_componentDictionary.ContainsKey(inputType)) {
                    return inputType;
                }
            }

            return null;
        }

        private object GetRegisteredStrategy(Type inputType) {
            if (_strategyDictionary.TryGetValue(inputType, out var strategy) == false) {
                throw new InvalidOperationException(string.Format("Could not find a strategy registered for input type {0}", inputType));
            }

            return strategy;
        }
    }
}
