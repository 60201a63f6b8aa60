/*
 * Three binding rules move values between a model object and an NHapi native object, one reflected
 * property or Varies pair at a time. IsValid decides whether a rule applies to the pair in
 * BindingParameters and the property in BindingContext. OnNative copies model to native and
 * OnModel copies native to model. The property rules' methods are iterators, so their bodies run
 * only when the caller enumerates the result, and any BindingParameters they yield are nested
 * pairs still to be bound.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MIVITIX.LIS.HL7.Encoding.Binding;
using MIVITIX.LIS.HL7.Encoding.Resolvers;
using HL7 = NHapi.Base.Model;

namespace Bindings
{
    /// <summary>
    /// Applies when the model property and the native property of the same name have exactly the
    /// same type, so the value is copied unchanged.
    /// </summary>
    internal class SameTypePropertyRule : BindingAdapterBase
    {
        public override bool IsValid(BindingParameters parameters, BindingContext context)
        {
            PropertyInfo modelProperty = context.ReflectedProperty;
            // FindPropertyInfo returning null means the native type has no counterpart, and
            // IsValid throws rather than returning false.
            PropertyInfo nativeProperty = FindPropertyInfo(parameters.Native.GetType(), context.ReflectedProperty);

            if (nativeProperty == null)
            {
                throw new Exception();
            }

            // Type equality is exact: an int model property paired with an int? native property is
            // not handled by this rule.
            return modelProperty.PropertyType == nativeProperty.PropertyType;
        }

        public override IEnumerable<BindingParameters> OnModel(BindingParameters parameters, BindingContext context)
        {
            PropertyInfo modelProperty = context.ReflectedProperty;
            if (modelProperty == null) throw new InvalidOperationException();

            var native = GetPropertyValue<object>(parameters.Native, modelProperty);
            modelProperty.SetValue(parameters.Model, native);

            // Nothing nested remains to bind, so no parameters are yielded.
            yield break;
        }

        public override IEnumerable<BindingParameters> OnNative(BindingParameters parameters, BindingContext context)
        {
            PropertyInfo modelProperty = context.ReflectedProperty;
            if (modelProperty == null) throw new InvalidOperationException();

            var modelValue = modelProperty.GetValue(parameters.Model);
            PropertyInfo nativeProperty = FindPropertyInfo(parameters.Native.GetType(), modelProperty);

            if (nativeProperty == null) throw new Exception();

            nativeProperty.SetValue(parameters.Native, modelValue);

            yield break;
        }
    }

    /// <summary>
    /// Applies only to string model properties whose native counterpart implements IPrimitive, with
    /// the text passed through IPrimitive.Value.
    /// </summary>
    internal class PrimitivePropertyRule : BindingAdapterBase
    {
        public override bool IsValid(BindingParameters parameters, BindingContext context)
        {
            PropertyInfo nativeProperty = FindPropertyInfo(parameters.Native.GetType(), context.ReflectedProperty);
            if (nativeProperty == null) throw new Exception();

            if (context.ReflectedProperty.PropertyType == typeof(string))
            {
                return typeof(HL7.IPrimitive).IsAssignableFrom(nativeProperty.PropertyType);
            }

            return false;
        }

        public override IEnumerable<BindingParameters> OnModel(BindingParameters parameters, BindingContext context)
        {
            var native = GetPropertyValue<HL7.IPrimitive>(parameters.Native, context.ReflectedProperty);
            if (native == null) throw new Exception();

            context.ReflectedProperty.SetValue(parameters.Model, native.Value);
            yield break;
        }

        public override IEnumerable<BindingParameters> OnNative(BindingParameters parameters, BindingContext context)
        {
            var native = GetPropertyValue<HL7.IPrimitive>(parameters.Native, context.ReflectedProperty);
            if (native == null) throw new Exception();

            // Because IsValid accepted only string model properties, the cast gives the stored
            // string, or null when the property is null.
            native.Value = context.ReflectedProperty.GetValue(parameters.Model) as string;
            yield break;
        }
    }

    /// <summary>
    /// Applies only when both model and native are Varies. The payload's generated type is built on
    /// the native side and then handed back for binding.
    /// </summary>
    internal class VariesDataRule : BindingAdapterBase
    {
        public override bool IsValid(BindingParameters parameters, BindingContext context)
        {
            if (parameters.Model is HL7.Varies)
            {
                return parameters.Native is HL7.Varies;
            }
            return false;
        }

        public override IEnumerable<BindingParameters> OnModel(BindingParameters parameters, BindingContext context)
        {
            throw new NotImplementedException();
        }

        public override IEnumerable<BindingParameters> OnNative(BindingParameters parameters, BindingContext context)
        {
            var variesModel = parameters.Model as HL7.Varies;
            if (variesModel == null) yield break;

            if (variesModel.Data == null) yield break;

            // Resolves the generated HL7 class for the model payload's runtime type and
            // context.Version. Each failed step yields nothing, which leaves the native Varies
            // unchanged.
            var tbr = new DefaultTypeBindingResolver();
            var generatedType = tbr.GetHL7TypeClass(variesModel.Data.GetType(), context.Version);
            if (generatedType == null) yield break;

            // The generated type must have a constructor taking an IMessage. It is invoked with
            // the native Varies' own Message.
            var generatedTypeConstructor = generatedType.GetConstructor(new Type[] { typeof(HL7.IMessage) });
            if (generatedTypeConstructor == null) yield break;

            var variesNative = parameters.Native as HL7.Varies;
            if (variesNative == null) yield break;

            variesNative.Data = generatedTypeConstructor.Invoke(new object[] { variesNative.Message }) as HL7.IType;
            // Yields the payload pair so the caller binds the model data into the new native type.
            yield return new BindingParameters(variesModel.Data, variesNative.Data);
        }
    }
}
