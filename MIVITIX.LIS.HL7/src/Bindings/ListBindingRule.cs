/*
 * Binds an IList<T> property of a reference model to a repeating group on an NHapi native object
 * through reflection. IsValid accepts only properties declared exactly as IList<>. OnModel calls
 * the native member's int-indexed method once per repetition, counted by the matching "Reps"
 * property, and appends a new T to the model list for each one. OnNative pairs each model list
 * element with the native repetition at the same index. Both are iterators, so nothing runs until
 * the caller enumerates them, and each yielded pair is handed back for further binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

using NHapi.Base.Model;

using MIVITIX.LIS.HL7.Encoding.Binding;
using MIVITIX.LIS.HL7.Encoding.Resolvers;

namespace Bindings
{
    internal class ListBindingRule : BindingAdapterBase
    {
        private readonly IMemberResolver _memberResolver;
        /// <summary>
        /// Captures the resolved name minus a trailing "s"; for "ABCs" the group is "ABC", giving
        /// the count property "ABCReps".
        /// </summary>
        private readonly Regex _structExpr = new Regex(@"^(?<abbr>.+)s$");
        public ListBindingRule()
        {
            _memberResolver = new DefaultMemberResolver();
        }

        public override bool IsValid(BindingParameters parameters, BindingContext context)
        {
            var refProp = context.ReflectedProperty;
            // The comparison is on the generic definition, so properties typed List<T> or
            // IEnumerable<T> are rejected.
            return refProp.PropertyType.IsGenericType ? refProp.PropertyType.GetGenericTypeDefinition() == typeof(IList<>) : false;
        }

        public override IEnumerable<BindingParameters> OnModel(BindingParameters parameters, BindingContext context)
        {
            string nativePropName = _memberResolver.ResolveMemberName(context.ReflectedProperty, context.Version);

            Match structMatch = _structExpr.Match(nativePropName);
            if (!structMatch.Success)
            {
                throw new Exception();
            }

            MethodInfo quantityMethod = parameters.Native.GetType().GetMethod(nativePropName, new Type[] { typeof(int) });
            if (quantityMethod == null)
            {
                throw new Exception();
            }

            var refItemType = context.ReflectedProperty.PropertyType.GenericTypeArguments.Single();
            var refListItemType = typeof(List<>).MakeGenericType(refItemType);

            var refPropInfo = context.ReflectedProperty;
            var refPropValue = refPropInfo.GetValue(parameters.Model);
            if (refPropValue == null)
            {
                // A missing list is replaced with a List<T> and stored on the model, so items
                // added below stay visible there.
                refPropValue = Activator.CreateInstance(refListItemType);
                refPropInfo.SetValue(parameters.Model, refPropValue);
            }

            var propCountName = string.Format("{0}Reps", structMatch.Groups["abbr"].Value);
            var nativePropCount = parameters.Native.GetType().GetProperty(propCountName);
            if (nativePropCount == null)
            {
                throw new Exception();
            }

            int nativePropCountValue = (int)nativePropCount.GetValue(parameters.Native);
            // A zero or negative count yields nothing, but the model still keeps any list created
            // above.
            if (nativePropCountValue <= 0)
            {
                yield break;
            }

            var addMethod = refListItemType.GetMethod("Add", new Type[] { refItemType });

            for (int i = 0; i < nativePropCountValue; i++)
            {
                var nativeItem = quantityMethod.Invoke(parameters.Native, new object[] { i });
                // T must have a public parameterless constructor, or CreateInstance throws.
                var refItem = Activator.CreateInstance(refItemType);

                object addResult = addMethod.Invoke(refPropValue, new object[] { refItem });
                yield return new BindingParameters(refItem, nativeItem);
            }
        }

        public override IEnumerable<BindingParameters> OnNative(BindingParameters parameters, BindingContext context)
        {
            var propInfo = context.ReflectedProperty;
            var nativePropName = _memberResolver.ResolveMemberName(propInfo, context.Version);

            var nativeMethodInfo = parameters.Native.GetType().GetMethod(nativePropName, new Type[] { typeof(int) });
            if (nativeMethodInfo == null)
            {
                throw new Exception();
            }

            // A null list yields no pairs.
            if (!(propInfo.GetValue(parameters.Model) is System.Collections.IEnumerable refEnumerable))
            {
                yield break;
            }

            int i = 0;

            foreach (var refItem in refEnumerable)
            {
                var nativeItem = nativeMethodInfo.Invoke(parameters.Native, new object[] { i++ });
                yield return new BindingParameters(refItem, nativeItem);
            }

        }
    }
}
