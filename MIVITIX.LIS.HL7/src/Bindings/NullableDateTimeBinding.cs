/*
 * Maps a nullable DateTime model property to the first component of a composite field on an NHapi
 * structure. IsValid accepts the pair only when the model property is exactly DateTime? and the
 * native member, named through the member resolver for the context version, is a composite.
 * OnModel parses that component into the model, and OnNative formats the model value back into it,
 * both using the format from the property's HL7PropertyAttribute.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NHapi.Base.Model;
using NHapi.Base.Model.Primitive;
using MIVITIX.LIS.HL7;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Encoding.Binding;
using MIVITIX.LIS.HL7.Encoding.Resolvers;

namespace Bindings
{
    internal class NullableDateTimeBinding : BindingAdapterBase
    {
        /// <summary>
        /// Turns the model property and the message version into a native member name; IsValid,
        /// OnModel and OnNative all use it, so all three reach the same field.
        /// </summary>
        private readonly IMemberResolver _memberResolver;
        public NullableDateTimeBinding()
        {
            _memberResolver = new DefaultMemberResolver();
        }

        public override bool IsValid(BindingParameters parameters, BindingContext context)
        {
            PropertyInfo reflectedProperty = context.ReflectedProperty;
            bool result;
            if (reflectedProperty.PropertyType != typeof(DateTime?))
            {
                result = false;
            }
            else
            {
                // A model property that passes the type check but has no matching native member
                // throws here instead of returning false.
                PropertyInfo propertyInfo = parameters.Native.GetType().GetProperty(_memberResolver.ResolveMemberName(reflectedProperty, context.Version));
                if (propertyInfo == null)
                {
                    throw new Exception();
                }
                result = typeof(IComposite).IsAssignableFrom(propertyInfo.PropertyType);
            }
            return result;
        }

        /// <summary>
        /// This is an iterator that yields nothing. Its body, including the throws, runs only when
        /// the caller enumerates the returned sequence.
        /// </summary>
        public override IEnumerable<BindingParameters> OnModel(BindingParameters parameters, BindingContext context)
        {
           var reflectedProperty = context.ReflectedProperty;
            if (reflectedProperty == null)
            {
                throw new InvalidOperationException();
            }
            IComposite composite = parameters.Native.GetType().GetProperty(_memberResolver.ResolveMemberName(reflectedProperty, context.Version))?.GetValue(parameters.Native) as IComposite;
            if (composite == null)
            {
                throw new Exception();
            }
            TSComponentOne tscomponentOne = composite.Components[0] as TSComponentOne;
            if (tscomponentOne == null)
            {
                throw new Exception();
            }
            // An empty timestamp leaves the model property untouched, so it keeps whatever value
            // it already held.
            if (string.IsNullOrEmpty(tscomponentOne.Value))
            {
                yield break;
            }
            HL7PropertyAttribute customAttribute = DefaultMemberResolver.GetHL7PropertyAttribute(reflectedProperty, context.Version);
            if (customAttribute == null)
            {
                throw new Exception();
            }
            DateTime value;
            // The attribute's format is tried first, with the current culture and no styles, so
            // the text must match that format exactly.
            if (DateTime.TryParseExact(tscomponentOne.Value, customAttribute.Format, null, DateTimeStyles.None, out value))
            {
                reflectedProperty.SetValue(parameters.Model, value);
            }
            else
            {
                // The fallback formats are the string-valued public static fields of
                // DateTimeFormat, gathered by reflection on each call.
                string[] formats = typeof(DateTimeFormat).GetFields(BindingFlags.Static | BindingFlags.Public).Select((FieldInfo x) => x.GetRawConstantValue()).OfType<string>().ToArray<string>();
                // If no fallback format matches either, the property stays unchanged and no error
                // is raised.
                if (DateTime.TryParseExact(tscomponentOne.Value, formats, null, DateTimeStyles.None, out value))
                {
                    reflectedProperty.SetValue(parameters.Model, value);
                }
            }
        }

        public override IEnumerable<BindingParameters> OnNative(BindingParameters parameters, BindingContext context)
        {
            var reflectedProperty = context.ReflectedProperty;
            if (reflectedProperty == null)
            {
                throw new InvalidOperationException();
            }
            // A null model value writes nothing, so the component keeps its current content.
            DateTime? dateTime = reflectedProperty.GetValue(parameters.Model) as DateTime?;
            if (dateTime == null)
            {
                yield break;
            }
            HL7PropertyAttribute customAttribute = DefaultMemberResolver.GetHL7PropertyAttribute(reflectedProperty, context.Version);
            if (customAttribute == null)
            {
                throw new Exception();
            }
            IComposite composite = parameters.Native.GetType().GetProperty(_memberResolver.ResolveMemberName(reflectedProperty, context.Version))?.GetValue(parameters.Native) as IComposite;
            if (composite == null)
            {
                throw new Exception();
            }
            TSComponentOne tscomponentOne = composite.Components[0] as TSComponentOne;
            if (tscomponentOne == null)
            {
                throw new Exception();
            }
            // Only the first component is written, using the attribute's format and the current
            // culture; the composite's other components are left as they are.
            tscomponentOne.Value = dateTime.Value.ToString(customAttribute.Format);
        }
    }
}
