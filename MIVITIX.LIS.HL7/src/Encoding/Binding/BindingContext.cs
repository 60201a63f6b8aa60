/*
 * Carries state through a recursive binding pass. BindingContext holds the version, the property
 * currently being bound and the function that picks an adapter's bind delegate. BindingParameters
 * pairs one model object with its native counterpart.
 */
using MIVITIX.LIS.HL7.Models.Messages;
using MIVITIX.LIS.HL7.Internal.Adapters;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace MIVITIX.LIS.HL7.Encoding.Binding
{
    public class BindingContext
    {
        /// <summary>
        /// Given an adapter, returns the delegate to run. That delegate binds one pair and yields
        /// child pairs to bind next, which is what lets one context serve either direction.
        /// </summary>
        private Func<IAdapter, Func<BindingParameters, BindingContext, IEnumerable<BindingParameters>>> _adapterAction;
        private string _version;
        /// <summary>
        /// Set just before adapters are asked IsValid for each property. Nested binds overwrite it
        /// because the context is shared down the recursion.
        /// </summary>
        private PropertyInfo _reflectedProperty;

        public BindingContext()
        {

        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public PropertyInfo ReflectedProperty
        {
            get { return _reflectedProperty; }
            set { _reflectedProperty = value; }
        }

        public Func<IAdapter, Func<BindingParameters, BindingContext, IEnumerable<BindingParameters>>> AdapterAction
        {
            get { return _adapterAction; }
            set { _adapterAction = value; }
        }
    }

    public class BindingParameters
    {
        /// <summary>
        /// Both sides are required, so a null model or native object throws ArgumentNullException
        /// as soon as a pair is built.
        /// </summary>
        public BindingParameters(object model, object native)
        {
            if (model == null) throw new ArgumentNullException(nameof(model));
            if (native == null) throw new ArgumentNullException(nameof(native));

            Model = model;
            Native = native;
        }

        public object Model { get; private set; }
        public object Native { get; private set; }


    }
}
