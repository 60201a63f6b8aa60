/*
 * Maps a nullable enum model property to a primitive field on an NHapi structure. IsValid accepts
 * only Nullable<T> with an enum T whose native counterpart is a primitive. OnModel parses the
 * primitive's text as that enum, and OnNative writes the enum member's name back.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NHapi.Base.Model;
using MIVITIX.LIS.HL7.Encoding.Binding;

namespace Bindings
{
    internal class NullableEnumBinding : BindingAdapterBase
    {
        public NullableEnumBinding()
        {
        }

        public override bool IsValid(BindingParameters parameters, BindingContext context)
        {
            PropertyInfo reflectedProperty = context.ReflectedProperty;
            bool result;
            // The argument-count test comes first, so a non-generic type short-circuits before
            // GetGenericTypeDefinition, which would throw on it.
            if (reflectedProperty.PropertyType.GenericTypeArguments.Length != 1 || !reflectedProperty.PropertyType.GenericTypeArguments[0].IsEnum || reflectedProperty.PropertyType.GetGenericTypeDefinition() != typeof(Nullable<>))
            {
                result = false;
            }
            else
            {
                PropertyInfo propertyInfo = FindPropertyInfo(parameters.Native.GetType(), reflectedProperty);
                if (propertyInfo == null)
                {
                    throw new Exception();
                }
                result = typeof(IPrimitive).IsAssignableFrom(propertyInfo.PropertyType);
            }
            return result;
        }

        /// <summary>
        /// Like OnNative, this is an iterator that yields nothing; its work runs only once the
        /// result is enumerated.
        /// </summary>
        public override IEnumerable<BindingParameters> OnModel(BindingParameters parameters, BindingContext context)
        {
           var reflectedProperty = context.ReflectedProperty;
            IPrimitive primitive = this.GetPropertyValue<IPrimitive>(parameters.Native, reflectedProperty);
            if (primitive == null)
            {
                throw new Exception();
            }
            if (string.IsNullOrEmpty(primitive.Value))
            {
                yield break;
            }
            // Enum.Parse is case-sensitive here and throws for text that names no member. A
            // numeric string such as 3 is also accepted and becomes the value 3, even if no member
            // has that value.
            object value = Enum.Parse(reflectedProperty.PropertyType.GenericTypeArguments[0], primitive.Value);
            reflectedProperty.SetValue(parameters.Model, value);
        }

        public override IEnumerable<BindingParameters> OnNative(BindingParameters parameters, BindingContext context)
        {
            var reflectedProperty = context.ReflectedProperty;
            object value = reflectedProperty.GetValue(parameters.Model);
            if (value == null)
            {
                yield break;
            }
            // GetName returns null for a value with no single named member, such as a combined
            // flags value, and in that case nothing is written.
            string name = Enum.GetName(reflectedProperty.PropertyType.GenericTypeArguments[0], value);
            if (name == null)
            {
                yield break;
            }
            IPrimitive primitive = this.GetPropertyValue<IPrimitive>(parameters.Native, reflectedProperty);
            if (primitive == null)
            {
                throw new Exception();
            }
            primitive.Value = name;
        }
    }
}
