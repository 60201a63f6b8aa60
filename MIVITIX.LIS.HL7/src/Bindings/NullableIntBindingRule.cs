using System;
using System.Collections.Generic;
using System.Globalization;

using NHapi.Base.Model;

using MIVITIX.LIS.HL7.Encoding.Binding;

namespace Bindings
{
    /// <summary>
    /// Generates the binding info between a reference int? and native string values
    /// </summary>
    internal class NullableIntBindingRule : BindingAdapterBase
    {
        /// <summary>
        /// Checks if the generator is valid for this binding context
        /// </summary>
        /// <param name="parameters">The binding parameters</param>
        /// <param name="context">The context</param>
        /// <returns>True if the generator is valid</returns>
        public override bool IsValid(BindingParameters parameters, BindingContext context)
        {
            var refProp = context.ReflectedProperty;

            // should be a nullable int
            if (refProp.PropertyType != typeof(Nullable<int>))
            {
                return false;
            }

            // A reflected property with no native counterpart stops the binding instead of
            // skipping it.
            var nativeProp = FindPropertyInfo(parameters.Native.GetType(), refProp);

            if (nativeProp == null)
            {
                throw new Exception();
            }

            return typeof(IPrimitive).IsAssignableFrom(nativeProp.PropertyType);
        }

        /// <summary>
        /// Generate the binding info from the native model to the reference model
        /// </summary>
        /// <param name="parameters">The binding parameters</param>
        /// <param name="context">The context</param>
        /// <returns>An empty enumerable</returns>
        public override IEnumerable<BindingParameters> OnModel(BindingParameters parameters, BindingContext context)
        {
            var refPropInfo = context.ReflectedProperty;            
            var nativeItemValue = GetPropertyValue<IPrimitive>(parameters.Native, refPropInfo);

            if (nativeItemValue == null)
            {
                throw new Exception();
            }

            // Empty or missing text leaves the model value as it was instead of setting it to
            // null.
            if (string.IsNullOrEmpty(nativeItemValue.Value))
            {
                yield break;
            }

            int i = 0;
            // Text that does not parse as an int, such as "12.5", is dropped silently and the
            // model keeps its previous value. Parsing uses the current culture.
            if (int.TryParse(nativeItemValue.Value, out i))
            {
                refPropInfo.SetValue(parameters.Model, i);
            }

            yield break;
        }

        /// <summary>
        /// Generate the binding info from the reference model to the native model
        /// </summary>
        /// <param name="parameters">The binding parameters</param>
        /// <param name="context">The context</param>
        /// <returns>An empty enumerable</returns>
        public override IEnumerable<BindingParameters> OnNative(BindingParameters parameters, BindingContext context)
        {
            var refPropInfo = context.ReflectedProperty;
            var nativeItemValue = GetPropertyValue<IPrimitive>(parameters.Native, refPropInfo);

            if (nativeItemValue == null)
            {
                throw new Exception();
            }

            // Null clears the native value. Invariant culture keeps the output free of group
            // separators, so 1500 is always written as "1500".
            var refPrimitiveValue = (Nullable<int>)refPropInfo.GetValue(parameters.Model);
            nativeItemValue.Value = refPrimitiveValue.HasValue
                ? refPrimitiveValue.Value.ToString(CultureInfo.InvariantCulture)
                : null;
            yield break;
        }
    }
}
