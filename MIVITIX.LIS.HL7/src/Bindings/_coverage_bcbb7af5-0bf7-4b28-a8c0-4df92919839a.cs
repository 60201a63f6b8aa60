/*
 * Holds message header values in MessageContext and gives binding adapters a reflection base that
 * maps model properties onto properties of another object. A model property tagged with
 * HL7PropertyAttribute is matched by the attribute's MemberName, or by its own name when
 * MemberName is null. GetPropertyValue uses that match to read a value off an instance, while
 * subclasses supply IsValid, OnModel and OnNative.
 */
using MIVITIX.LIS.HL7.Encoding.Binding;
using MIVITIX.LIS.HL7.Encoding.Binding.Settings;
using MIVITIX.LIS.HL7.Internal.Adapters;
using MIVITIX.LIS.HL7.Models.Enums;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bindings
{
    /// <summary>
    /// Every value is publicly readable but settable only inside the assembly; both acknowledgement
    /// types are nullable, so an absent value stays distinct from every enum member.
    /// </summary>
    internal class MessageContext : MIVITIX.LIS.HL7.IContext
    {
        private string _version;
        private string _characterSet;
        private string _country;
        private Acknowledgement? _acceptAcknowledgementType;
        private Acknowledgement? _applicationAcknowledgementType;
        private Application _sendingApplication;
        private Application _receivingApplication;
        private Facility _sendingFacility;
        private Facility _receivingFacility;
        private Processing _processing;
        public string Version { get => _version; internal set => _version = value; }
        public string CharacterSet { get => _characterSet; internal set => _characterSet = value; }
        public string Country { get => _country; internal set => _country = value; }
        public Acknowledgement? AcceptAcknowledgementType { get => _acceptAcknowledgementType; internal set => _acceptAcknowledgementType = value; }
        public Acknowledgement? ApplicationAcknowledgementType { get => _applicationAcknowledgementType; internal set => _applicationAcknowledgementType = value; }
        public Application SendingApplication { get => _sendingApplication; internal set => _sendingApplication = value; }
        public Application ReceivingApplication { get => _receivingApplication; internal set => _receivingApplication = value; }
        public Facility SendingFacility { get => _sendingFacility; internal set => _sendingFacility = value; }
        public Facility ReceivingFacility { get => _receivingFacility; internal set => _receivingFacility = value; }
        public Processing Processing { get => _processing; internal set => _processing = value; }
    }

    internal abstract class BindingAdapterBase : IAdapter
    {
        /// <summary>
        /// Reads the property on the instance's runtime type that the attribute on property names;
        /// for example, a model property tagged MemberName = "PATIENT" reads instance.PATIENT.
        /// Throws when no such property exists, and returns null when the value is not a T.
        /// </summary>
        protected T GetPropertyValue<T>(object instance, PropertyInfo property) where T : class
        {
            var propertyInfo = FindPropertyInfo(instance.GetType(), property);
            if (propertyInfo == null)
                throw new Exception();
            else
                return propertyInfo.GetValue(instance) as T;
        }

        /// <summary>
        /// Throws when member has no HL7PropertyAttribute; otherwise looks up a public property by
        /// name and returns null when type has none.
        /// </summary>
        protected PropertyInfo FindPropertyInfo(Type type, MemberInfo member)
        {
            var attribute = member.GetCustomAttribute<MIVITIX.LIS.HL7.Attributes.HL7PropertyAttribute>();
            if (attribute == null)
                throw new Exception();
            else
                return type.GetProperty(attribute.MemberName ?? member.Name);
        }

        public abstract bool IsValid(BindingParameters parameters, BindingContext context);
        public abstract IEnumerable<BindingParameters> OnModel(BindingParameters parameters, BindingContext context);
        public abstract IEnumerable<BindingParameters> OnNative(BindingParameters parameters, BindingContext context);
    }
}
